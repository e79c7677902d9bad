/*
 * Describes guild levels, keyed by the level number, with the value needed to upgrade and the
 * member cap for each level.
 */
using System.Collections.Generic;
using UnityEngine;

public class RefGuildLevel : RefBase
{
    public int Level;

    public int UpgradeValue;

    public int MaxMemberAmount;

    public static Dictionary<int, RefGuildLevel> guildLevel = new Dictionary<int, RefGuildLevel>();

    /// <summary>
    /// Equals the number of loaded rows. This matches the top level only when levels run from 1
    /// with no gaps; for example, rows 1 to 10 give 10.
    /// </summary>
    public static int MaxLevel
    {
        get { return guildLevel.Count; }
    }

    public override string GetFirstKeyName() { return "Level"; }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        Level = GetInt("Level");
        UpgradeValue = GetInt("UpgradeValue");
        MaxMemberAmount = GetInt("MaxMemberAmount");
    }

    /// <summary>
    /// A missing level is logged as an error and answered with a blank instance whose fields are
    /// all 0.
    /// </summary>
    public static RefGuildLevel GetGuildLevelInfo(int _level)
    {
        RefGuildLevel gbl = null;
        if (!guildLevel.TryGetValue(_level, out gbl))
        {
            Debug.LogError("公会等级数据不存在  等级:" + _level);
            gbl = new RefGuildLevel();
        }

        return gbl;
    }
}
