/// <summary>
/// Values of RefBuffInfo.CoverageType: None means the buff excludes no other buff; any other
/// value names a group in which only the buff with the highest CoverageValue stays.
/// </summary>
public static class CoverageType
{
	public const int None = 0;
}
