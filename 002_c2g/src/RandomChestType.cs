/// <summary>
/// A single random chest kind, GuessChest, at 0.
/// </summary>
public enum RandomChestType
{
    GuessChest
}
