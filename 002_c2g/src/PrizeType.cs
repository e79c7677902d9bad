/// <summary>
/// Prize kinds, numbered implicitly from None at 0. TDScore, at 27, comes after Other at 26, so
/// Other is not the last entry.
/// </summary>
public enum PrizeType
{
    None,
    Dollar,
    Gold,
    Friendship,
    Crystal,
    Activity,
    TeamExp,
    Item,
    Card,
    Equip,
    Equipchip,
    Spar,
    Sparchip,
    Cardchip,
    DreamCoin,
    SkillPoint,
    SoulStone,
    EvolveStone,
    Fame,
    CardTeamExp,
    SoulCrystal,
    Rune,
    ExpDust,
    GuildDonate,
    FlameGold,
    VipExp,
    Other,
    TDScore
}
