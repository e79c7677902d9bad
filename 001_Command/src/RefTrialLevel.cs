/*
 * Holds one row of the trial level table, keyed by ID, with its trial type, its level, difficulty
 * and team lists, a challenge count and a reward ID. Rows are looked up in RefDataMgr either by ID
 * or by trial type.
 */
using System.Collections.Generic;

/// RefTrialLevel.cs
///Interface section
///试炼关卡表
public class RefTrialLevel : RefBase
{
    //关卡信息id
    public int ID;
    //试炼关卡类型
    public TrialLevelType TrialLevelType;
    //1-30关的id(30关中可以挑战任意难度的信息都放到这个列表)
    public List<int> LevelIDList;
    //难度类型（可选择普通或者困难的）
    public List<int> DifficultyList;
    //队伍战力列表
    public List<int> TeamLevelList;
    //挑战次数
    public int ChallengeCount;
    //战斗成功奖励ID
    public int RewardID;

    public RefTrialLevel()
    {
    }

    public override string GetFirstKeyName()
    {
        return "ID";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        ID = GetInt("ID");

        TrialLevelType = (TrialLevelType)GetEnum("TrialLevelType", typeof (TrialLevelType));

        LevelIDList = GetList<int>("LevelIDList", typeof (int));

        DifficultyList = GetList<int>("DifficultyList", typeof (int));

        TeamLevelList = GetList<int>("TeamLevelList", typeof (int));

        ChallengeCount = GetInt("ChallengeCount");

        RewardID = GetInt("RewardID");
    }

    public static RefTrialLevel GetRef(int _id)
    {
        // A missing ID is logged and gives null.
        RefTrialLevel info = null;
        Singleton<RefDataMgr>.Instance.traillevel.TryGetValue(_id, out info);
        if (info == null)
        {
            UnityEngine.Debug.LogError("error RefTrialLevel key:" + _id);
        }
        return info;
    }

    /// <summary>
    /// 目前取在第一个遇到的级别一样的试炼（因为后续能会不止一个年月日试炼）
    /// </summary>
    /// <returns>The reference.</returns>
    /// <param name="_levelType">Level type.</param>
    public static RefTrialLevel GetRef(TrialLevelType _levelType)
    {
        // Returns the first row, in traillevel.Values order, whose type matches. When several rows
        // share a type, that enumeration order decides which one comes back. If none matches, the
        // error is logged and null is returned.
        foreach (RefTrialLevel info in Singleton<RefDataMgr>.Instance.traillevel.Values)
        {
            if (info.TrialLevelType == _levelType)
            {
                return info;
            } 
        }
        UnityEngine.Debug.LogError("error RefTrialLevel key:" + _levelType);
        return null;
    }
}
