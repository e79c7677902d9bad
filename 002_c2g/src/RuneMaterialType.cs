/// <summary>
/// Rune material kinds: None, RuneChip or Rune.
/// </summary>
public enum RuneMaterialType
{
    None,
    RuneChip,
    Rune
}
