/// <summary>
/// Refresh reference points; NowMonth is 6, after StartServerDay at 5.
/// </summary>
public enum DailyRefresh_StartRefer
{
    None,
	NowWeek,
	NowDay,
    NowHour,
    NowSec,
	StartServerDay,

    NowMonth
}
