/// <summary>
/// Item use kinds valued by position, from None at 0 to Box_Crystal3 at 11.
/// </summary>
public enum ItemUseType
{
    None,
	Normal,
	GoldCard,
	Chests,
	OpenDivination,
	SpecialChests,
    Box_Gold,
    Box_Silver,
    RefreshShop,
    Box_Crystal,
    Box_Crystal2,
    Box_Crystal3
}
