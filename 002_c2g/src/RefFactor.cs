/*
 * Stores named integer tuning values; GetRefFactor fetches one by name from the static factor map.
 */
using System.Collections.Generic;

public class RefFactor : RefBase
{
    public static Dictionary<string, RefFactor> factor = new Dictionary<string, RefFactor>();

    /// <summary>
    /// 名字（唯一ID）
    /// </summary>
    public string Name;
    /// <summary>
    /// 值
    /// </summary>
    public int Value;

    public override string GetFirstKeyName()
    {
        return "Name";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        this.Name = GetString("Name");
        this.Value = GetInt("Value");
    }

    public static RefFactor GetRefFactor(string _name)
    {
        RefFactor _entity = null;
        // A missing name is logged and answered with a fresh RefFactor instead of null. Callers
        // can read its Value, which is then 0, without a null check. That instance is not added to
        // the map.
        if (!factor.TryGetValue(_name,out _entity))
        {
            UnityEngine.Debug.LogError("RefFactor doesn't exist ID: " + _name);
            _entity = new RefFactor();
        }
        return _entity;
    }
}
