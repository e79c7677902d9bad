/*
 * Wraps one TCP connection in asynchronous SocketAsyncEventArgs calls and reports what happens to
 * it through five events. Connect or ReConnect opens a fresh socket under a lock on the instance.
 * OnConnect then stores the local address, releases waitConnect and starts a receive loop: each
 * completed read is copied out, handed to OnReceiveEvent, and followed by the next PostReceive.
 * Send counts each outstanding write in sendingCount, so waitSend can block until that count falls
 * to zero. When the socket finishes an operation synchronously, the same handlers are called
 * directly, so any handler may run on the caller's thread or on an I/O thread.
 */
using System;
using System.Net;

using System.Net.Sockets;
using System.Threading;
namespace RenreVio
{
    /// <summary>
    /// 客户端socket（异步）
    /// </summary>
    internal sealed class SocketClient : IDisposable
    {
        /// <summary>
        /// 数据传输操作码
        /// </summary>
        private const Int32 SendOperation = 0;
        /// <summary>
        /// Both constants index autoSendReceiveEvents: 0 picks the event that ProcessSend sets and
        /// waitSend waits on, and 1 picks the event that ProcessReceive sets.
        /// </summary>
        private const Int32 ReceiveOperation = 1;

        /// <summary>
        /// 客户端套接字
        /// </summary>
        private Socket clientSocket;

        /// <summary>
        /// 连接对象
        /// </summary>
        private SocketAsyncEventArgs connectEventArgs;

        /// <summary>
        /// Resolved target of the last Connect, reused by ReConnect and by the socket rebuilt in
        /// Disconnect, so both need a Connect to have run first.
        /// </summary>
        private IPEndPoint hostEndPoint;
        /// <summary>
        /// Serialized local endpoint, filled in only after a successful connect; IPString reads its
        /// raw bytes.
        /// </summary>
        private SocketAddress adress;

        /// <summary>
        /// 正在发送中的数量
        /// </summary>
        private long sendingCount = 0;

        /// <summary>
        /// 缓存管理器
        /// </summary>
        private BufferManager bufferMgr;

        /// <summary>
        /// Splits one BufferManager block into buffCount slots of bufferSize bytes, which receive
        /// operations borrow one at a time; for example, bufferSize 4096 with the default of 200
        /// gives a block of 819,200 bytes.
        /// </summary>
        internal SocketClient(Int32 bufferSize, Int32 buffCount = 200)
        {
            bufferMgr = new BufferManager(bufferSize * buffCount, bufferSize);
            bufferMgr.InitBuffer();
        }

        /// <summary>
        /// 互斥信号量，主要用于异步中
        /// </summary>
        private AutoResetEvent autoConnectEvent = new AutoResetEvent(false);
        /// <summary>
        /// Each SocketClient has its own waits, so a connect or send completing on one instance
        /// releases only waiters on that instance.
        /// </summary>
        private AutoResetEvent[] autoSendReceiveEvents = new AutoResetEvent[] { new AutoResetEvent(false), new AutoResetEvent(false) };

        #region event
        /// <summary>
        /// 通信链路成功连接时触发（异步操作的连接结果）
        /// </summary>
        public event EventHandler<SocketEventArgs> OnConnectEvent;

        /// <summary>
        /// 通信链路断开时触发
        /// </summary>
        public event EventHandler<SocketEventArgs> OnCloseEvent;

        /// <summary>
        /// 发送数据时触发
        /// </summary>
        public event EventHandler<SocketEventArgs> OnSendEvent;

        /// <summary>
        /// 收到消息时触发
        /// </summary>
        public event EventHandler<SocketEventArgs> OnReceiveEvent;

        /// <summary>
        /// 通信链路错误时触发
        /// </summary>
        public event EventHandler<SocketEventArgs> OnErrorEvent;
        #endregion

        /// <summary>
        /// Socket本地地址
        /// </summary>
        public SocketAddress SocketAddress
        {
            // Null until OnConnect succeeds; after a disconnect it still holds the address of the
            // last connection.
            get { return this.adress; }
        }

        /// <summary>
        ///  连接状态
        /// </summary>
        public bool Connected
        {
            get
            {
                if (this.clientSocket != null)
                {
                    // Socket.Connected reflects the state as of the last I/O operation, so a
                    // dropped peer still shows as connected until a send or receive fails.
                    return this.clientSocket.Connected;
                }
                return false;
            }
        }

        /// <summary>
        /// 内部的Socket
        /// </summary>
        public Socket InternalSocket
        {
            get
            {
                return clientSocket;
            }
        }

        /// <summary>
        /// 本地地址字符串
        /// </summary>
        public string IPString
        {
            get
            {
                // Without a socket the result is empty, even if an address from an earlier
                // connection is still stored.
                if (this.clientSocket == null)
                {
                    return string.Empty;
                }
                string ip = string.Empty;
                // Reads the IPv4 bytes of the serialized local address, which sit at indexes 4 to
                // 7 after the family and port; a missing or shorter address gives an empty string.
                if (this.adress != null && this.adress.Size >= 8)
                {
                    ip = this.adress[4].ToString();
                    for (var i = 5; i < 8; i++)
                    {
                        ip += "." + this.adress[i].ToString();
                    }
                }
                return ip;
            }
        }

        #region # Events Method #
        /// <summary>
        /// 连接
        /// </summary>
        /// <param name="e"></param>
        private void fireConnectEvent(SocketEventArgs e)
        {
            // Handlers run synchronously on the thread that raised the completion, so a slow
            // handler delays that I/O path and an exception from a handler propagates into the
            // socket code that called it.
            if (this.OnConnectEvent != null)
            {
                this.OnConnectEvent(this, e);
            }
        }

        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="e"></param>
        private void fireCloseEvent(SocketEventArgs e)
        {
            if (this.OnCloseEvent != null)
            {
                this.OnCloseEvent(this, e);
            }
        }

        /// <summary>
        /// 发送
        /// </summary>
        /// <param name="e"></param>
        private void fireSendEvent(SocketEventArgs e)
        {
            if (this.OnSendEvent != null)
            {
                this.OnSendEvent(this, e);
            }
        }

        /// <summary>
        /// 接收数据
        /// </summary>
        /// <param name="e"></param>
        private void fireReceiveEvent(SocketEventArgs e)
        {
            if (this.OnReceiveEvent != null)
            {
                this.OnReceiveEvent(this, e);
            }
        }
        /// <summary>
        /// 错误信息
        /// </summary>
        /// <param name="ex"></param>
        private void fireErrorEvent(SocketException ex)
        {
            if (this.OnErrorEvent != null)
            {
                // Wraps the exception in a new SocketEventArgs whose Data stays null; nothing is
                // built when no handler is attached.
                var eventargs = new SocketEventArgs();
                eventargs.Error = ex;
                this.OnErrorEvent(this, eventargs);
            }
        }

        #endregion

        #region # 客户端socket连接\发送\关闭操作 #
        /// <summary>
        /// 异步连接
        /// </summary>
        /// <param name="hostName"></param>
        /// <param name="port"></param>
        internal void Connect(String hostName, Int32 port)
        {
            try
            {
                // Connect, ReConnect, Disconnect, PostReceive and the socket check in OnConnect
                // all share this lock, so a socket swap cannot interleave with posting a receive
                // or with checking which socket a completion belongs to.
                lock (this)
                {
                    // 先关闭清理之前的连接
                    if (connectEventArgs != null)
                    {
                        Socket tempSocket = (Socket)connectEventArgs.UserToken;
                        try
                        {
                            // Closing the old socket completes its pending operations; OnConnect
                            // waits on this same lock, so it runs only after clientSocket has been
                            // replaced and then ignores those stale completions.
                            tempSocket.Close();
                        }
                        catch
                        {
                            UnityEngine.Debug.LogError("Disconnect");
                        }
                    }

                    UnityEngine.Debug.LogWarning(string.Format("login to {0}:{1}", hostName, port));
                    // 指定服务器后进行连接
                    IPAddress ip = new IPAddress(0);
                    // A literal address is used as given; otherwise the name is resolved through
                    // DNS and the last entry of the returned list is chosen, so a host with
                    // entries [A, B] connects to B.
                    if (!IPAddress.TryParse(hostName, out ip))
                    {
                        IPHostEntry ipHostInfo = Dns.GetHostEntry(hostName);
                        IPAddress[] addressList = ipHostInfo.AddressList;
                        ip = addressList[addressList.Length - 1];
                    }

                    hostEndPoint = new IPEndPoint(ip, port);

                    // 创建连接socket
                    clientSocket = new Socket(ip.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                    clientSocket.SendTimeout = 10 * 1000;

                    connectEventArgs = new SocketAsyncEventArgs();
                    connectEventArgs.UserToken = clientSocket;
                    connectEventArgs.RemoteEndPoint = hostEndPoint;
                    connectEventArgs.Completed += new EventHandler<SocketAsyncEventArgs>(OnConnect);
                    // ConnectAsync returns false when it finished at once; Completed is then never
                    // raised, so OnConnect is called here instead.
                    bool willRaiseEvent = clientSocket.ConnectAsync(connectEventArgs);
                    if (!willRaiseEvent)
                    {
                        OnConnect(clientSocket, connectEventArgs);
                    }
                }
            }
            catch (SocketException ex)
            {
                // A SocketException here, such as from a failed DNS lookup, still releases
                // waitConnect and reports the error code through OnConnectEvent; other exception
                // types propagate to the caller.
                UnityEngine.Debug.LogWarning("mylog:" + ex.ToString());

                autoConnectEvent.Set();

                SocketEventArgs e = new SocketEventArgs();
                e.Error = new SocketException(ex.ErrorCode);
                fireConnectEvent(e);
            }
        }

        /// <summary>
        /// 重连
        /// </summary>
        internal void ReConnect ()
        {
            // Repeats Connect against the stored hostEndPoint without a new DNS lookup, so a host
            // that changes address keeps its old one until Connect runs again.
            lock (this)
            {
                // 先关闭清理之前的连接
                if (connectEventArgs != null)
                {
                    Socket tempSocket = (Socket)connectEventArgs.UserToken;
                    try
                    {
                        tempSocket.Close();
                    }
                    catch
                    {
                        UnityEngine.Debug.LogError("Disconnect");
                    }
                }

                // 创建连接socket
                clientSocket = new Socket(hostEndPoint.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                clientSocket.SendTimeout = 10 * 1000;

                UnityEngine.Debug.LogWarning("reconnect to " + hostEndPoint.ToString());
                connectEventArgs = new SocketAsyncEventArgs();
                connectEventArgs.UserToken = clientSocket;
                connectEventArgs.RemoteEndPoint = hostEndPoint;
                connectEventArgs.Completed += new EventHandler<SocketAsyncEventArgs>(OnConnect);
                bool willRaiseEvent = clientSocket.ConnectAsync(connectEventArgs);
                if (!willRaiseEvent)
                {
                    OnConnect(clientSocket, connectEventArgs);
                }
            }
        }

        /// <summary>
        /// 等待连接事件完成
        /// </summary>
        /// <param name="timeout"></param>
        internal void waitConnect(int timeout = -1)
        {
            // With the default of -1 this blocks until OnConnect or the error path in Connect sets
            // the event, and each Set lets one waiter through; the method returns nothing, so
            // callers check Connected to tell a timeout from a finished connect.
            autoConnectEvent.WaitOne(timeout);
        }

        /// <summary>
        /// 异步发送数据
        /// </summary>
        /// <param name="buf"></param>
        internal void Send(byte[] buf)
        {
            // Each send gets its own SocketAsyncEventArgs over the caller's array, so that array
            // must stay unchanged until the send completes.
            SocketAsyncEventArgs sendEventArgs = new SocketAsyncEventArgs();
            sendEventArgs.UserToken = clientSocket;
            sendEventArgs.SetBuffer(buf, 0, buf.Length);
            sendEventArgs.Completed += new EventHandler<SocketAsyncEventArgs>(IO_Completed);

            // The count rises before SendAsync so that a completion racing ahead on another thread
            // cannot drive it below zero; if SendAsync throws, the increment is undone and the
            // exception is rethrown.
            Interlocked.Increment(ref sendingCount);
            bool willRaiseEvent;
            try
            {
                willRaiseEvent = clientSocket.SendAsync(sendEventArgs);
            }
            catch
            {
                Interlocked.Decrement(ref sendingCount);
                throw;
            }
            if (!willRaiseEvent)
            {
                IO_Completed(clientSocket, sendEventArgs);
            }
        }

        /// <summary>
        /// 等待全部发送完成
        /// </summary>
        /// <param name="timeout"></param>
        internal void waitSend(int timeout = -1)
        {
            // The timeout applies to each wait, not to the whole call: with a timeout of 1000 and
            // three sends finishing 900 ms apart, the call can last about 2700 ms. A single wait
            // that runs out returns with sends still pending.
            while (0 < Interlocked.Read(ref sendingCount))
            {
                if (!autoSendReceiveEvents[(int)SendOperation].WaitOne(timeout))
                {
                    return;
                }
            }
        }

        /// <summary>
        /// 主动断开
        /// </summary>

        internal void Disconnect()
        {
            lock (this)
            {
                if (clientSocket != null)
                {
                    try
                    {
                        clientSocket.Close();
                    }
                    catch
                    {
                        if (Connected == true)
                        {
                            clientSocket = new Socket(hostEndPoint.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                            clientSocket.SendTimeout = 10 * 1000;
                        }

                        UnityEngine.Debug.LogError("Disconnect");
                    }

                    // With the pending connect cleared, the next Connect closes nothing first;
                    // clientSocket itself stays set, so Connected keeps reading the closed socket.
                    connectEventArgs = null;

                    SocketEventArgs e = new SocketEventArgs();
                    // The close event carries error code 0 whether the socket closed cleanly or
                    // the catch ran.
                    e.Error = new SocketException(0);
                    fireCloseEvent(e);
                }
            }
        }
        #endregion

        /// <summary>
        /// 连接操作处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnConnect(object sender, SocketAsyncEventArgs e)
        {
            lock (this)
            {
                // Completions from a socket that a later Connect or ReConnect has replaced are
                // dropped here, so only the latest attempt reports a result.
                if (e.UserToken != clientSocket)
                    return;
            }
            // 连接不成功，进行关闭
            if (e.SocketError != SocketError.Success)
            {
                SocketEventArgs se = new SocketEventArgs();
                se.Error = new SocketException((int)e.SocketError);
                // A failed attempt fires OnConnectEvent with the socket error code and releases
                // waitConnect, but leaves the socket for the next Connect, ReConnect or Disconnect
                // to close.
                fireConnectEvent(se);
                autoConnectEvent.Set();
                return;
            }
            // 完成连接操作
            SocketEventArgs args = new SocketEventArgs();
            args.Error = new SocketException(0);
            // Success is reported with code 0 before the local address is stored, so an
            // OnConnectEvent handler still sees the previous SocketAddress, and IPString is empty
            // on the first connect.
            fireConnectEvent(args);

            adress = clientSocket.LocalEndPoint.Serialize();
            autoConnectEvent.Set();
            // Only one receive is outstanding at a time, because the next PostReceive is issued
            // only after ProcessReceive has handled the current one.
            PostReceive();
        }

        /// <summary>
        /// 投递接收请求
        /// </summary>
        private void PostReceive()
        {
            SocketAsyncEventArgs readEventArgs = new SocketAsyncEventArgs();
            readEventArgs.UserToken = this.clientSocket;

            // When the buffer manager refuses the request, the refusal is reported as a
            // MessageSize error and the connection ends through Disconnect.
            bool ok = bufferMgr.SetBuffer(readEventArgs);
            if (ok == false)
            {
                fireErrorEvent(new SocketException((int)SocketError.MessageSize));
                Disconnect();
                return;
            }

            readEventArgs.Completed += new EventHandler<SocketAsyncEventArgs>(IO_Completed);

            lock (this)
            {
                // A synchronous completion is handled inside this call, and its handler posts the
                // next receive, so a run of immediate completions nests calls on one stack.
                bool willRaiseEvent = clientSocket.ReceiveAsync(readEventArgs);
                if (!willRaiseEvent)
                {
                    IO_Completed(clientSocket, readEventArgs);
                }
            }
        }

        /// <summary>
        /// 接收\发送完成处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void IO_Completed(object sender, SocketAsyncEventArgs e)
        {
            // determine which type of operation just completed and call the associated handler
            switch (e.LastOperation)
            {
                case SocketAsyncOperation.Receive:
                    ProcessReceive(e);
                    break;
                case SocketAsyncOperation.Send:
                    ProcessSend(e);
                    break;
                default:
                    // Connect completions go to OnConnect through their own handler, so only
                    // receives and sends arrive here.
                    throw new ArgumentException("The last operation completed on the socket was not a receive or send");
            }
        }

        /// <summary>
        /// 发送数据消息处理
        /// </summary>
        /// <param name="e"></param>
        private void ProcessSend(SocketAsyncEventArgs e)
        {
            // The count drops and the send event is set before the result is checked, so waitSend
            // also wakes for failed sends.
            Interlocked.Decrement(ref sendingCount);
            autoSendReceiveEvents[(int)SendOperation].Set();

            bufferMgr.FreeBuffer(e);

            if (e.SocketError == SocketError.Success)
            {
                SocketEventArgs eventArgs = new SocketEventArgs();
                eventArgs.Error = new SocketException(0);

                fireSendEvent(eventArgs);
            }
            else
            {
                ProcessError(e);
            }
        }

        /// <summary>
        /// 接收数据消息处理
        /// </summary>
        /// <param name="e"></param>
        private void ProcessReceive(SocketAsyncEventArgs e)
        {
            autoSendReceiveEvents[(int)ReceiveOperation].Set();

            // Zero bytes with Success means the peer closed the stream; that case takes the error
            // branch together with any socket error.
            if (e.SocketError == SocketError.Success && e.BytesTransferred > 0)
            {
                // 完成数据接收处理
                SocketEventArgs eventArgs = new SocketEventArgs();
                eventArgs.Error = new SocketException(0);
                // The bytes are copied out before the slot is returned, so handlers keep valid
                // data after the buffer is reused; for example, 5 bytes at Offset 8192 become a
                // new 5-byte array copied from Buffer[8192..8196].
                byte[] data = new byte[e.BytesTransferred];
                Array.Copy(e.Buffer, e.Offset, data, 0, e.BytesTransferred);
                eventArgs.Data = data;
                bufferMgr.FreeBuffer(e);

                fireReceiveEvent(eventArgs);

                // 继续接收数据
                PostReceive();
            }
            else
            {
                bufferMgr.FreeBuffer(e);
                ProcessError(e);

                var eventargs = new SocketEventArgs();
                // After ProcessError, OnConnectEvent fires again with code 10058, so subscribers
                // see a lost link through the same event as a failed connect.
                eventargs.Error = new SocketException(10058);
                this.fireConnectEvent(eventargs);
            }
        }

        /// <summary>
        /// 错误处理
        /// </summary>
        /// <param name="e"></param>
        private void ProcessError(SocketAsyncEventArgs e)
        {
            Socket s = e.UserToken as Socket;
            // Only a socket that still reads as connected is closed and reported through
            // OnErrorEvent; for one that already reads as not connected, nothing fires here.
            if (s.Connected)
            {
                try
                {
                    s.Close();
                }
                catch
                {
                    // 同时进行关闭，可能会变成异常
                }
                this.fireErrorEvent(new SocketException((int)e.SocketError));
            }
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            // These waits belong to this client, so disposing it leaves waiting on every other
            // client intact.
            autoConnectEvent.Close();
            autoSendReceiveEvents[0].Close();
            autoSendReceiveEvents[1].Close();
            // Unlike Disconnect, Dispose fires no OnCloseEvent.
            if (clientSocket != null)
            {
                try
                {
                    clientSocket.Close();
                }
                catch
                {
                    UnityEngine.Debug.LogError("DISCONNECT");
                }
            }
        }
    }

    /// <summary>
    /// Socket事件参数
    /// </summary>
    internal class SocketEventArgs : EventArgs
    {
        /// <summary>
        /// Every event raised by SocketClient fills this; an error code of 0 marks success.
        /// </summary>
        private SocketException _error;
        /// <summary>
        /// 异常信息
        /// </summary>
        public SocketException Error
        {
            get { return _error; }
            set { _error = value; }
        }

        /// <summary>
        /// Set only for receive events, as a private copy of the received bytes; it stays null for
        /// the others.
        /// </summary>
        private byte[] _data;
        /// <summary>
        /// 接收数据
        /// </summary>
        public byte[] Data
        {
            get { return _data; }
            set { _data = value; }
        }
    }
}
