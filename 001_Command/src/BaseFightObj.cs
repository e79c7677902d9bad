/*
 * Holds one combat unit's stats and status flags and applies everything that changes them: setup
 * from the card and skill tables, per-tick processing, taking damage, healing, death and attack
 * dispatch. Init fills stats from RefCard and builds the AI first, then creates skillInfoMng,
 * buffMgr and commandMng, which most later setters and methods call into. Per-tick work is split
 * between Process (AI, skills, buffs) and ProcessEveryTime (commands, energy regeneration, AI
 * extras). Most property setters clamp or combine values and then broadcast a Send message keyed
 * by sid, so views follow the state. Position and shape queries read the matching view object from
 * ObjectViewMgr by sid.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class BaseFightObj
{
    #region 基础
    // 恒定数
    private const float EnergyUpdateTime = 1;
    // 所属副本
    public int dungeonSid;
    // 副本中唯一ID
    public int sid;
    // 卡牌ID
    public int cardId;
    // 卡牌ID2
    public int RefreshId;
    // 等级
    public int level = 1;
    // 所属阵营
    public FightGroupType fightGroupType;
    // 战斗类型
    public CombatType combatType;
    // 属性
    public ElementType elementType;
    // 特性
    public RoleType roleType;
    // 所属组
    public int group;
    // AI开关
    public bool startAI = true;
    #endregion

    #region 战斗参数
    // 基础攻击力
    public float baseAtk;
    // 攻击力百分比
    public float atkPer ;
    // 基础防御力
    public float baseDef;
    // 防御力百分比
    public float defPer;
    // 基础生命值上限
    public float baseMaxHP;
    // 生命值上限百分比
    public float maxHpPer;
    // 生命值上限
    protected float maxHP;
    // 生命值
    protected float curHP;
    // 能量上限和下限
    private float maxEnergy;
    /// <summary>
    /// Kept between 0 and maxEnergy by the CurEnergy setter; InitFightProp starts it at 0 with a
    /// cap of 100.
    /// </summary>
    protected float curEnergy;
    // 暴击等级
    public float critLevel;
    // 暴击率
    public float critRate;
    // 暴击伤害
    public float critDamage;
    // 暴击抵抗等级
    public float critResistLevel;
    // 暴击抵抗力
    public float critResistRate;
    // 暴击伤害减免
    public float critDamageDefense;
    // 移动速度
    public float speed;
    // 移动速速等级
    public float speedPer;
    // 攻击速度
    public float atkSpeed;
    // 减速攻击速度速度
    public float atkSpeedDown;
    // 闪避等级
    public float doDgeLevel;
    // 闪避值
    public float doDge;
    // 命中等级
    public float percisionLevel;
    // 命中值
    public float percision;
    // 格挡等级
    public float parryLevel;
    // 格挡值
    public float parry;
    // 破格等级
    public float breakParryLevel;
    // 破格值
    public float breakParry;
    // 固定伤害
    public float finalDamage;
    // 最终伤害
    public float finalDamagePer;
    // 最终防御
    public float finalDefense;
    // 最终减伤效果
    public float finalDefensePer;
    // 伤害倍率
    public float damagePer;
    // 真实伤害倍率
    private float defensePer;
    // 最大生命值伤害倍率
    public float maxHpDamagePer;
    // 当前生命值伤害倍率
    public float curHpDamagePer;
    // 治疗效果
    public float healNum;
    public float healPer;
    // 被治疗效果
    public float healedNum;
    public float healedPer;
    // 破甲效果
    public float sunder;
    public float sunderPer;
    // 吸血
    public float hpLeechNum;
    public float hpLeechPer;
    // 属性攻击效果
    public float elementPer;
    // 竞技场造成伤害效果
    public float arenaDamagePer;

    // 是否受创中
    public bool inInjured;
    // 是否无双中
    public bool inSunderArmor;
    // 是否中毒中
    public bool inPoisoning;
    // 是否冰冻中
    public bool inFrost;
    // 是否灼烧中
    public bool inBurn;
    // 是否双击移动中
    public bool inDoubleClickMove;

    // 所有处于攻击状态的单位都处于战斗中
    public bool inBattle;
    #endregion

    #region 非战斗参数
    // 警戒范围
    public float warningRange;
    // 攻击范围
    public float attackRange;
    // 连击数
    public int attackCount;
    // 上次更新能量的时间
    private float lastUpdateEnergyTime;
    // 受伤累积
    private float cumulativeDamage;
    #endregion

    // 攻击技能位置
    public Vector3 hitSkillPos;
    #region 行动状态
    /// <summary>
    /// Written only through InMove and InAttack, which broadcast a state message only when the
    /// value actually flips.
    /// </summary>
    private bool inMove;
    private bool inAttack;
    // 处在无敌状态
    public bool inDamageImmunity;
    #endregion

    #region 被控制状态
    // 是否被控中
    private bool inBeControlled;
    // 受控类型
    // 击倒
    private bool inKnockDown;
    // 定身术
    private bool inPull;
    // 击退
    private bool inKnockBack;
    // 击飞
    private bool inKnockFly;
    // 缚足
    private bool inImprisonment;
    // 沉默
    private bool inSilence;
    // 魅惑
    private bool inCharm;
    // 嘲讽
    private bool inTaunt;
    // 恐惧
    private bool inFear;
    // 致盲
    private bool inBlinding;
    // 催眠
    private bool inHypnosis;
    // 无能量回复
    private bool inNoReplyEnergy;
    // 持续施法
    private bool inContinuedCast;
    #endregion

    #region 伤害转移
    //伤害链开启伤害比
    private float damageLinkPer;
    /// <summary>
    /// Damage sharing counts as active for any positive ratio.
    /// </summary>
    public bool inDamageLink { get { return damageLinkPer > 0; } }
    #endregion

    #region 技能列表
    // 普通攻击的技能id
    public int normalAttackId;
    // 特殊攻击的技能id
    public int specAttackId;
    // 主动技能的技能id
    public int activeSkillId;
    // 额外技能1的技能id
    public int extraSkillOne;
    // 额外技能2的技能id
    public int extraSkillTwo;
    // 额外技能3的技能id
    public int extraSkillThree;
    #endregion

    /// <summary>
    /// Parallel lists: entry i of skillLvList is the level of skillIdList[i], so every add goes to
    /// both lists.
    /// </summary>
    public List<int> skillIdList = new List<int>();
    public List<int> skillLvList = new List<int>();
    /// <summary>
    /// Created in Init only after Start has run, so InitFightProp and InitAI execute while these
    /// are still null.
    /// </summary>
    public BuffMgr buffMgr;
    public SkillInfoMng skillInfoMng;
    public BaseAI ai;
    public CommandMng commandMng;

    public BaseFightObj() { }

    #region 初始化
    // 初始化
    public virtual void Init(int _sid, int _cardId)
    {
        // 副本
        if (Singleton<DungeonMgr>.Instance.CurDungeon != null)
        {
            // Records the owning dungeon's sid; with no current dungeon the unit is still built
            // and only an error is logged.
            dungeonSid = Singleton<DungeonMgr>.Instance.CurDungeon.sid;
        }
        else
        {
            Debug.LogError("副本不存在");
        }
        // 卡牌
        sid = _sid;
        cardId = _cardId;
        // Start fills stats and creates the AI before the managers below exist; the stat code
        // writes fields directly, since the CurHP setter would call the still-null skillInfoMng.
        Start();
        skillInfoMng = new SkillInfoMng(this);
        buffMgr = new BuffMgr();
        commandMng = new CommandMng(this);
    }

    void Start()
    {
        InitFightProp();
        InitAI();
    }

    /// <summary>
    /// Resets every combat stat from the card table row, so calling it again puts percentage
    /// bonuses back to zero; a missing row logs an error and leaves all fields as they were.
    /// </summary>
    protected virtual void InitFightProp()
    {
        RefCard refCard = RefCard.GetCardData(cardId);
        if (refCard == null)
        {
            Debug.LogError("错误的cardId：" + cardId);
            return;
        }

        // 卡牌属性
        elementType = refCard.ElementID;
        level = refCard.CardLevel;
        baseAtk = refCard.Attack;
        atkPer = 0;
        baseDef = refCard.Defense;
        defPer = 0;
        baseMaxHP = refCard.MaxHp;
        maxHpPer = 0;
        // With maxHpPer reset to 0, maxHP equals baseMaxHP and the unit starts at full health.
        maxHP = baseMaxHP * (1 + maxHpPer);
        curHP = maxHP;
        maxEnergy = 100;
        curEnergy = 0;
        critLevel = 0;
        // Rate columns are stored as integers scaled by 10000, so a CritRate of 1500 becomes 0.15.
        critRate = refCard.CritRate / 10000f;
        critDamage = refCard.CriticalDamage / 10000f;
        critResistLevel = 0;
        critResistRate = refCard.CritResistRate / 10000f;
        critDamageDefense = 0;
        speed = refCard.MoveSpeed;
        atkSpeed = refCard.AtkSpeed / 10000f;
        doDgeLevel = 0;
        doDge = refCard.Dodge / 10000f;
        percisionLevel = 0;
        percision = refCard.Percision / 10000f;
        parryLevel = 0;
        parry = refCard.Parry / 10000f;
        breakParryLevel = 0;
        breakParry = refCard.BreakParry / 10000f;
        finalDamage = 0;
        finalDamagePer = 0;
        finalDefense = 0;
        finalDefensePer = 0;
        damagePer = 0;
        // Goes through the DefensePer setter, so the 0 is raised to GeneralDefine.MinDefensePer if
        // that floor is higher.
        DefensePer = 0;
        maxHpDamagePer = 0;
        curHpDamagePer = 0;
        healNum = 0;
        healPer = 0;
        healedNum = 0;
        healedPer = 0;
        sunder = 0;
        sunderPer = 0;
        hpLeechNum = 0;
        hpLeechPer = 0;
        arenaDamagePer = 0;

        // Table ranges are divided by 100 and scaled by a global factor; e.g. WatchRange 500 with
        // factor 1 gives 5.
        warningRange = refCard.WatchRange / 100f * Singleton<GeneralDefine>.Instance.FixWarningFactor;
        normalAttackId = refCard.BaseSkillID;
        activeSkillId = refCard.ActiveSkillID;
        specAttackId = 0;
        // Passive slots 1 to 3 feed the extra skill ids, and a missing slot gives 0; slot 0 is
        // taken by InitPassiveSkill as the special attack.
        extraSkillOne = refCard.PassiveSkillID.Count >= 2 ? refCard.PassiveSkillID[1] : 0;
        extraSkillTwo = refCard.PassiveSkillID.Count >= 3 ? refCard.PassiveSkillID[2] : 0;
        extraSkillThree = refCard.PassiveSkillID.Count >= 4 ? refCard.PassiveSkillID[3] : 0;
        combatType = refCard.CombatTypeID;

        // Both lists are cleared together so their indices stay aligned when refilled.
        skillIdList.Clear();
        skillLvList.Clear();
        RefSkillInfo baseAtkSkill = RefSkillInfo.GetRefSkillInfo(normalAttackId);
        if (baseAtkSkill != null)
        {
            // Attack range comes from the normal attack's cast distance, and warningRange is
            // raised to at least that; e.g. warning 5 and attack 8 give a warning range of 8.
            attackRange = baseAtkSkill.CastDistance / 100f * Singleton<GeneralDefine>.Instance.FixCastDisFactor;
            warningRange = Mathf.Max(warningRange, attackRange);
        }
        if (normalAttackId != 0)
        {
            skillIdList.Add(normalAttackId);
            skillLvList.Add(1);
        }
        if (specAttackId != 0)
        {
            skillIdList.Add(specAttackId);
            skillLvList.Add(1);
        }
        if (activeSkillId != 0)
        {
            skillIdList.Add(activeSkillId);
            skillLvList.Add(1);
        }

        // Passives are appended after the normal and active attacks, so those come first in
        // skillIdList.
        InitPassiveSkill();
    }

    /// <summary>
    /// InitFightProp calls this only after it has found the card row, so refCard is not null on
    /// that path.
    /// </summary>
    protected virtual void InitPassiveSkill()
    {
        RefCard refCard = RefCard.GetCardData(cardId);
        for (int i = 0; i < refCard.PassiveSkillID.Count; i++)
        {
            int skillID = refCard.PassiveSkillID[i];
            RefSkillInfo skillInfo = RefSkillInfo.GetRefSkillInfo(skillID);
            // Skill level is the card level minus the slot's start level, never below 1, and slots
            // past index 3 reuse entry 3. E.g. level 10 with start level 4 gives 6; level 2 with
            // start level 5 gives 1.
            int skillLv = Mathf.Max(level - CardInfo.skillStartLevel[Mathf.Min(i, 3)], 1);
            // A passive id with no skill table row is skipped and adds nothing to either list.
            if (skillInfo != null)
            {
                skillIdList.Add(skillID);
                skillLvList.Add(skillLv);
                // An associated skill shares the passive's level and sits right after it in both
                // lists.
                if (skillInfo.AssociatedSkillId != 0)
                {
                    skillIdList.Add(skillInfo.AssociatedSkillId);
                    skillLvList.Add(skillLv);
                }
                // 拥有子技能
                if (skillInfo.SettleType == SettleType.Mulit)
                {
                    // ExtraParameter holds sub-skill ids separated by ';'; each piece must parse
                    // as an int or int.Parse throws, and every sub-skill takes the parent's level.
                    string[] SkillIdList = skillInfo.ExtraParameter.Split(';');
                    for (int k = 0; k < SkillIdList.Length; k++)
                    {
                        int id = int.Parse(SkillIdList[k]);
                        skillIdList.Add(id);
                        skillLvList.Add(skillLv);
                    }
                }

                // The first passive slot becomes the special attack, which DoAttack classes as
                // AttackType.SpecAttack.
                if (i == 0)
                {
                    specAttackId = skillInfo.SkillId;
                }
            }
        }
    }

    protected virtual void InitAI()
    {
        ai = new BaseAI(this);
    }
    #endregion

    /// <summary>
    /// 处理AI
    /// </summary>
    void ProcessAI()
    {
        // With startAI false only the AI stops; Process still ticks skills and buffs for that
        // unit.
        if (IsDeath() || !startAI) { return; }
        if (ai != null) { ai.Process(); }
    }

    /// <summary>
    /// 统一处理逻辑
    /// </summary>
    public virtual void Process()
    {
        // A dead unit gets no AI, skill or buff ticks at all.
        if (IsDeath()) { return; }
        ProcessAI();
        // AI runs before skills and buffs on each call, so skills it starts are ticked in the same
        // call.
        skillInfoMng.Tick();
        buffMgr.Process();
    }

    /// <summary>
    /// 优先级最低处理逻辑（一帧执行一次）
    /// </summary>
    public void ProcessEveryTime()
    {
        // 指令处理
        commandMng.Tick();
        // 能量回复
        if (Time.time - lastUpdateEnergyTime >= EnergyUpdateTime)
        {
            // Resetting the timestamp to now allows at most one gain per call; e.g. a 2.5 second
            // stall still yields a single gain. The configured amount is truncated to an int.
            lastUpdateEnergyTime = Time.time;
            CurEnergy += (int)Singleton<GeneralDefine>.Instance.EnergyRecoverySecond;
        }
        // Commands and energy above run even for dead units or with AI off; only the AI step is
        // gated.
        if (IsDeath() || !startAI) { return; }
        if (ai != null) { ai.ProcessEveryTime(); }
    }

    /// <summary>
    /// 额外处理逻辑
    /// </summary>
    public void ProcessExtra()
    {
        // Runs an extra command step without the energy and AI work of ProcessEveryTime.
        commandMng.Tick();
    }

    /// <summary>
    /// 属性处理接口
    /// </summary>
    #region 生命值
    public float CurHP
    {
        get { return curHP; }
        set
        {
            // Once dead, further damage is ignored; a non-negative write still goes through, which
            // is how ReBirth restores HP.
            if (curHP <= 0 && value < 0)
            {
                return;
            }
            // Clamped to [0, maxHP]; e.g. with maxHP 500 a write of -50 stores 0 and a write of
            // 700 stores 500.
            float real_HP = Mathf.Min(maxHP, value);
            real_HP = Mathf.Max(real_HP, 0);
            // HP triggers and the HpChange message fire only on a real change; the message carries
            // HP values truncated to int.
            if (real_HP != curHP)
            {
                curHP = real_HP;
                skillInfoMng.CheckHpTrigger();
                Send.SendMsg(SendType.HpChange, new object[] { sid, (int)curHP, (int)maxHP});
            }

            // Death handling starts from here whenever the stored HP ends at 0 after a write.
            if (curHP <= 0)
            {
                DeadHandle();
            }
        }
    }

    public float BaseMaxHp
    {
        get { return baseMaxHP; }
        set
        {
            baseMaxHP = value;
            // A dead unit only stores the new base; maxHP is not recomputed until a later write
            // while alive.
            if (curHP <= 0)
            {
                return;
            }
            // A raised cap heals by the same amount, while a lowered one only caps current HP.
            // E.g. base 1000 with maxHpPer 0.2 gives 1200; with old max 1000 and HP 600, HP
            // becomes 800.
            float tempMaxHp = baseMaxHP * (1 + maxHpPer);
            if (tempMaxHp > maxHP)
            {
                curHP += (tempMaxHp - maxHP);
            }
            else
            {
                curHP = Mathf.Min(curHP, tempMaxHp);
            }
            maxHP = tempMaxHp;
            // HP is written to the field directly, so this path never calls DeadHandle.
            curHP = Mathf.Min(maxHP, curHP);
            skillInfoMng.CheckHpTrigger();
            Send.SendMsg(SendType.HpChange, new object[] { sid, (int)curHP, (int)maxHP });
        }
    }

    public float MaxHpPer
    {
        get { return maxHpPer; }
        set
        {
            maxHpPer = value;
            if (curHP <= 0)
            {
                return;
            }
            // Same recompute as BaseMaxHp: with base 1000 and maxHpPer dropping from 0.2 to 0, the
            // cap falls from 1200 to 1000 and HP 1100 becomes 1000.
            float tempMaxHp = baseMaxHP * (1 + maxHpPer);
            if (tempMaxHp > maxHP)
            {
                curHP += (tempMaxHp - maxHP);
            }
            else
            {
                curHP = Mathf.Min(curHP, tempMaxHp);
            }
            maxHP = tempMaxHp;
            curHP = Mathf.Min(maxHP, curHP);
            skillInfoMng.CheckHpTrigger();
            Send.SendMsg(SendType.HpChange, new object[] { sid, (int)curHP, (int)maxHP });
        }
    }

    /// <summary>
    /// Read-only; in this class maxHP changes only through BaseMaxHp, MaxHpPer and InitFightProp.
    /// </summary>
    public float MaxHP
    {
        get { return maxHP; }
    }
    #endregion

    #region 能量值
    public float CurEnergy
    {
        get { return curEnergy; }
        set
        {
            // While inNoReplyEnergy is set, every write is dropped, spending as well as gaining.
            if (inNoReplyEnergy) { return; }
            // Clamped to [0, MaxEnergy]; e.g. 90 plus 30 with cap 100 stores 100. EnergyChange is
            // sent only on an actual change.
            float real_Energy = Mathf.Min(MaxEnergy, value);
            real_Energy = Mathf.Max(real_Energy, 0);
            if (curEnergy != real_Energy)
            {
                curEnergy = real_Energy;
                Send.SendMsg(SendType.EnergyChange, new object[] { sid, curEnergy, maxEnergy });
            }
        }
    }

    public float MaxEnergy
    {
        get { return maxEnergy; }
        set
        {
            // curEnergy is not re-clamped here; a lowered cap takes effect on the next CurEnergy
            // write.
            maxEnergy = value;
            Send.SendMsg(SendType.EnergyChange, new object[] { sid, curEnergy, maxEnergy });
        }
    }
    #endregion

    #region 行动
    public bool InMove
    {
        get { return inMove; }
        set
        {
            // Repeated writes of the same value are ignored, so MoveStateChange is sent only on
            // transitions.
            if (inMove == value) { return; }
            inMove = value;
            Send.SendMsg(SendType.MoveStateChange, new object[] { sid, inMove });
        }
    }

    public bool InAttack
    {
        get { return inAttack; }
        set 
        {
            if (inAttack == value)
            {
                return;
            }
            inAttack = value;
            // The attack-state message also carries RefreshId alongside sid.
            Send.SendMsg(SendType.AttackStateChange, new object[] { sid, inAttack, RefreshId });
        }
    }
    #endregion

    #region 状态变化
    // 判断是否死亡
    public bool IsDeath() { return curHP <= 0; }

    public virtual Vector3 position
    {
        get
        {
            // Each shape and transform query looks the view object up by sid on every call; with
            // no view object, vectors fall back to zero, radius and height to 0, and rotation to
            // an all-zero quaternion.
            BaseObject baseObject = Singleton<ObjectViewMgr>.Instance.GetObject<BaseObject>(sid);
            return baseObject != null ? baseObject.position : new Vector3(0, 0, 0);
        }
    }

    public float radius
    {
        get
        {
            BaseObject baseObject = Singleton<ObjectViewMgr>.Instance.GetObject<BaseObject>(sid);
            return baseObject != null ? baseObject.actorView.GetRadius() : 0;
        }
    }

    public float height
    {
        get
        {
            BaseObject baseObject = Singleton<ObjectViewMgr>.Instance.GetObject<BaseObject>(sid);
            return baseObject != null ? baseObject.actorView.GetHeight() : 0;
        }
    }

    public Quaternion rotation
    {
        get
        {
            BaseObject baseObject = Singleton<ObjectViewMgr>.Instance.GetObject<BaseObject>(sid);
            return baseObject != null ? baseObject.transform.rotation : new Quaternion(0, 0, 0, 0);
        }
    }

    public Vector3 eulerAngles
    {
        get
        {
            BaseObject baseObject = Singleton<ObjectViewMgr>.Instance.GetObject<BaseObject>(sid);
            return baseObject != null ? baseObject.transform.eulerAngles : new Vector3(0, 0, 0);
        }
    }

    public Vector3 forward
    {
        get
        {
            BaseObject baseObject = Singleton<ObjectViewMgr>.Instance.GetObject<BaseObject>(sid);
            return baseObject != null ? baseObject.transform.forward : new Vector3(0, 0, 0);
        }
    }

    #endregion

    #region 创建状态
    #region 受撞
    public virtual void Injured(AttackResultInfo _attackResultInfo, bool isCheckTrigger = true, bool CheckDamageLink = true)
    {
        // The incoming value drives the would-die check and the injury energy; the figure after
        // shields and boosts is written back into the result further down.
        int value = _attackResultInfo.resultValue;
        // Dead targets take no hits and gain no energy.
        if (curHP <= 0)
        {
            return;
        }
        BaseFightObj attacker = Singleton<ObjectControlMgr>.Instance.GetObject(_attackResultInfo.attackerSid);
        // 自身回复
        if (isCheckTrigger)
        {
            // With triggers on, any hit on a live unit grants energy, including misses and
            // zero-damage hits, before any immunity test.
            CurEnergy += Singleton<GeneralDefine>.Instance.EnergyRecoveryBeAttack;
        }
        // Result-specific triggers and energy run before the damage checks, so a dodge, parry or
        // crit still counts when the damage is later absorbed.
        switch (_attackResultInfo.result)
        {
            // 躲闪
            case AttackResult.Miss:
                skillInfoMng.CheckChanceTrigger(_attackResultInfo.attackerSid, CastConditions.Dodge);
                if (isCheckTrigger)
                {
                    CurEnergy += Singleton<GeneralDefine>.Instance.EnergyRecoveryDodge;
                }
                break;
            // 暴击
            case AttackResult.Critical:
                skillInfoMng.CheckChanceTrigger(_attackResultInfo.attackerSid, CastConditions.BeCrit);
                if (attacker != null)
                {
                    // The attacker's Crit trigger and crit energy are skipped if the attacker can
                    // no longer be looked up by sid.
                    attacker.skillInfoMng.CheckChanceTrigger(_attackResultInfo.attackerSid, CastConditions.Crit);
                    if (isCheckTrigger)
                    {
                        attacker.CurEnergy += Singleton<GeneralDefine>.Instance.EnergyRecoveryCrit;
                    }
                }
                break;
            // 格挡
            case AttackResult.Parry:
                skillInfoMng.CheckChanceTrigger(_attackResultInfo.attackerSid, CastConditions.Parry);
                if (isCheckTrigger)
                {
                    CurEnergy += Singleton<GeneralDefine>.Instance.EnergyRecoveryParry;
                }
                break;
        }

        // 未受到伤害 
        if (value <= 0)
        {
            // Zero-damage results are still sent to the view unless they were misses, and stop
            // here with no HP change.
            if (_attackResultInfo.result != AttackResult.Miss)
            {
                Send.SendMsg(SendType.CmdInjury, new object[]
                    {
                        sid,
                        _attackResultInfo,
                        isCheckTrigger
                    });
            }
            return;
        }

        // 低血量触发
        if (CurHP <= value)
        {
            // This uses the raw value, so the would-die trigger can fire even when an immunity or
            // shield below then cancels the hit.
            skillInfoMng.CheckChanceTrigger(_attackResultInfo.attackerSid, CastConditions.SelfWillDead);
        }

        if (attacker != null)
        {
            // Element immunity, damage immunity and the holy shield each turn the result into
            // Immune, send it and stop before HP changes; the holy shield is removed by its own
            // check.
            if (buffMgr.CheckHasElementImmuity(attacker.elementType))
            {
                _attackResultInfo.result = AttackResult.Immune;
                Send.SendMsg(SendType.CmdInjury, new object[]
                    {
                        sid,
                        _attackResultInfo,
                        isCheckTrigger
                    });
                return;
            }
        }

        // 处于无敌状态
        if (inDamageImmunity)
        {
            _attackResultInfo.result = AttackResult.Immune;
            Send.SendMsg(SendType.CmdInjury, new object[]
                {
                    sid,
                    _attackResultInfo,
                    isCheckTrigger
                });
            return;
        }

        // 检查护盾是否抵消
        if (buffMgr.CheckAndRemoveHolyShield())
        {
            _attackResultInfo.result = AttackResult.Immune;
            Send.SendMsg(SendType.CmdInjury, new object[]
                {
                    sid,
                    _attackResultInfo,
                    isCheckTrigger
                });
            return;
        }

        // 检查护盾吸收
        int shieldValue = buffMgr.CheckShield(value);
        // CheckShield returns the damage left after shields; a non-zero absorption result turns
        // the hit into a heal of that amount and ends processing.
        float hp = buffMgr.CheckAbsorptionShield(shieldValue);
        if (hp != 0)
        {
            Heal((int)hp);
            return;
        }

        // Damage boosts and dedication apply only to damage that got past shields, and each step
        // truncates to int.
        if (shieldValue > 0)
        {
            // 增伤
            shieldValue = (int)(shieldValue * skillInfoMng.CheckDamageMore(shieldValue));
            // 奉献
            shieldValue = (int)buffMgr.CheckDedication(shieldValue, _attackResultInfo.attackerSid);
        }

        // 催眠中则打破催眠
        if (inHypnosis)
        {
            // Any hit that gets this far removes the hypnosis buff, including one reduced to 0 by
            // shields.
            buffMgr.RemoveBuff(BuffType.Hypnosis);
        }
        // The final figure replaces resultValue so CmdInjury reports the damage actually applied,
        // and it is sent before HP is lowered.
        _attackResultInfo.resultValue = shieldValue;
        Send.SendMsg(SendType.CmdInjury, new object[] 
            {
                sid,
                _attackResultInfo,
                isCheckTrigger
            });
        // 伤害链
        if (DamageLinkPer > 0 && CheckDamageLink)
        {
            // The link receives the damage after shields and boosts; passing CheckDamageLink as
            // false skips it.
            buffMgr.CheckDamageLink(sid, shieldValue, fightGroupType);
        }
        // 血量变化
        CurHP -= shieldValue;
        // A killing blow stops here: DeadHandle already ran inside the CurHP setter, and no Injury
        // trigger or injury energy follows.
        if (CurHP <= 0)
        {
            return;
        }

        // 真实伤害触发
        skillInfoMng.CheckFixHpReduce(shieldValue);
        if (isCheckTrigger)
        {
            skillInfoMng.CheckChanceTrigger(_attackResultInfo.attackerSid, CastConditions.Injury);
        }
        // 受伤能量回复
        CheckInjuryEnergyRecovery(value);
        
        // 非战斗中被打，进入战斗状态
        if (attacker == null) { return; }
        // An idle AI is pulled into battle against the attacker; self-inflicted damage does not
        // start a battle.
        if (!ai.inBattle && attacker.sid != sid)
        {
            ai.IntoBattle(attacker);
        }
    }

    /// <summary>
    /// Banks damage and turns each full EnergyRecoveryHpProportion share of MaxHP into
    /// EnergyRecoveryInjury energy, carrying the rest over. E.g. proportion 0.1 and MaxHP 1000 need
    /// 100 per step; 250 banked gives 2 steps and leaves 50.
    /// </summary>
    private void CheckInjuryEnergyRecovery(int damage)
    {
        cumulativeDamage += damage;
        float needCount = Singleton<GeneralDefine>.Instance.EnergyRecoveryHpProportion * MaxHP;
        int recoveryCount = (int)(cumulativeDamage / needCount);
        // The subtracted amount is truncated to int, so a fractional threshold such as 33.3
        // removes 33 per step and the remainder stays banked.
        cumulativeDamage -= (int)(recoveryCount * needCount);
        CurEnergy += (int)(recoveryCount * Singleton<GeneralDefine>.Instance.EnergyRecoveryInjury);
    }
    #endregion

    #region 死亡
    /// <summary>
    /// Finishes death at once: clears queued commands and every buff, stops movement, then runs the
    /// death broadcasts and dungeon check unless a self-death skill fired.
    /// </summary>
    public void FocusDeadHandle()
    {
        commandMng.Clear();
        buffMgr.ClearAllBuff();
        Send.SendMsg(SendType.CmdStopMove, new object[] { sid });
        // 自爆触发
        if (!skillInfoMng.CheckSelfDeadTrigger())
        {
            // 全局死亡触发
            foreach (var item in Singleton<ObjectControlMgr>.Instance.allObjList.Values)
            {
                // Every object in allObjList gets AnyDead, then the opponents of this unit's group
                // get EnemyDead, and last the dungeon is told of the death.
                item.skillInfoMng.CheckChanceTrigger(sid, CastConditions.AnyDead);
            }
            // 敌人死亡触发
            foreach (BaseFightObj obj in Singleton<ObjectControlMgr>.Instance.GetEnemyList(fightGroupType).Values)
            {
                obj.skillInfoMng.CheckChanceTrigger(sid, CastConditions.EnemyDead);
            }
            Singleton<DungeonMgr>.Instance.CurDungeon.CheckDie(this);
        }
        // The gold drop for defenders in normal dungeons runs whether or not the self-death
        // trigger fired.
        if (fightGroupType == FightGroupType.Defender && Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType == DungeonType.Normal)
        {
            RefCard refCard = RefCard.GetCardData(cardId);
            if(refCard == null)
            {
                return;
            }
            // Unity's int Random.Range excludes the max, so the count lies in [min, max - 1]; the
            // dungeon's gold is split by integer division, e.g. 100 over 3 drops gives 33 each.
            int dropGoldCount = UnityEngine.Random.Range(Singleton<GeneralDefine>.Instance.DropGoldRandomMin, Singleton<GeneralDefine>.Instance.DropGoldRandomMax);
            int onceGold = ((NormalDungeon)Singleton<DungeonMgr>.Instance.CurDungeon).OneFactorGold / dropGoldCount;
            // The callback goes to the coin display with the count and sends one share of gold
            // each time it is invoked.
            Action func = delegate () { Send.SendMsg(SendType.BattleGetGold, new object[] { onceGold }); };
            Send.SendMsg(SendType.ShowGoldCoin, new object[] { sid, dropGoldCount, position, func });
        }
    }

    /// <summary>
    /// Reached from the CurHP setter when HP hits 0. Casts are stopped first; a non-boss mob being
    /// knocked back or flown, in a dungeon that has not ended, queues Command.Dead in commandMng
    /// instead of finishing now, and the knock movement ahead of it in the queue runs first.
    /// </summary>
    public void DeadHandle()
    {
        if (InContinuedCast)
        {
            InContinuedCast = false;
        }
        skillInfoMng.CastStop();
        if (InKnockBack || InKnockFly)
        {
            if (!Singleton<DungeonMgr>.Instance.CurDungeon.IsEnd() && this is MobFightObj && !((MobFightObj)this).isBoss)
            {
                commandMng.Push(new Command.Dead());
                return;
            }
        }
        FocusDeadHandle();
    }
    #endregion

    #region 治疗复活
    /// <summary>
    /// Non-positive amounts are ignored; while inInjured the amount is halved by integer division,
    /// e.g. 7 becomes 3.
    /// </summary>
    public void Heal(int healValue, bool isPlayEffect = false)
    {
        // 检查负治疗
        if (healValue <= 0) { return; }
        if (inInjured)
        {
            healValue /= 2;
        }
        CurHP += healValue;
        // The message reports the requested amount, halved if applicable, not the HP actually
        // gained after clamping to maxHP.
        Send.SendMsg(SendType.CmdHeal, new object[]
            {
                sid,
                healValue,
                isPlayEffect
            });
    }

    /// <summary>
    /// Sets HP to the given amount through CurHP, clamped to maxHP; the guard there blocks only
    /// negative writes on a dead unit, so this works after death.
    /// </summary>
    public void ReBirth(int healValue)
    {
        CurHP = healValue;
        Send.SendMsg(SendType.CmdReBirth, new object[] { sid });
    }
    #endregion

    #region 攻击
    /// <summary>
    /// 实施技能攻击
    /// </summary>
    /// <param name="_target">目标</param>
    public void DoAttack(BaseFightObj _target, int skillId)
    {
        // Null targets and units that cannot attack do nothing.
        if (_target == null)
        {
            return;
        }
        // 检查可否攻击
        if (!CanAttack()) { return; }

        // 普攻需要检查普攻替代情况
        if (skillId == normalAttackId)
        {
            // A normal attack may be swapped by CheckNormalAtkTrigger. The target is picked again
            // when the replacement does not aim at enemies, or when its selection conditions
            // differ from the old skill's; in the second case an enemy-targeting replacement also
            // becomes the AI's attack target.
            RefSkillInfo oldSkill = RefSkillInfo.GetRefSkillInfo(skillId);
            skillId = skillInfoMng.CheckNormalAtkTrigger();
            if (skillId != normalAttackId)
            {
                RefSkillInfo newSkill = RefSkillInfo.GetRefSkillInfo(skillId);
                if (newSkill != null && newSkill.CastTarget != CastTarget.Enemy)
                {
                    _target = Singleton<ObjectControlMgr>.Instance.GetSkillTarget(this, newSkill);
                }
                else if (oldSkill != null && newSkill != null && oldSkill.SelectConditions != newSkill.SelectConditions)
                {
                    _target = Singleton<ObjectControlMgr>.Instance.GetSkillTarget(this, newSkill);
                    if (newSkill.CastTarget == CastTarget.Enemy)
                    {
                        ai.attackTarget = _target;
                    }
                }
            }
        }
        // 攻击类型
        AttackType type;
        // Ids are tested in this order, so an id that matches more than one slot takes the first
        // match; a replaced normal attack is classed by its new id.
        if (skillId == normalAttackId)
        {
            type = AttackType.Attack;
        }
        else if (skillId == activeSkillId)
        {
            type = AttackType.Skill;
        }
        else if (skillId == specAttackId)
        {
            type = AttackType.SpecAttack;
        }
        else
        {
            type = AttackType.PassiveSkill;
        }
        // 检查是否可释放
        if (!skillInfoMng.CanCast(skillId))
        {
            return;
        }
        // 放主动技能显示特效
        if (skillId == activeSkillId)
        {
            // The active-skill effect is shown only after CanCast passes, so a blocked cast shows
            // nothing.
            ShowActiveSkillEffect();
        }
        skillInfoMng.CastSkill(skillId, _target, type);
    }

    private void ShowActiveSkillEffect()
    {
        // In the arena, active skills from both sides use the arena camera value; elsewhere only
        // attackers' active skills show, with the normal value.
        if (Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType == DungeonType.Arena)
        {
            Send.SendMsg(SendType.CmdShowActiveSkill, new object[]
                {
                    sid,
                    Singleton<GeneralDefine>.Instance.ArenaSkillCameraChange
                });
        }
        else
        {
            if (fightGroupType != FightGroupType.Attacker)
            {
                return;
            }
            Send.SendMsg(SendType.CmdShowActiveSkill, new object[]
                {
                    sid,
                    Singleton<GeneralDefine>.Instance.NormalSkillCameraChange
                });
        }
    }

    // 检查是否可以攻击
    public bool CanAttack()
    {
        // 死亡不能攻击
        if (IsDeath()) { return false; }
        // 受控不能攻击
        if (inBeControlled) { return false; }
        // 持续施法不可攻击
        if (inContinuedCast) { return false; }
        // Silence, blinding, taunt and imprisonment do not block this check; CanMove also checks
        // imprisonment.
        return true;
    }
    #endregion

    #endregion

    #region 战斗属性
    // 当前攻击力
    public float CurAtk
    {
        get
        {
            // Percentage bonuses are additive fractions, e.g. base 200 with atkPer 0.25 gives 250.
            return baseAtk * (1 + atkPer);
        }
    }

    // 当前防御力
    public float CurDef
    {
        get
        {
            return baseDef * (1 + defPer);
        }
    }

    // 攻速
    public float AtkSpeed
    {
        get { return atkSpeed; }
        set
        {
            // Changing either attack-speed input refreshes the normal attack cooldown and sends 1
            // / CurAtkSpeed - 1 to the view.
            atkSpeed = value;
            skillInfoMng.RefreshBaseSkillCd();
            Send.SendMsg(SendType.AtkSpeedChange, new object[] { sid, 1 / CurAtkSpeed - 1});
        }
    }

    public float AtkSpeedDown
    {
        get { return atkSpeedDown; }
        set
        {
            atkSpeedDown = value;
            skillInfoMng.RefreshBaseSkillCd();
            Send.SendMsg(SendType.AtkSpeedChange, new object[] { sid, 1 / CurAtkSpeed - 1 });
        }
    }

    // 当前攻速
    public float CurAtkSpeed
    {
        // Works out to (1 - AtkSpeedDown) / (1 + AtkSpeed), clamped to the configured factor
        // range. E.g. AtkSpeed 0.25 and AtkSpeedDown 0.1 give 0.8 * 0.9 = 0.72, so the view
        // receives 1 / 0.72 - 1, about 0.39.
        get
        {
            // CD
            float cd = (1 - AtkSpeed / (1 + AtkSpeed)) * (1 - AtkSpeedDown);
            cd = Mathf.Max(cd, Singleton<GeneralDefine>.Instance.MinAtkSpeedFactor);
            cd = Mathf.Min(cd, Singleton<GeneralDefine>.Instance.MaxAtkSpeedFactor);
            return cd;
        }
    }

    // 速度
    public float Speed
    {
        get { return speed; }
        set
        {
            // Either speed input sends the recomputed CurSpeed; e.g. speed 300 with speedPer -0.5
            // gives 150, truncated to int.
            speed = value;
            Send.SendMsg(SendType.SpeedChange, new object[] { sid, CurSpeed });
        }
    }

    public float SpeedPer
    {
        get { return speedPer; }
        set
        {
            speedPer = value;
            Send.SendMsg(SendType.SpeedChange, new object[] { sid, CurSpeed });
        }
    }

    public int CurSpeed 
    {
        get 
        {
            return (int)(speed * (1 + speedPer));
        }
    }

    #region 受控状态
    // 处在受控状态
    public bool InBeControlled
    {
        get { return inBeControlled; }
        set
        {
            // 失去控制，停止持续施法
            if (value && InContinuedCast)
            {
                InContinuedCast = false;
            }
            // Release is refused while buffMgr still reports an active control, so clearing one
            // control buff does not free a unit held by another.
            if (!value)
            {
                if (buffMgr.IsCurBeControlled()) { return; }
            }
            inBeControlled = value;

            // Both gaining and losing control stop the current cast and clear queued commands,
            // then broadcast the new state.
            skillInfoMng.CastStop();
            commandMng.Clear();
            Send.SendMsg(SendType.CmdBeControlled, new object[] { sid, inBeControlled });
        }
    }

    // 处在持续施法状态
    public bool InContinuedCast
    {
        get { return inContinuedCast; }
        set
        {
            inContinuedCast = value;
        }
    }


    // 处在击倒状态
    public bool InKnockDown
    {
        get { return inKnockDown; }
        set
        {
            inKnockDown = value;
            // Knock-down, pull, knock-back, knock-fly, charm, fear and hypnosis all route through
            // InBeControlled, so setting or clearing each one stops casts and commands unless the
            // release is refused.
            InBeControlled = value;
            // Only knock-down also sends its own message, and it carries the raw flag rather than
            // the resulting control state.
            Send.SendMsg(SendType.CmdKnockDown, new object[] { sid, value});
        }
    }

    // 处在定身状态
    public bool InPull
    {
        get { return inPull; }
        set
        {
            inPull = value;
            InBeControlled = value;
        }

    }

    // 处在击退状态
    public bool InKnockBack
    {
        get { return inKnockBack; }
        set
        {
            inKnockBack = value;
            InBeControlled = value;
        }

    }

    // 处在击飞状态
    public bool InKnockFly
    {
        get { return inKnockFly; }
        set
        {
            inKnockFly = value;
            InBeControlled = value;
        }

    }

    // 处在沉默状态
    public bool InSilence
    {
        get { return inSilence; }
        set
        {
            inSilence = value;
            Send.SendMsg(SendType.CmdBeSilence, new object[] { sid, value });
            // Silence interrupts only continued casting and an active-skill cast; the control
            // message reuses CmdBeControlled with the silence flag.
            if (inSilence)
            {
                if (InContinuedCast)
                {
                    InContinuedCast = false;
                }
                // 如果正在施放主动技能，则停止并返回待机
                if (skillInfoMng.castSkillId == activeSkillId)
                {
                    skillInfoMng.CastStop();
                    commandMng.Clear();
                    Send.SendMsg(SendType.CmdBeControlled, new object[] { sid, inSilence });
                    Send.SendMsg(SendType.CmdCastToIdle, new object[] { sid });
                }
            }
        }
    }

    // 处在缚足状态
    public bool InImprisonment
    {
        get { return inImprisonment; }
        set
        {
            // Stop-move is sent on both setting and clearing; imprisonment leaves inBeControlled
            // alone, and CanMove reads the flag directly.
            Send.SendMsg(SendType.CmdStopMove, new object[] { sid});
            inImprisonment = value;
        }

    }

    // 处在魅惑状态
    public bool InCharm
    {
        get { return inCharm; }
        set
        {
            inCharm = value;
            InBeControlled = value; 
        }
    }

    // 处在嘲讽状态
    public bool InTaunt
    {
        get { return inTaunt; }
        set
        {
            // Taunt and blinding only store their flags here; no control change or message
            // follows.
            inTaunt = value;
        }
    }

    // 处在恐惧状态
    public bool InFear
    {
        get { return inFear; }
        set
        {
            inFear = value;
            InBeControlled = value; 
        }
    }

    // 处在致盲状态
    public bool InBlinding
    {
        get { return inBlinding; }
        set
        {
            inBlinding = value;
        }

    }

    // 处在催眠状态
    public bool InHypnosis
    {
        get { return inHypnosis; }
        set
        {
            inHypnosis = value;
            InBeControlled = value;
        }

    }

    // 处在无能量回复状态
    public bool InNoReplyEnergy
    {
        get { return inNoReplyEnergy; }
        set
        {
            // This flag gates the CurEnergy setter.
            inNoReplyEnergy = value;
        }

    }
    #endregion
    #endregion

    #region 数值倍率

    public float DamageLinkPer
    {
        get { return damageLinkPer; }
        set 
        {
            damageLinkPer = value;
        }
    }

    #endregion

    #region 伤害倍率
    /// <summary>
    /// 真实伤害倍率
    /// </summary>
    public float DefensePer
    {
        get { return defensePer; }
        set
        {
            defensePer = value;
            // Floored at GeneralDefine.MinDefensePer, e.g. a write of -0.5 with a floor of -0.3
            // stores -0.3.
            defensePer = Mathf.Max(defensePer, Singleton<GeneralDefine>.Instance.MinDefensePer);
        }
    }
    #endregion

    #region 检查状态
    public bool CanMove()
    {
        // Movement is blocked by death, control, imprisonment or continued casting.
        if (this.IsDeath()) { return false; }
        if (inBeControlled) { return false; }
        if (inImprisonment) { return false; }
        if (inContinuedCast) { return false; }
        return true;
    }

    #endregion

    public float GetAttributeValue(AttributeType _type)
    {
        switch (_type)
        {
            case AttributeType.MaxHp:
                return MaxHP;
            case AttributeType.CurHp:
                return CurHP;
            case AttributeType.CurHpPer:
                // Current HP as a fraction of max, e.g. 300 of 1200 gives 0.25.
                return CurHP / MaxHP;
            case AttributeType.Energy:
                return CurEnergy;
            case AttributeType.Attack:
                return CurAtk;
            case AttributeType.Defend:
                return CurDef;
        }
        // Any other attribute type logs an error and reads as 0.
        Debug.LogError("尚未定义的类型：" + _type);
        return 0;
    }
}
