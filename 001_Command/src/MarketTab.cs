/// <summary>
/// Market tabs from None at 0 and Gold at 1 through Recyle at 5.
/// </summary>
public enum MarketTab
{
    None,
	Gold,
	MagicBox,
	Secret,
	Limited,
	Recyle
}
