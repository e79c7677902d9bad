/// <summary>
/// Mine states, from None at 0 through to Done at 4.
/// </summary>
public enum TDMineStatus
{
    None,
    Attackable,
    Collectable,
    Collecting,
    Done
}
