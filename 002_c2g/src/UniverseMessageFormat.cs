/// <summary>
/// Broadcast message formats: None, CommonAnounce or SystemAnounce.
/// </summary>
public enum UniverseMessageFormat
{
    None,
    CommonAnounce,
    SystemAnounce
}
