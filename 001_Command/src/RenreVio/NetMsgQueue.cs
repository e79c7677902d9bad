using System;
using System.Collections.Generic;
using System.Collections;

namespace RenreVio
{
	/// <summary>
	/// FIFO of received items, filled by the socket's thread and emptied by the main thread, so each
	/// access holds the queue's lock. get() throws on an empty queue, so check empty() first.
	/// </summary>
	public class NetMsgQueue 
	{
		Queue<NetMsgItem> _msgQueue = new Queue<NetMsgItem>();
		
		public NetMsgQueue ()
		{
		}
		
		public void clear()
		{
			lock (_msgQueue) _msgQueue.Clear();
		}

		public void put(NetMsgItem msg)
		{
			lock (_msgQueue) _msgQueue.Enqueue(msg);
		}

		public bool empty()
		{
			lock (_msgQueue) return _msgQueue.Count == 0;
		}
		
		public NetMsgItem get()
		{
			lock (_msgQueue) return _msgQueue.Dequeue();
		}
	}
	
	/// <summary>
	/// One queued event. Error is set only for error and connected items.
	/// </summary>
	public class NetMsgItem
	{
		private NetMsgType type;
		
		public NetMsgType Type
		{
			get { return type; }
			set { type = value; }
		}
		
		private NetworkPacket np;
		
		public NetworkPacket Np
		{
			get { return np; }
			set { np = value; }
		}

		private System.Net.Sockets.SocketException error;
		public System.Net.Sockets.SocketException Error
		{
			set { error = value; }
			get { return error; }
		}
	}
}
