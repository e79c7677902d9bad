/// <summary>
/// Stronghold quality tiers and states, map view modes and mine statuses for the TD mode, each
/// numbered from zero.
/// </summary>
public enum StrongHoldQuality
{
    Quality_Green = 0,
    Quality_Blue = 1,
    Quality_Purple = 2,
    Quality_Orange = 3,
}

public enum StrongHoldState
{
    Empty = 0,
    Taken = 1,
    Taken2 = 2,
    FightReady = 3,
    Fighting = 4,
}

public enum TDMapViewType
{
    None = 0,
    Collect = 1,
    Plunder = 2,
}

public enum TDMineStatus
{
    None = 0,
    Attackable = 1,
    Collectable = 2,
    Collecting = 3,
    Done = 4,
}
