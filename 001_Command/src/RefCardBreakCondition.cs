/*
 * Holds one row of the card awakening break condition table: the ids, the required quality and the
 * paired item and count lists. The row is read column by column in LoadByLine. GetRef looks rows
 * up by id in the static cardBreakConditions dictionary. The cost methods turn an item-id list and
 * the count list at the same index into RewardStruct entries, skipping ids that RefUniformItem
 * does not know.
 */
#region Using directives
using System.Collections.Generic;
using UnityEngine;
#endregion

/// <summary>
/// 卡牌觉醒突破条件表
/// </summary>
public class RefCardBreakCondition : RefBase
{
    public int CardBreakID;
    public List<int> BreakTypeID;
    public CardQuality_NewType NeedCardQuality;
    public List<int> CostItemList;
    public List<int> CostCountList;

    // 重生需要的甜点材料
    public List<int> ReBreakCostItemList;
    public List<int> ReBreakCostCountList;

    public List<int> HighReBreakCostItemList;
    public List<int> HighCostCountList;

    public List<int> ExtremeReBreakCostItemList;
    public List<int> ExtremeCostCountList;

    /// <summary>
    /// Shared lookup table keyed by break condition id, read by GetRef.
    /// </summary>
    public static Dictionary<int, RefCardBreakCondition> cardBreakConditions = new Dictionary<int, RefCardBreakCondition>();

    public override string GetFirstKeyName()
    {
        return "CardBreakID";
    }
    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        // The Get calls below take only a column name, so they depend on the row handed to the
        // base class first.
        base.LoadByLine(_value, _line);
        CardBreakID = GetInt("CardBreakID");
        BreakTypeID = GetList<int>("BreakTypeID", typeof(int));
        NeedCardQuality = (CardQuality_NewType)GetEnum("NeedCardQuality", typeof(CardQuality_NewType));
        CostItemList = GetList<int>("CostItemList", typeof(int));
        CostCountList = GetList<int>("CostCountList", typeof(int));

        ReBreakCostItemList = GetList<int>("ReBreakCostItemList", typeof(int));
        ReBreakCostCountList = GetList<int>("ReBreakCostCountList", typeof(int));

        HighReBreakCostItemList = GetList<int>("HighReBreakCostItemList", typeof(int));
        HighCostCountList = GetList<int>("HighCostCountList", typeof(int));

        ExtremeReBreakCostItemList = GetList<int>("ExtremeReBreakCostItemList", typeof(int));
        ExtremeCostCountList = GetList<int>("ExtremeCostCountList", typeof(int));
    }

    public static RefCardBreakCondition GetRef(int _id)
    {
        RefCardBreakCondition result = null;
        // An unknown id logs an error and returns null, so callers must check the result.
        if (!cardBreakConditions.TryGetValue(_id, out result))
            Debug.LogError("卡牌觉醒突破条件表不存在这个ID : " + _id);

        return result;
    }

    public List<RewardStruct> GetBreakCostItems()
    {
        List<RewardStruct> items = new List<RewardStruct>();
        // Items and counts are paired by index. Items [101, 205] with counts [3, 1] give 3×101 and
        // 1×205. If 101 is unknown, only 205 is kept, still with count 1. A shorter count list
        // throws ArgumentOutOfRangeException.
        for (int i = 0; i < CostItemList.Count; i++)
        {
            RefUniformItem refItem = RefUniformItem.GetRef(CostItemList[i]);
            if (refItem == null)
                continue;

            items.Add(new RewardStruct(refItem, CostCountList[i]));
        }
        return items;
    }

    /// <summary>
    /// 重生需要的甜点材料
    /// </summary>
    /// <returns></returns>
    public List<RewardStruct> GetReBreakCostItems(CardRebreakType _type)
    {
        List<RewardStruct> items = new List<RewardStruct>();
        // The rebirth type picks the item and count list pair to use. Any other value returns an
        // empty list.
        switch (_type)
        {
            case CardRebreakType.Normal:
                for (int i = 0; i < ReBreakCostItemList.Count; i++)
                {
                    RefUniformItem refItem = RefUniformItem.GetRef(ReBreakCostItemList[i]);
                    if (refItem == null)
                        continue;

                    items.Add(new RewardStruct(refItem, ReBreakCostCountList[i]));
                }
                break;

            case CardRebreakType.Advance:
                for (int i = 0; i < HighReBreakCostItemList.Count; i++)
                {
                    RefUniformItem refItem = RefUniformItem.GetRef(HighReBreakCostItemList[i]);
                    if (refItem == null)
                    {
                        continue;
                    }

                    items.Add(new RewardStruct(refItem, HighCostCountList[i]));
                }
                break;

            case CardRebreakType.Extreme:
                for (int i = 0; i < ExtremeReBreakCostItemList.Count; i++)
                {
                    RefUniformItem refItem = RefUniformItem.GetRef(ExtremeReBreakCostItemList[i]);
                    if (refItem == null)
                    {
                        continue;
                    }

                    items.Add(new RewardStruct(refItem, ExtremeCostCountList[i]));
                }
                break;

            default:
                break;
        }

        return items;
    }
}
