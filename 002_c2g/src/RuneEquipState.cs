/// <summary>
/// Rune slot states, from NoSet at 0 to Equip at 4.
/// </summary>
public enum RuneEquipState
{
    NoSet,
    CanSet,
    CanMerge,
    NoRune,
    Equip
}
