/*
 * Each row gives an Uplimit for one attribute type over a level span written as "min~max" text.
 * LoadByLine turns that text into a Range. GetEquipWashUpLimit scans every row for the first one
 * whose type matches and whose span contains the given level, and returns null after logging if
 * none does.
 */
using UnityEngine;
using System.Collections.Generic;

public class RefEquipWashUpLimit : RefBase
{
    public int ID;
    public BuffType AttributeType;
    public string Level;
    public int Uplimit;
    public Range LevelRange;
    public override string GetFirstKeyName()
    {
        return "ID";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        ID = GetInt("ID");
		AttributeType = (BuffType)GetEnum("AttributeType", typeof(BuffType));
		Level = GetString("Level");
		Uplimit = GetInt("Uplimit");
		
		// For example, "10~20" splits into ["10","20"] and gives min 10 and max 20. With fewer
		// than two parts, LevelRange stays null and the row can never be matched. A part that
		// fails to parse becomes 0.
		if (!string.IsNullOrEmpty(Level))
		{
			string[] strs = Level.Split(new char[]{'~'},System.StringSplitOptions.RemoveEmptyEntries);
			if (strs.Length >=2)
			{
				int min = 0;
				int max = 0;
				int.TryParse(strs[0],out min);
				int.TryParse(strs[1],out max);
				
				LevelRange = new Range();
				LevelRange.min = min;
				LevelRange.max = max;
			}
		}
    }
	
    public static RefEquipWashUpLimit GetEquipWashUpLimit(BuffType _attrType,int _enhanceLevel)
    {
        RefEquipWashUpLimit info = null;
        // The scan is linear over the dictionary values and returns the first match, with both
        // bounds inclusive. Level 20 matches "10~20".
        foreach (RefEquipWashUpLimit item in Singleton<RefDataMgr>.Instance.eqwashuplimits.Values) 
        {
			if (item.AttributeType == _attrType && item.LevelRange != null && _enhanceLevel >= item.LevelRange.min && _enhanceLevel <= item.LevelRange.max)
            {
                return item;
            }
        }
        // When no row fits, null is returned after the error is logged.
        UnityEngine.Debug.LogError("RefEquipWashUpLimit 无没参数对应的数据！BuffType：" + _attrType + "\t\t\tenhanceLevel:  " + _enhanceLevel); return info;
    }
}
/// <summary>
/// A plain pair of integers; nothing checks that min is at most max.
/// </summary>
public class Range
{
	public int min;
	public int max;

}
