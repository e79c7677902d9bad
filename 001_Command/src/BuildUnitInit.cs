/*
 * Enums naming the stat an effect's value is read from, the settlement kind, where the effect
 * lands and how targets are picked.
 */
using core.ProtoEnum;





public enum SourceType
{
	SelfAttack = 0,
	SelfMaxHp,
	SelfCurHp,
	SelfDefense,
	
	TargetAttack,
	TargetDefense,
	TargetMaxHp,
	TargetCurHp,
	
	DamageValue,
}


public enum SettleType
{
	None =0,
	Damage,
	Heal,
	Mix,
	HpChange,
	Summon,
	Mirror,
	Mulit,
}

public enum SettlePos
{
	None = 0,
	SelfPos,
	Self,
	TargetPos,
	Target,
}

public enum TargetSelect
{
    Before = 1,         // 前光环
    Nearest,           // 技能砸脸上
    Leader,            // BUFF在队长身上
    PrePosition,       // 前N个位置
    SkillSelect,
}
