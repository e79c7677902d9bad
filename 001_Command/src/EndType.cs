/// <summary>
/// End triggers: None is zero, and Click through MoveEnd are valued 1 to 4.
/// </summary>
public enum EndType
{
    None,
	Click,
	CastStart,
	CastSuccess,
    MoveEnd
}
