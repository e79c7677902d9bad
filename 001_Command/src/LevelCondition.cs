/// <summary>
/// Level conditions where Alive is zero, so an unset value reads Alive.
/// </summary>
public enum LevelCondition
{
	Alive,
	Kill,
	KillAll,
	ProtectHpMore,
	LimitTime,
	Gender
}
