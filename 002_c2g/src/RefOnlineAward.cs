/*
 * One row of the online award table: an online time, the RewardID it grants and whether it cycles.
 * GetRef fetches a row by ID from the static dictionary.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

public class RefOnlineAward : RefBase
{
    public int ID;
    public int OnlineTime;
    public int RewardID;
    public bool IsCycle;

    public static Dictionary<int, RefOnlineAward> onlineaward = new Dictionary<int, RefOnlineAward>();
    public override string GetFirstKeyName()
    {
        return "ID";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        ID = GetInt("ID");
        OnlineTime = GetInt("OnlineTime");
        // RewardID is read from the column named Reward.
        RewardID = GetInt("Reward");
        IsCycle = GetBool("IsCycle");
    }

    public static RefOnlineAward GetRef(int _id)
    {
        RefOnlineAward refInfo = null;
        // A missing id is logged with Debug.Log rather than as an error, and null is returned.
        if (!onlineaward.TryGetValue(_id, out refInfo))
        {
            UnityEngine.Debug.Log(new StringBuilder("RefOnlineReward -> RefOnlineReward on id: -> ").Append(_id));
            return null;
        }
        return refInfo;
    }
}
