/*
 * Stores the entry conditions for each EquipWashType: a VIP level, a team level and a list of
 * allowed qualities. Rows are keyed by the enum itself, and GetEquipWashConditions fetches one.
 */
using System.Collections.Generic;

public class RefEquipWashConditions : RefBase
{
    public EquipWashType WashType;
    public int VipLevel;
    public int TeamLevel;
    public List<CardQuality_Type> Qualities;
    public override string GetFirstKeyName()
    {
        return "WashType";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        WashType = (EquipWashType)GetEnum("WashType", typeof(EquipWashType));
        VipLevel = GetInt("VipLevel");
		TeamLevel = GetInt("TeamLevel");	
		Qualities = GetList<CardQuality_Type>("Qualities", typeof(CardQuality_Type)); 
    }
	
    public static RefEquipWashConditions GetEquipWashConditions(EquipWashType _WashType)
    {
        RefEquipWashConditions info = null;
        // The dictionary is keyed by EquipWashType, so the enum value is passed directly. A miss
        // logs an error and returns null.
        if (!Singleton<RefDataMgr>.Instance.eqwashconditions.TryGetValue(_WashType, out info))
        {
			UnityEngine.Debug.LogError("RefEquipWashConditions 没有配置装备ID：" + _WashType); return info;
        }
        return info;
    }
}
