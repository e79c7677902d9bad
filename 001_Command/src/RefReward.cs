/*
 * Holds reward rows as two parallel lists: ItemList holds uniform item ids, and ItemCountList
 * holds the amount at the same index. The static helpers turn rewards into RewardStruct lists or
 * totals, resolving items through RefUniformItem.GetRef. Several helpers take a reward id, log a
 * miss, and pass null on to an overload that returns 0 or an empty list. Others split results into
 * currency and non-currency items with GeneralDefine.IsCurrency, and some merge entries that share
 * a UniformID by adding counts into the first RewardStruct seen.
 */
using System.Collections.Generic;
using UnityEngine;
using core;

public class RefReward : RefBase
{
	public int ID;
	public List<int> ItemList;
	public List<int> ItemCountList;

	public override string GetFirstKeyName() { return "ID"; }
    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        this.ID = this.GetInt("ID");
		// ItemList and ItemCountList are read as separate columns. The helpers index both with the
		// same i, so count i belongs to item i.
		this.ItemList = this.GetList<int>("ItemList", typeof(int));
		this.ItemCountList = this.GetList<int>("ItemCountList", typeof(int));
    }

	//获取奖励配置
	public static RefReward GetReward(int _rewardID)
	{
		// Id 0 returns null at once and is not logged. Any other missing id logs an error and
		// returns null.
		if (_rewardID == 0) return null;

		RefReward refreward = null;
		if (!RefDataMgr.Instance.reward.TryGetValue(_rewardID, out refreward))
		{
			Debug.LogError("奖励表不存在这个奖励ID ： " + _rewardID);
		}
		return refreward;
	}
	//获取某种单一资源 数量
	public static int GetValue(int _rewardID, PrizeType _type)
	{
		RefReward refreward = null;
		if (!RefDataMgr.Instance.reward.TryGetValue(_rewardID, out refreward))
		{
			Debug.LogError("奖励表不存在这个奖励ID ： " + _rewardID);
		}

		// A missing reward reaches the overload below as null, which returns 0.
		return GetValue(refreward, _type);
	}
	/// <summary>
	/// Returns the count of the first item whose type matches, not a sum. With ItemList [101, 205],
	/// both of _type, and counts [50, 3], the result is 50. Items without a definition are skipped;
	/// GetTotalItemNum sums instead.
	/// </summary>
	public static int GetValue(RefReward _reward, PrizeType _type)
	{
		if (_reward == null) return 0;

		int count = _reward.ItemList.Count;
		for (int i = 0; i < count; ++i)
		{
			int uniformid = _reward.ItemList[i];
			int itemcount = _reward.ItemCountList[i];

			RefUniformItem refitem = RefUniformItem.GetRef(uniformid);
			if (refitem == null)
			{
				continue;
			}

			if (refitem.ItemType == _type)
			{
				return itemcount;
			}
		}
		return 0;
	}

	//获取奖励列表
	public static List<RewardStruct> GetRewardList(int _rewardID)
	{
		RefReward refreward = null;
		if (!RefDataMgr.Instance.reward.TryGetValue(_rewardID, out refreward))
		{
			Debug.LogError("奖励表不存在这个奖励ID ： " + _rewardID);
		}
		return GetRewardList(refreward);
	}
	/// <summary>
	/// Skips id 0 slots, marked in the code as rewards not yet configured. Duplicates stay as
	/// separate entries: ItemList [101, 0, 101] with counts [5, 0, 2] gives two entries, 5 and 2.
	/// </summary>
	public static List<RewardStruct> GetRewardList(RefReward _reward)
	{
		List<RewardStruct> list = new List<RewardStruct>();
		if (_reward == null) return list;

		int count = _reward.ItemList.Count;
		for (int i = 0; i < count; ++i)
		{
			int uniformid = _reward.ItemList[i];
			int itemcount = _reward.ItemCountList[i];
			//还没有配奖励
			if (uniformid == 0) continue;

			RefUniformItem refitem = RefUniformItem.GetRef(uniformid);
			list.Add(new RewardStruct(refitem, itemcount));
		}

		return list;
	}
	/// <summary>
	/// Gathers the list for each reward id and merges by UniformID. The first RewardStruct seen for
	/// an id is stored, and later counts are added into it, so item 101 x5 from one reward and x2
	/// from another become one entry of 7. The += through the indexer compiles only because
	/// RewardStruct is a reference type, so the stored object itself is changed.
	/// </summary>
	public static List<RewardStruct> GetRewardList(List<int> _rewardIdList)
	{
		Dictionary<int, RewardStruct> itemDict = new Dictionary<int, RewardStruct>();
		for (int i = 0, count = _rewardIdList.Count; i < count; i++)
		{
			List<RewardStruct> list = GetRewardList(_rewardIdList[i]);
			for (int j = 0; j < list.Count; j++)
			{
				RewardStruct reward = list[j];
				if (!itemDict.ContainsKey(reward.UniformID))
				{
					itemDict.Add(reward.UniformID, reward);
				}
				else
				{
					itemDict[reward.UniformID].count += reward.count;
				}
			}
		}

		return new List<RewardStruct>(itemDict.Values);
	}
    /// <summary>
    /// Resolves fight prizes by prize type and id, drops unknown items and amounts of 0 or less,
    /// and merges by UniformID. Two prizes of the same item with amounts 3 and 4 become one entry
    /// of 7.
    /// </summary>
    public static List<RewardStruct> GetCombineRewardList(List<core.FightPrize.data> _prizeList)
    {
        Dictionary<int, RewardStruct> _itemDict = new Dictionary<int, RewardStruct>();
        for (int i = 0, count = _prizeList.Count; i < count; i++)
        {
            RefUniformItem _refUniformItem = RefUniformItem.GetRef((PrizeType )_prizeList[i].prizeType, _prizeList[i].prizeID);
            if (_refUniformItem == null || _prizeList[i].amount <= 0)continue;

            if (!_itemDict.ContainsKey(_refUniformItem.UniformID)) _itemDict[_refUniformItem.UniformID] = new RewardStruct(_refUniformItem, _prizeList[i].amount);
            else _itemDict[_refUniformItem.UniformID].count += _prizeList[i].amount;
        }
        return new List<RewardStruct>(_itemDict.Values);
    }
    /// <summary>
    /// Applies the same filtering as GetCombineRewardList but does not merge, so each valid prize
    /// keeps its own entry in input order.
    /// </summary>
    public static List<RewardStruct> GetRewardList(List<core.FightPrize.data> _prizeList)
    {
        List<RewardStruct> _rewardList = new List<RewardStruct>();
        for (int i = 0, count = _prizeList.Count; i < count; i++)
        {
            RefUniformItem _refUniformItem = RefUniformItem.GetRef((PrizeType)_prizeList[i].prizeType, _prizeList[i].prizeID);
            if (_refUniformItem != null && _prizeList[i].amount > 0) _rewardList.Add(new RewardStruct(_refUniformItem, _prizeList[i].amount));
        }
        return _rewardList;
    }
    /// <summary>
    /// Drops unknown ids and counts of 0 or less, then merges the rest by UniformID, adding counts
    /// into the first entry seen.
    /// </summary>
    public static List<RewardStruct> GetRewardList(List<core.UniformItem.data> _itemList)
    {
        Dictionary<int, RewardStruct> _itemDict = new Dictionary<int, RewardStruct>();
        for (int i = 0; i < _itemList.Count; i++)
        {
            RefUniformItem _refUniformItem = RefUniformItem.GetRef(_itemList[i].itemID);
            if (_refUniformItem == null || _itemList[i].count <= 0) continue;
            if (!_itemDict.ContainsKey(_refUniformItem.UniformID)) _itemDict[_refUniformItem.UniformID] = new RewardStruct(_refUniformItem, _itemList[i].count);
            else _itemDict[_refUniformItem.UniformID].count += _itemList[i].count;
        }
        return new List<RewardStruct>(_itemDict.Values);
    }
    /// <summary>
    /// Repackages each prize as uniform item data, mapping uniformId to itemID and number to count.
    /// It then reuses the merging overload, so the same filtering and merging rules apply.
    /// </summary>
    public static List<RewardStruct> GetRewardList(List<core.PrizeItem.data> _prizeList)
    {
        List<core.UniformItem.data> _itemList = new List<core.UniformItem.data>();
        foreach (core.PrizeItem.data prize in _prizeList)
        {
            core.UniformItem.data _itemData = new core.UniformItem.data();
            _itemData.itemID = prize.uniformId;
            _itemData.count = prize.number;
            _itemList.Add(_itemData);
        }
        return GetRewardList(_itemList);
    }

	//获取货币列表
	public static List<RewardStruct> GetCurrencyRewardList(int _rewardID)
	{
		RefReward refreward = null;
		if (!RefDataMgr.Instance.reward.TryGetValue(_rewardID, out refreward))
		{
			Debug.LogError("奖励表不存在这个奖励ID ： " + _rewardID);
		}
		return GetCurrencyRewardList(refreward);
	}
	/// <summary>
	/// Sums GetTotalItemNum over the reward ids, so a reward id listed twice is counted twice.
	/// </summary>
	public static int GetTotalItemNum(List<int> rewardIdList, PrizeType _type)
	{
		int totalCount = 0;
		for (int i = 0, count = rewardIdList.Count; i < count; ++i)
		{
			totalCount += GetTotalItemNum(rewardIdList[i], _type);
		}
		return totalCount;
	}
	public static int GetTotalItemNum(int _rewardID, PrizeType _type)
	{
		int totalCount = 0;
		RefReward reward = null;
		if (!RefDataMgr.Instance.reward.TryGetValue(_rewardID, out reward))
		{
			Debug.LogError("奖励表不存在这个奖励ID ： " + _rewardID);
		}
		// Unlike GetValue, this adds the counts of every matching item. ItemList [101, 205, 101],
		// all of _type, with counts [50, 3, 10] gives 63. A missing reward gives 0, and id 0 slots
		// and unknown items are skipped.
		if (reward == null) return totalCount;
		for (int i = 0, count = reward.ItemList.Count; i < count; ++i)
		{
			int uniformId = reward.ItemList[i];
			int itemcount = reward.ItemCountList[i];
			//还没有配奖励
			if (uniformId == 0) continue;

			RefUniformItem item = RefUniformItem.GetRef(uniformId);
			if (item == null)
			{
				continue;
			}
			if (item.ItemType == _type)
			{
				totalCount += itemcount;
			}
		}
		return totalCount;
	}
	/// <summary>
	/// Keeps only entries whose item type GeneralDefine reports as currency, skipping id 0 slots
	/// and unknown items. GetItemRewardList keeps the opposite set with the same skips.
	/// </summary>
	public static List<RewardStruct> GetCurrencyRewardList(RefReward _reward)
	{
		List<RewardStruct> list = new List<RewardStruct>();
		if (_reward == null) return list;

		int count = _reward.ItemList.Count;
		for (int i = 0; i < count; ++i)
		{
			int uniformid = _reward.ItemList[i];
			int itemcount = _reward.ItemCountList[i];
			//还没有配奖励
			if (uniformid == 0) continue;

			RefUniformItem refitem = RefUniformItem.GetRef(uniformid);
			if (refitem == null)
			{
				continue;
			}

			if (GeneralDefine.Instance.IsCurrency(refitem.ItemType))
			{
				list.Add(new RewardStruct(refitem, itemcount));
			}
		}

		return list;
	}
	/// <summary>
	/// Filters an already built list and returns the same RewardStruct objects, so changing a count
	/// in the result also changes it in totalRewardList.
	/// </summary>
	public static List<RewardStruct> GetCurrencyRewardList(List<RewardStruct> totalRewardList)
	{
		List<RewardStruct> list = new List<RewardStruct>();

		foreach (RewardStruct item in totalRewardList)
		{
			if (GeneralDefine.Instance.IsCurrency(item.ItemType))
			{
				list.Add(item);
			}
		}
		return list;
	}

	//获取物品列表
	public static List<RewardStruct> GetItemRewardList(int _rewardID)
	{
		RefReward refreward = null;
		if (!RefDataMgr.Instance.reward.TryGetValue(_rewardID, out refreward))
		{
			Debug.LogError("奖励表不存在这个奖励ID ： " + _rewardID);
		}
		return GetItemRewardList(refreward);
	}
	public static List<RewardStruct> GetItemRewardList(RefReward _reward)
	{
		List<RewardStruct> list = new List<RewardStruct>();
		if (_reward == null) return list;

		int count = _reward.ItemList.Count;
		for (int i = 0; i < count; ++i)
		{
			int uniformid = _reward.ItemList[i];
			int itemcount = _reward.ItemCountList[i];
			//还没有配奖励
			if (uniformid == 0) continue;

			RefUniformItem refitem = RefUniformItem.GetRef(uniformid);
			if (refitem == null)
			{
				continue;
			}

			if (!GeneralDefine.Instance.IsCurrency(refitem.ItemType))
			{
				list.Add(new RewardStruct(refitem, itemcount));
			}
		}

		return list;
	}
	/// <summary>
	/// Keeps the non-currency entries of an already built list. The result shares its RewardStruct
	/// objects with the input in the same way as the list-based GetCurrencyRewardList.
	/// </summary>
	public static List<RewardStruct> GetItemRewardList(List<RewardStruct> totalRewardList)
	{
		List<RewardStruct> list = new List<RewardStruct>();

		foreach (RewardStruct item in totalRewardList)
		{
			if (!GeneralDefine.Instance.IsCurrency(item.ItemType))
			{
				list.Add(item);
			}
		}
		return list;
	}
}
