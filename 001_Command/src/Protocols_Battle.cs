/// <summary>
/// Team lineup kinds, trial level kinds and world boss phases, each member given an explicit
/// number.
/// </summary>
public enum TeamType
{
    Normal = 0,
    Arena = 1,
    EndLess = 2,
    Guild = 3,
    TDTower_1 = 4,
    TDTower_2 = 5,
    TDTower_3 = 6,
    TDAttack = 7,
    GuildWar = 8,
}

public enum TrialLevelType
{
    None = 0,
    HideAndSeek = 1,
    Nightmare = 2,
    Max = 3,
}

public enum WorldBossState
{
    None = 0,
    Close = 1,
    Open = 2,
    Over = 3,
}
