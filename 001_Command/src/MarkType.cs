/// <summary>
/// Mark kinds from None at 0 and Injured at 1 through Small at 6.
/// </summary>
public enum MarkType
{
    None,
	Injured,
	SunderArmor,
	Poisoning,
	Frost,
	Burn,
	Small
}
