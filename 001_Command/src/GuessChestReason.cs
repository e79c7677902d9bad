/// <summary>
/// Reasons valued from Unknown at 0 through JinBiaoSaiOnce at 3.
/// </summary>
public enum GuessChestReason
{
	Unknown,
	ArenaOnce,
	TJArenaOnce,
	JinBiaoSaiOnce
}
