/*
 * Formats the current local time as a 24-hour HH:mm:ss string.
 */
using System;

public static class CommTime {

    public static string GetNowTimeString()
    {
        return DateTime.Now.ToString("HH:mm:ss");
    }
}
