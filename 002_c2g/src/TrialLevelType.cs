/// <summary>
/// Trial level kinds; Max is last, at 3, one past Nightmare.
/// </summary>
public enum TrialLevelType
{
    None,
    HideAndSeek,
    Nightmare,
    Max
}
