/// <summary>
/// Finer quality tiers with numbered sub-steps, ordered from White at 1 to Orange4 at 15. None is
/// 0, and CardQuality_Max is 16, after every tier.
/// </summary>
public enum CardQuality_NewType
{
	None,
	CardQuality_White,
	CardQuality_Green,
	CardQuality_Green1,
	CardQuality_Blue,
	CardQuality_Blue1,
	CardQuality_Blue2,
	CardQuality_Purple,
	CardQuality_Purple1,
	CardQuality_Purple2,
	CardQuality_Purple3,
	CardQuality_Orange,
	CardQuality_Orange1,
	CardQuality_Orange2,
	CardQuality_Orange3,
	CardQuality_Orange4,
	CardQuality_Max
}
