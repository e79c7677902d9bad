/*
 * Gives the gold cost of each equipment enhancement step, keyed by the step number IndexID in the
 * static equipUp map.
 */
using System.Collections.Generic;
using UnityEngine;

public class RefEquipUp : RefBase
{
    public static Dictionary<int, RefEquipUp> equipUp = new Dictionary<int, RefEquipUp>();

    /// <summary> 第几次强化 </summary>
    public int IndexID;
    /// <summary> 强化所需金币 </summary>
    public int CostGold;
    public override string GetFirstKeyName()
    {
        return "IndexID";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        this.IndexID = GetInt("IndexID");
        this.CostGold = GetInt("CostGold");
    }

    public static RefEquipUp GetRefEquipUp(int _id)
    {
        RefEquipUp _equipup = null;
        // A found row returns early; a miss logs an error and returns _equipup, which is still
        // null.
        if (equipUp.TryGetValue(_id,out _equipup))
        {
            return _equipup;
        }
        Debug.LogError("策划哥哥们,没有配置RefEquipUp的数据,对应ID：" + _id);
        return _equipup;
    }
     
}
