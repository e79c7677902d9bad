/*
 * Holds star-upgrade cost rows, each filled from one table line by LoadByLine. GetUpgradeInfo
 * finds the row for a given starting star level and target star level by scanning the shared
 * static dictionary.
 */
using System.Collections.Generic;

public class RefStarLvlUpInfo : RefBase
{
	public int ID;
	public int InitStarLevel;
	public int StarLevel;
	public int GoldExpense;
	public int CardExpense;
	public int StarAdditionFactor;
	public List<int> UseItemList;
	public List<int> ItemCountList;

	public static Dictionary<int, RefStarLvlUpInfo> starLvUpInfo = new Dictionary<int, RefStarLvlUpInfo>();

	public override string GetFirstKeyName()
	{
		return "ID";
	}

	public override void LoadByLine(Dictionary<string, string> _value, int _line)
	{
		base.LoadByLine(_value, _line);
		ID = GetInt("ID");
		InitStarLevel = GetInt("InitStarLevel");
		StarLevel = GetInt("StarLevel");
		GoldExpense = GetInt("GoldExpense");
		CardExpense = GetInt("CardExpense");
		StarAdditionFactor = GetInt("StarAdditionFactor");
		UseItemList = GetList<int>("UseItemList", typeof(int));
		ItemCountList = GetList<int>("ItemCountList", typeof(int));
	}

    /// <summary>
    /// Scans every row and returns the first one whose InitStarLevel and StarLevel both match, so
    /// rows with the same pair resolve to whichever is met first during enumeration. If nothing
    /// matches, it logs an error and returns null, which callers must handle.
    /// </summary>
    public static RefStarLvlUpInfo GetUpgradeInfo(int _initStartLevel, int _level)
    {
		foreach (RefStarLvlUpInfo iter in starLvUpInfo.Values)
		{
			if (iter.InitStarLevel == _initStartLevel && iter.StarLevel == _level)
			{
				return iter;
			}
		}
        UnityEngine.Debug.LogError("找不到初始星级:" + _initStartLevel + ",升星：" + _level + "的消耗");
        return null;
	}
}
