/*
 * Holds one reward entry, either left empty or filled from a core.ARActivityAward.data record.
 */
using System.Collections.Generic;
using UnityEngine;


public class AccumRechargeRwdInfo
{
    public int rewardID;
    public FetchStatus status;
    public int recharge;
    public List<RewardStruct> rwdItemList = new List<RewardStruct>();

    public AccumRechargeRwdInfo()
    {
    }

    public AccumRechargeRwdInfo(core.ARActivityAward.data _data)
    {
        rewardID = _data.awardID;
        // The raw status number is cast straight to FetchStatus, so its values must match the
        // enum's.
        status = (FetchStatus)_data.status;
        recharge = _data.recharge;
        // Replaces the initial empty list.
        rwdItemList = RefReward.GetRewardList(_data.itemList);
    }
}
