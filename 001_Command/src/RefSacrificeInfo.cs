/*
 * One row per sacrifice count, keyed by FrequencyID, giving a crystal cost, a gold reward and
 * critical settings. The static helpers sum cost or gold over several consecutive counts. A count
 * past the configured rows falls back to the last entry the dictionary enumerates, so that row
 * repeats for every later count.
 */
using System.Collections.Generic;
using UnityEngine;

//================表格说明=====================
//1.消耗次数 FrequencyID
//2.消耗花费 CrystalCost
//3.金钱奖励 GoldCount
//4.暴击几率 CriticalChance
//5.暴击倍数 CriticalTimes
public class RefSacrificeInfo : RefBase 
{
	public int FrequencyID;
	
	public int CrystalCost;
	
	public int GoldCount;

	public int CriticalChance;

	public int CriticalTimes;

    public RefSacrificeInfo()
        {
        }
	
	public override string GetFirstKeyName()
	{
		return "FrequencyID";
	}
	
	//根据key对应到的每行数据 获取内容
	public override void LoadByLine (Dictionary<string, string> _value, int _line)
	{
		base.LoadByLine (_value, _line);
		
		FrequencyID = GetInt ("FrequencyID");
		CrystalCost = GetInt ("CrystalCost");
		GoldCount = GetInt ("GoldCount");
		CriticalChance = GetInt ("CriticalChance");
		CriticalTimes = GetInt ("CriticalTimes");
	}

	public static RefSacrificeInfo GetRefSacrificeInfo(int _frequencyID)
	{
		RefSacrificeInfo refSacrifice = null;

		Singleton<RefDataMgr>.Instance.sacrificeInfo.TryGetValue(_frequencyID,out refSacrifice);

		// Null is returned only when the table is empty; any other missing key reuses the last
		// enumerated row.
		if(refSacrifice == null)
		{
			List<RefSacrificeInfo> sacrificeList = new List<RefSacrificeInfo>(Singleton<RefDataMgr>.Instance.sacrificeInfo.Values);
			int listNum = sacrificeList.Count;
			if(listNum != 0)
			{
				refSacrifice = sacrificeList[listNum - 1];
			}
			else
			{
				Debug.LogError("RefSacrificeInfo error key:" + _frequencyID);
			}
		}
		
		return refSacrifice;
	}

	public static int GetSacrificeTotalCost(int _frequencyID,int _multi)
	{
		int totalCost = 0;
		// A zero count costs nothing, and a negative count skips the loop and also returns 0.
		if(_multi == 0)
			return totalCost;
		if(_multi == 1)
		{
			RefSacrificeInfo info = GetRefSacrificeInfo(_frequencyID);
			totalCost = info.CrystalCost;
		}
		else
		{
			// Consecutive counts are summed. Starting at 3 with _multi 2 adds rows 3 and 4, and a
			// missing row 4 adds the fallback row instead.
			int frequency = _frequencyID;
			for(int count = 0;count < _multi;count ++)
			{
				RefSacrificeInfo info = GetRefSacrificeInfo(frequency);
				totalCost += info.CrystalCost;
				frequency ++;
			}
		}
		
		return totalCost;
	}

	/// <summary>
	/// Mirrors the cost sum but adds GoldCount. CriticalChance and CriticalTimes are not applied
	/// here.
	/// </summary>
	public static int GetGetSacrificeTotalGain(int _frequencyID,int _multi)
	{
		int totalGain = 0;
		if(_multi == 0)
			return totalGain;
		if(_multi == 1)
		{
			RefSacrificeInfo info = GetRefSacrificeInfo(_frequencyID);
			totalGain = info.GoldCount;
		}
		else
		{
			int frequency = _frequencyID;
			for(int count = 0;count < _multi;count ++)
			{
				RefSacrificeInfo info = GetRefSacrificeInfo(frequency);
				totalGain += info.GoldCount;
				frequency ++;
			}
		}
		
		return totalGain;
	}
}
