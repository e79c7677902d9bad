/*
 * States, for each wash type, the VIP and team level needed and the card qualities a wash can
 * roll. GetEquipWashConditions reads the static eqwashconditions map by wash type.
 */
using System.Collections.Generic;
using UnityEngine;

public class RefEquipWashConditions : RefBase
{
    public static Dictionary<EquipWashType,RefEquipWashConditions> eqwashconditions = new Dictionary<EquipWashType, RefEquipWashConditions>();

    /// <summary>
    /// 装备洗练类型
    /// </summary>
    public EquipWashType WashType;
    /// <summary>
    /// Vip等级限制
    /// </summary>
    public int VipLevel;
    /// <summary>
    /// 等级限制
    /// </summary>
    public int TeamLevel;
    /// <summary>
    /// 装备洗练出的卡牌品质
    /// </summary>
    public List<CardQuality_Type> Qualities;

    public override string GetFirstKeyName()
    {
        return "WashType";
    }
    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value , _line);
        this.WashType = (EquipWashType)GetEnum("WashType", typeof(EquipWashType));
        this.VipLevel = GetInt("VipLevel");
        this.TeamLevel = GetInt("TeamLevel");
        // Qualities is parsed from one column as a list of CardQuality_Type values.
        this.Qualities = GetList<CardQuality_Type>("Qualities",typeof(CardQuality_Type));

    }
    public static RefEquipWashConditions GetEquipWashConditions(EquipWashType _WashType)
    {
        RefEquipWashConditions _equipwashconditions = null;
        // An unknown wash type logs an error and returns null, so level checks must guard against
        // it.
        if (!eqwashconditions.TryGetValue(_WashType, out _equipwashconditions)) 
        {
            Debug.LogError("RefEquipWashConditions 没有配置装备ID：" + _WashType);
        }
        return _equipwashconditions;
    }
}
