/*
 * Loads power source rows keyed by their PowerRefreshTime value, each with a persist time, a count
 * and a comment.
 */
using System.Collections.Generic;

public class RefPowerSource : RefBase
{
    public int PowerRefreshTime;
    public int PowerPersistTime;
    public int PowerCount;
    public string Comment;

    public override string GetFirstKeyName() { return "PowerRefreshTime"; }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);

        PowerRefreshTime = GetInt("PowerRefreshTime");
        PowerPersistTime = GetInt("PowerPersistTime");
        PowerCount = GetInt("PowerCount");
        Comment = GetString("Comment");
    }

    /// <summary>
    /// Copies the table's values into a new list, so callers can sort or change it without touching
    /// the shared dictionary. The order follows dictionary enumeration.
    /// </summary>
    public static List<RefPowerSource> GetList()
    {
        List<RefPowerSource> list = new List<RefPowerSource>(RefDataMgr.Instance.powerSource.Values);
        return list;
    }
}
