/// <summary>
/// Pick-up limits: None, ByDay or ByCount, with None at 0.
/// </summary>
public enum PickUpType
{
    None,
    ByDay,
    ByCount
}
