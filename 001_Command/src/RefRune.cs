/*
 * Describes one rune table row and the lookups built on RefDataMgr.rune. A row either grants
 * attributes, through AttributeType and AttributeValue read by the same index, or is a chip, whose
 * RuneType is RuneChip. A chip carries no recipe of its own. The rune it merges into lists the
 * chip's ID in CostMaterialList, with the needed amount at the same index in CostCountList.
 * GetDesc turns either kind into display text. AddOneRuneValue adds a rune's attributes into a
 * totals dictionary that the caller owns.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

//================表格说明=====================
//1.唯一ID ID
//2.符文名称 Name
//3.图标 Icon
//4.符文类型 RuneType
//5.需要等级 NeedLevel
//6.符文品质 Quality
//7.增加属性 AttributeType
//8.属性值 AttributeValue
//9.合成材料 CostMaterialList
//10.合成材料数 CostCountList
//11.合成花费 CostGold
public class RefRune : RefBase
{
	public int ID;
	
	public string Name;
	
	public string Icon;
	
	public RuneMaterialType RuneType;
	
	public int NeedLevel;
	
	public CardQuality_Type Quality;
	
	public List<BuffType> AttributeType;
	
	public List<int> AttributeValue;

	//合成该物品需要的材料物品
	public List<int> CostMaterialList;

	//合成该物品需要的材料数量
	public List<int> CostCountList;

	//合成的花费
	public int CostGold;

    public RefRune()
        {
        }

	public override string GetFirstKeyName()
	{
		return "ID";
	}
	
	//根据key对应到的每行数据 获取内容
	public override void LoadByLine (Dictionary<string, string> _value, int _line)
	{
		base.LoadByLine (_value, _line);
		
		ID = GetInt ("ID");
		Name = GetString ("Name");
		Icon = GetString ("Icon");
		RuneType = (RuneMaterialType)(int)GetEnum ("RuneType", typeof(RuneMaterialType));
		NeedLevel = GetInt ("NeedLevel");
		Quality = (CardQuality_Type)(int)GetEnum ("Quality", typeof(CardQuality_Type));
		
		AttributeType	= GetList<BuffType> ("AttributeType", typeof(BuffType));
		AttributeValue	= GetList<int> ("AttributeValue", typeof(int));
		CostMaterialList	= GetList<int> ("CostMaterialList", typeof(int));
		CostCountList	= GetList<int> ("CostCountList", typeof(int));
		CostGold = GetInt("CostGold");
	}
	
	//静态方法 返回需要的行
	public static RefRune GetRef(int _id)
	{
		RefRune rune  = null;

		// On a miss this logs and returns null, so callers must check the result.
		if(!Singleton<RefDataMgr>.Instance.rune.TryGetValue(_id,out rune))
		{
			Debug.LogError("符文表不存在这个ID ： "+_id);
		}

		return rune;
	}

	public static int GetNeedLv(int _id)
	{
		RefRune rune  = null;
		
		if(!Singleton<RefDataMgr>.Instance.rune.TryGetValue(_id,out rune))
		{
			Debug.LogError("符文表不存在这个ID ： "+_id);
			// A missing ID yields level 0, which reads as no level requirement.
			return 0;
		}

		return rune.NeedLevel;
	}

	public static string GetDesc(int _id)
	{
		RefRune rune = GetRef (_id);
		if(rune == null) return string.Empty;
		string desc = string.Empty;
		// For a chip the text names the target rune and the chip count. If rune 500 lists chip 301
		// with count 10, the text for chip 301 shows 10 and rune 500's name.
		if(rune.IsChip())
		{
			RefRune newRune = rune.GetChipToRune();
			if(newRune == null) return string.Empty;
			desc = string.Format(GameMessage.GetLang("MergeGet"),newRune.GetMergeNeedCount(_id),newRune.GetName());
		}
		else
		{
			// AttributeValue is read at the same index as AttributeType, so it must be at least as
			// long. The lines are joined with CRLF, with none after the last.
			for (int i = 0,max = rune.AttributeType.Count; i < max; i++) 
			{
				var attributeType = rune.AttributeType[i];
				var attributeValue = rune.AttributeValue[i];
				desc += ItemMgr.GetAttributeName(attributeType) + "+" + ItemMgr.GetRuneAttributeValue(attributeType, attributeValue);
				if (i != max - 1)
				{
					desc += "\r\n";
				}
			}
		}
		return desc;
	}

	public bool IsChip()
	{
		return RuneType == RuneMaterialType.RuneChip;
	}

	//通过碎片找到原材料符文
	public RefRune GetChipToRune()
	{
		// Scans every rune in dictionary order and returns the first one whose materials contain
		// this ID. It logs and returns null when no recipe uses the chip.
		foreach(var rune in Singleton<RefDataMgr>.Instance.rune.Values)
		{
			for(int i = 0,max = rune.CostMaterialList.Count;i < max;i++)
			{
				var costRuneId = rune.CostMaterialList[i];
				if(costRuneId == ID)
				{
					return rune;
				}
			}
		}
		Debug.LogError("找不到该碎片合成的符文ID：" + ID);
		return null;
	}

	public int GetMergeNeedCount(int _runeId)
	{
		// Returns the count at the index where the material matches, or 0 when the rune does not
		// use it. CostCountList must reach that index.
		for(int i = 0,max = CostMaterialList.Count;i < max;i++)
		{
			var costRuneId = CostMaterialList[i];
			if(costRuneId == _runeId)
			{
				return CostCountList[i];
			}
		}
		return 0;
	}

	public string GetName()
	{
		return GameMessage.GetLang(Name);
	}

	public static void AddOneRuneValue(int runeId, Dictionary<BuffType, int> runeBuff)
	{
		// Zero is treated as no rune and returns before the lookup, so it logs nothing.
		if (runeId == 0)
		{
			return;
		}
		
		var runeData = RefRune.GetRef(runeId);
		if (runeData == null)
		{
			return;
		}
		
		// Taking the shorter length keeps mismatched lists from throwing; extra entries are
		// ignored. Values accumulate, so two runes giving +50 to the same BuffType total 100.
		int count = Mathf.Min(runeData.AttributeType.Count, runeData.AttributeValue.Count);
		for (int i = 0; i < count; ++i)
		{
			BuffType buffType = runeData.AttributeType[i];
			int buffValue = runeData.AttributeValue[i];
			
			if (runeBuff.ContainsKey(buffType))
			{
				runeBuff[buffType] += buffValue;
			}
			else
			{
				runeBuff.Add(buffType, buffValue);
			}
		}
	}
}
