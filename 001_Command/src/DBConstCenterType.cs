/// <summary>
/// Holds only None, which is zero and so also the default.
/// </summary>
public enum DBConstCenterType
{
    None
}
