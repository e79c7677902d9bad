/*
 * Holds gold bonus rows, each tagged with a group, and reports the largest bonus within one group.
 */
using System.Collections.Generic;

public class RefTreasureCount : RefBase
{
	public int ID;
	public int Group;
	public int Digit;
	public int AddedGoldNum;

    public static Dictionary<int, RefTreasureCount> treasurecount = new Dictionary<int, RefTreasureCount>();

    public override string GetFirstKeyName()
	{
		return "ID";
	}

	public override void LoadByLine(Dictionary<string, string> _value, int _line)
	{
		base.LoadByLine(_value, _line);
		ID = GetInt("ID");
		Group = GetInt("Group");
		Digit = GetInt("Digit");
		AddedGoldNum = GetInt("AddedGoldNum");
	}

	// 取得当前加成数值
	public static int GetCurAddNum(int group)
	{
		// Starting at 0 means a group with no rows, or with only negative bonuses, yields 0. For
		// example, rows with 5, 12 and 8 in the group give 12.
		int _curNum = 0;
		List<RefTreasureCount> refList = new List<RefTreasureCount>(treasurecount.Values);
		for (int i = 0; i < refList.Count; ++i)
		{
			RefTreasureCount _ref = refList[i];
			if(_ref.Group == group)
			{
				_curNum = UnityEngine.Mathf.Max(_curNum, _ref.AddedGoldNum);
			}
		}

		return _curNum;
	}
}
