/*
 * Maps an IndexID to a CostGold amount. GetRefEquipUp reads that mapping from RefDataMgr.equipUp.
 */
using System.Collections.Generic;

public class RefEquipUp : RefBase
{
    public int IndexID;
	public int CostGold;
	
    public override string GetFirstKeyName()
    {
        return "IndexID";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        IndexID = GetInt("IndexID");
        CostGold = GetInt("CostGold");
    }

    public static RefEquipUp GetRefEquipUp(int _id)
    {
        RefEquipUp data = null;
        // A hit returns early. A miss falls through, logs an error with the ID, and returns null.
        if (Singleton<RefDataMgr>.Instance.equipUp.TryGetValue(_id, out data))
        {
            return data;
        }
        UnityEngine.Debug.LogError("策划哥哥们,没有配置RefEquipUp的数据,对应ID：" + _id);
        return data;
    }
}
