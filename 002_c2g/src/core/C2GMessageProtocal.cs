/*
 * Gives six message kinds fixed numeric codes, which the explicit values keep stable even if
 * members move.
 */
namespace core
{
    public enum C2GMessageProtocal
    {
        C2GMSG_ACCEPT_REQUEST = 33,
        C2GTAG_GUILD_LV_UP = 37,
        C2GMSG_WORSHIP_PLAYER = 40,
        C2GMSG_WORSHIP_INFO = 41,
        C2GMSG_RECEIVE_WORSHIP_REWARD = 48,
        C2GMSG_DELETE_REQUEST = 58,
    }
}
