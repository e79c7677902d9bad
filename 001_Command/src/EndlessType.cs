/// <summary>
/// Endless modes start at Curse = 1, so zero names no member.
/// </summary>
public enum EndlessType
{
	Curse = 1,
	Hunt,
	Gender,
	Protect,
	Combination
}
