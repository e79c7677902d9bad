/*
 * Tests the client's socket layer against a loopback listener: a request frame is cut out of a
 * stream whose frames are split across reads, a hand-built server frame reaches only the handler
 * for its opcode and subcode, a body longer than 32767 bytes gets through, and a part frame left
 * by a dropped connection is not joined to the frame sent after reconnecting. Exchange is shared
 * by three tests: it connects a CrystalConnector, sends the chunks, then calls DispactchMessage on
 * the test thread until the test's condition holds. Each test registers its handlers on the
 * ProtolHandler singleton and removes them in finally, so no handler outlives its test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ProtoBuf;
using RenreVio;
using Xunit;

public class NetworkTests
{
	// Connects a CrystalConnector to a loopback listener, sends the chunks from the server's side
	// one read apart, and dispatches the connector's queue until done() holds or 5 s pass.
	static void Exchange(Func<bool> done, params byte[][] chunks)
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		CrystalConnector connector = new CrystalConnector(4096, 4);
		try
		{
			connector.Connect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
			using (Socket server = listener.AcceptSocket())
			{
				foreach (byte[] chunk in chunks)
				{
					server.Send(chunk);
					Thread.Sleep(50);
				}
				DateTime end = DateTime.Now.AddSeconds(5);
				while (!done() && DateTime.Now < end)
				{
					// The handlers fill the test's variables only from this dispatch, so without
					// it done() stays false and the loop waits the full five seconds.
					connector.DispactchMessage();
					Thread.Sleep(10);
				}
			}
		}
		finally
		{
			connector.Close();
			listener.Stop();
		}
	}

	[Fact]
	public void BuiltRequestIsCutFromTheStreamWithItsFields()
	{
		NetworkPacket built = make_C0a3a_GuildWar_SortTeam.Make(7, new List<int> { 3, 5 });
		byte[] frame = built.SerializeWithSeqNum(built.seqnum);
		// Two frames back to back, the second split across two reads.
		byte[] stream = frame.Concat(frame).ToArray();
		// For a frame of N bytes, the first chunk carries the whole first frame plus the first 3
		// bytes of the second, and the second chunk carries its other N-3 bytes, so those 3 bytes
		// must be held until the rest arrives.
		int cut = frame.Length + 3;
		List<NetworkPacket> got = new List<NetworkPacket>();
		ProtolHandler.NetMessageHandler handler = p => got.Add(p);
		ProtolHandler.Instance.RegisterHandler(0x0a, 0x3a, handler);
		try
		{
			Exchange(() => got.Count == 2, stream.Take(cut).ToArray(), stream.Skip(cut).ToArray());
		}
		finally
		{
			ProtolHandler.Instance.UnregisterHandler(0x0a, 0x3a, handler);
		}

		// The checks come after finally, so the handler is removed even when the exchange timed
		// out; a count of 2 shows the split second frame was joined back together.
		Assert.Equal(2, got.Count);
		foreach (NetworkPacket packet in got)
		{
			Assert.Equal(0x0a, packet.Opcode);
			Assert.Equal(0x3a, packet.Subcode);
			Assert.Equal(built.seqnum, packet.seqnum);
			c2g.C_GuildWar_SortTeam.data body = Serializer.Deserialize<c2g.C_GuildWar_SortTeam.data>(new MemoryStream(packet.GetRawData()));
			Assert.Equal(7, body.id);
			Assert.Equal(new[] { 3, 5 }, body.cidList);
		}
	}

	[Fact]
	public void ServerReplyReachesItsHandlerParsed()
	{
		MemoryStream body = new MemoryStream();
		Serializer.Serialize(body, new c2g.S_LoadClientGuide.data { groupId = 4, finishList = "1;2", triggerList = "3" });
		// The server's frame: big-endian total length, opcode 2, subcode 0x19, big-endian seqnum, body.
		byte[] frame = new byte[6 + body.Length];
		frame[0] = (byte)(frame.Length >> 8);
		frame[1] = (byte)frame.Length;
		frame[2] = 2;
		frame[3] = 0x19;
		// frame[4] stays 0, so the seqnum reads as 9.
		frame[5] = 9;
		body.ToArray().CopyTo(frame, 6);
		c2g.S_LoadClientGuide.data got = null;
		bool otherCalled = false;
		ProtolHandler.NetMessageHandler handler = p => got = p.GetPacketData<c2g.S_LoadClientGuide.data>();
		ProtolHandler.NetMessageHandler other = p => otherCalled = true;
		ProtolHandler.Instance.RegisterHandler(2, 0x19, handler);
		// A handler on the next subcode checks that dispatch matches the subcode as well as the
		// opcode.
		ProtolHandler.Instance.RegisterHandler(2, 0x1a, other);
		try
		{
			Exchange(() => got != null, frame);
		}
		finally
		{
			ProtolHandler.Instance.UnregisterHandler(2, 0x19, handler);
			ProtolHandler.Instance.UnregisterHandler(2, 0x1a, other);
		}

		Assert.NotNull(got);
		Assert.Equal(4, got.groupId);
		Assert.Equal("1;2", got.finishList);
		Assert.Equal("3", got.triggerList);
		Assert.False(otherCalled);
	}

	[Fact]
	public void ReplyLongerThan32767BytesReachesItsHandler()
	{
		// The numbers 1 to 8000 joined by semicolons make 38892 characters, more than 32767, the
		// largest signed 16-bit value.
		string finished = string.Join(";", Enumerable.Range(1, 8000));
		MemoryStream body = new MemoryStream();
		Serializer.Serialize(body, new c2g.S_LoadClientGuide.data { groupId = 4, finishList = finished });
		// The client's own serializer writes the length bytes for this size.
		byte[] frame = new NetworkPacket(2, 0x19, body.ToArray(), 9).SerializeWithSeqNum(9);
		c2g.S_LoadClientGuide.data got = null;
		ProtolHandler.NetMessageHandler handler = p => got = p.GetPacketData<c2g.S_LoadClientGuide.data>();
		ProtolHandler.Instance.RegisterHandler(2, 0x19, handler);
		try
		{
			Exchange(() => got != null, frame);
		}
		finally
		{
			ProtolHandler.Instance.UnregisterHandler(2, 0x19, handler);
		}

		Assert.NotNull(got);
		Assert.Equal(finished, got.finishList);
	}

	[Fact]
	public void PartOfAFrameLeftByADroppedConnectionIsNotReadWithTheNext()
	{
		MemoryStream body = new MemoryStream();
		Serializer.Serialize(body, new c2g.S_LoadClientGuide.data { groupId = 4 });
		byte[] frame = new NetworkPacket(2, 0x19, body.ToArray(), 9).SerializeWithSeqNum(9);
		c2g.S_LoadClientGuide.data got = null;
		bool dropped = false;
		ProtolHandler.NetMessageHandler handler = p => got = p.GetPacketData<c2g.S_LoadClientGuide.data>();
		ProtolHandler.Instance.RegisterHandler(2, 0x19, handler);
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		CrystalConnector connector = new CrystalConnector(4096, 4);
		connector.OnSocketError += (sender, ex) => dropped = true;
		try
		{
			connector.Connect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
			// The server drops the connection three bytes into a frame; the session connects again.
			using (Socket server = listener.AcceptSocket())
				server.Send(frame, 3, SocketFlags.None);
			DateTime end = DateTime.Now.AddSeconds(5);
			while (!dropped && DateTime.Now < end)
			{
				connector.DispactchMessage();
				Thread.Sleep(10);
			}
			// The same connector connects again, and the listener accepts this second connection
			// below.
			connector.ReConnect();
			using (Socket server = listener.AcceptSocket())
			{
				// groupId 4 arrives only if the three bytes kept from the dropped connection are
				// not read as the start of this frame.
				server.Send(frame);
				end = DateTime.Now.AddSeconds(5);
				while (got == null && DateTime.Now < end)
				{
					connector.DispactchMessage();
					Thread.Sleep(10);
				}
			}
		}
		finally
		{
			connector.Close();
			listener.Stop();
			ProtolHandler.Instance.UnregisterHandler(2, 0x19, handler);
		}

		Assert.True(dropped, "the drop was not seen");
		Assert.NotNull(got);
		Assert.Equal(4, got.groupId);
	}
}
