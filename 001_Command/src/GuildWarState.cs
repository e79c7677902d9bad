/// <summary>
/// War phases: Close is explicitly zero, then Plunder, Garrison and Pause are 1 to 3.
/// </summary>
public enum GuildWarState
{
    Close = 0,
    Plunder,
    Garrison,
    Pause
}
