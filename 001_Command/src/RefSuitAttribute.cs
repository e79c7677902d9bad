/*
 * Holds one suit-bonus tier, which is the set of bonuses a suit grants once a given number of its
 * pieces is equipped. GetSuitAttrList gathers a suit's rows from RefDataMgr sorted by
 * EquipedCount, GetSuitAttribute relies on that order to pick the highest tier reached, and
 * GetAttrString formats a tier for display.
 */
using System;
using System.Collections.Generic;

/// RefSuitAttribute.cs
///Interface section
///套装属性列表
public class RefSuitAttribute : RefBase
{
    //ID
    public int ID;
    //套装ID
    public int SuitID;
    //套装件数
    public int EquipedCount;
    //激活属性类型数组
    public List<BuffType> AttrType;
    //激活属性值数组
    public List<int> AttrValue;

    public RefSuitAttribute()
    {
    }

    public override string GetFirstKeyName()
    {
        return "ID";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        ID = GetInt("ID");

        SuitID = GetInt("SuitID");

        EquipedCount = GetInt("EquipedCount");

        // AttrType and AttrValue pair up by index, and GetAttrString relies on that pairing.
        AttrType = GetList<BuffType>("AttrType", typeof (BuffType));

        AttrValue = GetList<int>("AttrValue", typeof (int));
    }

    /// <summary>
    /// With tiers at 2, 4 and 6 pieces, a count of 1 gives null, 3 gives the 2-piece row, 5 gives
    /// the 4-piece row and 7 gives the 6-piece row. An unknown suit also gives null.
    /// </summary>
    public static RefSuitAttribute GetSuitAttribute(int _suitID, int _equipedCount)
    {
        List<RefSuitAttribute> list = GetSuitAttrList(_suitID);

        RefSuitAttribute info = null;

        int count = list.Count;

        if (count == 0)
        {
            return info;
        }

        if (_equipedCount < list[0].EquipedCount)
        {
            return info;
        }

        // Catching the top tier here keeps the loop below from reading list[i + 1] past the end of
        // the list.
        if (_equipedCount >= list[count - 1].EquipedCount)
        {
            return list[count - 1];
        }

        for (int i = 0; i < count; i++)
        {
            if (_equipedCount >= list[i].EquipedCount && _equipedCount < list[i + 1].EquipedCount)
            {
                return list[i];
            }
        }

        return info;
    }

    public static List<RefSuitAttribute> GetSuitAttrList(int _suitID)
    {
        List<RefSuitAttribute> list = new List<RefSuitAttribute>();

        foreach (RefSuitAttribute info in Singleton<RefDataMgr>.Instance.suitAttribute.Values)
        {
            if (info.SuitID == _suitID)
            {
                list.Add(info);
            }
        }

        list.Sort(Sort);

        return list;
    }

    /// <summary>
    /// This is an ascending comparer on EquipedCount, used by List.Sort in GetSuitAttrList.
    /// </summary>
    public static int Sort(RefSuitAttribute x, RefSuitAttribute y)
    {
        return x.EquipedCount.CompareTo(y.EquipedCount);
    }

    public string GetAttrString()
    {
        // The string starts with the localized piece-count line, then adds a space and a
        // name+value pair for each bonus.
        string _string = GameMessage.GetLang("SuitEquipedCount", EquipedCount);

        for (int i = 0; i < AttrType.Count; i++)
        {
            BuffType _type = AttrType[i];
            
            string _str = string.Format("{0}+{1}", GeneralDefine.GetPropName(_type), AttrValue[i]);
                    
            _string = _string + " " + _str;
        }

        return _string;
    }
}
