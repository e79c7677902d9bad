/// <summary>
/// Pending player events; None at 0 and Mail at 1.
/// </summary>
public enum PlayerPendingEventType
{
    None,
    Mail
}
