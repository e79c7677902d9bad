/// <summary>
/// Material kinds: None is 0, RuneChip 1 and Rune 2.
/// </summary>
public enum RuneMaterialType
{
	None,
	RuneChip,
	Rune
}
