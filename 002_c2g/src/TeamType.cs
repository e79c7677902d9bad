/// <summary>
/// TDTower_1 to TDTower_3 are 4 to 6, and JPTDTower_1 to JPTDTower_3 are 9 to 11.
/// </summary>
public enum TeamType
{
    Normal,
    Arena,
    EndLess,
    Guild,
    TDTower_1,
    TDTower_2,
    TDTower_3,
    TDAttack,
    GuildWar,
    JPTDTower_1,
    JPTDTower_2,
    JPTDTower_3,
    LevelTower,
    // The championship's team: the championship windows save and query it under this name;
    // neither part writes its number, so it takes the next one.
    JBS
}
