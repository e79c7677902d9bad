using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Integer bounds, inclusive at both ends, used for level ranges.
/// </summary>
public class Range
{
    public int min;
    public int max;
}


/// <summary>
/// Upper limit of a washed attribute, per attribute type and enhancement-level range.
/// </summary>
public class RefEquipWashUpLimit : RefBase
{
    public static Dictionary<int, RefEquipWashUpLimit> eqwashuplimits = new Dictionary<int, RefEquipWashUpLimit>();

    /// <summary>
    /// 编号
    /// </summary>
    public int ID;
    /// <summary>
    /// 属性Id
    /// </summary>
    public BuffType AttributeType;
    /// <summary>
    /// 对应的等级
    /// </summary>
    public string Level;
    /// <summary>
    /// 属性上限
    /// </summary>
    public int Uplimit;

    public Range LevelRange;

    public override string GetFirstKeyName()
    {
        return "ID";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value , _line);
        this.ID = this.GetInt("ID");
        this.AttributeType = (BuffType) GetEnum("AttributeType", typeof(BuffType));
        this.Level = GetString("Level");
        this.Uplimit = GetInt("Uplimit");
        // Level is written as "min~max", so "1~20" gives min 1 and max 20. Empty parts are
        // dropped, and a part that does not parse becomes 0. With fewer than two parts, LevelRange
        // stays null.
        if (!string.IsNullOrEmpty(Level))
        {
            string[] split = Level.Split(new char[2] { '~', '~' }, System.StringSplitOptions.RemoveEmptyEntries);
            if (split.Length >= 2)
            {
                int min = 0;
                int max = 0;
                int.TryParse(split[0], out min);
                int.TryParse(split[1], out max);
                LevelRange = new Range();
                LevelRange.min = min;
                LevelRange.max = max;
            }
        }
    }

    /// <summary>
    /// Returns the first row of the attribute whose range contains the level, inclusive at both
    /// ends. Dictionary order decides between overlapping ranges. Rows without a parsed LevelRange
    /// are skipped.
    /// </summary>
    public static RefEquipWashUpLimit GetEquipWashUpLimit(BuffType _attrType,int _enhanceLevel)
    {
        RefEquipWashUpLimit _upper = null;
        foreach (var item in eqwashuplimits.Values)
        {
            if (item.AttributeType == _attrType && item.LevelRange != null && _enhanceLevel >= item.LevelRange.min && _enhanceLevel <= item.LevelRange.max)
            {
                return item;
            }
        }
        Debug.LogError("RefEquipWashUpLimit 无没参数对应的数据！BuffType：" + _attrType + "\t\t\tenhanceLevel:  " + _enhanceLevel);
        return _upper;
    }
}
