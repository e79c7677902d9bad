/*
 * One row of the power source table, keyed by PowerRefreshTime, with a persist time, a count and a
 * comment. GetList returns every row.
 */
using System.Collections.Generic;
using UnityEngine;

public class RefPowerSource:RefBase
{
    public int PowerRefreshTime;
    public int PowerPersistTime;
    public int PowerCount;
    public string Comment;

    public static Dictionary<int, RefPowerSource> powerSource = new Dictionary<int, RefPowerSource>();
    public override string GetFirstKeyName()
    {
        return "PowerRefreshTime";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value,_line);
        PowerRefreshTime = GetInt("PowerRefreshTime");
        PowerPersistTime = GetInt("PowerPersistTime");
        PowerCount = GetInt("PowerCount");
        Comment = GetString("Comment");
    }

    public static List<RefPowerSource> GetList()
    {
        // A new list is built on each call, so callers can sort or change it without touching the
        // dictionary.
        return new List<RefPowerSource>(powerSource.Values);
    } 
}
