/// <summary>
/// Command codes start at Stop = 1, so the default zero matches no member.
/// </summary>
public enum CommmandType
{
	Stop = 1,
	Attack,
	PreAttack,
	KillPlayer
}
