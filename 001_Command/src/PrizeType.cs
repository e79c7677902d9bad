/// <summary>
/// Prize kinds valued by position, from None at 0 to Other at 26. Inserting a member shifts the
/// value of every later one.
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
    Other
}
