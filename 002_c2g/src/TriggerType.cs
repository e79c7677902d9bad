/// <summary>
/// When a trigger fires: Auto, IntoBattle, KillMonster or WaitTime.
/// </summary>
public enum TriggerType
{
    Auto,
    IntoBattle,
    KillMonster,
    WaitTime
}
