/// <summary>
/// Dungeon kinds valued by position, from None at zero to Divination at 15.
/// </summary>
public enum DungeonType
{
	None,
	Normal,
	Boss,
	Arena,
	ManualArena,
	Trail,
	Endless,
	Element,
	Teach,
    WorldBoss,
    GuildDungeon,
    TDDefense,
    TDAttack,
    Shop,
    GuildShop,
    Divination,
}
