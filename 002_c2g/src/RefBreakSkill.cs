/*
 * Holds one skill breakthrough row: an extra skill and parallel lists of cost items and counts.
 * GetBreakSkill builds a composite key from skill ID and level and looks it up in the static
 * breakSkill dictionary.
 */
using System.Collections.Generic;
using UnityEngine;

public class RefBreakSkill: RefBase
{
	public int ID;
	public int ExtraSkill;
	public List<int> CostItemList;
	public List<int> CostCountList;

    public static Dictionary<int, RefBreakSkill> breakSkill = new Dictionary<int, RefBreakSkill>();

    public override string GetFirstKeyName ()
	{
		return "ID";
	}

	public override void LoadByLine (Dictionary<string, string> _value, int _line)
	{
		base.LoadByLine (_value, _line);
		
	ID = GetInt ("ID");
	ExtraSkill = GetInt ("ExtraSkill");
	CostItemList = GetList<int> ("CostItemList", typeof (int));
	CostCountList = GetList<int> ("CostCountList", typeof (int));
	}

	/// <summary>
	/// The key is skillId * 100 + level, so skill 1203 at level 5 looks up 120305. A missing row
	/// logs only when the level is below 11. From level 11 on it returns null silently.
	/// </summary>
	public static RefBreakSkill GetBreakSkill (int _skillId, int _skillLevel)
	{
		int key = _skillId * 100 + _skillLevel;
		RefBreakSkill re = null;
		breakSkill.TryGetValue (key, out re);
		if (re == null && _skillLevel < 11) {
			Debug.LogError (key + (string.Format ("技能ID:{0}  技能等级:{1}  需要的数据可能不存在",_skillId,_skillLevel)));
		}
		return re;
	}
}
