/*
 * Wraps one TCP socket behind SocketAsyncEventArgs calls and reports results through events.
 * Connect or ReConnect replaces the socket and starts an asynchronous connect, and OnConnect
 * raises the connect event, releases waitConnect, records the local address and posts the first
 * receive. Each completed receive copies its bytes out, raises the receive event and posts the
 * next receive, while Send counts pending sends for waitSend to drain. Results carry a
 * SocketException whose code 0 or Success marks success, and handlers run on whichever thread
 * completed the operation.
 */
using System;
using System.Threading;
using System.Net;
using System.Net.Sockets;
using UnityEngine;

namespace RenreVio
{
    internal sealed class SocketClient : IDisposable
    {
        /// <summary>
        /// Each SocketClient instance owns and signals its own wait handles.
        /// </summary>
        private AutoResetEvent autoConnectEvent = new AutoResetEvent(false);
        /// <summary>
        /// Index 0 (SendOperation) is set by every completed send and index 1 (ReceiveOperation) by
        /// every completed receive; only the send handle is waited on here.
        /// </summary>
        private AutoResetEvent[] autoSendReceiveEvents = new AutoResetEvent[]
		{
			new AutoResetEvent(false),
			new AutoResetEvent(false)
		};
        private Socket clientSocket = null;
        private SocketAsyncEventArgs connectEventArgs = null;
        private IPEndPoint hostEndPoint;
        private SocketAddress adress;   //socket wrapper
        //asyncread/write属性
        private long sendingCount = 0;
        private const int ReceiveOperation = 1;
        private const int SendOperation = 0;
        /// <summary>
        /// Supplies the receive buffers and takes them back through FreeBuffer.
        /// </summary>
        private BufferManager bufferMgr=null;

        public SocketAddress SocketAddress {get { return adress; }}
        public bool Connected
        {
            get { return clientSocket == null ? false : clientSocket.Connected; }
 
        }
        public Socket InternalSocket { get { return clientSocket; } }

        public string IPString
        {
            get
            {
                if (clientSocket == null || adress == null) return string.Empty;
                string ip = string.Empty;
                // Bytes 4 to 7 of a serialized IPv4 socket address hold the four address octets,
                // which are joined with dots; the address is stored only after a successful
                // connect, so before that the result is empty.
                if (adress.Size >= 8)
                {
                    ip = adress[4].ToString();
                    for (int i = 5; i < 8; ++i)
                    {
                        ip = ip + "." + adress[i].ToString();
                    }
                }
                return ip;
            }
        }
        //connect,close and IO事件按钮
        public event EventHandler<SocketEventArgs> OnConnectEvent;
        public event EventHandler<SocketEventArgs> OnCloseEvent;
        public event EventHandler<SocketEventArgs> OnSendEvent;
        public event EventHandler<SocketEventArgs> OnReceiveEvent;
        public event EventHandler<SocketEventArgs> OnErrorEvent;

        //事件触发函数
        private void fireConnectEvent(SocketEventArgs e)
        {
            if (OnConnectEvent != null)
            {
                OnConnectEvent(this, e);
            }
        }
        private void fireCloseEvent(SocketEventArgs e)
		{
			if (OnCloseEvent != null)
			{
				OnCloseEvent(this, e);
			}
		}

		private void fireSendEvent(SocketEventArgs e)
		{
			if (OnSendEvent != null)
			{
				OnSendEvent(this, e);
			}
		}

		private void fireReceiveEvent(SocketEventArgs e)
		{
			if (OnReceiveEvent != null)
			{	
				OnReceiveEvent(this, e);
			}
		}

		private void fireErrorEvent(SocketException ex)
		{
			if (OnErrorEvent != null)
			{
				SocketEventArgs err = new SocketEventArgs();
				err.Error = ex;
				OnErrorEvent(this, err);
			}
		}
        internal SocketClient(int bufferSize, int buffCount = 200)
        {
            // Hands the BufferManager bufferSize × buffCount bytes in total with bufferSize as the
            // block size; a bufferSize of 4096 with the default 200 comes to 819,200 bytes.
            bufferMgr = new BufferManager(bufferSize * buffCount, bufferSize);
            bufferMgr.InitBuffer();
        }
        //上层握手回复&错误处理回复&
        //统一异步接口: outer event <- inner event <- event tigger <- async socket.asynconnect()/Close()
        internal void Connect(string hostName, int port)
        {
           try
           {
               lock (this)
               {
                   if (connectEventArgs != null)
                   {
                       // The previous socket is closed through its connect arguments, so any later
                       // completion for it carries a stale token that OnConnect ignores.
                       Socket tmpSocket = connectEventArgs.UserToken as Socket;
                       try
                       {
                           tmpSocket.Close();
                       }
                       catch
                       {
                           UnityEngine.Debug.LogError("Disconnect");
                       }
                   }
                   //AddressFamily, SocketType, ProtocolType netword endpoints
                   clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                   clientSocket.SendTimeout = 10000;                    

                   UnityEngine.Debug.LogWarning(string.Format("login to {0}:{1}", hostName,port));

				   IPAddress ipAddress = new IPAddress(0);	// ipaddress.parse
				// A literal address is used as it is; otherwise the name is resolved through DNS
				// and the last entry of the result is taken.
				if(!IPAddress.TryParse(hostName, out ipAddress))
				{
					//为了解决ios上无法使用ipv6问题
					IPHostEntry entry = Dns.GetHostEntry(hostName);
					IPAddress[] addressList = entry.AddressList;
					ipAddress = addressList[addressList.Length - 1];
				}
                hostEndPoint = new IPEndPoint(ipAddress, port);
                // DNS can return an IPv6 address while the socket was built for IPv4, so the
                // socket is rebuilt in the address's family before connecting.
                if (ipAddress.AddressFamily != clientSocket.AddressFamily)
                {
                    clientSocket.Close();
                    clientSocket = new Socket(ipAddress.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                    clientSocket.SendTimeout = 10000;
                }

                connectEventArgs = new SocketAsyncEventArgs();
                connectEventArgs.UserToken = clientSocket;
                connectEventArgs.RemoteEndPoint = hostEndPoint;
                connectEventArgs.Completed += new EventHandler<SocketAsyncEventArgs>(OnConnect);

                // ConnectAsync returns false when it finished synchronously; Completed is then not
                // raised, so OnConnect is called directly.
                bool asyncFlag = clientSocket.ConnectAsync(connectEventArgs);
                if (!asyncFlag)
                    OnConnect(clientSocket, connectEventArgs);
               }
          }
          catch (SocketException ex)
		  {
               UnityEngine.Debug.LogWarning("mylog:"+ex.ToString());
               // Setting the handle here keeps waitConnect from blocking after a failure that
               // never reaches OnConnect, such as a DNS lookup error.
               autoConnectEvent.Set();
               SocketEventArgs err = new SocketEventArgs();
               err.Error = new SocketException(ex.ErrorCode);
               fireConnectEvent(err);
           }
        } 

        //socket close和connect本身线程安全/异步

        internal void ReConnect()
        {
            // Reuses hostEndPoint from the last Connect, so Connect must have run at least once;
            // no DNS lookup is repeated.
            lock (this)
            {
                if (connectEventArgs != null)
                {
                    Socket tmpSocket = connectEventArgs.UserToken as Socket;
                    try
                    {
                        tmpSocket.Close();
                    }
                    catch
                    {
                        UnityEngine.Debug.LogError("Disconnect");
                    }
                }
                clientSocket = new Socket(hostEndPoint.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                clientSocket.SendTimeout = 10000;

                UnityEngine.Debug.LogWarning("reconnect to " + hostEndPoint.ToString());

                connectEventArgs = new SocketAsyncEventArgs();
                connectEventArgs.UserToken = clientSocket;
                connectEventArgs.RemoteEndPoint = hostEndPoint;
                connectEventArgs.Completed += new EventHandler<SocketAsyncEventArgs>(OnConnect);

                bool asyncFlag = clientSocket.ConnectAsync(connectEventArgs);
                if (!asyncFlag)
                    OnConnect(clientSocket, connectEventArgs);
            }
        }

        //等待连接完成
        internal void waitConnect(int timeout = -1)
        {
            // -1 waits without limit; because the event auto-resets, each signal releases only one
            // waiter.
            autoConnectEvent.WaitOne(timeout);
        }
        internal void Send(byte[] buf)
        {
            SocketAsyncEventArgs sendEvent = new SocketAsyncEventArgs();
            sendEvent.UserToken = clientSocket;
            sendEvent.SetBuffer(buf,0 ,buf.Length);
            sendEvent.Completed += new EventHandler<SocketAsyncEventArgs>(IO_Completed);
			// Counted before SendAsync so that waitSend cannot see zero while this send is still
			// pending.
			System.Threading.Interlocked.Increment(ref sendingCount);
            bool asyncFlag;
            try
            {
                asyncFlag = clientSocket.SendAsync(sendEvent);
            }
            catch
            {
                System.Threading.Interlocked.Decrement(ref sendingCount);
                throw;
            }
            if (!asyncFlag)
                IO_Completed(clientSocket, sendEvent);
        }

        internal void waitSend(int timeout = -1)
        {
            bool ret = false;
            // With nothing pending this returns at once; otherwise each completed send wakes the
            // loop, which returns when the count reaches zero or a wait times out. With two sends
            // pending it wakes once at count 1, waits again, and returns after the second.
            if (System.Threading.Interlocked.Read(ref sendingCount) <= 0)
                return;
            do
            {
                ret = autoSendReceiveEvents[SendOperation].WaitOne(timeout);
                if (ret && System.Threading.Interlocked.Read(ref sendingCount) <= 0)
                    return;
            } while (ret);
        }

        //关闭socket并触发关闭事件
        internal void Disconnect()
        {
 
            lock (this)
            {
                if(clientSocket!=null)
                {
                    try
                    {
                        clientSocket.Close();
                       
                    }
                    catch 
                    {
                        // If closing failed while the socket still reports connected, a fresh
                        // unconnected socket takes its place, so later Connected checks read
                        // false.
                        if (Connected)
                        {
                            clientSocket = new Socket(hostEndPoint.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                            clientSocket.SendTimeout = 10000;
                        }
                        UnityEngine.Debug.LogError("Disconnect");
                    }

                    // Clearing the connect arguments keeps the next Connect or ReConnect from
                    // closing this socket a second time.
                    connectEventArgs = null;
                    SocketEventArgs e = new SocketEventArgs();
                    // The close event always carries error code 0, whether or not Close succeeded.
                    e.Error = new SocketException(0);
                    fireCloseEvent(e);
                }
            }
        }

        //sender为Socket
        private void OnConnect(object sender, SocketAsyncEventArgs e)
        {
            lock (this)
            {
                // Completions from a socket replaced by a later Connect or ReConnect are dropped
                // here, so they neither raise events nor release waiters.
                if (e.UserToken != clientSocket)
                    return;
            }
            SocketError err = e.SocketError;
            if(err != SocketError.Success)
            {
                SocketEventArgs se = new SocketEventArgs();
                se.Error = new SocketException((int)err);
                fireConnectEvent(se);
                autoConnectEvent.Set();
                return;
            }
            SocketEventArgs eve = new SocketEventArgs();
            eve.Error = new SocketException(0);
            fireConnectEvent(eve);
            // The local address is stored after the connect event is raised, so handlers of that
            // event still see the previous value.
            adress = clientSocket.LocalEndPoint.Serialize();
            autoConnectEvent.Set();
            PostReceive();
        }
        //投递异步接收
        private void PostReceive()
        {
            SocketAsyncEventArgs recvEvent = new SocketAsyncEventArgs();
            recvEvent.UserToken = clientSocket;
            // When no buffer is available the client reports error code 8 and disconnects instead
            // of receiving.
            if(!bufferMgr.SetBuffer(recvEvent))
            {
                fireErrorEvent(new SocketException(8));
                Disconnect();
                return;
            }
            recvEvent.Completed += new EventHandler<SocketAsyncEventArgs>(IO_Completed);

			lock (this)
			{
				// As with ConnectAsync, a false result means the receive finished synchronously
				// and its completion is handled here.
				bool asyncFlag = clientSocket.ReceiveAsync(recvEvent);

				if (!asyncFlag)
					IO_Completed(clientSocket, recvEvent);
			}
        }

        //完成了IO操作
        private void IO_Completed(object sender, SocketAsyncEventArgs e)
        {
            switch (e.LastOperation)
			{
			    case SocketAsyncOperation.Receive:
				    ProcessReceive(e);				
				    break;
			    case SocketAsyncOperation.Send:
				    ProcessSend(e);
				    break;
                default:
                     throw new ArgumentException("The last operation completed on the socket was not a receive or send");
			}
        }

        //异步发送-回调空间和事件
        private void ProcessSend(SocketAsyncEventArgs e)
        {
            // The count is lowered before the handle is set so that a woken waitSend reads the
            // updated value.
            System.Threading.Interlocked.Decrement(ref sendingCount);
			autoSendReceiveEvents[SendOperation].Set();

            bufferMgr.FreeBuffer(e);
            if(e.SocketError==SocketError.Success)
            {
                SocketEventArgs retE = new SocketEventArgs();
				retE.Error = new SocketException((int)SocketError.Success);
                fireSendEvent(retE);
            }
            else
            {
                ProcessError(e);
            }
        }

        private void ProcessReceive(SocketAsyncEventArgs e)
        {
            autoSendReceiveEvents[ReceiveOperation].Set();

            if (e.SocketError == SocketError.Success && e.BytesTransferred > 0)
            {
                SocketEventArgs retE = new SocketEventArgs();
                retE.Error = new SocketException((int)SocketError.Success);
                
                // The bytes are copied out before the buffer goes back to the BufferManager, so
                // handlers keep their own array.
                byte[] data = new byte[e.BytesTransferred];
                Array.Copy(e.Buffer, e.Offset,data, 0, e.BytesTransferred);
                retE.Data = data;
                bufferMgr.FreeBuffer(e);
                // Handlers run before the next receive is posted, which keeps one receive
                // outstanding at a time and delivers data in order.
                fireReceiveEvent(retE);
                
                //重新接受数据
                PostReceive();
            }
            else
            {
                bufferMgr.FreeBuffer(e);
                // Zero bytes with Success means the peer closed its side; that case and any socket
                // error both end here, followed by a connect event carrying Shutdown.
                ProcessError(e);
                SocketEventArgs retE = new SocketEventArgs();
                retE.Error= new SocketException((int)SocketError.Shutdown);
                fireConnectEvent(retE);
            }
        }

        private void ProcessError(SocketAsyncEventArgs e)
		{
			Socket s = e.UserToken as Socket;
			// A socket that already reports disconnected is neither closed again nor reported
			// through the error event.
			if (s.Connected)
			{
				// close the socket associated with the client
				try
				{
					s.Close();
				}
				catch
				{
					// socket close
				}

				fireErrorEvent(new SocketException((int)e.SocketError));
			}
		}



        #region IDisposable Members
        public void Dispose()
        {
            autoConnectEvent.Close();
            autoSendReceiveEvents[SendOperation].Close();
            autoSendReceiveEvents[ReceiveOperation].Close();

			if (clientSocket != null)
				clientSocket.Close();
        }

        #endregion
    }
}
