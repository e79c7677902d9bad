/*
 * Carries a socket error and, for receives, a copy of the received bytes; an error code of 0 or
 * Success marks success.
 */
using System;

namespace RenreVio
{
	internal class SocketEventArgs : EventArgs
	{
		private System.Net.Sockets.SocketException _error;
		private byte[] _data;

		public SocketEventArgs()
			: base()
		{			
		}

		public System.Net.Sockets.SocketException Error
		{
			set { _error = value; }
			get { return _error; }
		}

		public byte[] Data
		{
			set { _data = value; }
			get { return _data; }
		}
	}
}
