/// <summary>
/// Kinds of object; Unknown is 0, so it is the default value.
/// </summary>
public enum ObjectType
{
    Unknown,
    Mob,
    Player,
    Boss
}
