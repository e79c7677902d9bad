/// <summary>
/// Broadcast message kinds, from None at 0 to Awaken7StarCard at 6.
/// </summary>
public enum UniverseMessageType
{
    None,
    webGmAnnouncement,
    WorldBossBroadMsgForKillBOSS,
    Get7StarCard,
    GetFight1st,
    GetItem,
    Awaken7StarCard
}
