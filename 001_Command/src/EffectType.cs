/// <summary>
/// Effect kinds where Buff is zero, so an unset value reads Buff.
/// </summary>
public enum EffectType
{
	Buff,
	DeBuff,
	Mix
}
