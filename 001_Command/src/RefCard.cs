/// <summary>
/// Holds one card row: identity, camp and element, model link, base and growth combat stats, skill
/// IDs, fate and rune links, and experience and soul stone values. Static helpers fetch a card by
/// ID and supply comparers for sorting card lists. Instance helpers gather equipment from the
/// card's fates, compute hit points at a level, resolve rune and icon IDs through other tables, and
/// test element and camp filters. GetAttachType folds each super element into its base element.
/// </summary>
public class RefCard : RefBase
{
    public int ID;

    public string Name;

    public GenderType GenderType;

    public CampType CampType;

    public int CardLevel;

    public int ModelID;

    public int ModelScale;

    public MonsterType MonsterType;

    public bool IsAwaken;

    public bool IsShowCardManual;

    public int ConnectionID;

    public ElementType ElementID;

    /// <summary>
    /// StarLevel needs at least two entries, because GetViewCardSortName reads StarLevel[1].
    /// </summary>
    public System.Collections.Generic.List<int> StarLevel;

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

    public int Percision;

    public int Parry;

    public int BreakParry;

    public int BaseSkillID;

    public int ActiveSkillID;

    public System.Collections.Generic.List<int> PassiveSkillID;

    public int LeaderSkillID;

    public string paramOne;

    public System.Collections.Generic.List<int> FateID;

    /// <summary>
    /// GetNeedRuneId indexes this by quality minus one, so quality 1 uses the first entry.
    /// </summary>
    public System.Collections.Generic.List<int> QualityUpRuneList;

    public CombatType CombatTypeID;

    public int StandID;

    public int CritRate;

    public int CritResistRate;

    public int CriticalDamage;

    public int AwakenID;

    public int CardExp;

    public int SoulStone;

    public string Description;

    public System.Collections.Generic.List<int> DropId;

    public RefCard()
    {
    }

    public override string GetFirstKeyName()
    {
        return "ID";
    }

    public override void LoadByLine(System.Collections.Generic.Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        this.ID = this.GetInt("ID");
        this.Name = this.GetString("Name");
        this.GenderType = (GenderType)this.GetEnum("GenderType", typeof(GenderType));
        this.CampType = (CampType)this.GetEnum("CampType", typeof(CampType));
        this.CardLevel = this.GetInt("CardLevel");
        this.ModelID = this.GetInt("ModelID");
        this.ModelScale = this.GetInt("ModelScale");
        this.MonsterType = (MonsterType)this.GetEnum("MonsterType", typeof(MonsterType));
        // IsAwaken and IsShowCardManual are read as booleans; IsAwaken also decides the first
        // ordering step in ComparerCard.
        this.IsAwaken = this.GetBool("IsAwaken");
        this.IsShowCardManual = this.GetBool("IsShowCardManual");
        this.ConnectionID = this.GetInt("ConnectionID");
        this.ElementID = (ElementType)this.GetEnum("ElementID", typeof(ElementType));
        this.StarLevel = this.GetList<int>("StarLevel", typeof(int));
        this.Attack = this.GetInt("Attack");
        // The Grow stats are floats while the base stats are ints; GetGrowHp combines them in
        // float arithmetic.
        this.GrowAttack = this.GetFloat("GrowAttack");
        this.Defense = this.GetInt("Defense");
        this.GrowDefense = this.GetFloat("GrowDefense");
        this.MaxHp = this.GetInt("MaxHp");
        this.GrowMaxHp = this.GetFloat("GrowMaxHp");
        this.WatchRange = this.GetInt("WatchRange");
        this.MoveSpeed = this.GetInt("MoveSpeed");
        this.AtkSpeed = this.GetInt("AtkSpeed");
        this.Dodge = this.GetInt("Dodge");
        this.Percision = this.GetInt("Percision");
        this.Parry = this.GetInt("Parry");
        this.BreakParry = this.GetInt("BreakParry");
        this.BaseSkillID = this.GetInt("BaseSkillID");
        this.ActiveSkillID = this.GetInt("ActiveSkillID");
        this.PassiveSkillID = this.GetList<int>("PassiveSkillID", typeof(int));
        this.LeaderSkillID = this.GetInt("LeaderSkillID");
        this.paramOne = this.GetString("paramOne");
        this.FateID = this.GetList<int>("FateID", typeof(int));
        this.QualityUpRuneList = this.GetList<int>("QualityUpRuneList", typeof(int));
        this.CombatTypeID = (CombatType)this.GetEnum("CombatTypeID", typeof(CombatType));
        this.StandID = this.GetInt("StandID");
        this.CritRate = this.GetInt("CritRate");
        this.CritResistRate = this.GetInt("CritResistRate");
        this.CriticalDamage = this.GetInt("CriticalDamage");
        this.AwakenID = this.GetInt("AwakenID");
        this.CardExp = this.GetInt("CardExp");
        this.SoulStone = this.GetInt("SoulStone");
        this.Description = this.GetString("Description");
        this.DropId = this.GetList<int>("DropId", typeof(int));
    }

    public static RefCard GetCardData(int _id)
    {
        RefCard result = null;
        // A miss is logged for any ID, 0 included, and returns null.
        if (Singleton<RefDataMgr>.Instance.card.TryGetValue(_id, out result))
        {
            return result;
        }

        UnityEngine.Debug.LogError(string.Format("refcard doesn't exist key : {0}", _id));
        return result;
    }

    public string GetViewCardSortName()
    {
        // Subtracting from int.MaxValue turns a larger StarLevel[1] into a smaller number, so
        // ascending string order lists higher values first: 5 gives 2147483642 and 3 gives
        // 2147483644. For small non-negative values the result has ten digits, so the D4 padding
        // has no effect and string order matches numeric order.
        return (2147483647 - this.StarLevel[1]).ToString("D4");
    }

    public static int ComparerCard(RefCard c1, RefCard c2)
    {
        // bool.CompareTo puts false before true, so cards that are not awakened sort first; ties
        // fall back to the star-based sort name.
        int num = c1.IsAwaken.CompareTo(c2.IsAwaken);
        if (num == 0)
        {
            num = string.Compare(c1.GetViewCardSortName(), c2.GetViewCardSortName());
        }

        return num;
    }

    public static int ComparerExpCard(RefCard c1, RefCard c2)
    {
        // The arguments are swapped to sort by CardExp, highest first.
        return c2.CardExp.CompareTo(c1.CardExp);
    }

    public System.Collections.Generic.List<int> GetCardFateEquipList()
    {
        System.Collections.Generic.List<int> list = new System.Collections.Generic.List<int>();
        // Fate IDs without a row are skipped; equipment IDs are merged without duplicates, in the
        // order first seen.
        for (int i = 0; i < this.FateID.Count; i++)
        {
            RefCardFate cardFate = RefCardFate.GetCardFate(this.FateID[i]);
            if (cardFate == null)
            {
                continue;
            }

            for (int j = 0; j < cardFate.NeedEquipID.Count; j++)
            {
                int item = cardFate.NeedEquipID[j];
                if (!list.Contains(item))
                {
                    list.Add(item);
                }
            }
        }

        return list;
    }

    public float GetGrowHp(int level)
    {
        // Linear growth from level 0: MaxHp 1000 with GrowMaxHp 12.5 at level 10 gives 1125.
        // Unlike the buff getters, the level is not reduced by one.
        return (float)this.MaxHp + this.GrowMaxHp * (float)level;
    }

    public int GetNeedRuneId(int _quality, int index)
    {
        // _quality is 1-based, so quality 1 reads index 0; index goes straight into the rune row's
        // RuneList. A missing rune row gives 0.
        int id = this.QualityUpRuneList[_quality - 1];
        RefCardRune @ref = RefCardRune.GetRef(id);
        if (@ref == null)
        {
            return 0;
        }

        return @ref.RuneList[index];
    }

    public string GetName()
    {
        // Name holds a text key; the displayed name comes from GameMessage.GetLang.
        return GameMessage.GetLang(this.Name);
    }

    public string GetDescription()
    {
        return GameMessage.GetLang(this.Description);
    }

    public string GetIconId()
    {
        // The icon comes from the model, not the card; an unknown model gives an empty string.
        RefModel model = RefModel.GetModel(this.ModelID);
        if (model == null)
        {
            return string.Empty;
        }

        return model.IconID;
    }

    public bool IsElement(ElementType _elementType)
    {
        // ElementType.None matches every card, and a base element and its super variant count as
        // one family, so asking for Fire accepts a SuperFire card and the reverse. Any other value
        // logs an error and returns false.
        switch (_elementType)
        {
            case ElementType.None:
                return true;
            case ElementType.Fire:
            case ElementType.SuperFire:
                if (this.ElementID == ElementType.Fire || this.ElementID == ElementType.SuperFire)
                {
                    return true;
                }

                break;
            case ElementType.Earth:
            case ElementType.SuperEarth:
                if (this.ElementID == ElementType.Earth || this.ElementID == ElementType.SuperEarth)
                {
                    return true;
                }

                break;
            case ElementType.Wind:
            case ElementType.SuperWind:
                if (this.ElementID == ElementType.Wind || this.ElementID == ElementType.SuperWind)
                {
                    return true;
                }

                break;
            case ElementType.Water:
            case ElementType.SuperWater:
                if (this.ElementID == ElementType.Water || this.ElementID == ElementType.SuperWater)
                {
                    return true;
                }

                break;
            default:
                UnityEngine.Debug.LogError("未处理的元素类型：" + _elementType);
                break;
        }

        return false;
    }

    public bool IsCampType(CampType _campType)
    {
        // CampType.None matches every card, and the four listed camps need an exact match; any
        // other camp value logs an error and returns false.
        switch (_campType)
        {
            case CampType.None:
                return true;
            case CampType.ThreeKingdoms:
            case CampType.Eastern:
            case CampType.Western:
            case CampType.Blizzard:
                if (_campType == this.CampType)
                {
                    return true;
                }

                break;
            default:
                UnityEngine.Debug.LogError("未处理的阵营类型：" + _campType);
                break;
        }

        return false;
    }

    public static ElementType GetAttachType(ElementType _type)
    {
        // Folds each super element onto its base: SuperWater gives Water, Water stays Water, and
        // anything outside the four families, None included, gives None.
        if (_type == ElementType.Earth || _type == ElementType.SuperEarth)
        {
            return ElementType.Earth;
        }

        if (_type == ElementType.Water || _type == ElementType.SuperWater)
        {
            return ElementType.Water;
        }

        if (_type == ElementType.Fire || _type == ElementType.SuperFire)
        {
            return ElementType.Fire;
        }

        if (_type == ElementType.Wind || _type == ElementType.SuperWind)
        {
            return ElementType.Wind;
        }

        return ElementType.None;
    }
}
