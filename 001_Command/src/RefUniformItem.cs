/*
 * Holds one row of the uniform item table, which maps a uniform ID to an item type and item ID
 * along with a price, icon, produce sources and a conversion amount. All lookups read the
 * uniformItem table of RefDataMgr, either by uniform ID or by a scan on type and item ID that
 * returns the first match. GetEquipSell adds an equipment's enhancement cost to its listed price.
 */
using System.Collections.Generic;

/// RefUniformItem.cs
///Interface section
///消耗品表
public class RefUniformItem : RefBase
{
    //子类ID
    public int UniformID;
    //大类ID
    public PrizeType ItemType;
    //大类具体的物品ID
    public int ItemID;
    //原始价格
    public int Price;
    //图标ID
    public string IconID;
    //子类产出途径ID
    public List<int> ProduceIdList;
    //分解后军团勋章数量 
    public int ConvertGuildDonate;
   

    public RefUniformItem()
    {
    }

    public override string GetFirstKeyName()
    {
        return "UniformID";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        UniformID = GetInt("UniformID");

        ItemType = (PrizeType)GetEnum("ItemType", typeof (PrizeType));

        ItemID = GetInt("ItemID");

        Price = GetInt("Price");

        IconID = GetString("IconID");

        ProduceIdList = GetList<int>("ProduceIdList", typeof (int));

        ConvertGuildDonate = GetInt("ConvertGuildDonate");
    }

    public static RefUniformItem GetRef(int _id)
    {
        RefUniformItem info = null;
        // A missing ID is logged and gives null.
        Singleton<RefDataMgr>.Instance.uniformItem.TryGetValue(_id, out info);
        if (info == null)
        {
            UnityEngine.Debug.LogError("总表里面没有配置这个ID啊,大哥....error UniformItem key:" + _id);
        }
        return info;
    }

    public static RefUniformItem GetRef(PrizeType _type, int _itemID)
    {
        // The lookups by type and item ID scan every row and skip null rows. This one logs and
        // returns null when nothing matches, while GetUniformItemId and GetItemSell return 0
        // without a log.
        foreach (RefUniformItem info in Singleton<RefDataMgr>.Instance.uniformItem.Values)
        {
            if (info == null)
            {
                continue;
            }
            if (info.ItemType == _type && info.ItemID == _itemID)
            {
                return info;
            }
        }
        UnityEngine.Debug.LogError("找不到对应的RefUniformItem,PrizeType：  " + _type + "/t/t/titemID:  " + _itemID);
        return null;
    }

    public static int GetUniformItemId(PrizeType _type, int _itemID)
    {
        foreach (RefUniformItem info in Singleton<RefDataMgr>.Instance.uniformItem.Values)
        {
            if (info == null)
            {
                continue;
            }
            if (info.ItemType == _type && info.ItemID == _itemID)
            {
                return info.UniformID;
            }
        }
        return 0;
    }

    public static int GetItemSell(PrizeType _itemType, int _itemId)
    {
        foreach (RefUniformItem info in Singleton<RefDataMgr>.Instance.uniformItem.Values)
        {
            if (info == null)
            {
                continue;
            }
            if (info.ItemType == _itemType && info.ItemID == _itemId)
            {
                return info.Price;
            }
        }
        return 0;
    }

    public static int GetEquipSell(EquipInfo _eqInfo)
    {
        int _count = 0;
        // The sell value is the listed Price plus enhanceCost, so a price of 500 and an
        // enhanceCost of 120 give 620. Equipment with no matching row adds 0 for the price part.
        _count += RefUniformItem.GetItemSell(PrizeType.Equip, _eqInfo.refEquip.EquipId);
        _count += _eqInfo.enhanceCost;
        return _count;
    }
}
