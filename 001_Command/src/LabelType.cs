/// <summary>
/// Label kinds with no None member; Type_DropBlood is zero and Type_RefrainedEnemy is twelve.
/// </summary>
public enum LabelType
{
	Type_DropBlood,
	Type_AddBlood,
	Type_Crit,
	Type_Skill,
	Type_EnemyDropBlood,
	Type_Dodge,
	Type_ParrySelf,
	Type_ParryEnemy,
	Type_Immune,
	Type_RestraintSelf,
	Type_RefrainedSelf,
	Type_RestraintEnemy,
	Type_RefrainedEnemy
}
