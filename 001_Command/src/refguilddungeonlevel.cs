/*
 * Holds the settings for one guild dungeon level: the mail ID sent on clearing it, donation
 * rewards and the daily cap, and preparation and combat times. GetGuildDungeonLevel fetches a row
 * by ID.
 */
using System.Collections.Generic;

//公会副本关卡配置
public class RefGuildDungeonLevel : RefBase
{
	public int ID;
    //通关关卡奖励邮件ID
	public int PassMailID;
    //玩家通关本关卡奖励捐献值
    public int FightRewardDonate;
    //队伍通关本关卡奖励捐献值
    public int TotalRewardDonate;
    //每天玩家通过本关卡能获得的捐献值上限
    public int DonateLimit;
    //通关可以挑战的时间
    public int PrepareTime;
    //战斗时间
    public int CombatTime;

    public override string GetFirstKeyName()
    {
        return "ID";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        ID = GetInt("ID");
        PassMailID = GetInt("PassMailID");
        FightRewardDonate = GetInt("FightRewardDonate");
        TotalRewardDonate = GetInt("TotalRewardDonate");
        DonateLimit = GetInt("DonateLimit");
        PrepareTime = GetInt("PrepareTime");
        CombatTime = GetInt("CombatTime");
    }

    public static RefGuildDungeonLevel GetGuildDungeonLevel(int _id)
    {
        RefGuildDungeonLevel data = null;
        // A miss returns a blank object with every field 0. The logged text is the same as in
        // RefGuildDungeon's miss, so the log alone does not show which table missed.
        if (!Singleton<RefDataMgr>.Instance.guildDungeonLevel.TryGetValue(_id, out data))
        {
            UnityEngine.Debug.LogError("不存在这个公会副本.");
            data = new RefGuildDungeonLevel();
        }
        return data;
    }
}
