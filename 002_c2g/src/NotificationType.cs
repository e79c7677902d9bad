/// <summary>
/// Kinds of player notification, numbered 0 to 6 in declaration order.
/// </summary>
public enum NotificationType
{
    Shop_Refresh,
    Get_Activity,
    Activity_Reach_Max,
    Boss_Friend_Invitation,
    Whisper,
    Arena_Attacked,
    World_Boss
}
