/*
 * Holds one worship cost row keyed by ID: a minimum VIP level, money and crystal costs, an
 * activity reward value and an unparsed reward list string. The static worshipCost dictionary
 * stores the rows.
 */
using UnityEngine;
using System.Collections.Generic;

public class RefWorshipCost : RefBase {
	public static Dictionary<int, RefWorshipCost> worshipCost = new Dictionary<int, RefWorshipCost>();
	public int ID;
	public int MinVipLevel;
	public int Money;
	public int Crystal;
	public int RewardActivity;
	public string RewardList;

	public override string GetFirstKeyName()
	{
		return "ID";
	}

	public override void LoadByLine(Dictionary<string, string> _value, int _line)
	{
		base.LoadByLine(_value, _line);
		ID = GetInt("ID");
		MinVipLevel = GetInt("MinVipLevel");
		Money = GetInt("Money");
		Crystal = GetInt("Crystal");
		RewardActivity = GetInt("RewardActivity");
		RewardList = GetString("RewardList");
	}
}
