/// <summary>
/// Fate kinds: None is 0, Hero 1 and Equip 2.
/// </summary>
public enum FateType
{
    None,
	Hero,
	Equip
}
