/// <summary>
/// Its only member is GuessChest, which is zero and so the default.
/// </summary>
public enum RandomChestType
{
	GuessChest
}
