/*
 * Holds the level, VIP and crystal requirements of each numbered cheer slot.
 */
using UnityEngine;
using System.Collections.Generic;

public class RefCheerCondition : RefBase
{
    public static Dictionary<int, RefCheerCondition> cheerCondition = new Dictionary<int, RefCheerCondition>();
    public override string GetFirstKeyName() { return "CheerNo"; }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        CheerNo = GetInt("CheerNo");
        NeedLevel = GetInt("NeedLevel");
        NeedVip = GetInt("NeedVip");
        CostCrystal = GetInt("CostCrystal");
    }

    /// <summary>
    /// Never returns null. An unknown number logs an error and gives a new row whose requirements
    /// are all 0.
    /// </summary>
    public static RefCheerCondition GetCheerCondition(int _number)
    {
        RefCheerCondition condition = null;

        if (!cheerCondition.TryGetValue(_number, out condition))
        {
            Debug.LogError("不存在这个编号的加油位...  编号 : " + _number);
            condition = new RefCheerCondition();
        }

        return condition;
    }

    public int CheerNo;
    public int NeedLevel;
    public int NeedVip;
    public int CostCrystal;
}
