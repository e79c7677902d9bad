/// <summary>
/// Guide step kinds where Click is zero and so the default.
/// </summary>
public enum GuideType
{
	Click,
	Focus,
	Widget,
	Dialogue
}
