/*
 * Holds trial level rows, each with level, difficulty and team-level lists, a challenge count and
 * a reward ID, and looks rows up either by ID or by TrialLevelType.
 */
using System.Collections.Generic;

public class RefTrialLevel : RefBase
{
    public int ID;
    public TrialLevelType TrialLevelType;
    public List<int> LevelIDList;
    public List<int> DifficultyList;
    public List<int> TeamLevelList;
    public int ChallengeCount;
    public int RewardID;

    public static Dictionary<int, RefTrialLevel> traillevel = new Dictionary<int, RefTrialLevel>();

    public override string GetFirstKeyName()
    {
        return "ID";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        ID = GetInt("ID");
        TrialLevelType = (TrialLevelType)GetEnum("TrialLevelType", typeof(TrialLevelType));
        LevelIDList = GetList<int>("LevelIDList", typeof(int));
        DifficultyList = GetList<int>("DifficultyList", typeof(int));
        TeamLevelList = GetList<int>("TeamLevelList", typeof(int));
        ChallengeCount = GetInt("ChallengeCount");
        RewardID = GetInt("RewardID");
    }

    public static RefTrialLevel GetRef(int _id)
    {
        RefTrialLevel _ref = null;
        // TryGetValue leaves _ref null on a miss, so the null check alone decides whether to log;
        // the caller still receives null.
        traillevel.TryGetValue(_id, out _ref);
        if (_ref == null)
        {
            UnityEngine.Debug.LogError("error RefTrialLevel key:" + _id);
        }

        return _ref;
    }

    public static RefTrialLevel GetRef(TrialLevelType _levelType)
    {
        // Returns the first row with a matching type met during enumeration, so when several rows
        // share a type only one of them is reachable through this overload. No match logs an error
        // and returns null.
        foreach (RefTrialLevel iter in traillevel.Values)
        {
            if (iter.TrialLevelType == _levelType)
            {
                return iter;
            }
        }
        UnityEngine.Debug.LogError("error RefTrialLevel key:" + _levelType);

        return null;
    }
}
