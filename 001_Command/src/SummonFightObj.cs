/*
 * A fighter created by an owner's skill that dies when its lifetime runs out. Its settle type
 * picks one of two stat paths. A Summon grows its card's stats by level and gets passives, while
 * any other type becomes a dummy whose stats are a share of the owner's. Its level comes from the
 * owner when the skill is the owner's active skill, otherwise from the skill level.
 */
using UnityEngine;
public class SummonFightObj : PlayerFightObj
{
    public BaseFightObj owenerObj;                          //作用对象
    private RefSkillInfo refSkillInfo;
    private int skillLv;

    private float curTime;                                  //当前存活时间
    private float lifeTime;                                 //存活时间

    public SummonFightObj(BaseFightObj owener, RefSkillInfo _refSkillInfo, int _skillLv)
        : base()
    {
        owenerObj = owener;
        refSkillInfo = _refSkillInfo;
        skillLv = _skillLv;
        curTime = 0;
        // ExtraParameter is in ten-thousandths of the unit that BaseDungeon.Interval adds each
        // Process; e.g. 50000 gives lifeTime 5.
        lifeTime = int.Parse(refSkillInfo.ExtraParameter) / 10000.0f;
        roleType = (refSkillInfo.SettleType == SettleType.Summon) ? RoleType.Summon : RoleType.DummyObj;
    }

    protected override void InitFightProp()
    {
        base.InitFightProp();
        // The level is set here, before the growth values below are multiplied by it.
        level = GetSummonlv();
        if (refSkillInfo.SettleType == SettleType.Summon)
        {
            RefCard tmpData = RefCard.GetCardData(cardId);
            if (tmpData == null)
            {
                Debug.LogError("错误的cardId：" + cardId);
                return;
            }
            // Per-level growth adds on top of the base values; e.g. GrowAttack 12 at level 10 adds
            // 120 attack.
            baseAtk += tmpData.GrowAttack * level;
            baseDef += tmpData.GrowDefense * level;
            baseMaxHP += tmpData.GrowMaxHp * level;
            maxHP = baseMaxHP * (1.0f + maxHpPer); //^_^允许有加成收到移除BUFF引用导致的精度问题
            curHP = maxHP;
        }
        else
        {
            // prop is the owner's share in ten-thousandths; e.g. 5000 copies half of each owner
            // stat, and max HP is kept at least 1.
            float prop = refSkillInfo.GetExtraDamagePer(skillLv) / 10000.0f;
            baseAtk = prop * owenerObj.baseAtk;
            atkPer = prop * owenerObj.atkPer;
            baseDef = prop * owenerObj.baseDef;
            defPer = prop * owenerObj.defPer;
            baseMaxHP = Mathf.Max(1, prop * owenerObj.baseMaxHP);
            maxHpPer = prop * owenerObj.maxHpPer;
            maxHP = baseMaxHP * (1.0f + maxHpPer); 
            curHP = maxHP;
            critLevel = prop * owenerObj.critLevel;
            critRate = prop * owenerObj.critRate;
            critResistLevel = prop * owenerObj.critResistLevel;
            critResistRate = prop * owenerObj.critResistRate;
            doDgeLevel = prop * owenerObj.doDgeLevel; 
            doDge = prop * owenerObj.doDge;
            percisionLevel = prop * owenerObj.percisionLevel;
            percision = prop * owenerObj.percision;
            parryLevel = prop * owenerObj.parryLevel;
            parry = prop * owenerObj.parry;
            breakParryLevel = prop * owenerObj.breakParryLevel;
            breakParry = prop * owenerObj.breakParry;
            critDamage += prop * owenerObj.critDamage;
            atkSpeed += prop * owenerObj.atkSpeed;
            hpLeechPer += prop * owenerObj.hpLeechPer;
            damagePer += prop * owenerObj.damagePer;
            DefensePer += prop * owenerObj.DefensePer;
        }
    }

    public void AttributeAdd(float valueRate)
    {
        baseAtk += valueRate * owenerObj.baseAtk;
        atkPer += valueRate * owenerObj.atkPer;

        baseDef += valueRate * owenerObj.baseDef;
        defPer += valueRate * owenerObj.defPer;

        // Each call adds at least 1 base max HP. Max HP is recomputed and only the increase is
        // added to curHP.
        baseMaxHP += Mathf.Max(1, valueRate * owenerObj.baseMaxHP);
        maxHpPer += valueRate * owenerObj.maxHpPer;

        float newMaxHP = baseMaxHP * (1.0f + maxHpPer);
        // For example, maxHP rising from 1000 to 1200 moves curHP from 400 to 600, so the damage
        // already taken stays the same.
        curHP += newMaxHP - maxHP;
        maxHP = newMaxHP;
    }

    protected override void InitPassiveSkill()
    {
        // Dummies get no passive skills.
        if (roleType == RoleType.Summon)        //对召唤来的还要处理被动
        {
            level = GetSummonlv();
            base.InitPassiveSkill();
        }
        else
        {
            return;
        }
    }

    public override void Process()
    {
        base.Process();
        if (IsDeath())
        {
            return;
        }
        // The timer only advances while the summon is alive; once it reaches lifeTime, HP is set
        // to 0.
        curTime += BaseDungeon.Interval;
        if (curTime >= lifeTime)
        {
            CurHP = 0;
        }
    }

    private int GetSummonlv()
    {
        if (refSkillInfo.SkillId == owenerObj.activeSkillId)
        {
            return owenerObj.level;
        }
        return skillLv;
    }
}
