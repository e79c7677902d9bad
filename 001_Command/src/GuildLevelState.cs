/// <summary>
/// Level states: Locked is explicitly zero, then Free, Prepare and Fighting are 1 to 3.
/// </summary>
public enum GuildLevelState
{
    Locked = 0,
    Free, 
    Prepare,
    Fighting
}
