/// <summary>
/// Combat roles Attack to Support are valued 1 to 4, and None is zero.
/// </summary>
public enum CombatType
{
	None,
	Attack,
	Defense,
	Treater,
	Support
}
