/*
 * Holds card chip rows keyed by chip ID, each tied to one card through CardID. Rows can be looked
 * up by chip ID or by card.
 */
using UnityEngine;
using System.Collections.Generic;

public class RefCardChip : RefBase
{
    public static Dictionary<int, RefCardChip> cardChip = new Dictionary<int, RefCardChip>();
    public override string GetFirstKeyName() { return "ID"; }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        ID = GetInt("ID");
        Name = GetString("Name");
        IconID = GetString("IconID");
        Quality = GetInt("Quality");
        CardID = GetInt("CardID");
        ChipCount = GetInt("ChipCount");
        CostGold = GetInt("CostGold");
        SoulStone = GetInt("SoulStone");
        Description = GetString("Description");
    }

    /// <summary>
    /// An unknown chip ID logs an error and returns null.
    /// </summary>
    public static RefCardChip GetRefCardChip(int _id)
    {
        RefCardChip refChip = null;

        if (!cardChip.TryGetValue(_id, out refChip))
        {
            Debug.LogError("卡牌碎片表不存在这个ID ： " + _id);
            return refChip;
        }

        return refChip;
    }

    /// <summary>
    /// Scans every chip for the first whose CardID matches and returns null without logging when
    /// none does. If two chips share a CardID, enumeration order decides which one is returned.
    /// </summary>
    public static RefCardChip GetRef(int _cardId)
    {
        foreach (var item in cardChip.Values)
        {
            if(item.CardID == _cardId)
            {
                return item;
            }
        }

        return null;
    }

    public string GetName()
    {
        return RefLanguage.GetLang(Name);
    }
    
    /// <summary>
    /// The localized text is a format string whose {0} receives ChipCount.
    /// </summary>
    public string GetDescription()
    {
        return string.Format(RefLanguage.GetLang(Description), ChipCount);
    }

    public int ID;
    public string Name;
    public string IconID;
    public int Quality;
    public int CardID;
    public int ChipCount;
    public int CostGold;
    public int SoulStone;
    public string Description;
}
