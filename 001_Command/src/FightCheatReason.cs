/// <summary>
/// Cheat reasons run from Unknown at 0 to FinalDef at 20, and SkillLv1 to SkillLv4 run 15 to 18.
/// </summary>
public enum FightCheatReason
{
	Unknown,
	DataEmpty,
	CardNotFound,
	NotInBattle,
	LevelCheat,
	AttackCheat,
	DefenceCheat,
	MaxHPCheat,
	DodgeLvCheat,
	HitLvCheat,
	CritLv,
	TenaLv,
	ParryLv,
	PeneLv,
	CritDmg,
	SkillLv1,
	SkillLv2,
	SkillLv3,
	SkillLv4,
	FinalDmg,
	FinalDef
}
