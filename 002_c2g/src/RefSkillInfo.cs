/*
 * Holds one skill row keyed by SkillId and derives level-dependent values from it. Most numbers
 * come from a base column plus an Up column that is added once per level above 1, so value = base
 * + up * (level - 1), and level 1 yields the base. Attack classification joins this row with its
 * RefSkillEffect row. Birth-cast skills fold their buffs, through RefBuffInfo, into totals the
 * caller owns.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 技能表
/// </summary>
public class RefSkillInfo : RefBase
{
    public int SkillId;			    //技能ID
    public int AssociatedSkillId;	//联动技能Id
    public int EffectId;            //表现效果ID
    public int UpgradeCost;         //升级消耗
    public int UpgradeCostUp;       //每级升级消耗增加值
    public int PowerScore;		    //战力评分
    public int PowerScoreUp;        //每级战力评分增加
    public string SkillName;        //技能名称
    public string SkillIntroduce;   //技能简介
    /// <summary>
    /// Starts as string.Empty, so GetSkillDesc has a non-null key even on an instance that has not
    /// been loaded.
    /// </summary>
    public string SkillDesc = string.Empty;		    //技能说明
    public List<int> DescNumList;	//技能说明参数（除以100）
    public List<int> DescNumUpList;	//技能说明参数升级参数（除以100）
    public string IconId;           //技能Icon
    public int Skillcd;				//技能cd（单位：毫秒）
    public int SkillcdUp;           //每级升级cd增加（单位：毫秒）
    public int IntoBattlecd;		//入场cd（单位：毫秒）
    public int IntoBattlecdUp;      //每级升级入场cd增加（单位：毫秒）
    public int RageCost;			//怒气消耗
    public CastConditions CastConditions;   //释放条件
    public string AtkCheckType;		//攻击类型判定（实际是AttackType中的枚举，格式是字符串？不明白）
    public string AtkCheckParam;	//攻击类型参数
    public int ConditionsParam;     //释放条件值
    public int ConditionsParamUp;   //每级升级条件值增加
    public CastTarget CastTarget;   //释放目标
    public int CastDistance;		//释放距离
    public int MoveActor;			//位移武将
    public int MoveDistance;		//位移距离
    public int FlySpeed;			//投射物飞出速度
    public int FlyTime;				//投射物飞行时间
    public RangeType RangeType;		//范围类型
    public SelectConditions SelectConditions;   //选择条件
    public SettlePos SettlePos;		//判定点
    public int RangeParamOne;		//范围参数一
    public string RangeParamTwo;	//范围参数二
    public int SingleMaxHit;		//单人最大命中数
    public int MaxHit;				//最大命中目标数
    public SettleType SettleType;   //判定类型
    public int SettleCount;			//判定次数
    public int SettleInterval;		//判定间隔
    public SourceType SourceType;	//数值来源
    public int OnceFactor;          //单次基础系数（除以10000）
    public int OnceFactorUp;        //每次升级系数增加值
    public int OnceFixedValue;      //单次固定值
    public int OnceFixedValueUp;    //每级升级单次固定值增加
    public int ExtraDamagePer;		//额外伤害系数(除以100)
    public int ExtraDamagePerUp;    //额外伤害系数增加值
    public string ExtraParameter;	//攻击额外参数
    public int BuffRandomNum;		//随机挂BUFF数量
    public List<int> BuffIdList;	//BUFFID列表
    public List<int> BuffChanceList;//BUFF概率列表（除以100）
    public List<int> BuffChanceUpList;  //BUFF概率列表每级升级增加值
    public List<int> ExtraBuffIdList;	//额外BUFFID列表
    public List<int> ExtraBuffChanceList;	//额外BUFF概率列表（除以100）
    public List<int> ExtraBuffChanceUpList;  //额外BUFF概率列表每级升级增加值
    public int Hatred;				//本技能目标被选中仇恨加成

    public RefSkillInfo()
    {
    }

    /// <summary>
    /// Static table of every row keyed by SkillId; GetRefSkillInfo does the lookup, and
    /// GetAttackType goes through it.
    /// </summary>
    public static Dictionary<int, RefSkillInfo> skillInfo = new Dictionary<int, RefSkillInfo>();

    public override string GetFirstKeyName()
    {
        return "SkillId";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        // Each column is read by its literal header name. Enum columns go through GetEnum and a
        // cast, and list columns go through GetList with the element type.
        base.LoadByLine(_value, _line);
        SkillId = GetInt("SkillId");
        AssociatedSkillId = GetInt("AssociatedSkillId");
        EffectId = GetInt("EffectId");
        UpgradeCost = GetInt("UpgradeCost");
        UpgradeCostUp = GetInt("UpgradeCostUp");
        PowerScore = GetInt("PowerScore");
        PowerScoreUp = GetInt("PowerScoreUp");
        SkillName = GetString("SkillName");
        SkillIntroduce = GetString("SkillIntroduce");
        SkillDesc = GetString("SkillDesc");
        DescNumList = GetList<int>("DescNumList", typeof(int));
        DescNumUpList = GetList<int>("DescNumUpList", typeof(int));
        IconId = GetString("IconId");
        Skillcd = GetInt("Skillcd");
        SkillcdUp = GetInt("SkillcdUp");
        IntoBattlecd = GetInt("IntoBattlecd");
        IntoBattlecdUp = GetInt("IntoBattlecdUp");
        RageCost = GetInt("RageCost");
        CastConditions = (CastConditions)GetEnum("CastConditions", typeof(CastConditions));
        AtkCheckType = GetString("AtkCheckType");
        AtkCheckParam = GetString("AtkCheckParam");
        ConditionsParam = GetInt("ConditionsParam");
        ConditionsParamUp = GetInt("ConditionsParamUp");
        CastTarget = (CastTarget)GetEnum("CastTarget", typeof(CastTarget));
        CastDistance = GetInt("CastDistance");
        MoveActor = GetInt("MoveActor");
        MoveDistance = GetInt("MoveDistance");
        FlySpeed = GetInt("FlySpeed");
        FlyTime = GetInt("FlyTime");
        RangeType = (RangeType)GetEnum("RangeType", typeof(RangeType));
        SelectConditions = (SelectConditions)GetEnum("SelectConditions", typeof(SelectConditions));
        SettlePos = (SettlePos)GetEnum("SettlePos", typeof(SettlePos));
        RangeParamOne = GetInt("RangeParamOne");
        RangeParamTwo = GetString("RangeParamTwo");
        SingleMaxHit = GetInt("SingleMaxHit");
        MaxHit = GetInt("MaxHit");
        SettleType = (SettleType)GetEnum("SettleType", typeof(SettleType));
        SettleCount = GetInt("SettleCount");
        SettleInterval = GetInt("SettleInterval");
        SourceType = (SourceType)GetEnum("SourceType", typeof(SourceType));
        OnceFactor = GetInt("OnceFactor");
        OnceFactorUp = GetInt("OnceFactorUp");
        OnceFixedValue = GetInt("OnceFixedValue");
        OnceFixedValueUp = GetInt("OnceFixedValueUp");
        ExtraDamagePer = GetInt("ExtraDamagePer");
        ExtraDamagePerUp = GetInt("ExtraDamagePerUp");
        ExtraParameter = GetString("ExtraParameter");
        BuffRandomNum = GetInt("BuffRandomNum");
        BuffIdList = GetList<int>("BuffIdList", typeof(int));
        BuffChanceList = GetList<int>("BuffChanceList", typeof(int));
        BuffChanceUpList = GetList<int>("BuffChanceUpList", typeof(int));
        ExtraBuffIdList = GetList<int>("ExtraBuffIdList", typeof(int));
        ExtraBuffChanceList = GetList<int>("ExtraBuffChanceList", typeof(int));
        ExtraBuffChanceUpList = GetList<int>("ExtraBuffChanceUpList", typeof(int));
        Hatred = GetInt("Hatred");
    }

    /// <summary>
    /// Returns null for a missing ID. The miss is logged unless the ID is 0, which comes back as
    /// null without a log.
    /// </summary>
    public static RefSkillInfo GetRefSkillInfo(int _skillId)
    {
        RefSkillInfo result = null;
        if (skillInfo.TryGetValue(_skillId, out result))
        {
            return result;
        }
        //异常
        if (result == null && _skillId != 0)
        {
            UnityEngine.Debug.LogError("error skillinfo key:" + _skillId);
        }
        return result;
    }

    /*
     * 暂时伤害类型 只用到   MeleeAttack", "RangeAttack", "SpecAttack", "SpecAttackPlus"
     */
    public static AttackType GetAttackType(int _skillId)
    {
        // Resolves in this order: a missing skill gives SpecAttack, and any cast condition other
        // than NormalAttack gives PassiveSkill. A normal attack takes its AttackType from the
        // effect row's SkillAction name. An empty name, or one that Enum.Parse rejects
        // (case-sensitive here), falls back to SpecAttack.
        RefSkillInfo refSkillInfo = GetRefSkillInfo(_skillId);
        if (refSkillInfo == null)
        {
            return AttackType.SpecAttack;
        }
        if (refSkillInfo.CastConditions != CastConditions.NormalAttack)
        {
            return AttackType.PassiveSkill;
        }
        // GetSkillEffect returns an empty default row for an unknown effect ID, so an unknown
        // EffectId ends up in the empty-SkillAction branch.
        RefSkillEffect refSkillEffect = RefSkillEffect.GetSkillEffect(refSkillInfo.EffectId);
        if (refSkillEffect == null || (refSkillEffect != null && refSkillEffect.SkillAction == string.Empty))
        {
            return AttackType.SpecAttack;
        }
        try
        {
            AttackType _type = (AttackType)Enum.Parse(typeof(AttackType), refSkillEffect.SkillAction);
            return _type;
        }
        catch
        {
            return AttackType.SpecAttack;
        }
    }

    public string GetSkillName()
    {
        return RefLanguage.GetLang(SkillName);
    }

    /// <summary>
    /// Fills up to three format slots in the localized description. Each parameter is base / 100 +
    /// up / 100 * (_lv - 1), with a missing entry counted as 0; whole numbers print with no
    /// decimals and others with one. Example: DescNumList [1500, 250], DescNumUpList [50], _lv 3
    /// gives 15 + 0.5 * 2 = 16, printed as 16, and 2.5, printed as 2.5. The third slot stays empty
    /// because DescNumList has only two entries.
    /// </summary>
    public string GetSkillDesc(int _lv)
    {
        int descNumListCount = DescNumList.Count;
        int descNumUpListCount = DescNumUpList.Count;

        // Each list's count is checked separately, so an Up value without a matching base entry
        // still shifts the parameter, but the text for that slot stays empty below.
        float param1 = (descNumListCount >= 1 ? DescNumList[0] / 100.0f : 0) + (descNumUpListCount >= 1 ? DescNumUpList[0] / 100.0f : 0) * (_lv - 1);
        float param2 = (descNumListCount >= 2 ? DescNumList[1] / 100.0f : 0) + (descNumUpListCount >= 2 ? DescNumUpList[1] / 100.0f : 0) * (_lv - 1);
        float param3 = (descNumListCount >= 3 ? DescNumList[2] / 100.0f : 0) + (descNumUpListCount >= 3 ? DescNumUpList[2] / 100.0f : 0) * (_lv - 1);

        string param1Str = descNumListCount >= 1 ? param1 % 1 == 0 ? param1.ToString("F0") : param1.ToString("F1") : string.Empty;
        string param2Str = descNumListCount >= 2 ? param2 % 1 == 0 ? param2.ToString("F0") : param2.ToString("F1") : string.Empty;
        string param3Str = descNumListCount >= 3 ? param3 % 1 == 0 ? param3.ToString("F0") : param3.ToString("F1") : string.Empty;

        return string.Format(RefLanguage.GetLang(SkillDesc), param1Str, param2Str, param3Str);
    }

    /// <summary>
    /// True only when both the level-scaled skill cooldown and the level-scaled entry cooldown are
    /// at most 0. Example: Skillcd 3000 with SkillcdUp -1000 at level 4 gives 0, so with
    /// IntoBattlecd 0 this returns true.
    /// </summary>
    public bool IsNoCD(int _lv)
    {
        // The second test is written as !(x > 0), which for integers is the same as x <= 0.
        return (Skillcd + SkillcdUp * (_lv - 1) <= 0 && !(IntoBattlecd + IntoBattlecdUp * (_lv - 1) > 0));
    }

    public string GetSkillIntroduce()
    {
        return RefLanguage.GetLang(SkillIntroduce);
    }

    /// <summary>
    /// Level 1 returns the base value; for example, UpgradeCost 100 with UpgradeCostUp 20 at level
    /// 5 gives 180. Nothing clamps the level, so level 0 subtracts one step.
    /// </summary>
    public int GetUpgradeCost(int _level)
    {
        return UpgradeCost + UpgradeCostUp * (_level - 1);
    }

    public int GetConditionsParam(int _level)
    {
        return ConditionsParam + ConditionsParamUp * (_level - 1);
    }
    
    /// <summary>
    /// Works on a copy, so BuffChanceList itself never changes. Only indices present in both lists
    /// are raised; for example, chances [3000, 2000] with up [500] at level 3 give [4000, 2000].
    /// </summary>
    public List<int> GetBuffChanceList(int _level)
    {
        List<int> list = new List<int>(BuffChanceList);
        int size = Mathf.Min(list.Count, BuffChanceUpList.Count);
        for (int i = 0 ; i < size; ++i)
        {
            list[i] = list[i] + BuffChanceUpList[i] * (_level - 1);
        }
        return list;
    }

    /// <summary>
    /// Applies the same rule as GetBuffChanceList to the extra buff lists.
    /// </summary>
    public List<int> GetExtraBuffChanceList(int _level)
    {
        List<int> list = new List<int>(ExtraBuffChanceList);
        int size = Mathf.Min(list.Count, ExtraBuffChanceUpList.Count);
        for (int i = 0; i < size; ++i)
        {
            list[i] = list[i] + ExtraBuffChanceUpList[i] * (_level - 1);
        }
        return list;
    }

    /// <summary>
    /// Returns the raw integer; any division by 10000 noted on OnceFactor is left to the caller.
    /// </summary>
    public int GetOnceFactor(int _level)
    {
        return OnceFactor + OnceFactorUp * (_level - 1);
    }

    public int GetOnceFixedValue(int _level)
    {
        return OnceFixedValue + OnceFixedValueUp * (_level - 1);
    }

    public int GetExtraDamagePer(int _level)
    {
        return ExtraDamagePer + ExtraDamagePerUp * (_level - 1);
    }


    public int GetPowerScore(int _level)
    {
        return PowerScore + PowerScoreUp * (_level - 1);
    }

    /// <summary>
    /// Only skills cast at Birth contribute. For each buff ID that RefBuffInfo resolves, the
    /// level-scaled fixed value and proportion are added to _fixedDic and _ratioDic under the
    /// buff's type, summing when several buffs share a type. Unknown buff IDs are skipped and leave
    /// both maps unchanged.
    /// </summary>
    public static void AddBirthSkill(RefSkillInfo refSkillInfo, int _skillLevel, Dictionary<BuffType, int> _fixedDic, Dictionary<BuffType, int> _ratioDic)
    {
        if (refSkillInfo.CastConditions != CastConditions.Birth)
        {
            return;
        }
        for (int i = 0; i < refSkillInfo.BuffIdList.Count; ++i)
        {
            RefBuffInfo refBuffInfo = RefBuffInfo.GetRefBuffInfo(refSkillInfo.BuffIdList[i]);
            if (refBuffInfo != null)
            {
                if (_fixedDic.ContainsKey(refBuffInfo.BuffType))
                {
                    _fixedDic[refBuffInfo.BuffType] += refBuffInfo.GetFixedValue(_skillLevel);
                }
                else
                {
                    _fixedDic.Add(refBuffInfo.BuffType, refBuffInfo.GetFixedValue(_skillLevel));
                }
                if (_ratioDic.ContainsKey(refBuffInfo.BuffType))
                {
                    _ratioDic[refBuffInfo.BuffType] += refBuffInfo.GetProportion(_skillLevel);
                }
                else
                {
                    _ratioDic.Add(refBuffInfo.BuffType, refBuffInfo.GetProportion(_skillLevel));
                }
            }
        }
    }
}
