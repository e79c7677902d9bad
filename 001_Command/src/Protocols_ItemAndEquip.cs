/// <summary>
/// Broadcast message kinds, formats and client targets, suit piece states and item-use reference
/// modes; zero is None in each except UseItemRefType, where None is 3.
/// </summary>
public enum UniverseMessageType
{
    None = 0,
    webGmAnnouncement = 1,
    WorldBossBroadMsgForKillBOSS = 2,
    Get7StarCard = 3,
    GetFight1st = 4,
    GetItem = 5,
    Awaken7StarCard = 6,
}

public enum UniverseMessageFormat
{
    None = 0,
    CommonAnounce = 1,
    SystemAnounce = 2,
}

public enum UniverseMessageClientType
{
    None = 0,
    ChatWin = 1,
    WallPaper = 2,
}

public enum SuitPartState
{
    None = 0,
    BagHas = 1,
    Equiped = 2,
}

public enum UseItemRefType
{
    Specific = 0,
    PerN = 1,
    Any = 2,
    None = 3,
}
