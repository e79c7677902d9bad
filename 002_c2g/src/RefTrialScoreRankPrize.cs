/*
 * Holds trial score reward rows keyed by ID, each carrying ExpScore and MaxExpScore with an Exp
 * amount, and GoldScore and MaxGoldScore with a Gold amount. GetScoreRewardId returns the whole
 * row for an ID, logging an error and returning null when no row has that ID.
 */
using System.Collections.Generic;

public class RefTrialScoreRankPrize : RefBase
{
	public int ID;
	public int ExpScore;
	public int MaxExpScore;
	public int Exp;
	public int GoldScore;
	public int MaxGoldScore;
	public int Gold;
    
	public static Dictionary<int, RefTrialScoreRankPrize> trialScoreRankPrize = new Dictionary<int, RefTrialScoreRankPrize>();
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

    /// <summary>
    /// Returns the row itself rather than an ID, so check for null before reading Exp or Gold.
    /// </summary>
    public static RefTrialScoreRankPrize GetScoreRewardId(int _id)
    {
        RefTrialScoreRankPrize _ref = null;
        if (!trialScoreRankPrize.TryGetValue(_id, out _ref))
        {
            UnityEngine.Debug.LogError(string.Format("RefTrialScoreRankPrize -> GetScoreRewardId no id {0} config" , _id));
        }

        return _ref;
    }
}
