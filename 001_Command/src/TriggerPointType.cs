/// <summary>
/// Guide groups that a window finishes itself instead of a guide step; the value is the group id.
/// </summary>
public enum TriggerPointType
{
	ClickMissionTge = 57
}
