/*
 * Describes one equipment definition keyed by EquipId. Slot and quality are read as enums through
 * GetEnum, and the attribute types, base values, upgrade values and wash types are read as lists
 * from single columns. GetRefEquipInfo is not defined here; lookups go through GetRefEquip against
 * RefDataMgr.equipInfo. GetName and GetDescription localize the stored text keys.
 */
using System.Collections.Generic;

public class RefEquipInfo : RefBase
{
    public int EquipId;
    public string Name;
    public EquipType Index;
    public string Icon;
    public CardQuality_Type Quality;
    public List<BuffType> AttributeType;
    public List<int> BaseValue;
    public List<int> UpValue;
    public int SoulStone;
    public int SuitID;
    public string Description;
    public List<BuffType> WashTypes;

    public override string GetFirstKeyName()
    {
        return "EquipId";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        EquipId = GetInt("EquipId");
        Name = GetString("Name");
        // GetEnum returns an object that is cast to the enum type, so the column text must name a
        // member of EquipType.
        Index = (EquipType)GetEnum("Index", typeof(EquipType));
        Icon = GetString("Icon");
        Quality = (CardQuality_Type)GetEnum("Quality", typeof(CardQuality_Type));
        // GetList is given the element type, so each list entry is converted to BuffType rather
        // than kept as text.
        AttributeType = GetList<BuffType>("AttributeType", typeof(BuffType));
        BaseValue = GetList<int>("BaseValue", typeof(int));
        UpValue = GetList<int>("UpValue", typeof(int));
        SoulStone = GetInt("SoulStone");
        SuitID = GetInt("SuitID");
        Description = GetString("Description");
        WashTypes = GetList<BuffType>("WashTypes", typeof(BuffType));
    }

    public static RefEquipInfo GetRefEquip(int _id)
    {
        RefEquipInfo info = null;
        // A missing EquipId logs an error and returns null, because TryGetValue left info unset.
        // Both branches return the same variable.
        if (!Singleton<RefDataMgr>.Instance.equipInfo.TryGetValue(_id, out info))
        {
            UnityEngine.Debug.LogError("策划哥哥们,没有配置装备ID：" + _id);
            return info;
        }
        return info;
    }

    public string GetName()
    {
		return GameMessage.GetLang(Name);
    }

    public string GetDescription()
    {
		return GameMessage.GetLang(Description);
    }
}
