/// <summary>
/// Object kinds: Unknown is 0 and the default, Mob 1, Player 2 and Boss 3.
/// </summary>
public enum ObjectType
{
    Unknown,
    Mob,
    Player,
    Boss
}
