/// <summary>
/// Recycle view filters; CardAndEqup, at 4, covers cards and equipment together.
/// </summary>
public enum Recyle_ViewType
{
    None,
    Card,
    Equip,
    Rune,
    CardAndEqup
}
