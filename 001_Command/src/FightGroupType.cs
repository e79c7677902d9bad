/// <summary>
/// Fight sides: Unknow is 0 and the default, Attacker 1 and Defender 2.
/// </summary>
public enum FightGroupType
{
	Unknow,
	Attacker,
	Defender
}
