/// <summary>
/// Empty is 0 and so the default state.
/// </summary>
public enum StrongHoldState
{
    Empty,
    Taken,
    Taken2,
    FightReady,
    Fighting,

    // The names the guild war windows read a stronghold's state by: an empty one is open to
    // attack, a taken one can be challenged, the second taken state is locked (its message is
    // "Stronghold_Token2"), and the two fight states show the challenger.
    Normal = Empty,
    Able = Taken,
    Lock = Taken2,
    Plunder = FightReady,
    Battle = Fighting
}
