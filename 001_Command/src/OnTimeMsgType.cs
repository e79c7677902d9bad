/// <summary>
/// Time units from Second = 1 to Day = 4, so zero matches none.
/// </summary>
public enum OnTimeMsgType
{
	Second = 1,
	Minute,
	Hour,
	Day
}
