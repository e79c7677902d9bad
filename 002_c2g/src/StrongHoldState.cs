/// <summary>
/// Stronghold states; Empty is 0 and therefore the default.
/// </summary>
public enum StrongHoldState
{
    Empty,
    Taken,
    Taken2,
    FightReady,
    Fighting
}
