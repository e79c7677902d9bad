/*
 * Stores the cost of each EquipWashType in gold and crystal, plus an item cost kept as raw "a:b"
 * text. GetEquipWashCost fetches a row by type, Sort orders rows by type, and GetCostItemNum
 * extracts the item count.
 */
using System.Collections.Generic;
using UnityEngine;
public class RefEquipWashCost : RefBase
{
    public EquipWashType WashType;
    public int Gold;
    public int Crystal;
    public string Items;

	
    public override string GetFirstKeyName()
    {
        return  "WashType";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        WashType = (EquipWashType)GetEnum("WashType", typeof(EquipWashType));
        Gold = GetInt("Gold");
        Crystal = GetInt("Crystal");
        Items = GetString("Items");
    }
	
    public static RefEquipWashCost GetEquipWashCost(EquipWashType _WashType)
    {
        RefEquipWashCost info = null;
        if (!Singleton<RefDataMgr>.Instance.eqwashcost.TryGetValue(_WashType, out info))
        {
            UnityEngine.Debug.LogError("RefEquipWashCost 没有配置装备ID：" + _WashType); return info;
        }
        return info;
    }
	
    /// <summary>
    /// A comparison for List.Sort that orders rows ascending by the underlying value of WashType.
    /// </summary>
    static public int Sort(RefEquipWashCost _c1, RefEquipWashCost _c2)
    {
		return _c1.WashType.CompareTo(_c2.WashType);
    }
	
    /// <summary>
    /// Returns the second colon-separated part of Items as the count. For example, "1001:3" gives
    /// 3. Empty text, or text without a colon, gives 0. A non-numeric second part makes int.Parse
    /// throw FormatException.
    /// </summary>
    public int GetCostItemNum()
    {
        if (string.IsNullOrEmpty(Items))
        {
            return 0;
        }
        string[] infos = Items.Split(':');
        if (infos.Length >= 2)
        {
            return int.Parse(infos[1]);
        }
        return 0;

    }
}
