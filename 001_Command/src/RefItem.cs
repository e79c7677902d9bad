/*
 * Describes one item: its name, icon, quality, use rules, reward IDs and description. GetRefItem
 * reads it from RefDataMgr.item. IsGoldItem and GetGoldNum follow the first reward ID into
 * RefReward and inspect the first entry there.
 */
using System.Collections.Generic;

public class RefItem : RefBase
{
    public int ID;
	//物品名
    public string Name;
	//图片ID
    public string IconID;
	//物品实际的品质
    public int Quality;
	//是否可以使用物品
    public bool CanUse;
	//物品使用类型
	public ItemUseType ItemUseType;
	//使用等级限制
    public int LimitLevel;
	//使用奖励
    public List<int> RewardList;
	//描述
    public string Description;

    public override string GetFirstKeyName()
    {
        return "ID";
    }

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
    /// Unlike most lookups here, a miss is not logged; null is returned quietly.
    /// </summary>
    public static RefItem GetRefItem(int _itemID)
    {
        RefItem info = null;
        Singleton<RefDataMgr>.Instance.item.TryGetValue(_itemID, out info);
        return info;
    }

    public string GetName()
    {
		return GameMessage.GetLang(Name);
    }

    public string GetDescription()
    {
		return GameMessage.GetLang(Description);
    }

    /// <summary>
    /// 是否信仰道具
    /// </summary>
    public bool IsGoldItem()
    {
        // Only RewardList[0] is considered. An empty list, an unknown reward or a reward with no
        // items all give false.
        if (RewardList.Count <= 0)
        {
            return false;
        }

        RefReward data = RefReward.GetReward(RewardList[0]);
        if (data == null)
        {
            return false;
        }

        if (data.ItemList.Count <= 0)
        {
            return false;
        }

        // True only when the reward's first item ID equals the literal 2.
        return 2 == data.ItemList[0];
    }

    /// <summary>
    /// 信仰 金币数量
    /// </summary>
    /// <returns></returns>
    public int GetGoldNum()
    {
        // Follows the same chain as IsGoldItem but does not check the item ID itself. For example,
        // RewardList [501], where reward 501 has ItemList [2] and ItemCountList [300], gives
        // IsGoldItem true and GetGoldNum 300.
        if (RewardList.Count <= 0)
        {
            return 0;
        }

        RefReward data = RefReward.GetReward(RewardList[0]);
        if (data == null)
        {
            return 0;
        }

        if (data.ItemList.Count <= 0)
        {
            return 0;
        }

        return data.ItemCountList[0];
    }
}
