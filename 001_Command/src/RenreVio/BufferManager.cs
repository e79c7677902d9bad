using System.Collections.Generic;
using System.Net.Sockets;

namespace RenreVio
{
	/// <summary>
	/// One block of totalBytes cut into slices of bufferSize for the socket's receives. SetBuffer
	/// hands out a free slice (false once all are in use); FreeBuffer takes back only a slice of
	/// this block, so the caller's own send buffers pass through it untouched.
	/// </summary>
	internal class BufferManager
	{
		private int totalBytes;
		private int bufferSize;
		private int nextOffset;
		private byte[] block;
		private Stack<int> freeOffsets = new Stack<int>();

		public BufferManager(int totalBytes, int bufferSize)
		{
			this.totalBytes = totalBytes;
			this.bufferSize = bufferSize;
		}

		public void InitBuffer()
		{
			block = new byte[totalBytes];
		}

		public bool SetBuffer(SocketAsyncEventArgs args)
		{
			lock (freeOffsets)
			{
				if (freeOffsets.Count > 0)
				{
					args.SetBuffer(block, freeOffsets.Pop(), bufferSize);
					return true;
				}
				if (nextOffset + bufferSize > totalBytes)
				{
					return false;
				}
				args.SetBuffer(block, nextOffset, bufferSize);
				nextOffset += bufferSize;
				return true;
			}
		}

		public void FreeBuffer(SocketAsyncEventArgs args)
		{
			if (args.Buffer != block)
			{
				return;
			}
			lock (freeOffsets)
			{
				freeOffsets.Push(args.Offset);
			}
			args.SetBuffer(null, 0, 0);
		}
	}
}
