/*
 * Maps each card quality to the item, item count and crystal charge for enchanting; EnchantCost
 * reads the static enchantCost map by quality.
 */
using System.Collections.Generic;
using UnityEngine;

public class RefEnchantCost : RefBase
{
    public static Dictionary<CardQuality_Type, RefEnchantCost> enchantCost = new Dictionary<CardQuality_Type, RefEnchantCost>();

    public CardQuality_Type cardQuality_Type;
    /// <summary>
    /// 将石(临时道具)
    /// </summary>
    public int CostItem;
    /// <summary>
    /// 消耗将石数量
    /// </summary>
    public int CostCount;
    /// <summary>
    /// 附魔消耗水晶
    /// </summary>
    public int Crystal;

    public override string GetFirstKeyName()
    {
        return "Quality";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        // The quality comes from the Quality column, the same name that GetFirstKeyName returns.
        cardQuality_Type = (CardQuality_Type) GetEnum("Quality", typeof(CardQuality_Type));
        this.CostItem = GetInt("CostItem");
        this.CostCount = GetInt("CostCount");
        this.Crystal = GetInt("Crystal");
    }

    /// <summary>
    /// 获取附魔消耗的将石数量
    /// </summary>
    /// <returns></returns>
    public static RefEnchantCost EnchantCost(CardQuality_Type type)
    {
        // Returns the full cost row for the quality. When the quality is absent it logs an error
        // and returns null, so callers must check before reading CostItem, CostCount or Crystal.
        RefEnchantCost value = null;
        if (!enchantCost.TryGetValue(type, out value))
        {
            Debug.LogError("RefEnchantCost 没有配置ID：" + type);
        }
        return value;
    }
}
