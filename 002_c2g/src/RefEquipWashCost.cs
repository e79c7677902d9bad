/*
 * Holds the gold, crystal and item cost of each equipment wash type. GetEquipWashCost reads the
 * static eqwashcost map, Sort orders rows by wash type, and GetCostItemNum pulls the item count
 * out of the Items text.
 */
using System.Collections.Generic;
using UnityEngine;

public class RefEquipWashCost : RefBase
{
    public static Dictionary<EquipWashType,RefEquipWashCost> eqwashcost = new Dictionary<EquipWashType, RefEquipWashCost>();

    /// <summary>
    /// 洗练类型
    /// </summary>
    public EquipWashType WashType;
    /// <summary>
    /// 金币花费
    /// </summary>
    public int Gold;
    /// <summary>
    /// 钻石花费
    /// </summary>
    public int Crystal;
    /// <summary>
    /// 道具花费
    /// </summary>
    public string Items;

    public override string GetFirstKeyName()
    {
        return "WashType";
    }
    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        this.WashType = (EquipWashType) GetEnum("WashType", typeof(EquipWashType));
        this.Gold = GetInt("Gold");
        this.Crystal = GetInt("Crystal");
        this.Items = GetString("Items");
    }

    public static RefEquipWashCost GetEquipWashCost(EquipWashType _WashType)
    {
        RefEquipWashCost _equipwashcost = null;
        if (!eqwashcost.TryGetValue(_WashType, out _equipwashcost)) 
        {
            Debug.LogError("RefEquipWashCost 没有配置装备ID：" + _WashType);
        }
        return _equipwashcost;
    }

    /// <summary>
    /// Comparison for List.Sort that orders rows by the underlying EquipWashType value, ascending.
    /// </summary>
    public static int Sort(RefEquipWashCost _c1 , RefEquipWashCost _c2)
    {
        return _c1.WashType.CompareTo(_c2.WashType);
    }

    /// <summary>
    /// Items is expected as two parts joined by a colon, with the count second, so "3001:5" returns
    /// 5. Empty text, or text without a colon, returns 0. A non-numeric second part makes int.Parse
    /// throw FormatException.
    /// </summary>
    public int GetCostItemNum()
    {
        if (string.IsNullOrEmpty(Items)) return 0;

        string[] _cs = Items.Split(':');
        if (_cs.Length >= 2)
        {
            return int.Parse(_cs[1]);
        }

        return 0;
    }
}
