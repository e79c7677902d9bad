/*
 * Describes one guild dungeon: level requirement, prerequisite dungeon, duration, boss progress,
 * donation cost, boss and normal level IDs, and daily limits. GetGuildDungeon fetches a row by ID
 * and never returns null. GetName localizes the Name key.
 */
using System.Collections.Generic;
//公会副本配置表

public class RefGuildDungeon : RefBase
{
	public int ID;
    //名字
	public string Name;
    //玩家等级需求
    public int NeedLevel;
    //前置副本ID
    public int PreDungeonID;
    //持续时间
    public int Duration;
    //挂载BOSS关卡的进度值
    public int BossProgress;
    //消耗的捐献值
    public int CostDonate;
    //boss关卡ID
    public int BossLevelID;
    //小怪关卡列表
    public List<int> NormalLevelIDList;
    //每日可以重复进入的次数
    public int DayRepeat;
    //每日可以刷新怪物的次数
    public int DayRefreshTimes;


    public override string GetFirstKeyName()
    {
        return "ID";
    }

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
        // The normal level IDs are read as an int list from one column.
        NormalLevelIDList = GetList<int>("NormalLevelIDList", typeof(int));
        DayRepeat = GetInt("DayRepeat");
        DayRefreshTimes = GetInt("DayRefreshTimes");
    }

    public static RefGuildDungeon GetGuildDungeon(int _id)
    {
        RefGuildDungeon data = null;
        // A miss logs a message that does not include the ID, and returns a blank object. On that
        // object every int is 0 and Name and NormalLevelIDList are null.
        if (!Singleton<RefDataMgr>.Instance.guildDungeon.TryGetValue(_id, out data))
        {
            UnityEngine.Debug.LogError("不存在这个公会副本.");
            data = new RefGuildDungeon();
        }
        return data;
    }

    public string GetName()
    {
        // Name holds a language key, not display text.
        return GameMessage.GetLang(Name);
    }

}
