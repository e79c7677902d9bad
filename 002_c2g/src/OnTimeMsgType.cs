/// <summary>
/// Time units numbered 1 to 4, so zero matches no entry.
/// </summary>
public enum OnTimeMsgType
{
    Second = 1,
    Minute = 2,
    Hour = 3,
    Day = 4
}
