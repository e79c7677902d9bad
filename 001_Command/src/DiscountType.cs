/// <summary>
/// Discountable goods kinds, from Item at 1 through Rune at 7.
/// </summary>
public enum DiscountType
{
	None,
	Item,
	ItemBox,
	Cardchip,
	Card,
	Equip,
	Equipchip,
    Rune
}
