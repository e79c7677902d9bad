/// <summary>
/// Ranking kinds: None at 0 and ArenaIntegral at 1.
/// </summary>
public enum Rank_Type
{
    None,
    ArenaIntegral
}
