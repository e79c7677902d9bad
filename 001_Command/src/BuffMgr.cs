/*
 * Keeps the buffs on one fighter and answers combat queries about them. AddBuff passes a new buff
 * through an immunity roll, purify handling, refresh of a same-id buff and coverage exclusion
 * before appending a BuffObj, and Process drops expired buffs each tick. Damage code calls the
 * holy-shield, shield, dedication, absorption and damage-link checks, some of which push damage
 * onto other fighters through Injured. The public typed lists are read and trimmed here but never
 * filled by this class, and every removal goes through RemoveBuff(BuffObj), which calls OnDelete.
 */
using System.Collections.Generic;
using UnityEngine;

public class BuffMgr
{
    /// <summary>
    /// Holy shields block whole hits, and remainNum counts the hits left; shieldList entries
    /// instead use remainNum as the damage they can still absorb.
    /// </summary>
    public List<BuffObj> holyShieldList = new List<BuffObj>();
    public List<BuffObj> shieldList = new List<BuffObj>();

    public List<BuffObj> immuneList = new List<BuffObj>();

    public List<BuffObj> elementImmuityList = new List<BuffObj>();

    public List<BuffObj> dedicationList = new List<BuffObj>();

    /// <summary>
    /// Every active buff; refresh, coverage, purify, expiry and the type and mark queries all scan
    /// this list.
    /// </summary>
    List<BuffObj> buffList = new List<BuffObj>();

    /// <summary>
    /// Buff types that make IsCurBeControlled report the fighter as crowd-controlled.
    /// </summary>
    List<BuffType> beControlledTypeList = new List<BuffType>();

    public BuffMgr()
    {
        beControlledTypeList.Clear();
        beControlledTypeList.Add(BuffType.Vertigo);
        beControlledTypeList.Add(BuffType.Petrified);
        beControlledTypeList.Add(BuffType.Frozen);
        beControlledTypeList.Add(BuffType.KnockDown);
        beControlledTypeList.Add(BuffType.KnockBack);
        beControlledTypeList.Add(BuffType.Pull);
        beControlledTypeList.Add(BuffType.KnockFly);
        beControlledTypeList.Add(BuffType.Charm);
        beControlledTypeList.Add(BuffType.Fear);
        beControlledTypeList.Add(BuffType.Vertigo);
        beControlledTypeList.Add(BuffType.Hypnosis);
    }
    /// <summary>
    /// Order matters: immunity is rolled first, so an immune target never triggers purify or
    /// refresh, and purify buffs act at once and are never stored.
    /// </summary>
    public void AddBuff(int castSid, int targetSid, int _buffId, int _buffLevel, int layers = 1, bool checkLayers = false)
    {
        RefBuffInfo refInfo = RefBuffInfo.GetRefBuffInfo(_buffId);
        if (refInfo == null)
        {
            return;
        }
        //判断是否免疫
        if (CheckHasImmune(refInfo))
        {
            // The blocked buff is still reported as an Immune result of 0 through a CmdInjury
            // message; a missing target gives beAttackSid -1.
            BaseFightObj beAttackMgr = Singleton<ObjectControlMgr>.Instance.GetObject(targetSid);
            AttackResultInfo attackInfo = new AttackResultInfo();
            attackInfo.result = AttackResult.Immune;
            attackInfo.resultValue = 0;
            attackInfo.attackerSid = castSid;
            attackInfo.beAttackSid = beAttackMgr == null ? -1 : beAttackMgr.sid;
            Send.SendMsg(SendType.CmdInjury, targetSid, attackInfo, false);
            return;
        }
        //净化型
        if (refInfo.BuffType == BuffType.Purify)
        {
            PurifyHandle(refInfo);
            return;
        }

        // A buff with the same id is refreshed in place rather than stacked, and the call ends
        // there.
        foreach (BuffObj buffObj in buffList)
        {
            if (buffObj == null)
            {
                continue;
            }
            //id一样就刷新
            if (buffObj.refBuffInfo.BuffId == _buffId)
            {
                //悔恨的特殊处理
                if (buffObj.refBuffInfo.BuffType == BuffType.Dedication)
                {
                    //必须是同一个 才能刷新
                    bool findSame = false;
                    // A Dedication buff refreshes only if dedicationList holds one from this same
                    // caster; otherwise the scan continues and, with no other match, a new buff is
                    // added, so each caster keeps its own.
                    for (int i = 0; i < dedicationList.Count; i++)
                    {
                        BuffObj tempObj = dedicationList[i];
                        if (tempObj.GetCasterSid() == castSid)
                        {
                            findSame = true;
                        }
                    }
                    if (!findSame)
                    {
                        continue;
                    }
                }

                // With checkLayers the layer count is passed to RefreshDurationTime; otherwise
                // only the duration is refreshed.
                if (checkLayers)
                {
                    //这里要根据情况判断层数，以伤害为主
                    buffObj.RefreshDurationTime(layers);
                }
                else
                {
                    buffObj.RefreshDurationTime();
                }
                return;
            }
        }

        //排他，如果存在 先处理
        if (refInfo.CoverageType != CoverageType.None)
        {
            // The first buff met with the same CoverageType decides: an equal or higher new
            // CoverageValue replaces it, a lower one drops the new buff. Example: new 3 against
            // existing 2 removes the old one; new 1 against 2 returns without adding.
            foreach (BuffObj buffObj in buffList)
            {
                if (buffObj == null)
                {
                    continue;
                }
                //判断类型一样
                if (refInfo.CoverageType != buffObj.refBuffInfo.CoverageType)
                {
                    continue;
                }
                //判断覆盖性
                if (refInfo.CoverageValue >= buffObj.refBuffInfo.CoverageValue)
                {
                    RemoveBuff(buffObj);
                    // Breaking right after RemoveBuff leaves the foreach before it can step over
                    // the changed list.
                    break;
                }
                else
                {
                    return;
                }
            }
        }

        BuffObj buff = new BuffObj(castSid, targetSid, refInfo, layers, _buffLevel);

        buffList.Add(buff);
    }

    public void RemoveBuff(int buffId)
    {
        // Only the first buff with this id is removed; break ends the loop right after the list
        // changes.
        foreach (BuffObj buffObj in buffList)
        {
            if (buffObj.refBuffInfo.BuffId == buffId)
            {
                RemoveBuff(buffObj);
                break;
            }
        }
    }
    /// <summary>
    /// CheckSkill is passed through to OnDelete; ClearAllBuff passes false, every other caller
    /// keeps the default true.
    /// </summary>
    void RemoveBuff(BuffObj obj, bool CheckSkill = true)
    {
        buffList.Remove(obj);
        obj.OnDelete(CheckSkill);

    }
    
    /// <summary>
    /// buff是否能被控住，用来控制ai
    /// </summary>
    /// <returns></returns>
    public bool IsCurBeControlled()
    {
        // Returns true as soon as any buff's type is found in beControlledTypeList.
        foreach (BuffObj buffObj in buffList)
        {
            foreach (BuffType type in beControlledTypeList)
            {
                if (type == buffObj.refBuffInfo.BuffType)
                {
                    return true;
                }
            }
        }

        return false;
    }
    /// <summary>
    /// 移除某buff
    /// </summary>
    /// <param name="_buffType"></param>
    public void RemoveBuff(BuffType _buffType)
    {
        foreach (BuffObj buffObj in buffList)
        {
            if (buffObj.refBuffInfo.BuffType == _buffType)
            {
                RemoveBuff(buffObj);
                break;
            }
        }
    }
    public void ClearAllBuff()
    {
        int count = buffList.Count;
        // Walks backwards because each RemoveBuff shrinks buffList.
        for (int i = count - 1; i >= 0; i--)
        {
            BuffObj buffObj = buffList[i];
            RemoveBuff(buffObj, false);
        }
    }
    /// <summary>
    /// 是否中了某种mark·印记
    /// </summary>
    /// <param name="markType"></param>
    /// <returns></returns>
    public bool HasMark(MarkType markType)
    {
        foreach (BuffObj buffObj in buffList)
        {
            if (buffObj.refBuffInfo.MarkType == markType)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// 是否有吸收盾 有的话计算吸收盾吸收的伤害
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public float CheckAbsorptionShield(float value)
    {
        //遍历buff 计算吸收盾吸收的伤害
        for (int i = buffList.Count, it = 0; it < i; it++)
        {
            // Only the first AbsorptionShield counts: proportion in ten-thousandths plus a fixed
            // amount. Example: value 1000, proportion 2500, fixed 50 gives 1000*2500/10000+50 =
            // 300. Returns 0 with no such buff.
            BuffObj buffObj = buffList[it];
            if (buffObj.refBuffInfo.BuffType == BuffType.AbsorptionShield)
            {
                return value * buffObj.refBuffInfo.GetProportion(buffObj.buffLevel) / 10000 + buffObj.refBuffInfo.GetFixedValue(buffObj.buffLevel);
            }
        }
        return 0;
    }

    /// <summary>
    /// 净化型 前提：对于等于等级的相同type（mix除外）效果生效
    /// </summary>
    /// <param name="refBuffInfo"></param>
    void PurifyHandle(RefBuffInfo refBuffInfo)
    {
        int count = buffList.Count;
        int curCount = 0;
        // Backward walk so removals do not shift entries still to be visited.
        for (int i = count - 1; i >= 0; i--)
        {
            BuffObj obj = buffList[i];
            if (obj == null)
            {
                buffList.Remove(obj);
            }
            //自己等级大于等于buff等级
            if (refBuffInfo.BuffLevel >= obj.refBuffInfo.BuffLevel)
            {
                // A buff is purged when the purify level is at least its level and the purify is
                // Mix or has the same effect type.
                if (refBuffInfo.EffectType == EffectType.Mix || refBuffInfo.EffectType == obj.refBuffInfo.EffectType)
                {
                    // The fixed value, read at each target buff's level, caps how many are
                    // removed, with 0 meaning no cap; fixed 2 removes at most two buffs.
                    if (refBuffInfo.GetFixedValue(obj.buffLevel) == 0 || (curCount < refBuffInfo.GetFixedValue(obj.buffLevel)))
                    {
                        RemoveBuff(obj);
                        curCount += 1;
                    }
                }
            }
        }
    }

    bool CheckHasImmune(RefBuffInfo buffInfo)
    {
        //找免疫的列表
        foreach (BuffObj buffObj in immuneList)
        {
            //免疫对象
            foreach (BuffType type in buffObj.refBuffInfo.ImmuneList)
            {
                if (type == buffInfo.BuffType)
                {
                    //类型不一样才按概率免疫，mix无视类型
                    if (buffObj.refBuffInfo.EffectType == EffectType.Mix || buffObj.refBuffInfo.EffectType != buffInfo.EffectType)
                    {
                        // Random.value is compared with proportion/10000, so a proportion of 5000
                        // blocks about half the time.
                        if (Random.value <= buffObj.refBuffInfo.GetProportion(buffObj.buffLevel) / 10000f)
                        {
                            return true;
                        }
                    }
                }
            }
            //免疫mark
            foreach (MarkType mark in buffObj.refBuffInfo.ImmuneMarkList)
            {
                if (mark == buffInfo.MarkType)
                {
                    //类型不一样才按概率免疫，mix无视类型
                    if (buffObj.refBuffInfo.EffectType == EffectType.Mix || buffObj.refBuffInfo.EffectType != buffInfo.EffectType)
                    {
                        if (Random.value <= buffObj.refBuffInfo.GetProportion(buffObj.buffLevel) / 10000f)
                        {
                            return true;
                        }
                    }
                }
            }
        }

        return false;
    }
    /// <summary>
    /// 是否有元素免疫 type是spell解锁的不同类型 
    /// </summary>
    /// <param name="_type"></param>
    /// <returns></returns>
    public bool CheckHasElementImmuity(ElementType _type)
    {
        // True when any element-immunity buff names this element type.
        foreach (BuffObj buffObj in elementImmuityList)
        {
            if (buffObj.refBuffInfo.ElementType == _type)
            {
                return true;
            }
        }
        return false;
    }

    public float CheckDedication(float _damageValue, int _atkSid)
    {
        if (dedicationList.Count == 0)
        {
            return _damageValue;
        }
        // Entries whose caster is gone or dead are purged before damage is shared out.
        RemoveUnuseDedication();
        float left = _damageValue;

        //这个列表可能会因为伤害而增减，所以这里做备份
        List<BuffObj> tempList = new List<BuffObj>(dedicationList);
        for (int i = 0; i < tempList.Count; i++)
        {
            BuffObj obj = tempList[i];
            if (obj == null)
            {
                continue;
            }
            //到时候他会从dedicationList移除
            BaseFightObj casterObj = Singleton<ObjectControlMgr>.Instance.GetObject(obj.GetCasterSid());
            if (casterObj == null || casterObj.IsDeath())
            {
                continue;
            }
            // Each live caster takes its proportion of the original damage, not of what remains.
            // Example: 1000 damage and two casters at 3000 each: each takes 300 and the holder
            // keeps 400.
            float danDan = _damageValue * obj.refBuffInfo.GetProportion(obj.buffLevel) / 10000f;
            AttackResultInfo attackInfo = new AttackResultInfo();
            attackInfo.attackerSid = _atkSid;
            attackInfo.result = AttackResult.Normal;
            // The caster is hit with the share truncated to int, while left subtracts the
            // unrounded share.
            attackInfo.resultValue = (int)danDan;
            attackInfo.beAttackSid = casterObj.cardId;
            casterObj.Injured(attackInfo, false, false);
            left -= danDan;

        }

        // Floored at 0 so shares summing above the damage never return a negative value.
        return Mathf.Max(left, 0);
    }
    void RemoveUnuseDedication()
    {
        // Iterates a copy so the loop is not disturbed if removing a buff changes dedicationList.
        List<BuffObj> tempList = new List<BuffObj>(dedicationList);
        for (int i = 0; i < tempList.Count; i++)
        {
            BuffObj obj = tempList[i];
            if (obj == null)
            {
                continue;
            }
            BaseFightObj baseFightObj = Singleton<ObjectControlMgr>.Instance.GetObject(obj.GetCasterSid());
            if (baseFightObj == null || baseFightObj.IsDeath())
            {
                RemoveBuff(obj);
            }
        }
    }

    
    /// <summary>
    /// 是否抵挡并使用圣盾
    /// </summary>
    public bool CheckAndRemoveHolyShield()
    {
        // Each call spends one charge from the first shield with charges left and reports the hit
        // blocked; the shield is removed at zero and the method returns at once. Shields already
        // at 0 are skipped, not removed.
        foreach (BuffObj buffObj in holyShieldList)
        {
            if (buffObj.remainNum > 0)
            {
                --buffObj.remainNum;
                if (buffObj.remainNum <= 0)
                {
                    holyShieldList.Remove(buffObj);
                    RemoveBuff(buffObj);
                }
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 护盾 返回值:护盾吸收后剩余的伤害
    /// </summary>
    /// <returns></returns>
    public int CheckShield(int totalDamage)
    {
        //可能会影响shield列表的值比如付费型护盾，那样里面的循环执行会出错 ，所以先备份一下
        List<BuffObj> tempShieldList = new List<BuffObj>(shieldList);
        // Shields drain in list order. Example: 500 damage against shields of 300 and 400: the
        // first absorbs 300 and is removed, the second absorbs 200 and keeps 200, and 0 is
        // returned.
        foreach (BuffObj buffObj in tempShieldList)
        {
            if (buffObj.remainNum > 0)
            {
                int yiXi = 0;
                if (totalDamage >= buffObj.remainNum)
                {
                    yiXi = buffObj.remainNum;
                    //受伤值减少
                    totalDamage -= buffObj.remainNum;
                    buffObj.remainNum = 0;
                    shieldList.Remove(buffObj);
                    RemoveBuff(buffObj);
                }
                else
                {
                    buffObj.remainNum = buffObj.remainNum - totalDamage;
                    yiXi = totalDamage;
                    totalDamage = 0;
                }
                //这区分是付费型还是吸收型
                if (buffObj.refBuffInfo.BuffType == BuffType.PayShield)
                {
                    // For PayShield the caster is charged the absorbed amount minus its extra
                    // proportion: 200 absorbed with extra 2500 charges the caster 150.
                    yiXi = (int)(yiXi - (float)yiXi * buffObj.refBuffInfo.GetExtraProportion(buffObj.buffLevel) / 10000f);
                    BaseFightObj casterObj = Singleton<ObjectControlMgr>.Instance.GetObject(buffObj.GetCasterSid());
                    if (casterObj != null && !casterObj.IsDeath())
                    {
                        AttackResultInfo attackInfo = new AttackResultInfo();
                        attackInfo.result = AttackResult.Normal;
                        attackInfo.resultValue = yiXi;
                        casterObj.Injured(attackInfo, false, true);
                    }

                }
            }
            else
            {
                // Shields found already empty are cleaned out here.
                shieldList.Remove(buffObj);

                RemoveBuff(buffObj);
            }
        }

        return totalDamage;
    }

    public void Process()
    {
        int count = buffList.Count;
        // Backward loop so removing expired buffs does not skip any.
        for (int i = count - 1; i >= 0; i--)
        {
            BuffObj buffObj = buffList[i];
            if (buffObj == null)
            {
                buffList.Remove(buffObj);
            }
            if (buffObj.IsOver())
            {
                RemoveBuff(buffObj);
            }
        }
    }

    /// <summary>
    /// 计算伤害链
    /// </summary>
    /// <param name="injurySid"></param>
    /// <param name="damageValue"></param>
    /// <param name="fightGroupType"></param>
    public void CheckDamageLink(float injurySid, float damageValue, FightGroupType fightGroupType)
    {
        // Copies the fighters of the side named by fightGroupType.
        List<BaseFightObj> list = null;
        if (fightGroupType == FightGroupType.Attacker)
        {
            list = new List<BaseFightObj>(Singleton<ObjectControlMgr>.Instance.attackObjList.Values);
        }
        else
        {
            list = new List<BaseFightObj>(Singleton<ObjectControlMgr>.Instance.defendObjList.Values);
        }
        int casterSid = 0;
        // casterSid ends as the caster of the last DamageLink buff in buffList; 0 means none and
        // aborts with an error log.
        foreach (BuffObj ite in buffList)
        {
            if (ite == null) continue;
            //先找到最开始的伤害链条释放者。
            if (ite.refBuffInfo.BuffType == BuffType.DamageLink)
            {
                casterSid = ite.GetCasterSid();
            }
        }
        if (casterSid == 0)
        {
            Debug.LogError("找不到释放者");
            return;
        }
        int count = list.Count;
        for (int i = 0; i < count; ++i)
        {
            BaseFightObj fightObj = list[i];
            if (fightObj == null)
            {
                continue;
            }
            if (fightObj.IsDeath())
            {
                continue;
            }
            if (fightObj.DamageLinkPer == 0)
            {
                continue;
            }
            if(fightObj.sid == injurySid)
            {
                continue;
            }
            // DamageLinkPer works as a fraction: 200 damage at 0.25 deals 50 to this fighter,
            // credited to the link caster; shares that truncate to 0 are skipped.
            float _tempDamageValue = damageValue * fightObj.DamageLinkPer;
            if (((int)_tempDamageValue) == 0)
            {
                continue;
            }
            AttackResultInfo attackInfo = new AttackResultInfo();
            attackInfo.attackerSid = casterSid;
            attackInfo.resultValue = (int)_tempDamageValue;
            attackInfo.result = AttackResult.Normal;
            attackInfo.elementResult = ElementResult.None;
            fightObj.Injured(attackInfo, false);
        }
    }
}
