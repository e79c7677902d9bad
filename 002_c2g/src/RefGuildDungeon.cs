/*
 * Describes guild dungeons, loaded row by row into a static table keyed by ID. GetGuildDungeon
 * reads that table, and GetName turns the stored Name key into display text through RefLanguage.
 */
using System.Collections.Generic;
using UnityEngine;

public class RefGuildDungeon : RefBase
{
    public int ID;
    public string Name;
    public int NeedLevel;
    public int PreDungeonID;
    public int Duration;
    public int BossProgress;
    public int CostDonate;
    public int BossLevelID;
    public List<int> NormalLevelIDList;
    public int DayRepeat;
    public int DayRefreshTimes;

    public static Dictionary<int, RefGuildDungeon> guildDungeon = new Dictionary<int, RefGuildDungeon>();

    public override string GetFirstKeyName() { return "ID"; }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        ID = GetInt("ID");
        Name = GetString("Name");
        NeedLevel = GetInt("NeedLevel");
        PreDungeonID = GetInt("PreDungeonID");
        Duration = GetInt("Duration");
        BossProgress = GetInt("BossProgress");
        CostDonate = GetInt("CostDonate");
        BossLevelID = GetInt("BossLevelID");
        // NormalLevelIDList is parsed from a list column into ints, and BossLevelID is kept apart
        // from it in its own column.
        NormalLevelIDList = GetList<int>("NormalLevelIDList", typeof(int));
        DayRepeat = GetInt("DayRepeat");
        DayRefreshTimes = GetInt("DayRefreshTimes");
    }

    /// <summary>
    /// Never returns null. On a missing ID it logs an error and returns a new blank instance whose
    /// ints are 0 and whose Name and list are null.
    /// </summary>
    public static RefGuildDungeon GetGuildDungeon(int _id)
    {
        RefGuildDungeon gd;
        if(!guildDungeon.TryGetValue(_id, out gd))
        {
            Debug.LogError("不存在这个公会副本.");
            gd = new RefGuildDungeon();
        }
        return gd;
    }

    public string GetName()
    {
        return RefLanguage.GetLang(Name);
    }
}
