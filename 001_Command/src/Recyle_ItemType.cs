/// <summary>
/// Recycle item kinds with no None member; Card is zero and Rune four.
/// </summary>
public enum Recyle_ItemType
{
	Card,
	CardChip,
	Equip,
	EquipChip,
	Rune
}
