/// <summary>
/// Filter kinds where LINEAR is zero, so it is the default.
/// </summary>
public enum EchoFilter
{
	LINEAR,
	SINE,
	SQUARED,
	CUBED,
	SQRT
}
