/// <summary>
/// Wash tiers Normal 1, Advance 2 and Extreme 3 come after NONE at zero.
/// </summary>
public enum EquipWashType
{
    NONE,
	WashTypeNormal,
	WashTypeAdvance,
	WashTypeExtreme
}
