/// <summary>
/// Quality tiers run from White at 1 to Red at 6. Quality_Max is 7, after all tiers.
/// </summary>
public enum CardQuality_Type
{
	None,
	Quality_White,
	Quality_Green,
	Quality_Blue,
	Quality_Purple,
	Quality_Orange,
	Quality_Red,
	Quality_Max
}
