/*
 * Numbers six server commands explicitly, so the codes stay the same whatever order the members
 * are listed in.
 */
namespace core
{
    public enum CoreCmd
    {
        S_NTF_GUILDWAR_START = 16,
        S_NTF_GUILDWAR_END = 17,
        S_UPDATE_COCO_STRONGHOLD_INFO = 35,
        S_GUILDWAR_SIGNUP_INFO = 54,
        S_GUILDWAR_SIGNUP = 55,
        S_GUILDWAR_QUERY_FIGHT_RECORD = 56,
    }
}
