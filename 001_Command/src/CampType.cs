/// <summary>
/// Camp kinds valued 0 to 4, with None as the zero default.
/// </summary>
public enum CampType
{
	None,
	ThreeKingdoms,
	Eastern,
	Western,
	Blizzard
}
