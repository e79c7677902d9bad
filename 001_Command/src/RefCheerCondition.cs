/*
 * Loads the cheer slot table, where each numbered slot carries level, VIP and crystal-cost
 * requirements, and fetches one slot by number.
 */
using System.Collections.Generic;
using UnityEngine;

// 卡加油数据表
public class RefCheerCondition : RefBase
{
    // 编号
    public int CheerNo;               
    // 需要等级                
    public int NeedLevel;             
    // 需要VIP
    public int NeedVip;              
    // 加油花费                   
    public int CostCrystal;  


    // 获得关键字

    // Get Keys
    public override string GetFirstKeyName()
    {
        return "CheerNo";
    }

    // 载入行

    // Load Line
    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        CheerNo = GetInt("CheerNo");
        NeedLevel = GetInt("NeedLevel");
        NeedVip = GetInt("NeedVip");
        CostCrystal = GetInt("CostCrystal");
    }

    // 获得加油位置条件
    public static RefCheerCondition GetCheerCondition(int _number)
    {
        RefCheerCondition tempValue = null;
        // A missing number logs an error and yields a new instance with every field zero, so
        // callers never get null.
        if (Singleton<RefDataMgr>.Instance.cheerCondition.TryGetValue(_number, out tempValue) == false)
        {
            Debug.LogError("不存在这个编号的加油位...  编号 : " + _number);
            tempValue = new RefCheerCondition();
        }
        return tempValue;
    }
}
