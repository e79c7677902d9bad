/*
 * Loads, for each attacking element type, a multiplier in percent against each of eight target
 * types. GetValue turns these into damage factors.
 */
using System.Collections.Generic;
using UnityEngine;

public class RefElementRestrain : RefBase
{
    public ElementType Type;
    public int ToEarth;
    public int ToWater;
    public int ToFire;
    public int ToWind;
    public int ToSuperEarth;
    public int ToSuperWater;
    public int ToSuperFire;
    public int ToSuperWind;


    public override string GetFirstKeyName()
    {
        // The key column is an enum, so RefDataMgr's elementrestrain dictionary is looked up with
        // ElementType rather than an int.
        return "Type";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        Type = (ElementType)GetEnum("Type", typeof(ElementType));
        ToEarth = GetInt("ToEarth");
        ToWater = GetInt("ToWater");
        ToFire = GetInt("ToFire");
        ToWind = GetInt("ToWind");
        ToSuperEarth = GetInt("ToSuperEarth");
        ToSuperWater = GetInt("ToSuperWater");
        ToSuperFire = GetInt("ToSuperFire");
        ToSuperWind = GetInt("ToSuperWind");
    }

    public static RefElementRestrain GetRef(ElementType _Type)
    {
        RefElementRestrain tempValue = null;
        // The result of TryGetValue is not checked; a null tempValue is what marks a missing row.
        Singleton<RefDataMgr>.Instance.elementrestrain.TryGetValue(_Type, out tempValue);
        if (null == tempValue)
        {
            Debug.LogError("RefElementRestrain error key:" + _Type);
        }
        return tempValue;
    }

    /// <summary>
    /// Columns are whole percentages divided by 100: ToFire 150 gives 1.5 and 50 gives 0.5. A
    /// missing attacker row, or a target type not listed in the switch, gives 1.0, which leaves a
    /// value unchanged when multiplied.
    /// </summary>
    public static float GetValue(ElementType _Type, ElementType _ToType)
    {
        RefElementRestrain refData = GetRef(_Type);
        if (refData == null)
        {
            return 1.0f;
        }
        switch (_ToType)
        {
            case ElementType.Earth:
                return refData.ToEarth / 100f;
            case ElementType.Water:
                return refData.ToWater / 100f;
            case ElementType.Fire:
                return refData.ToFire / 100f;
            case ElementType.Wind:
                return refData.ToWind / 100f;
            case ElementType.SuperEarth:
                return refData.ToSuperEarth / 100f;
            case ElementType.SuperWater:
                return refData.ToSuperWater / 100f;
            case ElementType.SuperFire:
                return refData.ToSuperFire / 100f;
            case ElementType.SuperWind:
                return refData.ToSuperWind / 100f;
            default:
                return 1.0f;
        }
    }
}
