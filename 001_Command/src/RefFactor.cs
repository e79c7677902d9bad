/*
 * Stores named integer values keyed by the Name string. GetRefFactor reads them from
 * RefDataMgr.factor and never returns null.
 */
using System.Collections.Generic;

public class RefFactor : RefBase
{
	public string Name;
	public int Value;
	
    public override string GetFirstKeyName()
    {
		return "Name";
    }
	
    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        Name = GetString("Name");
		Value = GetInt("Value");
    }
	
    static public RefFactor GetRefFactor(string _name)
    {
        RefFactor factor = null;
        // On a miss, the error is logged and a new RefFactor is returned with Name null and Value
        // 0. Callers then read 0 instead of failing.
        if (!Singleton<RefDataMgr>.Instance.factor.TryGetValue(_name, out factor))
        {
            UnityEngine.Debug.LogError("RefFactor doesn't exist ID: " + _name);
            factor = new RefFactor();
        }		
		return factor;
    }

}
