/*
 * Names three message codes, 12, 133 and 134, as enum members.
 */
namespace c2g
{
    public enum HuoDongMsgID
    {
        ID_HUODONG_MSG = 12,
        ID_TREASURE_ACTIVITY_PANEL = 133,
        ID_TREASURE_SELECT_CARD = 134,
    }
}
