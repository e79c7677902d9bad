using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Loads gift code prize rows with level and count limits. It returns localized name and
/// description keys, and finds the highest count limit among low-level rows and among
/// level-ten-and-up rows.
/// </summary>
public class RefEntertainCodePrize : RefBase
{
    public int ID;                  // 礼包码id
    public int PrizeId;             // 奖励id
    public int Level;               //等级限制
    public int Count;               //数量限制
	//为了属性清晰，保留这几条冗余信息
    public string Name;
    public string Desc;
    public string IconId;
    
    public override string GetFirstKeyName()
    {
        return "ID";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        ID = GetInt("ID");
        PrizeId = GetInt("PrizeId");
        Name = GetString("Name");
        Desc = GetString("Desc");
        IconId = GetString("IconId");
        Level = GetInt("Level");
        Count = GetInt("Count");
    }
    
    public string GetName()
    {
        // Name and Desc are language keys resolved through GameMessage.
        return GameMessage.GetLang(Name);
    }
    
    public string GetDesc()
    {
        return GameMessage.GetLang(Desc);
    }

    public static RefEntertainCodePrize GetRef(int _id)
    {
        RefEntertainCodePrize refData = null;
        // A missing ID logs an error and returns null.
        if (Singleton<RefDataMgr>.Instance.entertaincodeprize.TryGetValue(_id, out refData) == false)
        {
            Debug.LogError("RefEntertainCodePrize error key:" + _id);
        }
        return refData;
    }

    /// <summary>
    /// Largest Count among rows with Level at most 1, or 0 if none. Example: rows with Level 1 and
    /// Count 3, Level 0 and Count 4, and Level 10 and Count 5 give 4.
    /// </summary>
    public static int GetNormalLimit()
    {
        int iRet = 0;
        foreach (RefEntertainCodePrize item in Singleton<RefDataMgr>.Instance.entertaincodeprize.Values)
        {
            if (null == item)
            {
                continue;
            }
            if (item.Level <= 1)
            {
                iRet = Mathf.Max(item.Count, iRet);
            }
        }
        return iRet;

    }

    /// <summary>
    /// Largest Count among rows with Level 10 or more; rows with Level 2 to 9 count toward neither
    /// limit. The example above gives 5.
    /// </summary>
    public static int GetLevelTenLimit()
    {
        int iRet = 0;
        foreach (RefEntertainCodePrize item in Singleton<RefDataMgr>.Instance.entertaincodeprize.Values)
        {
            if (null == item)
            {
                continue;
            }
            if (item.Level >= 10)
            {
                iRet = Mathf.Max(item.Count, iRet);
            }
        }
        return iRet;
    }
}
