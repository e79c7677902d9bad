/// <summary>
/// Server states: None, ShutDown, Normal and New, in that order.
/// </summary>
public enum ServerStatus
{
    None,
    ShutDown,
    Normal,
    New
}
