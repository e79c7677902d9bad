/*
 * Links an online-time threshold to a reward id and finds rows by ID in the shared table.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class RefOnlineAward : RefBase
{
    public int ID;
    public int OnlineTime;
    public int RewardID;

    public override string GetFirstKeyName() { return "ID"; }
    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        ID = GetInt("ID");
        OnlineTime = GetInt("OnlineTime");
        // The RewardID field is filled from the column named Reward.
        RewardID = GetInt("Reward");
    }

    public static RefOnlineAward GetRef(int _id)
    {
        RefOnlineAward refonline = null;
        // A miss is logged with Debug.Log rather than LogError, and null is returned.
        if (!RefDataMgr.Instance.onlineaward.TryGetValue(_id, out refonline))
        {
			Debug.Log(new StringBuilder("RefOnlineReward -> RefOnlineReward on id: -> ").Append(_id));
            return null;
        }
        return refonline;
    }
}
