/*
 * Network event kinds, plus handler signatures for packets and for socket errors raised by a
 * sender.
 */
namespace RenreVio
{
    public enum NetMsgType
    {
        MsgType_None = 0,
        MsgType_Connected = 1,
        MsgType_Error = 2,
        MsgType_Data = 3,
    }

    public delegate void NetMessageHandler(NetworkPacket msg);
    public delegate void NetEventHandler(object sender, System.Net.Sockets.SocketException ex);

}
