/*
 * Holds investment rows keyed by Id, each with a level and an earnings value. GetLevel and
 * GetEarnings read a row through GetRef and fall back to 0. GetValueByKey reads
 * RefDataMgr.versionFeatures instead, picking a per-language flag.
 */
using System.Collections.Generic;

/// <summary>
/// 投资记录
/// </summary>
public class RefInvest : RefBase
{
    public int Id;
    public int level;
    public int earnings; 	

    public override string GetFirstKeyName()
    {
        return "Id";
    }


    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value,_line);
		Id = GetInt("Id");
		level = GetInt("level");
		earnings = GetInt("earnings");
    }
	

    /// <summary>
    /// Looks up a RefVersionFeatures row by _id and indexes its items by the integer value of lang.
    /// It returns false without touching bRtn if the row is missing, items is null, or the index is
    /// out of range. For example, lang value 2 with two items returns false. Otherwise it writes
    /// bRtn and returns true.
    /// </summary>
    public static bool GetValueByKey(string _id, ENUM_LANGUAGE lang, ref bool bRtn)
    {
        bool bEnable = false;
        RefVersionFeatures CRefVersionFeatures = null;
        Singleton<RefDataMgr>.Instance.versionFeatures.TryGetValue(_id, out CRefVersionFeatures);
        if (CRefVersionFeatures == null || CRefVersionFeatures.items == null)
        {
            return false;
        }
        if (CRefVersionFeatures.items.Length <= (int)lang)
        {
            return false;
        }
        bRtn = CRefVersionFeatures.items[(int)lang];
        bEnable = true;
        return bEnable;
    }

    public static int GetLevel(int _id)
    {
        // A missing row and a row with level 0 give the same result.
        int nLevel = 0;
        RefInvest CRefInvest = GetRef(_id);
        if (CRefInvest != null)
        {
            nLevel = CRefInvest.level;
        }
        return nLevel;
    }

    public static int GetEarnings(int _id)
    {
        // As with GetLevel, a missing row yields 0 earnings.
        int nEarnings = 0;
        RefInvest CRefInvest = GetRef(_id);
        if (CRefInvest != null)
        {
           
            nEarnings = CRefInvest.earnings;
        }
        return nEarnings;
    }

    public static RefInvest GetRef(int _id)
    {
        RefInvest reward = null;

        Singleton<RefDataMgr>.Instance.invest.TryGetValue(_id, out reward);

        // ID 0 is treated as "no entry" and is not logged; other missing IDs are logged. Null is
        // returned in both cases.
        if (reward == null && _id != 0)
        {
            UnityEngine.Debug.LogError("RefInvest error key:" + _id);
        }

        return reward;
    }
}
