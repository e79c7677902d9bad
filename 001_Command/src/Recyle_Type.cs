/// <summary>
/// Recycle actions: None 0, Melt 1, Recast 2, Sell 3 and Merge 4.
/// </summary>
public enum Recyle_Type
{
	None,
	Melt,
	Recast,
	Sell,
    Merge
}
