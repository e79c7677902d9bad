/*
 * Holds suit bonus tiers, one row per suit and required number of equipped pieces. GetSuitAttrList
 * gathers one suit's rows sorted ascending by EquipedCount. GetSuitAttribute uses that order to
 * pick the highest tier the equipped count reaches. GetAttrString turns a tier into display text.
 */
using System;
using System.Collections.Generic;

public class RefSuitAttribute : RefBase
{
	public int ID;
	public int SuitID;
	public int EquipedCount;
	public List<BuffType> AttrType;
	public List<int> AttrValue;

    public static Dictionary<int, RefSuitAttribute> suitAttribute = new Dictionary<int, RefSuitAttribute>();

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
		AttrType = GetList<BuffType>("AttrType", typeof(BuffType));
		AttrValue = GetList<int>("AttrValue", typeof(int));
	}

	/// <summary>
	/// Example with tiers at counts 2, 4 and 6: equipping 1 returns null, 5 returns the count-4
	/// tier and 7 returns the count-6 tier. An unknown suit gives an empty list and therefore null.
	/// </summary>
	public static RefSuitAttribute GetSuitAttribute(int _suitID, int _equipedCount)
	{
        List<RefSuitAttribute> _lst = GetSuitAttrList(_suitID);
        RefSuitAttribute suitAttr = null;

        int _size = _lst.Count;
        if (_size == 0)
        {
            return suitAttr;
        }

        // 当前套装的属性数量比配表的最低要求还要少，那么就不能获得任何一条配表上的属性
        if (_equipedCount < _lst[0].EquipedCount)
        {
            return suitAttr;
        }

        // 当前套装数量直接超过配表最大的要求数量，那么直接返回配表最后一项
        if (_equipedCount >= _lst[_size - 1].EquipedCount)
        {
            return _lst[_size - 1];
        }

        // 正常的情况下，由于之前的两个if已经处理了当数量少或者多的情况，所以这个循环的完成必定会返回结果
        for (int _i = 0; _i < _size; _i++)
        {
            if (_equipedCount >= _lst[_i].EquipedCount && _equipedCount < _lst[_i + 1].EquipedCount)
            {
                return _lst[_i];
            }
        }

        return suitAttr;
	}
	
	/// 通过套装ID，获取该套装ID对应的配表项，并且返回
	/// 无论该装备的穿戴有多少个，这里都能把提供的属性数量给返回
	public static List<RefSuitAttribute> GetSuitAttrList(int _suitID) 
	{
		List<RefSuitAttribute> _lst = new List<RefSuitAttribute>();
		foreach (RefSuitAttribute suitAttr in suitAttribute.Values)
		{
			if (suitAttr.SuitID == _suitID)
			{
              _lst.Add(suitAttr);
			}
		}
		
		// The ascending sort is what lets GetSuitAttribute treat index 0 as the lowest requirement
		// and the last index as the highest.
		Comparison<RefSuitAttribute> comparison = Sort;
		_lst.Sort(comparison);
		
    	return _lst; 	    
	}
	
	public static int Sort(RefSuitAttribute x, RefSuitAttribute y)
	{
      return x.EquipedCount.CompareTo(y.EquipedCount);
	}

	/// <summary>
	/// Starts from the localized "SuitEquipedCount" text filled with EquipedCount, then appends "
	/// name+value" for each AttrType entry, pairing it with AttrValue at the same index. For
	/// example, two entries with values 10 and 20 give "label A+10 B+20". AttrValue must be at
	/// least as long as AttrType.
	/// </summary>
	public string GetAttrString()
	{
		string str = RefLanguage.GetLang("SuitEquipedCount", EquipedCount);
		for (int i = 0; i < AttrType.Count; ++i) {
			BuffType type = AttrType[i];
			string attrStr = string.Format("{0}+{1}",GeneralDefine.GetPropName(type), AttrValue[i]);
			str = str + " " + attrStr;
		}

		return str;
	}
}
