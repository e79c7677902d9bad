/// <summary>
/// Where a broadcast message shows: None, ChatWin or WallPaper.
/// </summary>
public enum UniverseMessageClientType
{
    None,
    ChatWin,
    WallPaper
}
