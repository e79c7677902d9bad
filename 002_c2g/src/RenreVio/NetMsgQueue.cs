/*
 * Holds network events between the socket callbacks that produce them and the dispatch loop that
 * consumes them. NetMsgType tags each NetMsgItem, which bundles an optional packet and an optional
 * socket exception. NetMsgQueue is a plain first-in, first-out wrapper around Queue.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;

namespace RenreVio
{
    public enum NetMsgType
    {
        /// <summary>
        /// Default Type of a new NetMsgItem. CrystalConnector's dispatch takes no action for it.
        /// </summary>
        MsgType_Unknow = 0,

        MsgType_Connected = 1,

        /// <summary>
        /// 网络底层出错. 例如SocketException
        /// </summary>
        MsgType_Error = 2,

        MsgType_Data = 3,
    }
    /// <summary>
    /// 网络消息队列
    /// </summary>
    public class NetMsgQueue
    {
        private Queue<NetMsgItem> _msgQueue = new Queue<NetMsgItem>();

        public NetMsgQueue()
        {

        }
        /// <summary>
        /// 清空消息队列
        /// </summary>
        public void clear()
        {
            _msgQueue.Clear();
        }

        /// <summary>
        /// 向消息队列中插入一个消息
        /// </summary>
        /// <param name="msg"></param>
        public void put( NetMsgItem msg)
        {
            _msgQueue.Enqueue(msg);
        }

        /// <summary>
        /// 消息队列是否为空？
        /// </summary>
        /// <returns></returns>
        public bool empty()
        {
            return _msgQueue.Count==0;
        }
        /// <summary>
        /// 取出一条消息（消息从队列中取出后，就会从队列内删除）
        /// 注意：如果消息队列为空的话，会异常崩溃
        /// </summary>
        /// <returns></returns>
        public NetMsgItem get()
        {
            // Queue.Dequeue throws InvalidOperationException when the queue is empty, so
            // DispactchMessage checks empty() before each call.
            NetMsgItem result = _msgQueue.Dequeue();
            return result;
        }
    }


    /// <summary>
    /// Which fields are set depends on Type: Data items hold Np, and Error and Connected items hold
    /// Error.
    /// </summary>
    public class NetMsgItem
    {
        private NetMsgType type;
        private NetworkPacket np;

        private System.Net.Sockets.SocketException error;

        public NetMsgItem() { }

        public NetMsgType Type
        {
            get { return type; }
            set { type = value; }
        }

        public NetworkPacket Np
        {
            get { return np; }
            set { np = value; }
        }

        public SocketException Error
        {
            get { return error; }
            set { error = value; }
        }
    }
}
