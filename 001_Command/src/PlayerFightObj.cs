/*
 * Builds the battle stats and skill lists of a player-side fighter from its card data, or sets up
 * a bare summoner when no card is given. The card Init first collects flat and ten-thousandth
 * bonuses into two dictionaries keyed by BuffType. These come from the team skill, a friend team
 * skill, the card's own damage and defense percentages, and a guild building skill. InitFightProp
 * then adds them to the card's stats for the team type chosen from the current dungeon.
 * InitPassiveSkill fills the parallel skill id and level lists, and TeamSkillDesc turns the
 * collected bonuses into display text.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

/// <summary>
/// 玩家FightObj类
/// </summary>
public class PlayerFightObj : BaseFightObj
{
    /// <summary>
    /// Stays null for objects made through the summoner Init; the card-based methods check for this
    /// and return early or fall back to the base class, but GetCardSid needs it set.
    /// </summary>
    public CardInfo cardInfo;
    public TeamType teamType;                               //队伍类型
    public int teamIndex;                                   //编队中的序号，0位置的是队长
    public int standIndex;                                  //站位中的序号
    public string CreatPosName;

    public PlayerFightObj()
        : base()
    {
    }
    
    /// <summary>
    /// True when the fighter starts at team index 0, or after SetLeader has been called.
    /// </summary>
    public bool IsLeader
    {
        get { return _isLeader; }
    }
    bool _isLeader = false;
    public int teamSkillId;                                 //阵容技能id
    /// <summary>
    /// Both dictionaries always hold the same keys, because every insert or update touches both;
    /// TeamSkillDesc relies on this when it indexes teamSkillRate by the keys of teamSkillFixed.
    /// </summary>
    private Dictionary<BuffType, int> teamSkillFixed = new Dictionary<BuffType, int>();  //固定值
    private Dictionary<BuffType, int> teamSkillRate = new Dictionary<BuffType, int>();  //万分比


    /// <summary>
    /// 战斗对象初始化方法, 卡
    /// </summary>
    public void Init(int _sid, CardInfo _cardInfo, int _teamIndex, int _standIndex, int _teamSkillId)
    {
        // cardInfo and teamSkillId must be set first, since the team skill, card passive and guild
        // skill steps read them; the dictionaries those steps fill are read later by
        // InitFightProp.
        cardInfo = _cardInfo;
        teamSkillId = _teamSkillId;
        InitTeamSkill();
        InitOther();
        InitGuildSkill();
        base.Init(_sid, _cardInfo.cardData.ID);
        teamIndex = _teamIndex;
        // Index 0 is the leader; for example, the third card in the formation has index 2 and
        // starts as a non-leader.
        _isLeader = (teamIndex == 0);
        standIndex = _standIndex;
        group = 1000;
    }

    /// <summary>
    /// 战斗对象初始化方法, 召唤师
    /// </summary>
    public void Init(int _sid, int _cardId, int _teamIndex)
    {
        // Summoner path: no cardInfo and no team skills, so InitFightProp and InitPassiveSkill
        // only apply the base class values.
        base.Init(_sid, _cardId);
        teamIndex = _teamIndex;
        _isLeader = (teamIndex == 0);
        group = 1000;
    }

    protected override void InitAI()
    {
        ai = new PlayerAI(this);
    }

    /// <summary>
    /// 玩家战斗对象的战斗属性初始化方法
    /// </summary>
    protected override void InitFightProp()
    {
        base.InitFightProp();
        if (cardInfo == null)
        {
            return;
        }
        // teamType must be known before the card getters below, which each take it to pick the
        // stats for that mode.
        GetTeamType();
        level = cardInfo.level;
        // The flat team bonus adds to the base and the rate becomes a separate percentage; e.g.
        // card attack 500 with fixed 50 and rate 1000 gives baseAtk 550 and atkPer 0.1.
        baseAtk = cardInfo.GetCardAtk(teamType) + GetTeamSkillFix(BuffType.Attack);
        atkPer = GetTeamSkillRate(BuffType.Attack);
        baseDef = cardInfo.GetCardDef(teamType) + GetTeamSkillFix(BuffType.Defend);
        defPer = GetTeamSkillRate(BuffType.Defend);
        baseMaxHP = cardInfo.GetCardHp(teamType) + GetTeamSkillFix(BuffType.MaxHp);
        maxHpPer = GetTeamSkillRate(BuffType.MaxHp);
        // For example, baseMaxHP 2000 with maxHpPer 0.1 gives maxHP 2200, and the fighter starts
        // at full HP.
        maxHP = baseMaxHP * (1 + maxHpPer); //^_^允许有加成收到移除BUFF引用导致的精度问题
        curHP = maxHP;
        critLevel = cardInfo.GetAdditionCritLevel(teamType) + GetTeamSkillFix(BuffType.CritRate);
        // Card totals are in ten-thousandths, so 1500 becomes 0.15 before the team rate, already a
        // fraction, is added; the matching Level fields take the flat team bonus instead.
        critRate = cardInfo.GetTotalCrit(teamType)/10000f + GetTeamSkillRate(BuffType.CritRate);
        critResistLevel = cardInfo.GetAdditionTenacityLevel(teamType) + GetTeamSkillFix(BuffType.CritResistRate);
        critResistRate = cardInfo.GetTotalTenacity(teamType) / 10000f + GetTeamSkillRate(BuffType.CritResistRate);
        doDgeLevel = cardInfo.GetAdditionDodgeLevel(teamType) + GetTeamSkillFix(BuffType.Dodge);
        doDge = cardInfo.GetTotalDodge(teamType) / 10000f + GetTeamSkillRate(BuffType.Dodge);
        percisionLevel = cardInfo.GetAdditionHitLevel(teamType) + GetTeamSkillFix(BuffType.Percision);
        percision = cardInfo.GetTotalHit(teamType) / 10000f + GetTeamSkillRate(BuffType.Percision);
        parryLevel = cardInfo.GetAdditionParryLevel(teamType) + GetTeamSkillFix(BuffType.Parry);
        parry = cardInfo.GetTotalParry(teamType) / 10000f + GetTeamSkillRate(BuffType.Parry);
        breakParryLevel = cardInfo.GetAdditionPenetrateLevel(teamType) + GetTeamSkillFix(BuffType.BreakParry);
        breakParry = cardInfo.GetTotalPenetrate(teamType) / 10000f + GetTeamSkillRate(BuffType.BreakParry);
        // These use += so rune bonuses stack on what base.InitFightProp set, with no team skill
        // part.
        critDamage += cardInfo.GetRuneAddition(BuffType.CritDamage) / 10000f;
        atkSpeed += cardInfo.GetRuneAddition(BuffType.AtkSpeed) / 10000f;
        hpLeechPer += cardInfo.GetRuneAddition(BuffType.HpLeech) / 10000f;

        // 队伍技能
        damagePer += GetTeamSkillRate(BuffType.DamagePer);
        DefensePer += GetTeamSkillRate(BuffType.DefensePer);

        // 符文后附加属性
        finalDamage += cardInfo.GetEquipsAddition(BuffType.FinalDamage) + cardInfo.GetEquipSuitAddition(BuffType.FinalDamage);
        finalDefense += cardInfo.GetEquipsAddition(BuffType.FinalDefense) + cardInfo.GetEquipSuitAddition(BuffType.FinalDefense);
    }

    protected virtual void GetTeamType()
    {
        // With no current dungeon, teamType keeps its previous value; ManualArena and any other
        // type not listed here fall into Normal.
        if (Singleton<DungeonMgr>.Instance.CurDungeon != null)
        {
            if (Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType == DungeonType.Endless)
            {
                teamType = TeamType.EndLess;
            }
            else if (Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType == DungeonType.Arena)
            {
                teamType = TeamType.Arena;
            }
            else if (Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType == DungeonType.GuildDungeon || Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType == DungeonType.TDAttack)
            {
                teamType = TeamType.Guild;
            }
            else
            {
                teamType = TeamType.Normal;
            }
        }
    }

    /// <summary>
    /// 套装提供的初始化能量
    /// </summary>
    public void AddSuitEnergy()
    {
        // Summoner objects have no equipment suits, so nothing is added.
        if (cardInfo == null)
        {
            return;
        }
        int suitEnergy = cardInfo.GetEquipSuitAddition(BuffType.Energy);
        CurEnergy += suitEnergy;
    }

    /// <summary>
    /// 初始化队伍技能
    /// </summary>
    private void InitTeamSkill()
    {
        // Clearing first keeps a repeated Init from stacking bonuses left over from an earlier
        // setup.
        teamSkillFixed.Clear();
        teamSkillRate.Clear();

        AddOneTeamSkill(teamSkillId);   // 队伍技能

        // 增加好友队伍技能
        AddOneTeamSkill(Singleton<ObjectControlMgr>.Instance.GetFriendTeamSkillId(fightGroupType));
    }

    /// <summary>
    /// 初始化队伍被动
    /// </summary>
    private void InitOther()
    {
        // The card's own damage and defense percentages go only into the rate dictionary; the
        // fixed entry is created at 0 so both dictionaries keep the same keys.
        if (cardInfo.GetCardDamagePer() != 0)
        {
            if (teamSkillFixed.ContainsKey(BuffType.DamagePer))
            {
                teamSkillFixed[BuffType.DamagePer] += 0;
                teamSkillRate[BuffType.DamagePer] += cardInfo.GetCardDamagePer();
            }
            else
            {
                teamSkillFixed.Add(BuffType.DamagePer, 0);
                teamSkillRate.Add(BuffType.DamagePer, cardInfo.GetCardDamagePer());
            }
        }

        if (cardInfo.GetCardDefensePer() != 0)
        {
            if (teamSkillFixed.ContainsKey(BuffType.DefensePer))
            {
                teamSkillFixed[BuffType.DefensePer] += 0;
                teamSkillRate[BuffType.DefensePer] += cardInfo.GetCardDefensePer();
            }
            else
            {
                teamSkillFixed.Add(BuffType.DefensePer, 0);
                teamSkillRate.Add(BuffType.DefensePer, cardInfo.GetCardDefensePer());
            }
        }
    }

    /// <summary>
    /// 初始化公会技能
    /// </summary>
    public void InitGuildSkill(RefGuildBuildingLevel _refGuildBuildingLevel = null)
    {
        if (cardInfo == null)
        {
            return;
        }
        RefGuildBuildingLevel refGuildBuilding = null;

        // In Arena, ManualArena and TDAttack the guild level must be passed in, and Init passes
        // none, so those modes get no guild bonus there; other modes use the PVE guild skill.
        if (Singleton<DungeonMgr>.Instance.CurDungeon != null && (Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType == DungeonType.Arena
            || Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType == DungeonType.ManualArena
            || Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType == DungeonType.TDAttack))
        {
            refGuildBuilding = _refGuildBuildingLevel;
        }
        else
        {
            refGuildBuilding = Singleton<GuildDonateMgr>.Instance.GetPVEAdditionSkillID();
        }

        if (refGuildBuilding == null)
        {
            return;
        }

        // The building's BuffLevel is used as the skill level when scaling the buff values.
        AddOneTeamSkill(refGuildBuilding.SkillID, refGuildBuilding.BuffLevel);
    }

    /// <summary>
    /// 增加对应技能作为队伍技能
    /// </summary>
    /// <param name="_teamSkillId"></param>
    private void AddOneTeamSkill(int _teamSkillId, int skillLv = 1)
    {
        // Id 0 means no skill.
        if (_teamSkillId == 0)
            return;

        RefSkillInfo fightDataInfo = RefSkillInfo.GetRefSkillInfo(_teamSkillId);
        if (fightDataInfo == null)
        {
            return;
        }

        // An empty check field means no element or camp filter; otherwise the text must be an enum
        // member name, because Enum.Parse throws on an unknown name.
        ElementType elem = string.IsNullOrEmpty(fightDataInfo.AtkCheckType) ? ElementType.None : (ElementType)System.Enum.Parse(typeof(ElementType), fightDataInfo.AtkCheckType);
        CampType camp = string.IsNullOrEmpty(fightDataInfo.AtkCheckParam) ? CampType.None : (CampType)System.Enum.Parse(typeof(CampType), fightDataInfo.AtkCheckParam);

        // Only skills cast at Birth count as stat bonuses, and only when the card matches the
        // element and camp filter.
        if (fightDataInfo.CastConditions == CastConditions.Birth
            && cardInfo.cardData.IsElement(elem)
            && cardInfo.cardData.IsCampType(camp))
        {
            AddTeamSkillValue(fightDataInfo, skillLv);
        }


        // The associated skill is checked even when the main one did not apply, using the main
        // skill's element and camp filter and the same level.
        RefSkillInfo backupFightInfo = RefSkillInfo.GetRefSkillInfo(fightDataInfo.AssociatedSkillId);
        if (backupFightInfo == null)
        {
            return;
        }

        if (backupFightInfo.CastConditions == CastConditions.Birth
             && cardInfo.cardData.IsElement(elem)
             && cardInfo.cardData.IsCampType(camp))
        {
            AddTeamSkillValue(backupFightInfo, skillLv);
        }
    }

    /// <summary>
    /// 增加队伍技能的属性加成
    /// </summary>
    /// <param name="fightDataInfo"></param>
    private void AddTeamSkillValue(RefSkillInfo fightDataInfo, int skillLv = 1)
    {
        // Each buff adds its level-scaled fixed value and proportion to its type; e.g. two Attack
        // buffs with fixed 30 and 20 sum to 50.
        for (int i = 0; i < fightDataInfo.BuffIdList.Count; ++i)
        {
            RefBuffInfo buff = RefBuffInfo.GetRefBuffInfo(fightDataInfo.BuffIdList[i]);
            if (buff == null)
                continue;
            if (teamSkillFixed.ContainsKey(buff.BuffType))
            {
                teamSkillFixed[buff.BuffType] += buff.GetFixedValue(skillLv);
                teamSkillRate[buff.BuffType] += buff.GetProportion(skillLv);
            }
            else
            {
                teamSkillFixed.Add(buff.BuffType, buff.GetFixedValue(skillLv));
                teamSkillRate.Add(buff.BuffType, buff.GetProportion(skillLv));
            }
        }
    }

    /// <summary>
    /// 获取队伍技能的固定值加成
    /// </summary>
    /// <param name="_type"></param>
    /// <returns></returns>
    private float GetTeamSkillFix(BuffType _type)
    {
        if (teamSkillFixed.ContainsKey(_type))
        {
            return teamSkillFixed[_type];
        }
        return 0;
    }

    /// <summary>
    /// 获取队伍技能的比例加成
    /// </summary>
    /// <param name="_type"></param>
    /// <returns></returns>
    private float GetTeamSkillRate(BuffType _type)
    {
        if (teamSkillRate.ContainsKey(_type))
        {
            // Stored in ten-thousandths, so 2500 returns 0.25.
            return teamSkillRate[_type] / 10000f;
        }
        return 0;
    }

    protected override void InitPassiveSkill()
    {
        if (cardInfo == null)
        {
            base.InitPassiveSkill();
            return;
        }

        // The team skill goes first at level 1; skillIdList and skillLvList are parallel, so every
        // id is added together with a level.
        if (teamSkillId != 0)
        {
            skillIdList.Add(teamSkillId);
            skillLvList.Add(1);
        }

        int passiveSkillCount = cardInfo.GetPassiveSkillCount();
        // Clamping to the shortest of the three lengths keeps PassiveSkillID[i] and skillLevel[i]
        // in range; e.g. counts 3, 4 and 2 give 2 passives.
        passiveSkillCount = Mathf.Min(passiveSkillCount, cardInfo.cardData.PassiveSkillID.Count, cardInfo.skillLevel.Count);
        for (int i = 0; i < passiveSkillCount; i++)
        {
            RefSkillInfo refSkill = RefSkillInfo.GetRefSkillInfo(cardInfo.cardData.PassiveSkillID[i]);
            if (refSkill != null)
            {
                // The first passive becomes specAttackId only if its skill is found; otherwise
                // specAttackId is left unchanged.
                if (i == 0)
                {
                    specAttackId = refSkill.SkillId;
                }

                skillIdList.Add(refSkill.SkillId);
                skillLvList.Add(cardInfo.skillLevel[i]);

                if (refSkill.AssociatedSkillId != 0)
                {
                    skillIdList.Add(refSkill.AssociatedSkillId);
                    skillLvList.Add(cardInfo.skillLevel[i]);
                }

                // Multi-settle skills list extra ids in ExtraParameter separated by ';', and each
                // one is added at the passive's level; e.g. "101;102" adds two entries, and
                // int.Parse throws on a non-numeric part.
                if (refSkill.SettleType == SettleType.Mulit)
                {
                    string[] mulitSettles = refSkill.ExtraParameter.Split(';');
                    for (int j = 0; j < mulitSettles.Length; ++j)
                    {
                        int settleId = int.Parse(mulitSettles[j]);
                        skillIdList.Add(settleId);
                        skillLvList.Add(cardInfo.skillLevel[i]);
                    }
                }
            }
        }

    }

    /// <summary>
    /// playerObj如果有队长，且队长死亡，由另一个playerObj变成队长
    /// </summary>
    public void SetLeader()
    {
        // Only the flag changes, and teamIndex stays as Init set it; the message carries sid and
        // cardId.
        _isLeader = true;
        Send.SendMsg(SendType.ChangeToLeader, new object[] { sid, cardId });
    }

    public int GetCardSid()
    {
        return cardInfo.sId;
    }

    public string TeamSkillDesc()
    {
        if (teamSkillFixed.Count == 0 && teamSkillRate.Count == 0)
        {
            return string.Empty;
        }
        string desc = string.Empty;
        foreach (var kv in teamSkillFixed)
        {
            BuffType type = kv.Key;
            int fixValue = kv.Value;
            // The rate is in ten-thousandths, so dividing by 100 gives percent, and the fixed
            // value divided by level is added; e.g. rate 1500 and fixed 200 at level 10 give
            // "+35.0%". A total of 0 shows the name alone.
            float rateValue = teamSkillRate[type] / 100.0f;
            desc += ItemMgr.GetAttributeName(type);
            rateValue += (float)fixValue / (float)level;
            if (rateValue != 0)
            {
                desc += "+" + rateValue.ToString("F1") + "%";
            }
        }
        return desc;
    }
}
