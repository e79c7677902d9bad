/*
 * Frames outgoing payloads for a SocketClient and splits the received byte stream back into
 * packets. SocketClient callbacks append bytes to a back buffer, cut out complete frames, and
 * queue data, connect and error items on a NetMsgQueue. Nothing reaches the game until
 * DispactchMessage drains that queue. It passes packets to ProtolHandler and raises OnConnect or
 * OnSocketError. Each frame starts with a six-byte header: a big-endian two-byte total length that
 * counts the header, an opcode byte, a subcode byte, and a big-endian two-byte sequence number;
 * the payload follows.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using System.Linq;

namespace RenreVio
{
    /// <summary>
    /// Used for both connection results and socket errors. The SocketException carries the error
    /// code, including Success for a completed connect.
    /// </summary>
    public delegate void NetEventHandler(object sender, SocketException ex);

    public class CrystalConnector
    {
        //   fields
        private SocketClient _client;

        // message queue for sock message received & connect & error
        NetMsgQueue msgqueue = new NetMsgQueue();
        /// <summary>
        /// While false, DispactchMessage returns at once and queued items wait in the queue.
        /// </summary>
        private bool _enable = true;


        public event NetEventHandler OnSocketError;
        public event NetEventHandler OnConnect;

        //    properties
        public bool Connected
        {
            get { return _client.Connected; }
        }

        public bool isEndPointArrive
        {
            // True once the client's SocketAddress is non-null.
            get { return (_client.SocketAddress != null); }
        }

        public String SocketAddress
        {
            get { return _client.IPString; }
        }

        //    public messages
        public CrystalConnector(int bufferSize, int bufferCount = 100)
        {
            // bufferSize and bufferCount go unchanged to SocketClient. Session passes 16384 and
            // 100.
            _client = new SocketClient(bufferSize, bufferCount);

            //   receive events & produce inner event
            _client.OnConnectEvent += new EventHandler<SocketEventArgs>(_client_OnConnectEvent);
            _client.OnReceiveEvent += new EventHandler<SocketEventArgs>(_client_OnReceiveEvent);
            _client.OnErrorEvent += new EventHandler<SocketEventArgs>(_client_OnErrorEvent);
        }

        /// <summary>
        /// 连接到一个主机。
        /// </summary>
        /// <param name="hostname">主机的IP地址或域名</param>
        /// <param name="port">主机的端口号</param>
        public void Connect(string hostname, int port)
        {
            _client.Connect(hostname, port);
        }


        /// <summary>
        /// 关闭客户端
        /// </summary>
        public void Close()
        {
            if (_client != null)
            {
                _client.Disconnect();
            }
            // Clearing the partial-frame buffer and the pending queue means nothing received
            // before Close is dispatched afterwards.
            _backBuffer.SetLength(0);
            msgqueue.clear();
        }
        public void ReConnect()
        {
            if (_client != null)
            {
                _client.ReConnect();
            }
        }

        /// <summary>
        /// 直接发送byte数组
        /// </summary>
        /// <param name="bytes"></param>
        public void Send(byte[] bytes)
        {
            _client.Send(bytes);
        }

        /// <summary>
        /// True while any item is queued, including error and connect notices, not only packets.
        /// </summary>
        public bool DataAvailable
        {
            get { return !msgqueue.empty(); }
        }

        public bool Enable
        {
            get { return _enable; }
            set { _enable = value; }
        }


        /// <summary>
        /// 等待链接
        /// </summary>
        /// <param name="timeout"></param>
        public void WaitConnect(int timeout = -1)
        {
            if (_client != null)
            {
                _client.waitConnect(timeout);
            }
        }

        /// <summary>
        /// 等待发送
        /// </summary>
        /// <param name="timeout"></param>
        public void WaitSend(int timeout = -1)
        {
            if (_client != null)
            {
                _client.waitSend(timeout);
            }
        }


        //   event handlers -------------------------------------------------------------------------------

        /// <summary>
        /// 连接事件
        /// </summary>
        private void _client_OnConnectEvent(object sender, SocketEventArgs e)
        {
            // A connect notice always carries the SocketException, even on success, and Session
            // reads its code. The back buffer is reset so leftover bytes from an earlier
            // connection cannot join the new stream.
            if (e.Error.SocketErrorCode == SocketError.Success)
            {
                _backBuffer.SetLength(0);
                addMsg(NetMsgType.MsgType_Connected, null, e.Error);
            }
            else
            {
                addMsg(NetMsgType.MsgType_Error, null, e.Error);
            }
        }

        /// <summary>
        /// 错误事件
        /// </summary>
        private void _client_OnErrorEvent(object sender, SocketEventArgs e)
        {
            addMsg(NetMsgType.MsgType_Error, null, e.Error);
        }


        /// <summary>
        /// Called from DispactchMessage on the dispatching thread, not from the socket callback. A
        /// null exception raises nothing.
        /// </summary>
        public void FireConnectEvent(SocketException ex)
        {
            if (ex == null)
                return;
            if (OnConnect != null)
            {
                OnConnect(this, ex);
            }
        }
        public void FireErrorEvent(SocketException ex)
        {
            if (ex == null)
                return;
            if (OnSocketError != null)
            {
                OnSocketError(this, ex);
            }
        }
        /// <summary>
        /// 接收数据事件
        /// </summary>
        private void _client_OnReceiveEvent(object sender, SocketEventArgs e)
        {
            //   handle received data
            if ((e.Data != null) && (e.Data.Length > 0))
            {
                // Incoming bytes are appended first, because one frame can span several callbacks
                // and one callback can hold several frames.
                _backBuffer.Write(e.Data, 0, e.Data.Length);

                //   ready to unpack each netcall
                while (_backBuffer.Length >= 6)
                {   // have enought data for a compelete packet
                    // The loop runs while at least six bytes are buffered and works on a copy of
                    // them. For example, bytes 00 0A 05 01 00 07 followed by four payload bytes
                    // give length 10, opcode 5, subcode 1, sequence 7 and a four-byte payload.
                    byte[] buffer = _backBuffer.ToArray();
                    byte[] data;
                    //   length of netcall (inc opcode, subcode)
                    Int32 length = BigEndianUIntHelper.ToUShort(buffer, 0);
                    // Framing cannot resume after a bad length, so the whole buffer is discarded
                    // and a ProtocolNotSupported error is queued.
                    if (length < 6)
                    {   // header is 6 bytes, a shorter length cannot be framed
                        Debug.LogError("_client_OnReceiveEvent received error message, length = " + length);
                        _backBuffer.SetLength(0);
                        addMsg(NetMsgType.MsgType_Error, null, new SocketException((int)SocketError.ProtocolNotSupported));
                        break;
                    }
                    if (length > buffer.Length)
                    {   // not enough data , wait
                        break;
                    }
                    //   get message
                    byte opcode = buffer[2];
                    byte subcode = buffer[3];
                    ushort seqnum = BigEndianUIntHelper.ToUShort(buffer, 4);
                    data = new byte[length - 6];
                    Array.Copy(buffer, 6, data, 0, length - 6);

                    //   add to message pool
                    NetworkPacket NetPacket = new NetworkPacket(opcode, subcode, data,seqnum);
                    addMsg(NetMsgType.MsgType_Data, NetPacket);

                    //   update back buffer
                    _backBuffer.Seek(0, SeekOrigin.Begin);
                    // Moves the unread remainder to the start of the stream. With 15 bytes
                    // buffered and a 10-byte frame, the last 5 bytes remain, and the loop checks
                    // whether they hold another frame.
                    _backBuffer.SetLength(buffer.Length - length);
                    _backBuffer.Write(buffer, length, buffer.Length - length);
                }
            }
            else
            {
                // An empty or null receive is treated as the connection closing and is queued as a
                // Shutdown error.
                addMsg(NetMsgType.MsgType_Error, null, new SocketException((int)SocketError.Shutdown));
            }
        }
        //   methods ---------------------------------------------------------------------------------------------------

        private System.IO.MemoryStream _backBuffer = new System.IO.MemoryStream(1024);

        /// <summary>
        /// Serializes the protobuf message first so its size is known for the length field. Header
        /// and payload then go out as one array in one call. opCode and subCode are each cut to one
        /// byte.
        /// </summary>
        public void Send(int opCode, int subCode, ushort seqnum, ProtoBuf.IExtensible proto)
        {
            if (!Connected)
            {
                addMsg(NetMsgType.MsgType_Error, null, new System.Net.Sockets.SocketException((int)System.Net.Sockets.SocketError.NotConnected));
            }

            System.IO.MemoryStream content = new System.IO.MemoryStream();
            ProtoBuf.Serializer.Serialize(content, proto);

            // The length counts the six header bytes, so a 20-byte payload gives 26.
            Int16 length = (Int16)(content.Length + 6);

            System.IO.MemoryStream netdata = new System.IO.MemoryStream();
            netdata.Write(BigEndianUIntHelper.ToBytes(length), 0, 2);
            netdata.WriteByte((byte)opCode);
            netdata.WriteByte((byte)subCode);
            netdata.Write(BigEndianUIntHelper.ToBytes(seqnum), 0, 2);
            content.WriteTo(netdata);
            _client.Send(netdata.ToArray());
        }
        /// <summary>
        /// The overloads without subCode send subcode 0.
        /// </summary>
        public void Send(int opCode, ushort seqnum, ProtoBuf.IExtensible proto)
        {
            Send(opCode, 0, seqnum, proto);
        }

        public void Send(int opCode, int subCode, ushort seqnum, byte[] proto)
        {
            //   validate params
            if (!Connected)
            {
                addMsg(NetMsgType.MsgType_Error, null, new System.Net.Sockets.SocketException((int)System.Net.Sockets.SocketError.NotConnected));
            }

            int contentSize = 0;
            byte[] Content;
            // A null payload sends a header-only frame with length 6.
            if (proto == null)
            {
                Content = new byte[0];
                contentSize = 0;
            }
            else
            {
                Content = proto;
                contentSize = proto.Length;
            }

            Int16 length = (Int16)(contentSize + 6);

            System.IO.MemoryStream netdata = new System.IO.MemoryStream(contentSize + 6);
            netdata.Write(BigEndianUIntHelper.ToBytes(length), 0, 2);
            netdata.WriteByte((byte)opCode);
            netdata.WriteByte((byte)subCode);
            netdata.Write(BigEndianUIntHelper.ToBytes(seqnum), 0, 2);
            netdata.Write(Content, 0, contentSize);
            _client.Send(netdata.ToArray());
        }

        public void Send(int opCode, ushort seqnum, byte[] proto)
        {
            Send(opCode, 0, seqnum, proto);
        }

        /// <summary>
        /// Data items carry no error. Error and connect items also carry the SocketException that
        /// DispactchMessage later hands to the events.
        /// </summary>
        private void addMsg( NetMsgType type, NetworkPacket np)
        {
            NetMsgItem msg = new NetMsgItem();
            msg.Type = type;
            msg.Np = np;
            msgqueue.put(msg);
        }

        private void addMsg(NetMsgType type, NetworkPacket np, SocketException error)
        {
            NetMsgItem msg = new NetMsgItem();
            msg.Type = type;
            msg.Np = np;
            msg.Error = error;
            msgqueue.put(msg);
        }

        /// <summary>
        /// 在主线程中分发网络事件
        /// </summary>
        public void DispactchMessage()
        {
            // Loops until the queue is empty, so items added while it runs are handled in the same
            // call. Data goes to the ProtolHandler singleton, and items with any other type are
            // dropped.
            if (!_enable)
                return;
            while (!msgqueue.empty())
            {
                NetMsgItem msg = msgqueue.get();
                if (msg == null)
                {
                    continue;
                }

                if (msg.Type == NetMsgType.MsgType_Data)
                {   // data
                    NetworkPacket res = msg.Np;
                    if (res != null)
                    {
                        PluginSingleton<ProtolHandler>.Instance.FireMessage(res);
                    }
                }
                else if (msg.Type == NetMsgType.MsgType_Error)
                {
                    FireErrorEvent(msg.Error);
                }
                else if (msg.Type == NetMsgType.MsgType_Connected)
                {
                    FireConnectEvent(msg.Error);
                }
            }
        }
    }
}
