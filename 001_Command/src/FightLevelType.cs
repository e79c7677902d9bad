/// <summary>
/// Fight level kinds valued by position, from None at 0 to TDAttack at 10.
/// </summary>
public enum FightLevelType
{
	None,
	AdventureLevel,
	TrialLevel,
	EndlessLevel,
	BossLevel,
	WorldBoss,
	Arena,
	TJArena,
	ElementLevel,
    GuileDungeon,
    TDAttack
}
