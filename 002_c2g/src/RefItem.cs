/*
 * Describes items: name and description keys, icon, quality, usage flags and reward IDs.
 * GetRefItem reads the static table without logging. IsGoldItem and GetGoldNum both take the first
 * reward in RewardList, fetch it from RefReward and inspect that reward's first item.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class RefItem : RefBase
{
    public int ID;
    public string Name;
    public string IconID;
    public int Quality;
    public bool CanUse;
    public ItemUseType ItemUseType;
    public int LimitLevel;
    public List<int> RewardList;
    public string Description;
    public static Dictionary<int, RefItem> item = new Dictionary<int, RefItem>();

    public override string GetFirstKeyName() { return "ID"; }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        ID = GetInt("ID");
        Name = GetString("Name");
        IconID = GetString("IconID");
        Quality = GetInt("Quality");
        CanUse = GetBool("CanUse");
        LimitLevel = GetInt("LimitLevel");
        ItemUseType = (ItemUseType)GetEnum("ItemUseType", typeof(ItemUseType));
        RewardList = GetList<int>("RewardList", typeof(int));
        Description = GetString("Description");
    }

    /// <summary>
    /// Returns null silently when the item ID is unknown.
    /// </summary>
    public static RefItem GetRefItem(int _itemID)
    {
        RefItem rw = null;
        item.TryGetValue(_itemID, out rw);
        return rw;
    }

    public string GetName()
    {
        return RefLanguage.GetLang(Name);
    }

    public string GetDescription()
    {
        return RefLanguage.GetLang(Description);
    }

    /// <summary>
    /// Returns false when the item has no rewards, when the first reward is not found, or when that
    /// reward holds no items. Otherwise it returns true only when the reward's first item ID is 2.
    /// </summary>
    public bool IsGoldItem()
    {
        if(RewardList.Count<=0)
        {
            return false;
        }

        RefReward reward = RefReward.GetReward(RewardList[0]);

        if(reward == null)
        {
            return false;
        }

        if(reward.ItemList.Count <= 0)
        {
            return false;
        }

        return 2 == reward.ItemList[0];
    }

    /// <summary>
    /// Follows the same chain as IsGoldItem and returns the first entry of ItemCountList, or 0 at
    /// any missing step. It does not check which item that first entry belongs to.
    /// </summary>
    public int GetGoldNum()
    {
        if (RewardList.Count <= 0)
        {
            return 0;
        }

        RefReward reward = RefReward.GetReward(RewardList[0]);

        if (reward == null)
        {
            return 0;
        }

        if (reward.ItemList.Count <= 0)
        {
            return 0;
        }

        return reward.ItemCountList[0];
    }
}
