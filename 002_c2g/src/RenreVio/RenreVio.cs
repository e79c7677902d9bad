/*
 * Network callback signatures, one for socket errors and one for received packets, plus message
 * kinds: none, connected, error and data.
 */
namespace RenreVio
{
    using System.Net.Sockets;

    public delegate void NetEventHandler(object sender, SocketException ex);

    public delegate void NetMessageHandler(NetworkPacket msg);

    public enum NetMsgType
    {
        MsgType_None,
        MsgType_Connected,
        MsgType_Error,
        MsgType_Data
    }
}
