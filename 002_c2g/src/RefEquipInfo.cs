/*
 * Defines each piece of equipment: its slot, quality, attribute types with base and growth values,
 * soul stone cost, suit, and the attributes it may be washed into. GetRefEquip looks items up by
 * EquipId in the static equipInfo map. RefEquipSuit relies on it to build suit reward lists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class RefEquipInfo : RefBase
{
    public static Dictionary<int, RefEquipInfo> equipInfo = new Dictionary<int, RefEquipInfo>();

    /// <summary> 装备ID </summary>
    public int EquipId;
    /// <summary> 名字 </summary>
    public string Name;
    /// <summary> 装备位置 </summary>
    public EquipType Index;
    /// <summary> 图标ID </summary>
    public string Icon;
    /// <summary> 装备品质 </summary>
    public CardQuality_Type Quality;
    /// <summary> 属性ID </summary>
    public List<BuffType> AttributeType;
    /// <summary> 属性值 </summary>
    public List<int> BaseValue;
    /// <summary> 属性成长 </summary>
    public List<int> UpValue;
    /// <summary> 灵魂石花费 </summary>
    public int SoulStone;
    /// <summary> 套装ID </summary>
    public int SuitID;
    /// <summary> 描述 </summary>
    public string Description;
    ///<summary> 装备可洗练的属性 </summary>
    public List<BuffType> WashTypes;

    public override string GetFirstKeyName()
    {
        return "EquipId";
    }
    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        this.EquipId = GetInt("EquipId");
        this.Name = GetString("Name");
        // The slot is read from the Index column into an EquipType, not into a numeric position.
        this.Index = (EquipType)GetEnum("Index", typeof(EquipType));
        this.Icon = GetString("Icon");
        this.Quality = (CardQuality_Type) GetEnum("Quality", typeof(CardQuality_Type));
        this.AttributeType = GetList<BuffType>("AttributeType", typeof(BuffType));
        this.BaseValue = GetList<int>("BaseValue", typeof(int));
        this.UpValue = GetList<int>("UpValue", typeof(int));
        this.SoulStone = GetInt("SoulStone");
        this.SuitID = GetInt("SuitID");
        this.Description = GetString("Description");
        this.WashTypes = this.GetList<BuffType>("WashTypes",typeof(BuffType));

    }

    public static RefEquipInfo GetRefEquip(int _id)
    {
        RefEquipInfo _equipinfo = null;
        // A missing ID logs an error and returns null. RefEquipSuit.GetSuitEquipList reads a field
        // from the result, so an unknown suit member throws there.
        if (!equipInfo.TryGetValue(_id, out _equipinfo)) 
        {
            Debug.LogError("策划哥哥们,没有配置装备ID：" + _id);
        }
        return _equipinfo;
    }

    /// <summary>
    /// Name and Description are language keys resolved by RefLanguage.GetLang.
    /// </summary>
    public string GetName()
    {
        return RefLanguage.GetLang(Name);
    }

    public string GetDescription()
    {
        return RefLanguage.GetLang(this.Description);
    }
}
