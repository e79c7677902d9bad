/// <summary>
/// Item kinds for recycling; Card is first, at 0, and there is no None.
/// </summary>
public enum Recyle_ItemType
{
    Card,
    CardChip,
    Equip,
    EquipChip,
    Rune
}
