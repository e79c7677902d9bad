/*
 * Holds one row of the trial score reward table, keyed by ID. It holds damage-score and time-score
 * fields with their caps, plus the experience and gold reward IDs. GetScoreRewardId fetches a row
 * from RefDataMgr.
 */
using System.Collections.Generic;

/// RefTrialScoreRankPrize.cs
///Interface section
///试炼得分排名奖励
public class RefTrialScoreRankPrize : RefBase
{
    //ID
    public int ID;
    //伤害分数（经验奖励）
    public int ExpScore;
    //伤害分数（经验奖励）上限
    public int MaxExpScore;
    //经验ID
    public int Exp;
    //时间分数（金币奖励）
    public int GoldScore;
    //时间分数（金币奖励）上限
    public int MaxGoldScore;
    //金币ID
    public int Gold;

    public RefTrialScoreRankPrize()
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

        ExpScore = GetInt("ExpScore");

        MaxExpScore = GetInt("MaxExpScore");

        Exp = GetInt("Exp");

        GoldScore = GetInt("GoldScore");

        MaxGoldScore = GetInt("MaxGoldScore");

        Gold = GetInt("Gold");
    }

    public static RefTrialScoreRankPrize GetScoreRewardId(int _id)
    {
        RefTrialScoreRankPrize refData = null;
        // A missing ID is logged and gives null, so callers have to check the result before
        // reading the reward IDs.
        if (!Singleton<RefDataMgr>.Instance.trialScoreRankPrize.TryGetValue(_id, out refData))
        {
            UnityEngine.Debug.LogError(string.Format("RefTrialScoreRankPrize -> GetScoreRewardId no id {0} config", _id));
        }
        return refData;
    }
}
