/// <summary>
/// Condition states where Fail is zero, so an unset state reads Fail.
/// </summary>
public enum DungeonConditionState
{
	Fail,
	Complete,
	Doing
}
