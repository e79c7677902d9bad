/*
 * Describes one rune or rune-chip row and keeps every row in the static rune dictionary keyed by
 * ID, with static lookups that log and return null or 0 for unknown IDs. A chip is tied to the
 * rune it builds only through that rune's CostMaterialList, which pairs index by index with
 * CostCountList. GetChipToRune and GetMergeNeedCount walk those paired lists, and AddOneRuneValue
 * sums a rune's paired attribute lists into totals the caller owns.
 */
using System.Collections.Generic;
using System;
/// <summary>
/// 符文表
/// </summary>
public class RefRune : RefBase
{
    public int ID;
    public string Name;                                //符文名字
    public string Icon;                                //符文图标
    public RuneMaterialType RuneType;                  //物品类型
    public int NeedLevel;                              //符文开启等级需求
    public CardQuality_Type Quality;                   //符文品质
    public List<BuffType> AttributeType;               //符文属性类型
    public List<int> AttributeValue;                   //符文属性值
    public List<int> CostMaterialList;                 //碎片id
    public List<int> CostCountList;                    //碎片数量
    public int CostGold;                               //合成转换价格

    public RefRune()
    {
    }

    public static Dictionary<int, RefRune> rune = new Dictionary<int, RefRune>();

    public override string GetFirstKeyName()
    {
        return "ID";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        ID = GetInt("ID");
        Name = GetString("Name");
        Icon = GetString("Icon");
        RuneType = (RuneMaterialType)GetEnum("RuneType", typeof(RuneMaterialType)); 
        NeedLevel = GetInt("NeedLevel");
        Quality = (CardQuality_Type)GetEnum("Quality", typeof(CardQuality_Type));
        AttributeType = GetList<BuffType>("AttributeType", typeof(BuffType));
        AttributeValue = GetList<int>("AttributeValue", typeof(int));
        CostMaterialList = GetList<int>("CostMaterialList", typeof(int));
        CostCountList = GetList<int>("CostCountList", typeof(int));
        CostGold = GetInt("CostGold");
    }

    public static RefRune GetRef(int _id)
    {
        RefRune result = null;
        if (!rune.TryGetValue(_id, out result))
        {
            UnityEngine.Debug.LogError("符文表不存在这个ID ： " + _id);
        }
        return result;
    }
    /// <summary>
    /// Returns 0 rather than null when the ID is missing, so a missing rune reads as a level
    /// requirement of 0.
    /// </summary>
    public static int GetNeedLv(int _id)
    {
        RefRune result = null;
        if (!rune.TryGetValue(_id, out result))
        {
            UnityEngine.Debug.LogError("符文表不存在这个ID ： " + _id);
            return 0;
        }
        return result.NeedLevel;
    }

    //是否为碎片
    public bool IsChip()
    {
        return RuneType == RuneMaterialType.RuneChip;
    }
    //找到该碎片合成的符文
    public RefRune GetChipToRune()
    {
        foreach (var item in rune.Values)
        {
            for (int i = 0, len = item.CostMaterialList.Count; i < len; i++)
            {
                int mater = item.CostMaterialList[i];
                if (mater == ID)
                {
                    return item;
                }
            }
        }
        UnityEngine.Debug.LogError("找不到该碎片合成的符文ID：" + ID);
        return null;
    }

    /// <summary>
    /// Finds _runeId in CostMaterialList and returns the count at the same index of CostCountList.
    /// For example, materials [301, 302] with counts [10, 5] give 5 for 302, and an ID that is not
    /// listed gives 0.
    /// </summary>
    public int GetMergeNeedCount(int _runeId)
    {
        for (int i = 0, len = CostMaterialList.Count; i < len; i++)
        {
            int mater = CostMaterialList[i];
            if (mater == _runeId)
            {
                return CostCountList[i];
            }
        }
        return 0;
    }

    public string GetName()
    {
        return RefLanguage.GetLang(Name);
    }

    /// <summary>
    /// Adds one rune's attributes into runeBuff. An ID of 0 returns at once, with no lookup and no
    /// log.
    /// </summary>
    public static void AddOneRuneValue(int runeId, Dictionary<BuffType, int> runeBuff)
    {
        if (runeId == 0)
        {
            return;
        }
        RefRune runeRef = GetRef(runeId);
        if (runeRef == null)
        {
            return;
        }

        // Only pairs present in both lists are used. For example, types [A, B] with values [50,
        // 200], added to a map that already holds A:30, yield A:80 and B:200.
        int len = UnityEngine.Mathf.Min(runeRef.AttributeType.Count, runeRef.AttributeValue.Count);
        for (int i = 0; i < len; i++)
        {
            var buffType = runeRef.AttributeType[i];
            var buffValue = runeRef.AttributeValue[i];
            if (runeBuff.ContainsKey(buffType))
            {
                runeBuff[buffType] += buffValue;
            }
            else
            {
                runeBuff.Add(buffType, buffValue);
            }
        }
    }
}
