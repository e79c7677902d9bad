/*
 * Holds sacrifice rows keyed by FrequencyID and totals their crystal costs or gold gains over a
 * run of consecutive keys. A lookup of a missing key falls back to the last row in the
 * dictionary's enumeration order, so keys past the end of the table reuse that row.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 献祭消耗
/// </summary>
public class RefSacrificeInfo : RefBase
{
    /// <summary>
    /// FrequencyID is both the dictionary key and the starting point of the key ranges summed
    /// below.
    /// </summary>
    public int FrequencyID;	        //献祭次数
	public int	CrystalCost	;		//钻石消耗
	public int	GoldCount	;		//获取数量
	public int	CriticalChance	;	//暴击几率
	public int	CriticalTimes	;	//暴击倍数

    public RefSacrificeInfo()
    {
    }

    public static Dictionary<int, RefSacrificeInfo> sacrificeInfo = new Dictionary<int, RefSacrificeInfo>();

    public override string GetFirstKeyName()
    {
        return "FrequencyID";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        FrequencyID = GetInt("FrequencyID");
        CrystalCost = GetInt("CrystalCost");
        GoldCount = GetInt("GoldCount");
        CriticalChance = GetInt("CriticalChance");
        CriticalTimes = GetInt("CriticalTimes");
    }

    /// <summary>
    /// Logs only when the table is empty, and in that case returns null.
    /// </summary>
    public static RefSacrificeInfo GetRefSacrificeInfo(int _frequencyID)
    {
        RefSacrificeInfo result = null;
        sacrificeInfo.TryGetValue(_frequencyID, out result);
        if (result == null)
        {
            //异常值  默认返回最后一个
            var values = new List<RefSacrificeInfo>(sacrificeInfo.Values);
            int count = values.Count;
            if (count != 0)
            {
                result = values[count - 1];
            }
            else
            {
                Debug.LogError("RefSacrificeInfo error key:" + _frequencyID);
            }
        }
        return result;
    }

    /// <summary>
    /// Sums CrystalCost over _multi consecutive keys starting at _frequencyID; for example,
    /// _frequencyID 3 with _multi 2 adds the rows for keys 3 and 4. A zero or negative _multi gives
    /// 0, and the single-count branch reads the same value the loop would.
    /// </summary>
    public static int GetSacrificeTotalCost(int _frequencyID,int _multi)
    {
        int result = 0;
        if (_multi == 0)
        {
            return result;
        }
        if (_multi == 1)
        {
            RefSacrificeInfo refsacrificeinfo = GetRefSacrificeInfo(_frequencyID);
            result = refsacrificeinfo.CrystalCost;
        }
        else
        {
            int key = _frequencyID;
            for (int i = 0; i < _multi; ++i)
            {
                RefSacrificeInfo refsacrificeinfo = GetRefSacrificeInfo(key);
                result += refsacrificeinfo.CrystalCost;
                key += 1;
            }
        }

        return result;
    }

    /// <summary>
    /// Walks the keys the same way as GetSacrificeTotalCost but sums GoldCount instead.
    /// CriticalChance and CriticalTimes are not applied here.
    /// </summary>
    public static int GetGetSacrificeTotalGain(int _frequencyID, int _multi)
    {
        int result = 0;
        if (_multi == 0)
        {
            return result;
        }
        if (_multi == 1)
        {
            RefSacrificeInfo refsacrificeinfo = GetRefSacrificeInfo(_frequencyID);
            result = refsacrificeinfo.GoldCount;
        }
        else
        {
            int key = _frequencyID;
            for (int i = 0; i < _multi; ++i)
            {
                RefSacrificeInfo refsacrificeinfo = GetRefSacrificeInfo(key);
                result += refsacrificeinfo.GoldCount;
                key += 1;
            }
        }

        return result;
    }
}
