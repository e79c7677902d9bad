/// <summary>
/// World boss states: None, Close, Open and Over, in that order.
/// </summary>
public enum WorldBossState
{
    None,
    Close,
    Open,
    Over
}
