/// <summary>
/// Pending event kinds: only None at 0 and Mail at 1.
/// </summary>
public enum PlayerPendingEventType
{
    None,
    Mail
}
