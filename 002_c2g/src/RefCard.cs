/*
 * Holds one row of the card table as public fields, with a static map from card ID to row that
 * GetCardData reads. LoadByLine copies the row's columns into the fields. The instance helpers
 * then join this row with other tables: fates through RefCardFate, rune sets through RefCardRune,
 * icons through RefModel and text through RefLanguage. The static comparers give card lists their
 * sort order. IsElement and GetAttachType treat a Super element as the same as its plain one.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public class RefCard : RefBase
{
    /// <summary>
    /// Map from card ID to row. GetCardData reads it, so an ID absent here makes that lookup log an
    /// error and return null.
    /// </summary>
    public static Dictionary<int, RefCard> card = new Dictionary<int, RefCard>();

    public override string GetFirstKeyName() { return "ID"; }

    /// <summary>
    /// Copies each named column into the field of the same name. Enums are parsed through GetEnum,
    /// and the ID lists (StarLevel, PassiveSkillID, FateID, QualityUpRuneList, DropId) come through
    /// GetList&lt;int&gt;.
    /// </summary>
    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        ID = GetInt("ID");
        Name = GetString("Name");
        GenderType = (GenderType)GetEnum("GenderType", typeof(GenderType));
        CampType = (CampType)GetEnum("CampType", typeof(CampType));
        CardLevel = GetInt("CardLevel");
        ModelID = GetInt("ModelID");
        ModelScale = GetInt("ModelScale");
        MonsterType = (MonsterType)GetEnum("MonsterType", typeof(MonsterType));
        IsAwaken = GetBool("IsAwaken");
        IsShowCardManual = GetBool("IsShowCardManual");
        ConnectionID = GetInt("ConnectionID");
        ElementID = (ElementType)GetEnum("ElementID", typeof(ElementType));
        StarLevel = GetList<int>("StarLevel", typeof(int));
        Attack = GetInt("Attack");
        GrowAttack = GetFloat("GrowAttack");
        Defense = GetInt("Defense");
        GrowDefense = GetFloat("GrowDefense");
        MaxHp = GetInt("MaxHp");
        GrowMaxHp = GetFloat("GrowMaxHp");
        WatchRange = GetInt("WatchRange");
        MoveSpeed = GetInt("MoveSpeed");
        AtkSpeed = GetInt("AtkSpeed");
        Dodge = GetInt("Dodge");
        DodgeUp = GetInt("DodgeUp");
        Percision = GetInt("Percision");
        PercisionUp = GetInt("PercisionUp");
        Parry = GetInt("Parry");
        ParryUp = GetInt("ParryUp");
        BreakParry = GetInt("BreakParry");
        BreakParryUp = GetInt("BreakParryUp");
        BaseSkillID = GetInt("BaseSkillID");
        ActiveSkillID = GetInt("ActiveSkillID");
        PassiveSkillID = GetList<int>("PassiveSkillID", typeof(int));
        LeaderSkillID = GetInt("LeaderSkillID");
        paramOne = GetString("paramOne");
        FateID = GetList<int>("FateID", typeof(int));
        QualityUpRuneList = GetList<int>("QualityUpRuneList", typeof(int));
        CombatTypeID = (CombatType)GetEnum("CombatTypeID", typeof(CombatType));
        StandID = GetInt("StandID");
        CritRate = GetInt("CritRate");
        CritRateUp = GetInt("CritRateUp");
        CritResistRate = GetInt("CritResistRate");
        CritResistRateUp = GetInt("CritResistRateUp");
        CriticalDamage = GetInt("CriticalDamage");
        AwakenID = GetInt("AwakenID");
        CardExp = GetInt("CardExp");
        SoulStone = GetInt("SoulStone");
        Description = GetString("Description");
        DropId = GetList<int>("DropId", typeof(int));
    }

    /// <summary>
    /// An unknown ID logs an error and returns null, so callers must check the result.
    /// </summary>
    public static RefCard GetCardData(int _id)
    {
		RefCard data = null;
		if (card.TryGetValue(_id, out data) == false)
		{
			Debug.LogError( "refcard doesn't exist key : " + string.Format("{0}", _id ));
			return data;
		}

		return data;
    }

    /// <summary>
    /// Cards with IsAwaken false come before those with true, since false.CompareTo(true) is
    /// negative. Ties fall back to comparing the strings from GetViewCardSortName.
    /// </summary>
    public static int ComparerCard(RefCard c1, RefCard c2)
    {
		int result = c1.IsAwaken.CompareTo(c2.IsAwaken);
		if (result == 0)
		{
			result = string.Compare(c1.GetViewCardSortName(), c2.GetViewCardSortName());
		}
        return result;
    }

	/// <summary>
	/// Orders by CardExp from high to low because c2 is compared to c1, so 500 sorts ahead of 200.
	/// </summary>
	public static int ComparerExpCard(RefCard c1, RefCard c2)
	{
		return c2.CardExp.CompareTo(c1.CardExp);
	}

	/// <summary>
	/// A larger chip maximum StarLevel[1] gives a smaller number: 5 gives 2147483642 and 10 gives
	/// 2147483637, so the card with 10 sorts first. Both strings are ten digits long, so
	/// ComparerCard's string comparison follows numeric order. StarLevel needs at least two entries
	/// or the index throws.
	/// </summary>
	public string GetViewCardSortName()
	{
		return (int.MaxValue - StarLevel[1]).ToString("D4");
	}

	/// <summary>
	/// Gathers the equipment IDs needed by all of this card's fates, each ID once, in first-seen
	/// order. Fate ID 0 gives an empty fate and an unknown fate gives null; neither adds anything.
	/// </summary>
	public List<int> GetCardFateEquipList()
    {
        List<int> equipIDList = new List<int>();
        for (int index = 0; index < FateID.Count; ++index)
        {
            RefCardFate fate = RefCardFate.GetCardFate(FateID[index]);
            if (fate == null)
                continue;
            for (int i = 0; i < fate.NeedEquipID.Count; ++i)
            {
                int equipID = fate.NeedEquipID[i];
                if (false == equipIDList.Contains(equipID))
                    equipIDList.Add(equipID);
            }
        }
        return equipIDList;
    }

    /// <summary>
    /// Linear growth: MaxHp 100, GrowMaxHp 2.5 and level 10 give 125.
    /// </summary>
    public float GetGrowHp(int level)
    {
        return MaxHp + GrowMaxHp * level;
    }


    //获取卡牌突破对应等级需要的符文
    public int GetNeedRuneId(int _quality,int index)
    {
        // _quality counts from 1, so quality 2 reads QualityUpRuneList[1]. That entry is a
        // RefCardRune ID whose RuneList is then read at position index. A missing rune row gives
        // 0, but an out-of-range _quality or index throws.
        int needruneId = QualityUpRuneList[_quality - 1];

        RefCardRune runeRef =RefCardRune.GetRef(needruneId);
        if (runeRef == null)
        {
            return 0;
        }

        return runeRef.RuneList[index];
    }

    public string GetName()
    {
        return RefLanguage.GetLang(Name);
    }

    public string GetDescription()
    {
        return RefLanguage.GetLang(Description);
    }

    public string GetIconId()
    {
        // The icon comes from this card's model row; a missing model gives an empty string.
        RefModel model = RefModel.GetModel(ModelID);
        if (model == null)
        {
            return string.Empty;
        }

        return model.IconID;
    }

    /// <summary>
    /// A query of None matches any card. Otherwise a plain element and its Super form count as
    /// equal, so a SuperFire card matches a Fire query. Any other query value logs an error and
    /// gives false.
    /// </summary>
    public bool IsElement(ElementType _elementType)
    {
        if (ElementType.None == _elementType)
        {
            return true;
        }

        switch (_elementType)
        {
            case ElementType.Fire:
            case ElementType.SuperFire:
                {
                    if (ElementType.Fire == ElementID || ElementType.SuperFire == ElementID)
                    {
                        return true;
                    }
                }
                break;
            case ElementType.Earth:
            case ElementType.SuperEarth:
                {
                    if (ElementType.Earth == ElementID || ElementType.SuperEarth == ElementID)
                    {
                        return true;
                    }
                }
                break;
            case ElementType.Wind:
            case ElementType.SuperWind:
                {
                    if (ElementType.Wind == ElementID || ElementType.SuperWind == ElementID)
                    {
                        return true;
                    }
                }
                break;
            case ElementType.Water:
            case ElementType.SuperWater:
                {
                    if (ElementType.Water == ElementID || ElementType.SuperWater == ElementID)
                    {
                        return true;
                    }
                }
                break;
            default:
                Debug.LogError("未处理的元素类型：" + _elementType);
                break;
        }

        return false;
    }

    /// <summary>
    /// None matches any card. The four listed camps must equal the card's own camp exactly, and any
    /// other value logs an error and gives false.
    /// </summary>
    public bool IsCampType(CampType _campType)
    {
        if (CampType.None == _campType)
        {
            return true;
        }

        switch (_campType)
        {
            case CampType.ThreeKingdoms:
            case CampType.Eastern:
            case CampType.Western:
            case CampType.Blizzard:
                {
                    if (_campType == this.CampType)
                    {
                        return true;
                    }
                }
                break;
            default:
                Debug.LogError("未处理的阵营类型：" + _campType);
                break;
        }

        return false;
    }

    /// <summary>
    /// True only when the chip maximum StarLevel[1] is above 5; the Count test keeps a shorter list
    /// from throwing.
    /// </summary>
    public bool HasCardChip()
    {
        return StarLevel.Count >= 2 && StarLevel[1] > 5;
    }

    /// <summary>
    /// Maps each Super element to its plain form and a plain element to itself, so SuperWater gives
    /// Water. Every other value, None included, gives None.
    /// </summary>
    public static ElementType GetAttachType(ElementType _type)
    {
        if (_type == ElementType.Earth || _type == ElementType.SuperEarth)
        {
            return ElementType.Earth;
        }
        else if (_type == ElementType.Water || _type == ElementType.SuperWater)
        {
            return ElementType.Water;
        }
        else if (_type == ElementType.Fire || _type == ElementType.SuperFire)
        {
            return ElementType.Fire;
        }
        else if (_type == ElementType.Wind || _type == ElementType.SuperWind)
        {
            return ElementType.Wind;
        }

        return ElementType.None;
    }

    public int ID;
    public string Name;
    public GenderType GenderType;
    public CampType CampType;
	public int CardLevel;//当前等级
	public int ModelID;
	public int ModelScale;
    public MonsterType MonsterType;
    public bool IsAwaken;
    public bool IsShowCardManual;
    public int ConnectionID;
    public ElementType ElementID;
	public List<int> StarLevel;    // int 值分别表示 Star levle[0], Chip max[1]
    public int Attack;
	public float GrowAttack;
    public int Defense;
	public float GrowDefense;
    public int MaxHp;
	public float GrowMaxHp;
    public int WatchRange;
    public int MoveSpeed;
    public int AtkSpeed;
    public int Dodge;
    public int DodgeUp;
    public int Percision;
    public int PercisionUp;
    public int Parry;
    public int ParryUp;
    public int BreakParry;
    public int BreakParryUp;
    public int BaseSkillID;
    public int ActiveSkillID;
    public int LeaderSkillID;
    public List<int> PassiveSkillID;
    public string paramOne;
    /// <summary>
    /// Fate IDs read by GetCardFateEquipList; 0 resolves to an empty fate.
    /// </summary>
    public List<int> FateID;
    /// <summary>
    /// Indexed by quality minus one in GetNeedRuneId; each entry is a RefCardRune ID.
    /// </summary>
    public List<int> QualityUpRuneList;
    public CombatType CombatTypeID;       //战斗类型 影响战斗站位
    public int StandID;
    public int CritRate;
    public int CritRateUp;
    public int CritResistRate;
    public int CritResistRateUp;
    public int CriticalDamage;
    public int AwakenID;
	public int CardExp;//当前拥有经验
    public int SoulStone;
	public string Description;
    public List<int> DropId;
}
