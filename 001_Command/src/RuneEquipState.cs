/// <summary>
/// Rune slot states where NoSet is zero and so the default.
/// </summary>
public enum RuneEquipState
{
	NoSet,
	CanSet,
	CanMerge,
	NoRune,
	Equip
}
