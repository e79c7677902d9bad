/// <summary>
/// Recycle actions: Melt, Recast, Sell and Merge, with None at 0.
/// </summary>
public enum Recyle_Type
{
    None,
    Melt,
    Recast,
    Sell,
    Merge
}
