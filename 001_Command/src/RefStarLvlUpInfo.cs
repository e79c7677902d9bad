/*
 * Star upgrade rows, each with an ID but found by the pair of initial star level and current star
 * level. A row gives gold, card cost, a star factor and material item IDs with counts.
 * GetUpgradeInfo scans all rows for that pair.
 */
using System.Collections.Generic;
using UnityEngine;

//================表格说明=====================
//1.唯一ID ID
//2.初始星级 InitStarLevel
//3.当前星级 StarLevel
//4.金钱花费 GoldExpense
//5.道具花费 CardExpense
//6.星魂属性系数 StarAdditionFactor
//7.材料ID  UseItemList
//8.材料数量  ItemCountList
public class RefStarLvlUpInfo : RefBase {
	
	public int ID;
	
	public int InitStarLevel;
	
	public int StarLevel;
	
	public int GoldExpense;
	
	public int CardExpense;
	
	public int StarAdditionFactor;
	
	public List<int>UseItemList;
	
	public List<int>ItemCountList;

    public RefStarLvlUpInfo()
        {
        }
	
	public override string GetFirstKeyName()
	{
		return "ID";
	}
	
	//根据key对应到的每行数据 获取内容
	public override void LoadByLine (Dictionary<string, string> _value, int _line)
	{
		base.LoadByLine (_value, _line);
		
		ID = GetInt ("ID");
		InitStarLevel = GetInt ("InitStarLevel");
		StarLevel = GetInt ("StarLevel");
		GoldExpense = GetInt ("GoldExpense");
		CardExpense = GetInt ("CardExpense");
		StarAdditionFactor = GetInt ("StarAdditionFactor");
		UseItemList = GetList<int>("UseItemList",typeof(int));
		ItemCountList = GetList<int>("ItemCountList",typeof(int));
		
	}
	
	public static RefStarLvlUpInfo GetUpgradeInfo(int _initStartLevel,int _level)
	{		
		// This is a linear scan in dictionary order, and the first matching pair wins, so a
		// duplicate pair is never reached. When nothing matches, it logs and returns null.
		foreach(RefStarLvlUpInfo refInfo in Singleton<RefDataMgr>.Instance.starLvUpInfo.Values)
		{
			if(refInfo.InitStarLevel == _initStartLevel && refInfo.StarLevel == _level)
			{
				return refInfo;
			}
		}
		
		Debug.LogError("找不到初始星级:"+_initStartLevel+",升星："+_level+"的消耗");
		return null;
	}
}
