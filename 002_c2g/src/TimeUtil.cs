using System;

/// <summary>
/// Server times are milliseconds (FromUTC) or seconds (the rest) since 1970-01-01 UTC on the
/// server's clock. timeOffset (client minus server, in milliseconds) moves them onto the client's
/// clock, so that they can be compared with DateTime.Now. timeZoneOffset and dstOffset are the
/// server's time zone and daylight saving offsets, in milliseconds.
/// </summary>
public static class TimeUtil
{
    public static readonly DateTime dt_1970 = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
    public static long timeOffset;
    public static int timeZoneOffset;
    public static int dstOffset;

    /// <summary>
    /// A server time in milliseconds as the client's local time.
    /// </summary>
    public static DateTime FromUTC(long _ms)
    {
        return dt_1970.AddMilliseconds(_ms + timeOffset).ToLocalTime();
    }

    /// <summary>
    /// A server time in milliseconds as the wall-clock time of the server's time zone.
    /// </summary>
    public static DateTime FromUTCByTimeZone(long _ms)
    {
        return new DateTime(dt_1970.AddMilliseconds(_ms + timeZoneOffset + dstOffset).Ticks, DateTimeKind.Unspecified);
    }

    /// <summary>
    /// A client time as server seconds; the inverse of FromUTC.
    /// </summary>
    public static int ToUTC(DateTime _time)
    {
        return (int)(((long)(_time.ToUniversalTime() - dt_1970).TotalMilliseconds - timeOffset) / 1000);
    }

    /// <summary>
    /// Seconds since 1970 as the client's local time, with no clock offset.
    /// </summary>
    public static DateTime JavaTimeToDateTime(long _seconds)
    {
        return dt_1970.AddSeconds(_seconds).ToLocalTime();
    }

    public static long GetNowTimeMs()
    {
        return (long)(DateTime.UtcNow - dt_1970).TotalMilliseconds;
    }

    /// <summary>
    /// "hh:mm:ss"; the hours run past 24. A negative span reads as 0.
    /// </summary>
    public static string SecondsToTime_Twe(double _seconds)
    {
        TimeSpan span = Span(_seconds);
        return string.Format("{0:00}:{1:00}:{2:00}", (int)span.TotalHours, span.Minutes, span.Seconds);
    }

    /// <summary>
    /// "Nd hh:mm:ss" from one day up, else "hh:mm:ss".
    /// </summary>
    public static string SecondsToTime_One(double _seconds)
    {
        TimeSpan span = Span(_seconds);
        if (span.Days == 0)
            return SecondsToTime_Twe(_seconds);
        return string.Format("{0}d {1:00}:{2:00}:{3:00}", span.Days, span.Hours, span.Minutes, span.Seconds);
    }

    /// <summary>
    /// "hh:mm"; the hours run past 24.
    /// </summary>
    public static string SecondsToTime_HourMin(double _seconds)
    {
        TimeSpan span = Span(_seconds);
        return string.Format("{0:00}:{1:00}", (int)span.TotalHours, span.Minutes);
    }

    public static string SecondsToTime_DayHour(double _seconds)
    {
        TimeSpan span = Span(_seconds);
        return string.Format("{0}d {1}h", span.Days, span.Hours);
    }

    public static string SecondsToTime_DayHourMin(double _seconds)
    {
        TimeSpan span = Span(_seconds);
        return string.Format("{0}d {1}h {2}m", span.Days, span.Hours, span.Minutes);
    }

    /// <summary>
    /// How long ago a server time in seconds was, in its largest whole unit: "3d", "5h", "12m";
    /// under a minute, "0m".
    /// </summary>
    public static string TimeStampToMaxDesc(long _seconds)
    {
        TimeSpan span = Span(ToUTC(DateTime.Now) - _seconds);
        if (span.Days > 0)
            return span.Days + "d";
        if (span.Hours > 0)
            return span.Hours + "h";
        return span.Minutes + "m";
    }

    /// <summary>
    /// An activity's end, as "yyyy-MM-dd HH:mm".
    /// </summary>
    public static string GetActivityTime(DateTime _end)
    {
        return _end.ToString("yyyy-MM-dd HH:mm");
    }

    /// <summary>
    /// An activity's end given in server seconds.
    /// </summary>
    public static string GetActivityTime(long _end)
    {
        return GetActivityTime(FromUTC(_end * 1000L));
    }

    /// <summary>
    /// An activity's span given in server seconds, as "begin ~ end".
    /// </summary>
    public static string GetActivityTime(long _begin, long _end)
    {
        return GetActivityTime(_begin) + " ~ " + GetActivityTime(_end);
    }

    private static TimeSpan Span(double _seconds)
    {
        return TimeSpan.FromSeconds(Math.Max(0d, Math.Floor(_seconds)));
    }
}
