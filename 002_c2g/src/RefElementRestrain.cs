/*
 * Holds the elemental advantage table and turns it into damage multipliers. Each row belongs to
 * one attacking element and sits in the static elementrestrain map. GetRef looks a row up, and
 * GetValue picks the column for the defending element and scales it from a percentage to a factor.
 */
using System.Collections.Generic;
using UnityEngine;

public class RefElementRestrain : RefBase
{
    public static Dictionary<ElementType, RefElementRestrain> elementrestrain = new Dictionary<ElementType, RefElementRestrain>();

    public ElementType Type;   //属性
    /// <summary>
    /// Each To* column is a whole-number percentage, which GetValue divides by 100.
    /// </summary>
    public int ToEarth;  //对土属性克制
    public int ToWater;  //对水属性克制
    public int ToFire;  //对火属性克制
    public int ToWind;  //对风属性克制
    public int ToSuperEarth; //对土系克制
    public int ToSuperWater; //对水系克制
    public int ToSuperFire; //对火系克制
    public int ToSuperWind; //对风系克制

    public override string GetFirstKeyName()
    {
        return "Type";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        Type = (ElementType)GetEnum("Type",typeof(ElementType));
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
        RefElementRestrain tmpValue = null;
        elementrestrain.TryGetValue(_Type, out tmpValue);
        if (tmpValue == null)
        {
            Debug.LogError("RefElementRestrain error key:" + _Type);
        }
        return tmpValue;
    }

    /// <summary>
    /// Returns the multiplier of _Type acting on _ToType: ToFire 150 gives 1.5f and 50 gives 0.5f.
    /// A missing row for _Type, or a target outside the eight listed elements, yields 1, a neutral
    /// factor.
    /// </summary>
    public static float GetValue(ElementType _Type, ElementType _ToType)
    {
        RefElementRestrain tmpValue = RefElementRestrain.GetRef(_Type);

        // GetRef has already logged the missing key, so this falls back to no advantage.
        if (tmpValue == null)
        {
            return 1;
        }

        switch (_ToType)
        {
            case ElementType.Earth:
                return tmpValue.ToEarth / 100f;
            case ElementType.Water:
                return tmpValue.ToWater / 100f;
            case ElementType.Fire:
                return tmpValue.ToFire / 100f;
            case ElementType.Wind:
                return tmpValue.ToWind / 100f;
            case ElementType.SuperEarth:
                return tmpValue.ToSuperEarth / 100f;
            case ElementType.SuperWater:
                return tmpValue.ToSuperWater / 100f;
            case ElementType.SuperFire:
                return tmpValue.ToSuperFire / 100f;
            case ElementType.SuperWind:
                return tmpValue.ToSuperWind / 100f;
            default:
                return 1;
        }
    }
}
