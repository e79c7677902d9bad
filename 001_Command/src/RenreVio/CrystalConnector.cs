/*
 * Frames messages for a TCP server and turns received bytes back into packets, delivering
 * everything through a queue. Send puts a six-byte big-endian header (total length, opcode,
 * subcode, sequence number) in front of a raw or protobuf payload and hands the frame to
 * SocketClient. SocketClient's callbacks append incoming bytes to a back buffer, cut whole frames
 * out of it and queue them, along with connect and error notices, on a NetMsgQueue.
 * DispactchMessage drains that queue on the caller's thread, routing data to ProtolHandler and
 * connect or error items to the public events.
 */
using System;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.IO;


namespace RenreVio
{
	/// <summary>
	/// Every conversion here reverses the bytes BitConverter produces without checking host order,
	/// which gives network order on a little-endian host.
	/// </summary>
	public class BigEndianUIntHelper
	{
		public static int ToInt32(byte[] data)
		{
			// Copies at most four bytes; a shorter array fills the high end of the number, so
			// {0x01, 0x02} reads as 0x01020000.
			byte[] temp = new byte[4];
			Array.Copy(data, temp, 4 > data.Length ? data.Length : 4);
			Array.Reverse(temp);
			return BitConverter.ToInt32(temp, 0);
		}


		public static short ToShort(byte[] data)
		{
			byte[] temp = new byte[2];
			Array.Copy(data, temp, 2);
			Array.Reverse(temp);
			return BitConverter.ToInt16(temp, 0);
		}


		public static short ToShort( byte[] data, int offset)
		{
			byte[] temp = new byte[2];
			Array.Copy(data,offset,temp, 0, 2);
			Array.Reverse(temp);
			return BitConverter.ToInt16(temp, 0);
		}

		/// <summary>
		/// Reads two bytes at offset as an unsigned big-endian value, e.g. {0x01, 0x2C} gives 300;
		/// the receive path uses it for the frame length and sequence number.
		/// </summary>
		public static ushort ToUShort( byte[] data, int offset)
		{
			byte[] temp = new byte[2];
			Array.Copy(data,offset,temp, 0, 2);
			Array.Reverse(temp);
			return BitConverter.ToUInt16(temp, 0);
		}
	
		
		public static byte[] ToBytes(int num)
		{
			return BitConverter.GetBytes(num).Reverse().ToArray();
		}


		public static byte[] ToBytes(short num)
		{
			return BitConverter.GetBytes(num).Reverse().ToArray();
		}


		public static byte[] ToBytes(ushort num)
		{
			return BitConverter.GetBytes(num).Reverse().ToArray();
		}
	}

	public class CrystalConnector
	{
		public event NetEventHandler OnSocketError;
		public event NetEventHandler OnConnect;
	
		/// <summary>
		/// Holds received bytes that do not yet form a whole frame; it persists across receive
		/// callbacks and is emptied on a successful connect.
		/// </summary>
		private System.IO.MemoryStream _backBuffer = new System.IO.MemoryStream(1024);
		SocketClient _client;
		
		/// <summary>
		/// 连接是否有效
		/// </summary> 
		public bool Connected
		{
			get {return _client.Connected;}
		}
		
		/// <summary>
		/// 服务器地址是否有效
		/// </summary>
		public bool isEndPointArrive
		{
			get { return _client.SocketAddress != null; }
		}
		
		/// <summary>
		/// 获取服务器socket端点地址。如果未连接过，该处会返回null。
		/// </summary>
		public string SocketAddress
		{
			get {return _client.IPString;}
		}

		private bool _enable = true;
		/// <summary>
		/// 是否启用本socket连接
		/// </summary>
		public bool Enable
		{
			get { return _enable; }
			set { _enable = value; }
		}

		/// <summary>
		/// True while any item waits for DispactchMessage, including error and connect items, not
		/// only data.
		/// </summary>
		public bool DataAvailable
		{
			get { 
				return !msgqueue.empty();
			}
		}

		private NetMsgQueue msgqueue = new NetMsgQueue();
			
		public CrystalConnector(int bufferSize, int bufferCount = 100)
		{
			_client = new SocketClient(bufferSize, bufferCount);

			_client.OnConnectEvent += new EventHandler<SocketEventArgs>(_client_OnConnectEvent);
			_client.OnReceiveEvent += new EventHandler<SocketEventArgs>(_client_OnReceiveEvent);
			_client.OnErrorEvent += new EventHandler<SocketEventArgs>(_client_OnErrorEvent);
		}

		public void Connect(String hostname, Int32 port)
		{
			_client.Connect(hostname, port);
		}
		
		/// <summary>
		/// Besides disconnecting, discards the items not yet dispatched.
		/// </summary>
		public void Close()
		{
			if (_client != null)
				_client.Disconnect();

			msgqueue.clear();
		}

		public void ReConnect()
		{
			if(_client != null)
			{
				_client.ReConnect();
			}
		}
		/// <summary>
		/// Send binary to server.
		/// </summary>
		public void Send(int opCode, int subCode, ushort seqnum, byte[] proto)
		{
            // When not connected this only queues an error item for DispactchMessage; the frame
            // below is still built and passed to SocketClient.
            if (!Connected)
            {
                addMsg(NetMsgType.MsgType_Error, null, new SocketException((int)SocketError.NotConnected));
            }

			int length = 0;
            byte[] data;
            if (proto == null)
            {
				data = new byte[0];
            	length = 0;
            }
            else
            {
				data = proto;
                length = proto.Length;
            }

			// The length field counts the six header bytes plus the payload, e.g. a 10-byte
			// payload with opCode 3, subCode 1 and seqnum 7 goes out as 00 10 03 01 00 07 followed
			// by the payload.
			short totalLength = (short)(length + 6);
			MemoryStream stream = new MemoryStream(length + 6);

			stream.Write(BigEndianUIntHelper.ToBytes(totalLength), 0, 2);
			stream.WriteByte((Byte)opCode);
			stream.WriteByte((Byte)subCode);
			
			stream.Write(BigEndianUIntHelper.ToBytes(seqnum), 0, 2);
			stream.Write(data, 0, length);

			_client.Send(stream.ToArray());

		}
		/// <summary>
		/// Send binary to server.
		/// </summary>
		public void Send(int opCode, ushort seqnum, byte[] proto)
		{
			Send(opCode, 0, seqnum, proto);
		}
		/// <summary>
        /// Send protobuf to server.
		/// </summary>
        public void Send(int opCode, int subCode, ushort seqnum, ProtoBuf.IExtensible proto)
        {
            if (!Connected)
            {
                addMsg(NetMsgType.MsgType_Error, null, new SocketException((int)SocketError.NotConnected));
            }

            // The payload is serialized into its own stream first because the header's length
            // field needs its size before the header is written.
            MemoryStream ms = new MemoryStream();
            ProtoBuf.Serializer.Serialize(ms, proto);
            short totalLength = (short)(ms.Length + 6);

			MemoryStream stream = new MemoryStream();

            stream.Write(BigEndianUIntHelper.ToBytes(totalLength), 0, 2);
            stream.WriteByte((Byte)opCode);
			stream.WriteByte((Byte)subCode); 
            stream.Write(BigEndianUIntHelper.ToBytes(seqnum), 0, 2);
            ms.WriteTo(stream);

            _client.Send(stream.ToArray());
        }
        public void Send(int opCode, ushort seqnum, ProtoBuf.IExtensible proto)
        {
			Send(opCode, 0, seqnum, proto);
        }

        /// <summary>
        /// Send binary to server.
        /// </summary>
        public void Send(byte[] bytes)
        {
            // Sends the bytes as given, with no header added, so any framing is up to the caller.
            _client.Send(bytes);
        }

        public void WaitConnect(int timeout = -1)
        {
            if (_client != null)
                _client.waitConnect(timeout);
        }

        public void WaitSend(int timeout = -1)
        {
            if (_client != null)
                _client.waitSend(timeout);
        }


        void _client_OnConnectEvent(object sender, SocketEventArgs e)
        {
            if (e.Error.SocketErrorCode == SocketError.Success)
            {
                // Drops leftover bytes from an earlier connection so the first frame on the new
                // one is parsed from its header.
                _backBuffer.SetLength(0);
                // The Connected item carries e.Error, which FireConnectEvent needs to be non-null
                // before it raises OnConnect.
                addMsg(NetMsgType.MsgType_Connected, null, e.Error);
            }
            else
            {
                addMsg(NetMsgType.MsgType_Error, null, e.Error);
            }
        }

        void _client_OnErrorEvent(object sender, SocketEventArgs e)
        {
            addMsg(NetMsgType.MsgType_Error, null, e.Error);
        }
	
		public void FireConnectEvent(SocketException ex)
		{
			// Nothing is raised when there is no exception object or no subscriber.
			if (ex == null || OnConnect == null)
				return;
			OnConnect(this, ex);
		}

		public void FireErrorEvent(SocketException ex)
		{
			if (ex == null || OnSocketError == null)
				return;
			OnSocketError(this, ex);
		}
		
        void _client_OnReceiveEvent(object sender, SocketEventArgs e)
		{
			// A null or empty read is treated as the server closing the connection and queued as a
			// Shutdown error.
			if (e.Data != null && e.Data.Length > 0)
			{
		    	// Add to back buffer
				_backBuffer.Write(e.Data, 0, e.Data.Length);
				
				// Process content of back buffer
				while (_backBuffer.Length >= 6)
				{
					// Works on a snapshot of the whole buffer; each pass parses the frame that
					// starts at index 0.
					byte[] data = _backBuffer.ToArray();
					
					// Read the chunk length (2 bytes at index 0)
					int chunkLength = BigEndianUIntHelper.ToUShort(data, 0);
					
					byte opCode = data[2];
				   	byte subCode = data[3];
					
					ushort seqnum = BigEndianUIntHelper.ToUShort(data,4);
                    
					// A length below the 6-byte header throws inside the receive callback. The
					// buffer is emptied first.
					if (chunkLength < 6)
					{
						_backBuffer.SetLength(0);
						throw new Exception("_client_OnReceiveEvent received error message, length = " + chunkLength);
					}


					// An incomplete frame stays buffered until later callbacks bring the rest of
					// it.
					if (chunkLength > data.Length)
						break;


				// Create packet
				byte[] content = new byte[chunkLength - 6];
				Array.Copy(data, 6, content, 0, chunkLength - 6);
				
				NetworkPacket np = new NetworkPacket(opCode, subCode, content, seqnum);
					
				// Add item to the packet list
				addMsg(NetMsgType.MsgType_Data, np);

				// Moves the unconsumed tail to the front: with 20 bytes buffered and a 16-byte
				// frame, a packet with 10 content bytes is queued and 4 bytes remain, which ends
				// the loop because 4 is below the header size.
				_backBuffer.Seek(0, System.IO.SeekOrigin.Begin);
				_backBuffer.SetLength(data.Length - chunkLength);
				_backBuffer.Write(data, chunkLength, data.Length - chunkLength);
				}
			}
			else
            {
                addMsg(NetMsgType.MsgType_Error, null, new SocketException((int)SocketError.Shutdown));
            }
		}

		private void addMsg(NetMsgType type, NetworkPacket np)
		{
			NetMsgItem item = new NetMsgItem();
			item.Type = type;
			item.Np = np;
			msgqueue.put(item);
		}
		
		private void addMsg(NetMsgType type , NetworkPacket np ,SocketException error)
		{
			NetMsgItem item = new NetMsgItem();
			item.Type = type;
			item.Np = np;
			item.Error = error;
			msgqueue.put(item);
		}
		
		public void DispactchMessage()
		{
			// While disabled, items stay in the queue and are delivered on the first call after
			// Enable is set again.
			if(!_enable) return;
			
			while(!msgqueue.empty())
			{
				NetMsgItem item = msgqueue.get();
				if(item == null)
					continue;
				
				switch(item.Type)
				{
				case NetMsgType.MsgType_Data:
					{
						NetworkPacket np = item.Np;
						// A data item without a packet is dropped.
						if(np != null)
						{
							ProtolHandler.Instance.FireMessage(np);	
						}
						break;
					}
				case NetMsgType.MsgType_Error:
					{
						FireErrorEvent(item.Error);	
						break;
					}
				case NetMsgType.MsgType_Connected:
					{
						FireConnectEvent(item.Error);
						break;
					}
				default:
					break;
				}
			}	
		}
	}
}
