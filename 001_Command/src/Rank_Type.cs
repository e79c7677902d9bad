/// <summary>
/// Rank kinds: None is 0 and ArenaIntegral 1.
/// </summary>
public enum Rank_Type
{
    None,
    ArenaIntegral
}
