/*
 * Runs a fighter's skills in combat: it builds runtime state for each skill from the caster's
 * parallel id and level lists, then works out readiness from cooldown, battle-entry delay and
 * energy on each Tick. A cast runs from CastSkill or CastSkillInPos to CastSuccess, which delivers
 * hits in one of three ways: instantly, as a projectile (via a CreatBullet message with callbacks)
 * or as a charge. Hits are settled through OnceCheckHit, and coroutines repeat it for multi-hit
 * skills. Shared state includes skillActualInfoList, castSkillId, curSkillInfo and inUntimeCheck,
 * which link the two-step flows. Table percentages and chances are scaled by dividing by 10000, so
 * 2500 means 0.25.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using System;
using System.Linq;

/// <summary>
/// One instance belongs to one fighter. The caster is fixed at construction, and every calculation
/// reads that fighter's live stats at call time.
/// </summary>
public class SkillInfoMng
{
    /// <summary>
    /// Runtime state keyed by skill id. AddOneSkill refuses duplicate ids, so each id has exactly
    /// one entry, with the level from its first add.
    /// </summary>
    public Dictionary<int, SkillActualInfo> skillActualInfoList = new Dictionary<int, SkillActualInfo>();
    /// <summary>
    /// Holds the skill whose hits are driven from outside. CastSuccess sets it for projectile
    /// skills, and the hit coroutines set it when SettleInterval is -1. MultiCheckHit reads it and
    /// does nothing while it is null.
    /// </summary>
    public SkillActualInfo curSkillInfo;
    /// <summary>
    /// Id of a cast waiting for CastSuccess() to resolve it. The value 0 means none. CastSkill and
    /// CastSkillInPos set it, and CastEnd and CastStop clear it.
    /// </summary>
    public int castSkillId;
    private BaseFightObj caster;
    /// <summary>
    /// True while a charge skill (MoveActor 1) is running. It blocks a second charge, it keeps the
    /// StartUntimeCheckHit loop alive, and the StopUntimeCheckHit callback clears it.
    /// </summary>
    public bool inUntimeCheck = false;

    /// <summary>
    /// Pairs caster.skillIdList[i] with caster.skillLvList[i], so the level list must be at least
    /// as long as the id list. Birth buffs are not applied here; CreatBrithBuff and AddBirthBuff do
    /// that.
    /// </summary>
    public SkillInfoMng(BaseFightObj _actor)
    {
        caster = _actor;
        for (int i = 0, len = caster.skillIdList.Count; i < len; i++)
        {
            int skillId = caster.skillIdList[i];
            int lv = caster.skillLvList[i];
            AddOneSkill(skillId, lv);
        }
        // Must run after the loop, because it only sets cooldowns for entries that already exist
        // in the dictionary.
        RefreshBaseSkillCd();
    }  

    /// <summary>
    /// Ids with no table row are ignored without a log. A duplicate id is logged and ignored, so
    /// its first level stays. Skills with no energy cost start castable. All others wait until
    /// RefreshCanCast finds their cooldown and energy satisfied.
    /// </summary>
    public void AddOneSkill(int skillId, int lv)
    {
        RefSkillInfo refSkillInfo = RefSkillInfo.GetRefSkillInfo(skillId);
        if (refSkillInfo == null) return;
        if (skillActualInfoList.ContainsKey(skillId))
        {
            Debug.LogError("重复的技能id:" + skillId);
            return;
        }
        SkillActualInfo skillActualInfo = new SkillActualInfo(refSkillInfo, lv);
        if (refSkillInfo.RageCost == 0)
        {
            skillActualInfo.CanCast = true;
        }
        skillActualInfoList.Add(skillId, skillActualInfo);
    }

    /// <summary>
    /// Applies on-birth buffs for one already-added Birth skill to the caster. The buff level comes
    /// from the lv argument, while the chance lists are looked up with the level stored on the
    /// entry. Skills with any other cast condition, and ids not in the dictionary, are skipped.
    /// </summary>
    public void CreatBrithBuff(int skillId, int lv,bool isBirth = false)
    {
        if (!skillActualInfoList.ContainsKey(skillId)) return;
        SkillActualInfo skillActualInfo = skillActualInfoList[skillId];
        if (skillActualInfo.refSkillInfo.CastConditions == CastConditions.Birth)
        {
            // Main buffs and extra buffs are rolled separately with their own chance lists. Both
            // go onto the caster, and isBirth is passed on so that stat-type buffs only show their
            // effect.
            AddBuffCheck(caster, lv, skillActualInfo.refSkillInfo.BuffIdList, skillActualInfo.refSkillInfo.GetBuffChanceList(skillActualInfo.level), isBirth);
            AddBuffCheck(caster, lv, skillActualInfo.refSkillInfo.ExtraBuffIdList, skillActualInfo.refSkillInfo.GetExtraBuffChanceList(skillActualInfo.level), isBirth);
        }
    }

    /// <summary>
    /// Takes parallel id and level lists like the constructor. Each id is added and then has its
    /// birth buffs rolled. An id already present is not re-added, but CreatBrithBuff still rolls
    /// its birth buffs again, because it only checks that the id exists.
    /// </summary>
    public void AddSkillList(List<int> skillIdList, List<int> skillLvList,bool isBirth = false)
    {
        for (int i = 0, len = skillIdList.Count; i < len; i++)
        {
            int skillId = skillIdList[i];
            int lv = skillLvList[i];
            AddOneSkill(skillId, lv);
            CreatBrithBuff(skillId, lv, isBirth);
        }
    }

    /// <summary>
    /// Rolls birth buffs for every Birth skill the fighter already owns. isPlayer is passed to
    /// AddBuffCheck as its isBirth flag, so stat-type buffs for players only play their effect
    /// instead of being added.
    /// </summary>
    public void AddBirthBuff(bool isPlayer)
    {
        foreach (SkillActualInfo skillActualInfo in skillActualInfoList.Values)
        {
            if (skillActualInfo.refSkillInfo.CastConditions == CastConditions.Birth)
            {        
                // An empty field maps to the enum's zero value. A non-empty name that is not in
                // the enum makes Enum.Parse throw, so the table strings must match enum names
                // exactly.
                ElementType _elementType = string.IsNullOrEmpty(skillActualInfo.refSkillInfo.AtkCheckType) ? 0 : (ElementType)Enum.Parse(typeof(ElementType), skillActualInfo.refSkillInfo.AtkCheckType);
                CampType _campType = string.IsNullOrEmpty(skillActualInfo.refSkillInfo.AtkCheckParam) ? 0 : (CampType)Enum.Parse(typeof(CampType), skillActualInfo.refSkillInfo.AtkCheckParam);
                // A player's team skill is skipped only when the card matches neither the element
                // nor the camp. A match on either one keeps the skill. Skills other than the team
                // skill, and non-player casters, are never filtered here.
                if (caster is PlayerFightObj && ((PlayerFightObj)caster).teamSkillId == skillActualInfo.refSkillInfo.SkillId
                    && !((PlayerFightObj)caster).cardInfo.cardData.IsElement(_elementType)
                    && !((PlayerFightObj)caster).cardInfo.cardData.IsCampType(_campType))
                    continue;
                AddBuffCheck(caster, skillActualInfo.level, skillActualInfo.refSkillInfo.BuffIdList, skillActualInfo.refSkillInfo.GetBuffChanceList(skillActualInfo.level), isPlayer);
                AddBuffCheck(caster, skillActualInfo.level, skillActualInfo.refSkillInfo.ExtraBuffIdList, skillActualInfo.refSkillInfo.GetExtraBuffChanceList(skillActualInfo.level), isPlayer);
            }
        }
    }

    /// <summary>
    /// Only the normal attack and special attack get a speed-scaled cooldown: Skillcd is divided by
    /// 1000 and multiplied by CurAtkSpeed. For example, Skillcd 1500 with CurAtkSpeed 0.8 gives 1.2
    /// seconds, so a larger CurAtkSpeed means a longer interval. Other skills keep the curCd their
    /// SkillActualInfo already holds.
    /// </summary>
    public void RefreshBaseSkillCd()
    {
        foreach (SkillActualInfo skillActualInfo in skillActualInfoList.Values)
        {
            if (skillActualInfo.refSkillInfo.SkillId == caster.normalAttackId || skillActualInfo.refSkillInfo.SkillId == caster.specAttackId)
            {
                skillActualInfo.curCd = skillActualInfo.refSkillInfo.Skillcd / 1000f * caster.CurAtkSpeed;
            }
        }
    }

    public void Tick()
    {
        RefreshCanCast();
    }

    /// <summary>
    /// Castable skills keep their flag and their timer does not advance. Auto and Halo passives are
    /// cast each time they are found castable, and that cast clears CanCast, so they fire again
    /// only after their cooldown. Skills that are not castable become castable only when every
    /// check below passes; otherwise the flag is forced back to false.
    /// </summary>
    public void RefreshCanCast()
    {
        foreach (SkillActualInfo skillActualInfo in skillActualInfoList.Values)
        {
            if (skillActualInfo.CanCast)
            {//能释放技能的情况下 不刷新倒计时
                if (skillActualInfo.refSkillInfo.CastConditions == CastConditions.Auto || skillActualInfo.refSkillInfo.CastConditions ==(CastConditions.Halo))
                {//状态光环  被动技
                    CastPassiveSkill(skillActualInfo.refSkillInfo.SkillId, null);
                }
            }
            else
            {
                // The cooldown test is strict and the battle-entry test is not. With curCd 1.2 and
                // lastCastTime 10.0, the skill is still blocked at Time.time 11.2 and becomes
                // ready just after it.
                if (Time.time - skillActualInfo.lastCastTime > skillActualInfo.curCd && Time.time - skillActualInfo.lastIntoBattleTime >= skillActualInfo.intoBattleCd)
                {//释放技能的间隔 进入战斗的间隔
                    // A skill with no battle-entry delay may become ready out of combat. A skill
                    // with a delay needs caster.inBattle as well.
                    if (skillActualInfo.intoBattleCd <= 0 || caster.inBattle)
                    {
                        // Energy is only compared here. CastSkill and CastSkillInPos deduct
                        // RageCost when the cast actually happens.
                        if (skillActualInfo.refSkillInfo.RageCost <= caster.CurEnergy)
                        {
                            skillActualInfo.CanCast = true;
                            continue;
                        }
                    }
                }
                skillActualInfo.CanCast = false;
            }
        }
    }

    /// <summary>
    /// Refreshes first, so the answer uses the current time. The refresh can also fire Auto and
    /// Halo passives as a side effect. Silence blocks only the caster's active skill; normal
    /// attacks and passives ignore it.
    /// </summary>
    public bool CanCast(int _skillId)
    {
        RefreshCanCast();
        SkillActualInfo skillActualInfo = null;
        skillActualInfoList.TryGetValue(_skillId, out skillActualInfo);
        if (skillActualInfo == null)
        {
            Debug.LogError("技能ID不存在:" + _skillId);
            return false;
        }
        if (_skillId == caster.activeSkillId && caster.InSilence)
        {
            return false;
        }
        return skillActualInfo.CanCast;
    }

    /// <summary>
    /// Entering battle stamps the entry time on every skill and disables those with a battle-entry
    /// delay, so RefreshCanCast holds them back for intoBattleCd seconds. Leaving battle only
    /// updates caster.inBattle.
    /// </summary>
    public void BattleStateChange(bool isInBattle)
    {
        caster.inBattle = isInBattle;
        foreach (SkillActualInfo skillActualInfo in skillActualInfoList.Values)
        {
            if (isInBattle)
            {//战斗开始
                skillActualInfo.lastIntoBattleTime = Time.time;
                if (skillActualInfo.intoBattleCd != 0)
                {
                    skillActualInfo.CanCast = false;
                }
            }
        }
    }

    /// <summary>
    /// Casts a skill as AttackType.PassiveSkill. Skills that select the Attacker need a non-null
    /// attacker and silently do nothing without one. Every other selection asks ObjectControlMgr
    /// for a target. CastSkill still needs the skill to be castable, so a passive on cooldown does
    /// nothing.
    /// </summary>
    public void CastPassiveSkill(int _skillId, BaseFightObj _attacker)
    {
        RefSkillInfo refSkillInfo = RefSkillInfo.GetRefSkillInfo(_skillId);
        if (refSkillInfo == null) return;
        BaseFightObj target = null;
        if (refSkillInfo.SelectConditions == SelectConditions.Attacker)
        {
            if (_attacker == null) return;
            target = _attacker;
        }
        else
        {
            target = Singleton<ObjectControlMgr>.Instance.GetSkillTarget(caster, refSkillInfo);
        }
        CastSkill(_skillId, target, AttackType.PassiveSkill);
    }

    /// <summary>
    /// Main cast entry. It returns quietly when the skill is not ready or has no target. Otherwise
    /// it spends energy, records timing and target, rolls the attack result once, plays the cast
    /// effect and sound, and then either resolves at once or records castSkillId and sends a
    /// command so that CastSuccess() resolves it later.
    /// </summary>
    public void CastSkill(int _skillId, BaseFightObj _castTarget, AttackType _attackType)
    {
        SkillActualInfo skillActualInfo = skillActualInfoList[_skillId];
        if (skillActualInfo == null)
        {
            Debug.LogError("技能ID不存在:" + _skillId);
            return;
        }
        if(!skillActualInfo.CanCast)
        {
            return;
        }
        if (_castTarget == null)
        {
            return;
        }

        // Mulit skills act as a selector over the ids in ExtraParameter, cycling with
        // extraHealValue as a counter. With "101;102;103" and a counter of 4, the index is 4 % 3 =
        // 1, so 102 is cast and the counter becomes 5. The sub-skill is cast as a passive on the
        // same target and must itself be castable.
        if (skillActualInfo.refSkillInfo.SettleType == SettleType.Mulit)
        {
            // A normal-attack selector clears InAttack here, because the actual attack is carried
            // out by the sub-skill cast.
            if (skillActualInfo.refSkillInfo.CastConditions == CastConditions.NormalAttack)
            {
                caster.InAttack = false;
            }
            var extraSkillList = skillActualInfo.refSkillInfo.ExtraParameter.Split(';');
            int skillIndex = (int)skillActualInfo.extraHealValue % extraSkillList.Length;
            skillActualInfo.extraHealValue++;
            skillActualInfo.CanCast = false;
            skillActualInfo.lastCastTime = Time.time;    //开始释放时就计时，而不是动作播放完
            CastSkill(int.Parse(extraSkillList[skillIndex]), _castTarget, AttackType.PassiveSkill);
            return;
        }
        // The normal and special attacks share readiness: casting either disables both. The normal
        // attack id is indexed directly, so it must be in the dictionary. The special attack is
        // optional and is checked first.
        if (_skillId == caster.normalAttackId || _skillId == caster.specAttackId)
        {
            skillActualInfoList[caster.normalAttackId].CanCast = false;
            if (skillActualInfoList.ContainsKey(caster.specAttackId))
                skillActualInfoList[caster.specAttackId].CanCast = false;
        }
        else
            skillActualInfo.CanCast = false;
        if (skillActualInfo.refSkillInfo.RageCost != 0)
        {
            caster.CurEnergy -= skillActualInfo.refSkillInfo.RageCost;
        }
        skillActualInfo.lastCastTime = Time.time;    //开始释放时就计时，而不是动作播放完
        skillActualInfo.target = _castTarget;
        // The settle point is frozen at cast time: the target's position for Target and TargetPos,
        // otherwise the caster's. GetRangeBeginPos later uses this stored point for SelfPos and
        // TargetPos, while Target follows the live target.
        skillActualInfo.castPos = (skillActualInfo.refSkillInfo.SettlePos == SettlePos.Target || skillActualInfo.refSkillInfo.SettlePos == SettlePos.TargetPos) ? (_castTarget.position) : (caster.position);
        skillActualInfo.attackType = _attackType;
        // Rolled once per cast. OnceCheckHit reuses it for AttackType.Attack and rolls again per
        // target for all other attack types. The crit result also picks the crit effect phase just
        // below.
        skillActualInfo.attackResultInfo = GetAttackResult(_castTarget, skillActualInfo);
        RefSkillEffect skillEffect = RefSkillEffect.GetSkillEffect(skillActualInfo.refSkillInfo.EffectId);
        //播放释放时表现
        if (skillEffect != null)
        {
            if (skillEffect.AttackPhase != string.Empty)
            {
                string attackPhaseName = skillEffect.AttackPhase;
                if (skillActualInfo.attackResultInfo.result == AttackResult.Critical && skillEffect.CritAttackPhase != string.Empty) attackPhaseName = skillEffect.CritAttackPhase;
                // Passive casts other than normal attacks play the effect at once, because their
                // resolution happens immediately in this call. All other casts wait for the
                // animation event.
                EffectPlayType _effectPlayType = _attackType == AttackType.PassiveSkill && skillActualInfo.refSkillInfo.CastConditions != CastConditions.NormalAttack ? EffectPlayType.Immediately : EffectPlayType.WaitAnimEvent;//通用类型 先放上去看 再让动作做 不使用动画事件
                // Halo passives are cast again every time they become ready. The hasCast latch
                // makes sure their cast effect is sent only once.
                if (skillActualInfo.refSkillInfo.CastConditions == CastConditions.Halo)
                {
                    if (!skillActualInfo.hasCast)
                    {
                        skillActualInfo.hasCast = true;
                        Send.SendMsg(SendType.PlayEffect, new object[] { caster.sid, attackPhaseName, _effectPlayType, skillEffect.AttackPhaseFollow });
                    }
                }
                else
                {
                    Send.SendMsg(SendType.PlayEffect, new object[] { caster.sid, attackPhaseName, _effectPlayType, skillEffect.AttackPhaseFollow });
                }
            }
        }

        if (skillEffect != null && skillEffect.SkillAudio != string.Empty)
        {
            SoundManager.instance.PlaySceneSound(skillEffect.SkillAudio);
        }

        // Passive skills that are not normal attacks resolve right now through CastSuccess(info).
        // Passive normal attacks and active casts record castSkillId and send a command, and
        // CastSuccess() later resolves that recorded id.
        if (_attackType == AttackType.PassiveSkill)
        {//被动技
            if (skillActualInfo.refSkillInfo.CastConditions != CastConditions.NormalAttack)
            {
                CastSuccess(skillActualInfo);
            }
            else
            {
                castSkillId = _skillId;
                Send.SendMsg(SendType.CmdCastPassiveSkill, new object[] { caster.sid, _skillId });
            }
        }
        else
        {
            castSkillId = _skillId;
            Send.SendMsg(SendType.CmdCastSkill, new object[] { caster.sid, _castTarget.sid, _attackType, skillActualInfo.attackResultInfo.result });
        }
    }

    /// <summary>
    /// Ground-targeted cast: there is no target, the settle point is given by the caller, and
    /// resolution always goes through castSkillId and CastSuccess(). It does not roll an attack
    /// result, does not share cooldown between normal and special attacks, and does not handle
    /// Mulit selectors.
    /// </summary>
    public void CastSkillInPos(Vector3 _castPos, int _skillId, AttackType _attackType)
    {
        SkillActualInfo skillActualInfo = skillActualInfoList[_skillId];
        if (skillActualInfo == null)
        {
            Debug.LogError("技能ID不存在:" + _skillId);
            return;
        }
        if (!skillActualInfo.CanCast)
        {
            return;
        }
        skillActualInfo.CanCast = false;
        if (skillActualInfo.refSkillInfo.RageCost != 0)
        {
            caster.CurEnergy -= skillActualInfo.refSkillInfo.RageCost;
        }
        skillActualInfo.lastCastTime = Time.time;    //开始释放时就计时，而不是动作播放完
        skillActualInfo.target = null;
        skillActualInfo.castPos = _castPos;
        castSkillId = _skillId;

        RefSkillEffect skillEffect = RefSkillEffect.GetSkillEffect(skillActualInfo.refSkillInfo.EffectId);
        //播放释放时表现
        if (skillEffect != null)
        {
            if (skillEffect.AttackPhase != string.Empty)
            {
                string attackPhaseName = skillEffect.AttackPhase;
                // attackResultInfo here is whatever an earlier GetAttackResult left on this entry,
                // because this method does not compute a new one.
                if (skillActualInfo.attackResultInfo.result == AttackResult.Critical && skillEffect.CritAttackPhase != string.Empty) attackPhaseName = skillEffect.CritAttackPhase;
                Send.SendMsg(SendType.PlayEffect, new object[] { caster.sid, attackPhaseName, EffectPlayType.WaitAnimEvent, skillEffect.AttackPhaseFollow });
            }
        }
        // The target sid is sent as 0 because the skill has no target object.
        Send.SendMsg(SendType.CmdCastSkill, new object[] { caster.sid, 0, _attackType, skillActualInfo.attackResultInfo.result });
    }

    /// <summary>
    /// Resolves the recorded cast. Normal and special attacks also grant flat energy, and a
    /// configured camera shake plays. castSkillId is not cleared here: CastEnd or CastStop clears
    /// it, so calling this again before either one resolves the same skill again.
    /// </summary>
    public void CastSuccess()
    {
        if (castSkillId != 0)
        {
            SkillActualInfo skillActualInfo = skillActualInfoList[castSkillId];
            CastSuccess(skillActualInfo);
            if (skillActualInfo.attackType == AttackType.Attack || skillActualInfo.attackType == AttackType.SpecAttack)
            {
                CheckAttackEnergyRecovery();
            }
            RefSkillEffect skillEffect = RefSkillEffect.GetSkillEffect(skillActualInfo.refSkillInfo.EffectId);
            if (skillEffect == null)
                return;
            if (skillEffect.ShakeCameraName != string.Empty)
            {
                OrbitFollowCameraCtrl.inst.ShakeCamera(skillEffect.ShakeCameraName);
            }
        }
    }

    public void CastEnd()
    {
        castSkillId = 0;
    }

    private void CheckAttackEnergyRecovery()
    {
        caster.CurEnergy += (int)Singleton<GeneralDefine>.Instance.EnergyRecoveryAttack;
    }

    /// <summary>
    /// Interrupts a recorded cast. The cast effect is stopped only when the effect row asks for it,
    /// and clearing the id makes a later CastSuccess() do nothing.
    /// </summary>
    public void CastStop()
    {
        if (castSkillId != 0)
        {
            SkillActualInfo skillActualInfo = skillActualInfoList[castSkillId];
            RefSkillEffect skillEffect = RefSkillEffect.GetSkillEffect(skillActualInfo.refSkillInfo.EffectId);
            if (skillEffect != null
                && skillEffect.AttackPhase != string.Empty && skillEffect.AttackPhaseNeedStop)
            {
                Send.SendMsg(SendType.StopEffect, new object[] { caster.sid, skillEffect.AttackPhase });
            }
            castSkillId = 0;
        }
    }

    /// <summary>
    /// Settles a cast in a fixed order. Friendly hatred comes first, then attack-success triggers,
    /// which prepare extraDamagePer and the deferred buff actions before any hit is resolved. After
    /// that comes the continued-cast flag, and then exactly one delivery mode: charge, instant or
    /// projectile.
    /// </summary>
    public void CastSuccess(SkillActualInfo skillActualInfo)
    {
        CreatFriendHatred(skillActualInfo);
        RefSkillEffect refSkillEffect = RefSkillEffect.GetSkillEffect(skillActualInfo.refSkillInfo.EffectId);
        //触发条件 判定
        AtkSuccessTrigger(skillActualInfo);
        //执行效果
        if (skillActualInfo.refSkillInfo.CastConditions == CastConditions.ContinuedCast)
        {//持续输出技能
            caster.InContinuedCast = true; //进入了持续输出状态
        }
        // Charge skills hand movement to the CmdCharge receiver. A single-target charge gives it
        // an action that settles one hit. Area charges instead start a coroutine that keeps
        // hitting until StopUntimeCheckHit runs. A second charge while one is active is logged and
        // refused.
        if (skillActualInfo.refSkillInfo.MoveActor == 1)
        {
            if (inUntimeCheck)
            {
                Debug.LogError("在移动监测中 不能再次启动");
                return;
            }
            inUntimeCheck = true;
            Action action = null;
            if (skillActualInfo.refSkillInfo.RangeType == RangeType.Single)
            {
                action = () =>
                {
                    OnceCheckHit(skillActualInfo, true, refSkillEffect);
                };
            }
            else
            {
                Launch.Coroutine(StartUntimeCheckHit(skillActualInfo, refSkillEffect));
            }
            Send.SendMsg(SendType.CmdCharge, new object[] { caster.sid, caster.CurSpeed, skillActualInfo, action, new Action(StopUntimeCheckHit) });
        }
        else if (skillActualInfo.refSkillInfo.FlySpeed == 0)
        {//直接飞到目标身上
            // A FlySpeed of 0 means an instant hit. After settling, the hit-target phase plays on
            // the target's view object, if one is found.
            CheckHit(skillActualInfo, refSkillEffect);
            if (refSkillEffect != null && refSkillEffect.HitTargetPhase != string.Empty && skillActualInfo.target != null)
            {
                BaseObject target = Singleton<ObjectViewMgr>.Instance.GetObject(skillActualInfo.target.sid);
                if (target != null)
                    Singleton<GFXPlay>.Instance.PlayInPos(target.gameObject, refSkillEffect.HitTargetPhase, string.Empty, -1, 0f, 1f);
            }
        }
        else
        {
            // Projectile callbacks work on the object returned by CopyInfo, not on the live
            // dictionary entry. The crit result swaps in crit fly visuals and audio only when
            // those fields are filled.
            SkillActualInfo _skillActualInfo = skillActualInfo.CopyInfo();
            string _prefabName = refSkillEffect.FlyPhase;
            string flyAudio = refSkillEffect.FlyAudio;
            if (skillActualInfo.attackResultInfo.result == AttackResult.Critical)
            {
                if (refSkillEffect.CritFlyPhase != string.Empty)
                    _prefabName = refSkillEffect.CritFlyPhase;
                if (refSkillEffect.CritFlyAudio != string.Empty)
                    flyAudio = refSkillEffect.CritFlyAudio;
            }
            // Bounce projectiles settle once through OnceCheckHit on each hit and call CheckFlyHit
            // when they end. Other projectiles run the full CheckHit when they arrive.
            if (skillActualInfo.refSkillInfo.RangeType == RangeType.Eject)
            {
                CreatBullet(_prefabName, _skillActualInfo, () => { CheckFlyHit(_skillActualInfo); }, () => { OnceCheckHit(_skillActualInfo, true, refSkillEffect); });
            }
            else
            {
                CreatBullet(_prefabName, _skillActualInfo, () => { CheckHit(_skillActualInfo, refSkillEffect); });
            }
            if (flyAudio != string.Empty)
            {
                SoundManager.instance.PlaySoundWithName(flyAudio);
            }
            // Points at the live entry, not the copy, so that MultiCheckHit can launch further
            // projectiles for this skill.
            curSkillInfo = skillActualInfo;
        }
    }

    /// <summary>
    /// Passed to the charge receiver as its finish callback. Clearing inUntimeCheck ends the
    /// StartUntimeCheckHit loop at its next check and allows a new charge.
    /// </summary>
    private void StopUntimeCheckHit()
    {
        caster.InAttack = false;
        inUntimeCheck = false;
    }

    /// <summary>
    /// Picks a replacement for the normal attack. The first castable NormalAttack skill in
    /// dictionary order whose roll passes wins; a parameter of 3000 gives a 30% chance. If none
    /// passes, the plain normal attack id is returned.
    /// </summary>
    public int CheckNormalAtkTrigger()
    {
        foreach (SkillActualInfo skillActualInfo in skillActualInfoList.Values)
        {
            if (!skillActualInfo.CanCast || skillActualInfo.refSkillInfo.CastConditions != CastConditions.NormalAttack) continue;
            if (UnityEngine.Random.value < skillActualInfo.refSkillInfo.GetConditionsParam(skillActualInfo.level) / 10000f)
            {
                return skillActualInfo.refSkillInfo.SkillId;
            }
        }
        return caster.normalAttackId;
    }

    /// <summary>
    /// Every castable skill with this condition rolls on its own, so one event can fire several
    /// skills. The fighter looked up by sid is passed as the attacker. Because the test uses &lt;=,
    /// a parameter of 10000 gives a threshold of 1, which Random.value never exceeds.
    /// </summary>
    public void CheckChanceTrigger(int sid, CastConditions conditionType)
    {
        foreach (SkillActualInfo skillActualInfo in skillActualInfoList.Values)
        {
            if (!skillActualInfo.CanCast || skillActualInfo.refSkillInfo.CastConditions != conditionType) continue;
            if (UnityEngine.Random.value <= skillActualInfo.refSkillInfo.GetConditionsParam(skillActualInfo.level) / 10000f)
            {
                var obj = Singleton<ObjectControlMgr>.Instance.GetObject(sid);
                CastPassiveSkill(skillActualInfo.refSkillInfo.SkillId, obj);
            }
        }
    }

    /// <summary>
    /// Zero damage is ignored. The damage is stored in extraHealValue, which GetAttackResult passes
    /// to GetHealResult, so heal skills with source type DamageValue scale from it. The caster is
    /// passed as attacker, so Attacker-select skills target the caster.
    /// </summary>
    public void CheckCauseDamageTrigger(float _damageValue)
    {
        if (_damageValue == 0) return;
        foreach (SkillActualInfo skillActualInfo in skillActualInfoList.Values)
        {
            if (!skillActualInfo.CanCast || skillActualInfo.refSkillInfo.CastConditions != CastConditions.CauseDamage) continue;
            if (UnityEngine.Random.value <= skillActualInfo.refSkillInfo.GetConditionsParam(skillActualInfo.level) / 10000f)
            {
                skillActualInfo.extraHealValue = _damageValue;
                CastPassiveSkill(skillActualInfo.refSkillInfo.SkillId, caster);
            }
        }
    }

    /// <summary>
    /// 检测减伤效果 不检测发动概率
    /// </summary>
    public float CheckDamageMore(float _damageValue)
    {
        // Returns a damage multiplier from the first castable DamageMore skill in dictionary order
        // whose hit ratio reaches the threshold; otherwise it returns 1. With MaxHP 10000, a hit
        // of 3000 is 0.3. That passes a 2500 threshold, and ExtraDamagePer 4000 then yields 0.6.
        foreach (SkillActualInfo skillActualInfo in skillActualInfoList.Values)
        {
            if (!skillActualInfo.CanCast || skillActualInfo.refSkillInfo.CastConditions != CastConditions.DamageMore) continue;
            float damagePer = 0;
            if (skillActualInfo.refSkillInfo.SourceType == SourceType.SelfMaxHp)
            {
                damagePer = _damageValue / caster.MaxHP;
            }
            else
            {
                damagePer = _damageValue / caster.CurHP;
            }
            if (damagePer >= skillActualInfo.refSkillInfo.GetConditionsParam(skillActualInfo.level) / 10000f)
            {
                return 1f - skillActualInfo.refSkillInfo.GetExtraDamagePer(skillActualInfo.level) / 10000f;
            }
        }
        return 1;
    }

    /// <summary>
    /// Only the first castable Dead skill is used. It announces the revive as pending, disables the
    /// skill, and schedules ReBirth. The method returns true when a revive was scheduled and false
    /// when no such skill is ready.
    /// </summary>
    public bool CheckSelfDeadTrigger()
    {
        foreach (SkillActualInfo skillActualInfo in skillActualInfoList.Values)
        {
            if (!skillActualInfo.CanCast || skillActualInfo.refSkillInfo.CastConditions != CastConditions.Dead) continue;
            Send.SendMsg(SendType.CmdReBirth, new object[] { caster.sid, false });
            skillActualInfo.CanCast = false;
            skillActualInfo.lastCastTime = Time.time;
            Launch.Coroutine(ReBirth(skillActualInfo));
            return true;
        }
        return false;
    }

    /// <summary>
    /// Waits GetConditionsParam / 1000 seconds and revives only if a dungeon exists and has not
    /// ended. Revived HP is a share of MaxHP plus a fixed amount: factor 3000, MaxHP 8000 and fixed
    /// 500 give 2900. Buffs and control are cleared before the revive is announced.
    /// </summary>
    IEnumerator ReBirth(SkillActualInfo _info)
    {
        yield return new WaitForSeconds(_info.refSkillInfo.GetConditionsParam(_info.level) / 1000f);
        if (Singleton<DungeonMgr>.Instance.CurDungeon != null && !Singleton<DungeonMgr>.Instance.CurDungeon.IsEnd())
        {
            float reBirthHpValue = _info.refSkillInfo.GetOnceFactor(_info.level) / 10000f * caster.MaxHP + _info.refSkillInfo.GetOnceFixedValue(_info.level);
            caster.CurHP = reBirthHpValue;
            caster.buffMgr.ClearAllBuff();
            caster.InBeControlled = false;
            Send.SendMsg(SendType.CmdReBirth, new object[] { caster.sid, true });
            RefSkillEffect skillEffect = RefSkillEffect.GetSkillEffect(_info.refSkillInfo.EffectId);
            if (skillEffect != null)
            {
                if (skillEffect.AttackPhase != string.Empty)
                {
                    Send.SendMsg(SendType.PlayEffect, new object[] { caster.sid, skillEffect.AttackPhase, EffectPlayType.Immediately, skillEffect.AttackPhaseFollow });
                }
            }
        }
    }

    /// <summary>
    /// Called on HP changes to evaluate three kinds of HP condition for each castable skill.
    /// HpBelowCast fires while HP is at or below the threshold and hasCast is false. This branch
    /// never sets hasCast, so repeats are limited by the cast clearing CanCast.
    /// </summary>
    public void CheckHpTrigger()
    {
        foreach (SkillActualInfo skillActualInfo in skillActualInfoList.Values)
        {
            if (!skillActualInfo.CanCast) continue;
            if (skillActualInfo.refSkillInfo.CastConditions == CastConditions.HpBelowCast && caster.CurHP / caster.MaxHP <= skillActualInfo.refSkillInfo.GetConditionsParam(skillActualInfo.level) / 10000f && !skillActualInfo.hasCast)
            {
                CastPassiveSkill(skillActualInfo.refSkillInfo.SkillId, null);
            }
            // HpBelow is a latch. It fires once on crossing below the threshold. When HP rises
            // above the threshold again, the skill's buffs are removed and the latch is reset, but
            // only for skills that have buffs.
            if (skillActualInfo.refSkillInfo.CastConditions == CastConditions.HpBelow)
            {
                if (caster.CurHP / caster.MaxHP <= skillActualInfo.refSkillInfo.GetConditionsParam(skillActualInfo.level) / 10000f)
                {
                    if (!skillActualInfo.hasCast)
                    {
                        skillActualInfo.hasCast = true;
                        CastPassiveSkill(skillActualInfo.refSkillInfo.SkillId, null);
                    }
                }
                else
                {
                    if (skillActualInfo.hasCast && skillActualInfo.refSkillInfo.BuffIdList.Count > 0)
                    {
                        skillActualInfo.hasCast = false;
                        foreach (int buffId in skillActualInfo.refSkillInfo.BuffIdList)
                        {
                            caster.buffMgr.RemoveBuff(buffId);
                        }
                    }
                }
            }
            // Buff stacks follow the HP lost in steps. With a parameter of 1000 (0.1) and HP at
            // 63%, (1 - 0.63) / 0.1 = 3.7, which truncates to 3 layers. Buffs are touched only
            // when the layer count changes, and 0 layers removes them.
            if (skillActualInfo.refSkillInfo.CastConditions == CastConditions.EveryHpReduce)
            {
                float paramValue = skillActualInfo.refSkillInfo.GetConditionsParam(skillActualInfo.level) / 10000f;
                float restHp = caster.CurHP / caster.MaxHP;
                int layerCount = (int)((1 - restHp) / paramValue);
                if (skillActualInfo.lastLayers == layerCount) continue;
                skillActualInfo.lastLayers = layerCount;
                if (layerCount > 0)
                {
                    foreach (int buffId in skillActualInfo.refSkillInfo.BuffIdList)
                    {
                        caster.buffMgr.AddBuff(caster.sid, caster.sid, buffId, skillActualInfo.level, layerCount, true);
                    }
                }
                else
                {
                    foreach (int buffId in skillActualInfo.refSkillInfo.BuffIdList)
                    {
                        caster.buffMgr.RemoveBuff(buffId);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Damage accumulates in castFixValue only while the skill is castable, so damage taken during
    /// cooldown does not count. FixHpReduce compares the total with a flat amount; PerHpReduce
    /// compares it with a share of MaxHP, so 2000 with MaxHP 10000 fires at 2000 damage. The
    /// counter resets to 0 after firing, and any excess is dropped.
    /// </summary>
    public void CheckFixHpReduce(int damageValue)
    {
        foreach (SkillActualInfo skillActualInfo in skillActualInfoList.Values)
        {
            if (!skillActualInfo.CanCast) continue;
            if (skillActualInfo.refSkillInfo.CastConditions == CastConditions.FixHpReduce)
            {
                skillActualInfo.castFixValue += damageValue;
                if (skillActualInfo.castFixValue >= skillActualInfo.refSkillInfo.GetConditionsParam(skillActualInfo.level))
                {
                    CastPassiveSkill(skillActualInfo.refSkillInfo.SkillId, null);
                    skillActualInfo.castFixValue = 0;
                }
            }
            if (skillActualInfo.refSkillInfo.CastConditions == CastConditions.PerHpReduce)
            {
                skillActualInfo.castFixValue += damageValue;
                if (skillActualInfo.castFixValue / caster.MaxHP >= skillActualInfo.refSkillInfo.GetConditionsParam(skillActualInfo.level) / 10000f)
                {
                    CastPassiveSkill(skillActualInfo.refSkillInfo.SkillId, null);
                    skillActualInfo.castFixValue = 0;
                }
            }
        }
    }

    /// <summary>
    /// Prepares bonuses for an active cast. It resets extraDamagePer and the deferred actions, then
    /// checks every AttackSuccess skill without rolling a chance or checking CanCast. Passive casts
    /// leave both untouched. The new extraDamagePer is read by GetAttackResult calls made after
    /// this point.
    /// </summary>
    private void AtkSuccessTrigger(SkillActualInfo _skillActualInfo)
    {
        if (_skillActualInfo.attackType == AttackType.PassiveSkill) return;
        _skillActualInfo.extraDamagePer = 0;
        for (int i = 0; i < _skillActualInfo.extraHandle.Count; i++)
        {
            _skillActualInfo.extraHandle[i] = null;
        }
        _skillActualInfo.extraHandle.Clear();
        foreach (SkillActualInfo skillActualInfo in skillActualInfoList.Values)
        {
            if (skillActualInfo.refSkillInfo.CastConditions != CastConditions.AttackSuccess) continue;
            // The check type must name an AtkCheckType member, or Enum.Parse throws. Only
            // HpSelfPer can be evaluated without a target; every other type is skipped when there
            // is no target.
            AtkCheckType _AtkCheckType = (AtkCheckType)Enum.Parse(typeof(AtkCheckType), skillActualInfo.refSkillInfo.AtkCheckType);
            if (_skillActualInfo.target == null && _AtkCheckType != AtkCheckType.HpSelfPer) continue;
            bool result = false;
            int value = 0;
            bool _bool = false;
            // BuffType decides the result directly from a mark on the target. The HP types only
            // compute a comparison here, and the next switch turns it into a result.
            switch (_AtkCheckType)
            {
                case AtkCheckType.BuffType:
                    MarkType _markType = (MarkType)Enum.Parse(typeof(MarkType), skillActualInfo.refSkillInfo.AtkCheckParam);
                    result = _skillActualInfo.target.buffMgr.HasMark(_markType);
                    break;
                case AtkCheckType.HpSelfPer:
                    _bool = caster.CurHP / caster.MaxHP > skillActualInfo.refSkillInfo.GetConditionsParam(skillActualInfo.level) / 10000f;
                    break;
                case AtkCheckType.HpTargetPer:
                    _bool = _skillActualInfo.target.CurHP / _skillActualInfo.target.MaxHP > skillActualInfo.refSkillInfo.GetConditionsParam(skillActualInfo.level) / 10000f;
                    break;
                case AtkCheckType.HpCompare:
                    _bool = caster.CurHP / caster.MaxHP > _skillActualInfo.target.CurHP / _skillActualInfo.target.MaxHP;
                    break;
                default:
                    break;
            }
            // For HP types the sign of AtkCheckParam picks the direction. A positive value
            // requires the comparison to be true (above), and zero or a negative value requires it
            // to be false. For example, HpTargetPer at 5000 with "-1" triggers when the target is
            // at or below 50%.
            switch (_AtkCheckType)
            {
                case AtkCheckType.HpSelfPer:
                case AtkCheckType.HpTargetPer:
                case AtkCheckType.HpCompare:
                    value = int.Parse(skillActualInfo.refSkillInfo.AtkCheckParam);
                    if (value > 0)
                    {
                        if (_bool)
                        {
                            result = true;
                        }
                    }
                    else
                    {
                        if (!_bool)
                        {
                            result = true;
                        }
                    }
                    break;
                default:
                    break;
            }
            // Extra damage adds up across all triggered skills. Buff lists are copied into the
            // closure, and the queued action is run once by OnceCheckHit after its hits.
            // Enemy-target skills put main buffs on the target and extra buffs on the caster;
            // other skills put both on the caster.
            if (result)
            {
                _skillActualInfo.extraDamagePer += skillActualInfo.refSkillInfo.GetExtraDamagePer(skillActualInfo.level) / 10000f;
                int _skillInfoLevel = skillActualInfo.level;
                List<int> _skillBuffList = new List<int>(skillActualInfo.refSkillInfo.BuffIdList);
                List<int> _skillBuffChanceList = new List<int>(skillActualInfo.refSkillInfo.GetBuffChanceList(skillActualInfo.level));
                List<int> _extraBuffList = new List<int>(skillActualInfo.refSkillInfo.ExtraBuffIdList);
                List<int> _extraBuffChanceList = new List<int>(skillActualInfo.refSkillInfo.GetExtraBuffChanceList(_skillInfoLevel));
                if (skillActualInfo.refSkillInfo.CastTarget == CastTarget.Enemy)
                {
                    _skillActualInfo.extraHandle.Add(() => { AddBuffCheck(_skillActualInfo.target, _skillInfoLevel, _skillBuffList, _skillBuffChanceList); AddBuffCheck(caster, _skillInfoLevel, _extraBuffList, _extraBuffChanceList); });
                }
                else
                {
                    _skillActualInfo.extraHandle.Add(() => { AddBuffCheck(caster, _skillInfoLevel, _skillBuffList, _skillBuffChanceList); AddBuffCheck(caster, _skillInfoLevel, _extraBuffList, _extraBuffChanceList); });
                }
            }
        }
    }

    /// <summary>
    /// Sends the projectile request. _onEndEvent runs when the projectile finishes and _onHitEvent,
    /// if given, on each hit. Both run whenever the receiver calls them, outside this call.
    /// </summary>
    private void CreatBullet(string _prefabName, SkillActualInfo _skillActualInfo, Action _onEndEvent, Action _onHitEvent = null)
    {
        Send.SendMsg(SendType.CreatBullet, new object[] { _prefabName, _skillActualInfo, caster.sid, _onEndEvent, _onHitEvent });
    }

    /// <summary>
    /// Raises Hit triggers first. HpChange skills trade HP shares, and only when the target's share
    /// is higher. Caster at 30% of 10000 and target at 80% of 20000 with a cap of 0.6: the caster
    /// gains 3000 (to 60%), and the target loses min(10000, 10000), reaching 30%.
    /// </summary>
    private void CheckHit(SkillActualInfo _skillActualInfo, RefSkillEffect _refSkillEffect)
    {
        CheckChanceTrigger(caster.sid, CastConditions.Hit);
        if (_skillActualInfo.refSkillInfo.SettleType == SettleType.HpChange)
        {
            //交换双方的血量百分比
            if (_skillActualInfo.target == null)
            {
                Debug.LogError("换血技能无目标");
                return;
            }
            if (caster.IsDeath())
            {
                Debug.LogError("释放者已死亡");
                return;
            }
            float callerHpPer = caster.CurHP / caster.MaxHP;
            float targetHpPer = _skillActualInfo.target.CurHP / _skillActualInfo.target.MaxHP;
            // No trade happens when the target already has a lower share than the caster.
            if (targetHpPer < callerHpPer)
            {
                return;
            }
            float maxHpPer = _skillActualInfo.refSkillInfo.GetExtraDamagePer(_skillActualInfo.level) / 10000f;
            float changeHpPer = Mathf.Min(targetHpPer, maxHpPer);   //考虑上限

            int _callerHpValue = (int)((changeHpPer - callerHpPer) * caster.MaxHP);
            caster.CurHP += _callerHpValue;
            Send.SendMsg(SendType.CmdHeal, new object[] { caster.sid, _callerHpValue, false });
            // The caster has already been healed at this point. A dead target only skips the
            // damage half of the trade.
            if (_skillActualInfo.target.IsDeath())
            {
                Debug.LogError("目标已死亡");
                return;
            }

            // The loss is the gap between the two shares applied to the target's MaxHP, capped at
            // the caster's MaxHP per use.
            int _targetHpValue = Mathf.Min((int)((targetHpPer - callerHpPer) * _skillActualInfo.target.MaxHP), (int)caster.MaxHP);  //单次上限

            AttackResultInfo _resultInfo = new AttackResultInfo();
            _resultInfo.result = AttackResult.Normal;
            _resultInfo.resultValue = _targetHpValue;
            _resultInfo.attackerSid = caster.sid;
            _resultInfo.beAttackSid = _skillActualInfo.target.sid;
            _resultInfo.elementResult = ElementResult.None;
            _skillActualInfo.target.CurHP -= _targetHpValue;
            Send.SendMsg(SendType.CmdInjury, new object[] { _skillActualInfo.target.sid, _resultInfo, false });
            if (_refSkillEffect != null)
            {
                if (_refSkillEffect.HitPhase != string.Empty)
                {
                    Send.SendMsg(SendType.PlayEffect, new object[] { _skillActualInfo.target.sid, _refSkillEffect.HitPhase, EffectPlayType.Immediately, _refSkillEffect.HitPhaseFollow });
                }
            }
        }
        else
        {
            // For every other settle type, a parried result first reflects damage onto the caster
            // through ParryDamage, and then the settle coroutine runs the hits.
            if (_skillActualInfo.attackResultInfo.result == AttackResult.Parry && _skillActualInfo.target != null)
            { //目标处于格挡状态
                ParryDamage(_skillActualInfo.target, _skillActualInfo.refSkillInfo.GetOnceFactor(_skillActualInfo.level), _skillActualInfo.refSkillInfo.GetOnceFixedValue(_skillActualInfo.level), GetElementResule(_skillActualInfo.target));
            }
            Launch.Coroutine(StartCheckHit(_skillActualInfo, _refSkillEffect));
        }
    }

    /// <summary>
    /// Runs when a bounce projectile ends. The individual bounces were already settled by the hit
    /// callback, so this only raises Hit triggers, applies parry reflection, and clears the
    /// per-target hit counts of this copy.
    /// </summary>
    private void CheckFlyHit(SkillActualInfo _skillActualInfo)
    {
        CheckChanceTrigger(caster.sid, CastConditions.Hit);
        if (_skillActualInfo.attackResultInfo.result == AttackResult.Parry && _skillActualInfo.target != null)
        { //目标处于格挡状态
            ParryDamage(_skillActualInfo.target, _skillActualInfo.refSkillInfo.GetOnceFactor(_skillActualInfo.level), _skillActualInfo.refSkillInfo.GetOnceFixedValue(_skillActualInfo.level), GetElementResule(_skillActualInfo.target));
        }
        _skillActualInfo.singleHitCount.Clear();
    }

    /// <summary>
    /// Runs the hits of one cast. A single settlement with a positive interval waits that interval
    /// first. An interval of -1 hands control to MultiCheckHit through curSkillInfo. Otherwise it
    /// hits up to SettleCount times, SettleInterval / 1000 seconds apart, until the dungeon stops
    /// or the caster no longer matches.
    /// </summary>
    IEnumerator StartCheckHit(SkillActualInfo _skillActualInfo, RefSkillEffect _refSkillEffect)
    {
        _skillActualInfo.singleHitCount.Clear();
        if (_skillActualInfo.refSkillInfo.SettleInterval != -1 && _skillActualInfo.refSkillInfo.SettleInterval != 0 && _skillActualInfo.refSkillInfo.SettleCount == 1)
        {
            yield return new WaitForSeconds(_skillActualInfo.refSkillInfo.SettleInterval / 1000f);
        }
        if (_skillActualInfo.refSkillInfo.SettleInterval == -1)
        {//需要手动结束
            curSkillInfo = _skillActualInfo;
            yield break;
        }
        // Passive casts never raise hit triggers. Active casts raise them only on the first hit,
        // because the flag is cleared after that hit.
        bool isCheckTrigger = _skillActualInfo.attackType == AttackType.PassiveSkill ? false : true;
        while (true)
        {
            if (Singleton<DungeonMgr>.Instance.CurDungeon == null)
            {
                Debug.LogError("副本不存在 强制终结进程");
                break;
            }
            if (Singleton<DungeonMgr>.Instance.CurDungeon.IsEnd())
                break;
            if (caster == null)
            {
                Debug.LogError("释放者不存在 终结");
                yield break;
            }
            if (Singleton<DungeonMgr>.Instance.CurDungeon.sid != caster.dungeonSid)
            {
                Debug.LogError("副本SID不匹配：" + caster.dungeonSid + "/" + Singleton<DungeonMgr>.Instance.CurDungeon.sid);
                yield break;
            }
            // A continued cast ends when something clears InContinuedCast, or for single-target
            // skills when the target dies. In the second case the caster is sent back to idle and
            // both effects are stopped.
            if (_skillActualInfo.refSkillInfo.CastConditions == CastConditions.ContinuedCast)//持续输出性技能则取消循环判断
            {
                if (!caster.InContinuedCast)
                {
                    StopContinuedCastHandle(_skillActualInfo);
                    yield break;
                }
                if (_skillActualInfo.refSkillInfo.RangeType == RangeType.Single && (_skillActualInfo.target == null || _skillActualInfo.target.IsDeath()))
                {//打死了目标 取消掉技能
                    caster.InContinuedCast = false;
                    Send.SendMsg(SendType.CmdCastToIdle, new object[] { caster.sid });
                    StopContinuedCastHandle(_skillActualInfo);
                    yield break;
                }
            }
            if (Singleton<DungeonMgr>.Instance.CurDungeon != null && Singleton<DungeonMgr>.Instance.CurDungeon.IsStart())
            {
                // With SettleCount 3 and interval 500, hits land at 0, 0.5 and 1.0 s. At 1.5 s the
                // count check ends the cast and calls reSet.
                if (_skillActualInfo.hitCount >= _skillActualInfo.refSkillInfo.SettleCount)
                {
                    _skillActualInfo.reSet();
                    if (_skillActualInfo.refSkillInfo.CastConditions == CastConditions.ContinuedCast)//持续输出性技能则取消循环判断
                    {
                        caster.InContinuedCast = false;
                    }
                    yield break;
                }
                _skillActualInfo.hitCount++;
                OnceCheckHit(_skillActualInfo, isCheckTrigger, _refSkillEffect);
                isCheckTrigger = false;
                yield return new WaitForSeconds(_skillActualInfo.refSkillInfo.SettleInterval / 1000f);
            }
            else
            {
                // Before the dungeon starts, the loop waits one frame at a time without counting
                // hits.
                yield return null;
            }
        }
    }

    /// <summary>
    /// The target sid is read before reSet runs; it is 0 when there is no target. Both the caster's
    /// attack phase and the target's hit-target phase are stopped, as long as the effect row
    /// exists.
    /// </summary>
    private void StopContinuedCastHandle(SkillActualInfo _skillActualInfo)
    {
        int hitTargetSid = _skillActualInfo.target != null ? _skillActualInfo.target.sid : 0;
        _skillActualInfo.reSet();
        //停止持续输出表现
        RefSkillEffect refSkillEffect = RefSkillEffect.GetSkillEffect(_skillActualInfo.refSkillInfo.EffectId);
        if (refSkillEffect == null) return;
        Send.SendMsg(SendType.StopEffect, new object[] { caster.sid, refSkillEffect.AttackPhase });//停止自身表现
        Send.SendMsg(SendType.StopEffect, new object[] { hitTargetSid, refSkillEffect.HitTargetPhase });//停止受击者表现
    }

    /// <summary>
    /// Settles repeatedly during an area charge. There is no count limit; the loop runs while
    /// inUntimeCheck is true, waiting the interval when it is positive and one frame otherwise.
    /// Per-target repeats are limited only by SingleMaxHit through singleHitCount, which is cleared
    /// at the start.
    /// </summary>
    IEnumerator StartUntimeCheckHit(SkillActualInfo _skillActualInfo, RefSkillEffect _refSkillEffect)
    {
        _skillActualInfo.singleHitCount.Clear();
        if (_skillActualInfo.refSkillInfo.SettleInterval == -1)
        {//需要手动结束
            curSkillInfo = _skillActualInfo;
            yield break;
        }
        while (inUntimeCheck)
        {
            if (Singleton<DungeonMgr>.Instance.CurDungeon == null)
            {
                Debug.LogError("副本不存在 强制终结进程");
                break;
            }
            if (Singleton<DungeonMgr>.Instance.CurDungeon.IsEnd())
                break;
            if (caster == null)
            {
                Debug.LogError("释放者不存在 终结");
                yield break;
            }
            if (Singleton<DungeonMgr>.Instance.CurDungeon.sid != caster.dungeonSid)
            {
                Debug.LogError("副本SID不匹配：" + caster.dungeonSid + "/" + Singleton<DungeonMgr>.Instance.CurDungeon.sid);
                yield break;
            }
            if (Singleton<DungeonMgr>.Instance.CurDungeon != null && Singleton<DungeonMgr>.Instance.CurDungeon.IsStart())
            {
                OnceCheckHit(_skillActualInfo, true, _refSkillEffect);
            }
            if (_skillActualInfo.refSkillInfo.SettleInterval > 0)
            {
                yield return new WaitForSeconds(_skillActualInfo.refSkillInfo.SettleInterval / 1000f);
                continue;
            }
            yield return null;
        }
    }

    /// <summary>
    /// Settles one externally signalled hit of curSkillInfo while the dungeon is running.
    /// Projectile skills that are not charges launch a new projectile from a copy; all others
    /// settle once on the live entry with triggers enabled.
    /// </summary>
    public void MultiCheckHit(int index)
    {
        if (curSkillInfo == null)//曾经释放持续输出性技能 需要在玩家状态中清除 调一下移除 但判断需在此
            return;
        bool isCheckTrigger = true;
        if (Singleton<DungeonMgr>.Instance.CurDungeon != null && Singleton<DungeonMgr>.Instance.CurDungeon.IsStart())
        {
            RefSkillEffect refSkillEffect = RefSkillEffect.GetSkillEffect(curSkillInfo.refSkillInfo.EffectId);
            if (curSkillInfo.refSkillInfo.MoveActor != 1 && curSkillInfo.refSkillInfo.FlySpeed != 0)
            {
                SkillActualInfo _skillActualInfo = curSkillInfo.CopyInfo();
                string _prefabName = refSkillEffect.FlyPhase;
                if (curSkillInfo.attackResultInfo.result == AttackResult.Critical && refSkillEffect.CritFlyPhase != string.Empty)
                    _prefabName = refSkillEffect.CritFlyPhase;
                CreatBullet(_prefabName, _skillActualInfo, () => { CheckHit(_skillActualInfo, refSkillEffect); });
            }
            else
            {
                OnceCheckHit(curSkillInfo, isCheckTrigger, refSkillEffect);
            }
        }
    }

    /// <summary>
    /// Runs one settlement pass. In order, it applies the caster's extra buffs, resolves each
    /// target (hit cap, hatred, result, visuals, buffs, then damage or heal), then applies
    /// lifesteal and CauseDamage triggers, runs the deferred trigger actions, and finally summons
    /// if the settle type asks for it.
    /// </summary>
    private  void OnceCheckHit(SkillActualInfo _skillActualInfo, bool isCheckTrigger, RefSkillEffect _refSkillEffect)
    {
        AddBuffCheck(caster, _skillActualInfo.level, _skillActualInfo.refSkillInfo.ExtraBuffIdList, _skillActualInfo.refSkillInfo.GetExtraBuffChanceList(_skillActualInfo.level));//额外的自身buff 可能会有特殊效果 提前添加
        List<BaseFightObj> hitList = GetHitList(_skillActualInfo, true);
        int extraHealValue = 0;
        int hitCount = 0;
        for (int i = 0; i < hitList.Count; i++)
        {
            BaseFightObj hitTarget = hitList[i];
            hitTarget.hitSkillPos = _skillActualInfo.castPos;
            // A SingleMaxHit of 0 means no limit. Otherwise a target is skipped once it has taken
            // that many hits from this cast.
            if (_skillActualInfo.singleHitCount.ContainsKey(hitTarget.sid) && (_skillActualInfo.singleHitCount[hitTarget.sid] >= _skillActualInfo.refSkillInfo.SingleMaxHit && _skillActualInfo.refSkillInfo.SingleMaxHit !=0))
            {
                continue;
            }
            if (_skillActualInfo.singleHitCount.ContainsKey(hitTarget.sid))
            {//同一目标同一次技能判定增加次数 
                _skillActualInfo.singleHitCount[hitTarget.sid]++;
            }
            else
            {//第一次击中
                _skillActualInfo.singleHitCount.Add(hitTarget.sid, 1);
                // Hatred is added only on a target's first hit of the cast, so multi-hit skills do
                // not stack hatred.
                CreatEnemyHatred(_skillActualInfo.refSkillInfo.Hatred, hitTarget);//仇恨单独处理  收益和波数有关 无法动态添加 
            }
            AttackResultInfo _attackResult;
            // Normal attacks reuse the result rolled at cast time. Every other type rolls again
            // against each target.
            if (_skillActualInfo.attackType == AttackType.Attack)
            {
                _attackResult = _skillActualInfo.attackResultInfo;
            }
            else
            {
                _attackResult = GetAttackResult(hitTarget, _skillActualInfo);
            }
            //播放受击表现
            if (_refSkillEffect != null)
            {
                string hitTargetPhaseName = _refSkillEffect.HitPhase;
                if (_attackResult.result == AttackResult.Critical && _refSkillEffect.CritHitPhase != string.Empty) hitTargetPhaseName = _refSkillEffect.CritHitPhase;
                if (hitTargetPhaseName != string.Empty)
                {
                    Send.SendMsg(SendType.PlayEffect, new object[] { hitTarget.sid, hitTargetPhaseName, EffectPlayType.Immediately, _refSkillEffect.HitPhaseFollow });
                }

                // Crit hits prefer the crit audio and fall back to the normal hit audio when it is
                // empty.
                string hitAudio = _attackResult.result == AttackResult.Critical ? _refSkillEffect.CritHitAudio : _refSkillEffect.HitAudio;
                if (hitAudio == string.Empty)
                {
                    hitAudio = _refSkillEffect.HitAudio;
                }
                if (hitAudio != string.Empty)
                {
                    SoundManager.instance.PlaySoundWithName(hitAudio);
                }
            }
            // Buffs are rolled only when the hit landed; Miss and Fail skip them, while damage is
            // still dealt below.
            if (_attackResult.result != AttackResult.Miss && _attackResult.result != AttackResult.Fail)
            {
                // Mix skills split their lists: allies roll the extra buffs and enemies roll the
                // main buffs.
                if (_skillActualInfo.refSkillInfo.SettleType == SettleType.Mix)
                {
                    if (hitTarget.fightGroupType == caster.fightGroupType)
                        AddBuffCheck(hitTarget, _skillActualInfo.level, _skillActualInfo.refSkillInfo.ExtraBuffIdList, _skillActualInfo.refSkillInfo.GetExtraBuffChanceList(_skillActualInfo.level));
                    else
                        AddBuffCheck(hitTarget, _skillActualInfo.level, _skillActualInfo.refSkillInfo.BuffIdList, _skillActualInfo.refSkillInfo.GetBuffChanceList(_skillActualInfo.level));
                }
                else
                {
                    AddBuffCheck(hitTarget, _skillActualInfo.level, _skillActualInfo.refSkillInfo.BuffIdList, _skillActualInfo.refSkillInfo.GetBuffChanceList(_skillActualInfo.level));//附加buff可能会有特殊效果 提前添加
                }
            }
            if (IsDamage(_skillActualInfo.refSkillInfo.SettleType, hitTarget.fightGroupType))
            {
                hitTarget.Injured(_attackResult, isCheckTrigger, true);
                if (_attackResult.result != AttackResult.Miss && _attackResult.result != AttackResult.Fail && _skillActualInfo.refSkillInfo.SkillId != caster.activeSkillId)
                {
                    // The check runs before the increment, so up to HpLeechLimit + 1 targets add
                    // to lifesteal. With a limit of 2, targets counted at 0, 1 and 2 all add,
                    // making three. The caster's active skill never adds.
                    if (hitCount <= Singleton<GeneralDefine>.Instance.HpLeechLimit)
                    {
                        extraHealValue += _attackResult.resultValue;
                        hitCount++;
                    }
                }
            }
            else
            {
                hitTarget.Heal(_attackResult.resultValue, false);
            }
        }
        if (_skillActualInfo.refSkillInfo.SkillId != caster.activeSkillId)
        {
            // Heal = (total × hpLeechPer + hpLeechNum) × (1 + healedPer) + healedNum. For example,
            // total 1000, per 0.1 and healedPer 0.2 give 120. It can be non-zero with no damage
            // when the flat terms are set, and the result is truncated to an int.
            float _extraHeal = (extraHealValue * caster.hpLeechPer + caster.hpLeechNum) * (1 + caster.healedPer) + caster.healedNum;
            if (_extraHeal != 0)
            {
                caster.Heal((int)_extraHeal, false);
            }
            CheckCauseDamageTrigger(extraHealValue);
        }
        // The deferred AttackSuccess actions run only in the first pass that finds them and are
        // then cleared, so later hits of the same cast do not apply those buffs again.
        if (_skillActualInfo.extraHandle.Count != 0)
        {
            for (int i = 0; i < _skillActualInfo.extraHandle.Count; i++)
            {
                _skillActualInfo.extraHandle[i]();
                _skillActualInfo.extraHandle[i] = null;
            }
            _skillActualInfo.extraHandle.Clear();
        }
        // The summon is created once per settlement pass, so a multi-hit Summon or Mirror skill
        // summons on each pass.
        if (_skillActualInfo.refSkillInfo.SettleType == SettleType.Summon || _skillActualInfo.refSkillInfo.SettleType == SettleType.Mirror)
        {
            CreatSummon(_skillActualInfo);
        }
    }

    /// <summary>
    /// Summon skills take the unit id from the ExtraDamagePer column, and Mirror skills copy the
    /// caster's card id. An id of 0 falls back to the caster's card id with a log. The new unit
    /// joins the caster's side, gets skills and stat bonuses from the caster's SummonCreat skills,
    /// and is announced with CreatPlayer.
    /// </summary>
    void CreatSummon(SkillActualInfo _skillActualInfo)
    {
        int summonId = _skillActualInfo.refSkillInfo.SettleType == SettleType.Summon ? _skillActualInfo.refSkillInfo.GetExtraDamagePer(_skillActualInfo.level) : caster.cardId;
        if (summonId == 0)
        {
            Debug.LogError("没填召唤Id, 临时召唤自己");
            summonId = caster.cardId;
        }
        SummonFightObj summonCardObj;
        summonCardObj = new SummonFightObj(caster, _skillActualInfo.refSkillInfo, _skillActualInfo.level);
        summonCardObj.Init(Singleton<SidCreatMgr>.Instance.GetSid(), summonId, 5);//召唤师站在自己背后
        summonCardObj.group = caster.group;
        summonCardObj.standIndex = 0;
        // The stand position is worked out around the cast point stored on the skill, using the
        // caster's rotation, not around the caster itself.
        Vector3 standPos = Singleton<ObjectControlMgr>.Instance.GetStandPos(_skillActualInfo.castPos, caster.rotation, summonCardObj.standIndex, Singleton<GeneralDefine>.Instance.StandRadius);
        Singleton<ObjectControlMgr>.Instance.AddObj(summonCardObj, caster.fightGroupType, false);
        List<int> _skillIdList = new List<int>();
        List<int> _skillLvList = new List<int>();
        // Each SummonCreat skill lists skill ids in ExtraParameter, split on ';'. They are granted
        // at that skill's level, and its OnceFactor / 10000 is added to the summon's attributes.
        // Every entry must parse as an integer.
        foreach (SkillActualInfo skillActualInfo in skillActualInfoList.Values)
        {
            if (skillActualInfo.refSkillInfo.CastConditions != CastConditions.SummonCreat) continue;
            string[] array = skillActualInfo.refSkillInfo.ExtraParameter.Split(';');
            for (int i = 0; i < array.Length; i++)
            {
                int _skillId = int.Parse(array[i]);
                _skillIdList.Add(_skillId);
                _skillLvList.Add(skillActualInfo.level);
            }
            summonCardObj.AttributeAdd(skillActualInfo.refSkillInfo.GetOnceFactor(skillActualInfo.level) / 10000f);//增加属性系数
        }
        // No birth flag is passed, so this adds the listed skills and rolls any birth buffs they
        // carry through the normal AddBuff path.
        summonCardObj.skillInfoMng.AddSkillList(_skillIdList, _skillLvList);
        Send.SendMsg(SendType.CreatPlayer, new object[] { summonCardObj.sid, summonCardObj.cardId, summonCardObj.teamIndex, standPos, caster.fightGroupType, caster.eulerAngles });
    }

    /// <summary>
    /// Damage skills always damage and Heal skills always heal. Mix, Summon and Mirror damage units
    /// of other groups and heal the caster's own group. Any other settle type counts as healing.
    /// </summary>
    bool IsDamage(SettleType settleType, FightGroupType targetGroupType)
    {
        switch (settleType)
        {
            case SettleType.Damage:
                return true;
            case SettleType.Heal:
                return false;
            case SettleType.Mix:
            case SettleType.Summon:
            case SettleType.Mirror:
                return caster.fightGroupType == targetGroupType ? false : true;
            default:
                return false;
        }
    }

    /// <summary>
    /// Rolls each buff in order, using the chance at the same index divided by 10000 with a strict
    /// test, so the chance list must be at least as long as the id list. Buffs are added at the
    /// given level with 1 stack, and the caster is recorded as the source.
    /// </summary>
    void AddBuffCheck(BaseFightObj _hitTarget, int _lv, List<int> _buffIdList, List<int> _buffChanceList, bool isBirth = false)
    {
        for (int j = 0, len = _buffIdList.Count; j < len; j++)
        {
            int _buffId = _buffIdList[j];
            float _buffChance = _buffChanceList[j] / 10000f;
            if (UnityEngine.Random.value < _buffChance)
            {
                if (isBirth)//出生时附加
                {
                    RefBuffInfo refBuffInfo = RefBuffInfo.GetRefBuffInfo(_buffId);
                    if (refBuffInfo == null) continue;
                    // At birth, stat-type buffs only send their visual effect and are not added to
                    // the buff manager. All other types are added as usual.
                    switch (refBuffInfo.BuffType)//特殊处理
                    {
                        case BuffType.CritRate:
                        case BuffType.CritResistRate:
                        case BuffType.Dodge:
                        case BuffType.Percision:
                        case BuffType.Parry:
                        case BuffType.BreakParry:

                        case BuffType.DamagePer:
                        case BuffType.DefensePer:

                        case BuffType.MaxHp:
                        case BuffType.Attack:
                        case BuffType.Defend:
                            if (refBuffInfo.EffectName != string.Empty)
                            {
                                Send.SendMsg(SendType.PlayBuffEffect, new object[] { _hitTarget.sid, refBuffInfo.EffectName, refBuffInfo.EffectPos, refBuffInfo.BuffId });
                            }
                            break;
                        default:
                            _hitTarget.buffMgr.AddBuff(caster.sid, _hitTarget.sid, _buffId, _lv, 1, false);
                            break;
                    }
                }
                else
                {
                    _hitTarget.buffMgr.AddBuff(caster.sid, _hitTarget.sid, _buffId, _lv, 1, false);
                }
            }
        }
    }

    /// <summary>
    /// When a skill targets the caster's own side, enemies whose own warning range reaches the
    /// caster gain hatred toward it.
    /// </summary>
    void CreatFriendHatred(SkillActualInfo _skillActualInfo)
    {
        if (_skillActualInfo.refSkillInfo.CastTarget == CastTarget.Friend || _skillActualInfo.refSkillInfo.CastTarget == CastTarget.FriendNotSelf || _skillActualInfo.refSkillInfo.CastTarget == CastTarget.Owner)
        {//对自己方施放 使对方产生仇恨
            foreach (BaseFightObj monster in Singleton<ObjectControlMgr>.Instance.GetEnemyList(caster.fightGroupType).Values)
            {
                if (!SkillUtility.WithinTheRange(monster.position, caster.position, monster.warningRange))//副本中怪物半径保存的是怪物警示半径
                {
                    continue;
                }
                monster.ai.AddHatred(caster.sid, _skillActualInfo.refSkillInfo.Hatred);
            }
        }
    }

    /// <summary>
    /// Adds hatred only when the target is on a different group from the caster.
    /// </summary>
    void CreatEnemyHatred(int _hatred, BaseFightObj _target)
    {
        if (caster.fightGroupType == _target.fightGroupType) return; //友方目标 不产生仇恨
        _target.ai.AddHatred(caster.sid, _hatred);
    }

    /// <summary>
    /// Rolls one attack result. A null or dead target gives Fail. A blinded caster's normal or
    /// special attack gives Miss. Non-damage targets go to GetHealResult. Otherwise one roll
    /// chooses Miss, Critical, Parry or Normal, and the damage formula then runs through defense,
    /// factors, HP bonus, element and final modifiers.
    /// </summary>
    public AttackResultInfo GetAttackResult(BaseFightObj _target, SkillActualInfo _skillActualInfo)
    {
        AttackResultInfo _attackResult = new AttackResultInfo();
        if (_target == null)
        {
            _attackResult.result = AttackResult.Fail;
            _attackResult.resultValue = 0;
            return _attackResult;
        }
        if (_target != null && _target.IsDeath())
        {
            _attackResult.result = AttackResult.Fail;
            _attackResult.resultValue = 0;
            return _attackResult;
        }

        if (_skillActualInfo.refSkillInfo.SkillId == caster.normalAttackId || _skillActualInfo.refSkillInfo.SkillId == caster.specAttackId)
        {
            if (caster.InBlinding)//检测失明状态
            {
                _attackResult.result = AttackResult.Miss;
                _attackResult.resultValue = 0;
                return _attackResult;
            }
        }

        if (!IsDamage(_skillActualInfo.refSkillInfo.SettleType, _target.fightGroupType))
        {
            //治疗计算
            return GetHealResult(_target, _skillActualInfo.refSkillInfo.SourceType, _skillActualInfo.refSkillInfo.GetOnceFactor(_skillActualInfo.level), _skillActualInfo.refSkillInfo.GetOnceFixedValue(_skillActualInfo.level), _skillActualInfo.extraHealValue);
        }

        // Each chance is the rate difference plus a level-scaled rating difference divided by 100,
        // floored at 0.
        float criticalProb = Mathf.Max(caster.critRate - _target.critResistRate + (caster.critLevel / caster.level - _target.critResistLevel / _target.level) / 100f, 0f);
        float dodgeProb = Mathf.Max(_target.doDge - caster.percision + (_target.doDgeLevel / _target.level - caster.percisionLevel / caster.level) / 100f, 0f);
        float parryProb = Mathf.Max(_target.parry - caster.breakParry + (_target.parryLevel / _target.level - caster.breakParryLevel / caster.level) / 100f, 0f);
        float resultFactor = 1;
        // When the three chances add up to more than ProbabilitySumFactor, they are scaled down in
        // proportion. With crit 0.5, dodge 0.3, parry 0.4 and a factor of 1, they become about
        // 0.417, 0.25 and 0.333.
        if (criticalProb + dodgeProb + parryProb > Singleton<GeneralDefine>.Instance.ProbabilitySumFactor)
        {
            float probSum = criticalProb + dodgeProb + parryProb;
            criticalProb = criticalProb / probSum * Singleton<GeneralDefine>.Instance.ProbabilitySumFactor;
            dodgeProb = dodgeProb / probSum * Singleton<GeneralDefine>.Instance.ProbabilitySumFactor;
            parryProb = parryProb / probSum * Singleton<GeneralDefine>.Instance.ProbabilitySumFactor;
        }
        // One roll falls into stacked bands in this order: dodge, crit, parry, normal. Imprisoned
        // targets cannot dodge, so a roll inside the dodge band falls through to the crit test and
        // becomes Critical.
        float ranDom = UnityEngine.Random.value;
        if (ranDom <= dodgeProb && !_target.InImprisonment)
        {
            _attackResult.result = AttackResult.Miss;
            _attackResult.resultValue = 0;
            return _attackResult;
        }
        else if (ranDom <= dodgeProb + criticalProb)
        {
            _attackResult.result = AttackResult.Critical;
            // The crit factor is 1 + critDamage × (1 − d / (1 + d)), with a minimum set by
            // GeneralDefine. With critDamage 0.5 and d = 1, that is 1.25.
            resultFactor = Mathf.Max(1 + caster.critDamage*(1-_target.critDamageDefense / (1+_target.critDamageDefense)), Singleton<GeneralDefine>.Instance.MinCriticalDamageFactor);
        }
        else if (ranDom <= dodgeProb + criticalProb + parryProb)
        {
            _attackResult.result = AttackResult.Parry;
            resultFactor = Singleton<GeneralDefine>.Instance.ParryFactor;
        }
        else
        {
            _attackResult.result = AttackResult.Normal;
            resultFactor = 1;
        }

        // extraDamagePer is passed as the special value, but it is only used for the DamageValue
        // source type.
        float sourceValue = GetSourceValue(_skillActualInfo.refSkillInfo.SourceType, _target, _skillActualInfo.extraDamagePer);//可抵挡伤害
        float _tempDef = _target.baseDef * (1 + _target.defPer) * (1 - caster.sunderPer) - caster.sunder;
        // Defense is reduced by flat and percent sunder, and the damage left after defense never
        // falls below MinAttackDamageFactor × the source value.
        float damageResult = Mathf.Max(sourceValue - _tempDef, sourceValue * Singleton<GeneralDefine>.Instance.MinAttackDamageFactor);
        float randomFactor = UnityEngine.Random.Range((1 - Singleton<GeneralDefine>.Instance.DamageRangeFactor), (1 + Singleton<GeneralDefine>.Instance.DamageRangeFactor));
        // The damage is scaled by OnceFactor / 10000 plus the fixed value, then by the result
        // factor, then by (1 + damagePer) × (1 − D / (1 + D)) + extraDamagePer, and last by a
        // random spread of ± DamageRangeFactor.
        damageResult = (damageResult * _skillActualInfo.refSkillInfo.GetOnceFactor(_skillActualInfo.level) / 10000f + _skillActualInfo.refSkillInfo.GetOnceFixedValue(_skillActualInfo.level)) * resultFactor * ((1 + caster.damagePer) * (1 - _target.DefensePer / (1 + _target.DefensePer)) + _skillActualInfo.extraDamagePer) * randomFactor;//最终攻击值给出结果范围内的伤害
        // The bonus from the target's HP shares is capped by a limit built from the caster's
        // level.
        damageResult += Mathf.Min(caster.maxHpDamagePer * _target.MaxHP + caster.curHpDamagePer * _target.CurHP, caster.maxHpDamagePer * caster.level * Singleton<GeneralDefine>.Instance.MaxHealthDamageFactor + caster.curHpDamagePer * caster.level * Singleton<GeneralDefine>.Instance.CurrentHealthDamageFactor);
        float targetResult = GetElementResule(_target);
        damageResult *= targetResult;
        damageResult = (damageResult + caster.finalDamage - _target.finalDefense) * ((1f + caster.finalDamagePer) * (1f - _target.finalDefensePer / (1f + _target.finalDefensePer)));
        damageResult *= (1 + caster.arenaDamagePer);
        // Any hit that is not a Miss deals at least 1.
        _attackResult.resultValue = Mathf.Max((int)damageResult, 1);
        _attackResult.attackerSid = caster.sid;
        _attackResult.beAttackSid = _target.sid;
        // Compares the element multiplier with 1 to label the hit as Restraint, None or
        // BeRestraint.
        if (targetResult > 1)
        {//克制敌方
            _attackResult.elementResult = ElementResult.Restraint;
        }
        else if (targetResult == 1)
        {//无特殊克制
            _attackResult.elementResult = ElementResult.None;
        }
        else
        {//被克制
            _attackResult.elementResult = ElementResult.BeRestraint;
        }
        // A skill with both a zero factor and a zero fixed value is reported as NotShow with 0
        // damage, whatever the roll gave, unless the roll already returned Miss.
        if (_skillActualInfo.refSkillInfo.GetOnceFactor(_skillActualInfo.level) == 0 && _skillActualInfo.refSkillInfo.GetOnceFixedValue(_skillActualInfo.level) == 0)
        {//技能伤害系数和固定值为0
            _attackResult.result = AttackResult.NotShow;
            _attackResult.resultValue = 0;
        }
        return _attackResult;
    }

    /// <summary>
    /// Reflects parry damage onto the caster. It uses the caster's own attack against the target's
    /// defense, with ParryFactor and the element multiplier. Attacker and victim are swapped in the
    /// result, which is floored at 0 instead of 1, and triggers are not raised.
    /// </summary>
    public void ParryDamage(BaseFightObj _target, float onceFactor, int onceFixedValue, float elementPer)
    {
        AttackResultInfo result = new AttackResultInfo();
        result.result = AttackResult.ParryBack;
        float damage = caster.CurAtk;
        float _tempDef = _target.baseDef * (1 + _target.defPer) * (1 - caster.sunderPer) - caster.sunder;
        float damageResult = Mathf.Max(damage - _tempDef, damage * Singleton<GeneralDefine>.Instance.MinAttackDamageFactor);
        float randomFactor = UnityEngine.Random.Range((1 - Singleton<GeneralDefine>.Instance.DamageRangeFactor), (1 + Singleton<GeneralDefine>.Instance.DamageRangeFactor));
        damageResult = (damageResult * onceFactor / 10000f + onceFixedValue) * Singleton<GeneralDefine>.Instance.ParryFactor * ((1 + caster.damagePer) * (1 - _target.DefensePer / (1 + _target.DefensePer))) * randomFactor;
        damageResult *= elementPer;
        damageResult = (damageResult + caster.finalDamage - _target.finalDefense) * ((1f + caster.finalDamagePer) * (1 - _target.finalDefensePer / (1f + _target.finalDefensePer)));
        damageResult *= (1 + caster.arenaDamagePer);
        result.resultValue = Mathf.Max((int)damageResult, 0);
        result.attackerSid = _target.sid;
        result.beAttackSid = caster.sid;
        caster.Injured(result, false, true);
    }

    /// <summary>
    /// Computes a buff tick. Heal ticks use the heal formula. Damage ticks use the damage caps of
    /// GetSourceValue, scaled by Proportion / 10000 plus the fixed value and by the element
    /// multiplier, with no crit, defense or final modifiers.
    /// </summary>
    public AttackResultInfo GetBuffResult(BaseFightObj _target, RefBuffInfo _refBuffInfo, int buffLevel, bool isDamage)
    {
        AttackResultInfo result = new AttackResultInfo();

        if (_target != null && _target.IsDeath())
        {
            result.result = AttackResult.Fail;
            result.resultValue = 0;
            return result;
        }
        if (!isDamage)
        {
            return GetHealResult(_target, _refBuffInfo.SourceType, _refBuffInfo.GetProportion(buffLevel), _refBuffInfo.GetFixedValue(buffLevel), 0);
        }
        else
        {
            result.result = AttackResult.Normal;
            result.resultValue = (int)((GetSourceValue(_refBuffInfo.SourceType, _target, 0, true) * _refBuffInfo.GetProportion(buffLevel) / 10000f + _refBuffInfo.GetFixedValue(buffLevel)) * GetElementResule(_target));
            result.attackerSid = caster.sid;
            result.beAttackSid = _target.sid;
        }
        return result;
    }

    /// <summary>
    /// Gives the base value for a source type. HP-based sources are capped by the caster's level
    /// times a GeneralDefine factor, with separate factors for damage and healing; with MaxHP
    /// 50000, level 40 and a factor of 500, the value is 20000. Unknown types give 0.
    /// </summary>
    public float GetSourceValue(SourceType sourceType, BaseFightObj _target, float _specialValue, bool isDamage = true)
    {
        float count = 0;
        switch (sourceType)
        {
            case SourceType.SelfAttack:
                count = caster.CurAtk;
                break;
            case SourceType.SelfDefense:
                count = caster.CurDef;
                break;
            case SourceType.TargetAttack:
                count = _target.CurAtk;
                break;
            case SourceType.TargetDefense:
                count = _target.CurDef;
                break;
            case SourceType.SelfMaxHp:
                count = isDamage ? Mathf.Min(caster.MaxHP, caster.level * Singleton<GeneralDefine>.Instance.MaxHealthDamageFactor) : Mathf.Min(caster.MaxHP, caster.level * Singleton<GeneralDefine>.Instance.MaxHealthHealFactor);
                break;
            case SourceType.TargetMaxHp:
                count = isDamage ? Mathf.Min(_target.MaxHP, caster.level * Singleton<GeneralDefine>.Instance.MaxHealthDamageFactor) : Mathf.Min(_target.MaxHP, caster.level * Singleton<GeneralDefine>.Instance.MaxHealthHealFactor);
                break;
            case SourceType.SelfCurHp:
                count = isDamage ? Mathf.Min(caster.CurHP, caster.level * Singleton<GeneralDefine>.Instance.CurrentHealthDamageFactor) : Mathf.Min(caster.CurHP, caster.level * Singleton<GeneralDefine>.Instance.CurrentHealthHealFactor);
                break;
            case SourceType.TargetCurHp:
                count = isDamage ? Mathf.Min(_target.CurHP, caster.level * Singleton<GeneralDefine>.Instance.CurrentHealthDamageFactor) : Mathf.Min(_target.CurHP, caster.level * Singleton<GeneralDefine>.Instance.CurrentHealthHealFactor);
                break;
            case SourceType.DamageValue:
                count = _specialValue;
                break;
            default:
                break;
        }
        return count;
    }

    /// <summary>
    /// Value = source × factor / 10000 + fixed. It is then multiplied by a random spread and (1 +
    /// healPer + healedPer), has the flat heal amounts added, is multiplied by (1 +
    /// arenaDamagePer), and is truncated to an int.
    /// </summary>
    private AttackResultInfo GetHealResult(BaseFightObj _target, SourceType _sourceType, float onceFactor, int onceFixedValue, float _specialValue)
    {
        AttackResultInfo result = new AttackResultInfo();
        if (_target != null && _target.IsDeath())
        {
            result.result = AttackResult.Fail;
            result.resultValue = 0;
            return result;
        }
        result.result = AttackResult.Heal;
        result.attackerSid = caster.sid;
        result.beAttackSid = _target.sid;
        float randomFactor = UnityEngine.Random.Range((1 - Singleton<GeneralDefine>.Instance.HealRangeFactor), (1 + Singleton<GeneralDefine>.Instance.HealRangeFactor));
        float value = GetSourceValue(_sourceType, _target, _specialValue, false) * onceFactor / 10000f + onceFixedValue;
        value = value * randomFactor * (1 + caster.healPer + _target.healedPer) + (caster.healNum + _target.healedNum);
        value *= 1 + caster.arenaDamagePer;
        result.resultValue = (int)value;
        return result;
    }

    /// <summary>
    /// Scales the table multiplier m by the target's elementPer: (m − 1) × (elementPer + 1) + 1.
    /// With m = 1.2 and elementPer 0.5 it gives 1.3, and m = 1 always stays 1.
    /// </summary>
    private float GetElementResule(BaseFightObj _target)
    {

        ElementType sourceType = _target.elementType;

        float destResult = RefElementRestrain.GetValue(caster.elementType, sourceType);

        return (destResult - 1) * (_target.elementPer + 1) + 1;
    }

    /// <summary>
    /// Single-target skills, and bounce skills without a radius, return just the live target.
    /// Otherwise candidates are taken by CastTarget, tested against the skill's shape, and dead
    /// units are dropped. MaxHit 0 returns every match unsorted; otherwise the list is sorted and
    /// cut to MaxHit targets that have not reached SingleMaxHit.
    /// </summary>
    List<BaseFightObj> GetHitList(SkillActualInfo _skillActualInfo, bool needDraw = false)
    {
        RefSkillInfo _refSkillInfo = _skillActualInfo.refSkillInfo;
        List<BaseFightObj> targetList = new List<BaseFightObj>();

        if (_refSkillInfo.RangeType == RangeType.Single || (_refSkillInfo.RangeType == RangeType.Eject && _refSkillInfo.ExtraParameter == string.Empty))
        {
            if (_skillActualInfo.target != null && !_skillActualInfo.target.IsDeath())
                targetList.Add(_skillActualInfo.target);
            return targetList;
        }

        Dictionary<int, BaseFightObj> effectList = GetEffectList(caster.fightGroupType, caster.group, caster.sid, _skillActualInfo.refSkillInfo.CastTarget);
        Vector3 beginPos = GetRangeBeginPos(_skillActualInfo);
        if (needDraw)
        {
            // This message parses RangeParamTwo as an int, while the shape tests below parse it as
            // a float, so the field must hold an integer when drawing is on.
            Send.SendMsg(SendType.DrawSkillRange, new object[] { caster.sid, _refSkillInfo.RangeType, beginPos, _refSkillInfo.RangeParamOne, int.Parse(_refSkillInfo.RangeParamTwo) });
        }
        foreach (BaseFightObj effect in effectList.Values)
        {
            bool _bool = false;
            switch (_refSkillInfo.RangeType)
            {
                case RangeType.Circle:
                    // Range values are divided by 100 and scaled by FixCastDisFactor, except
                    // bounce radii, which are divided by 10000. Sector and line lengths add the
                    // target's radius, so large units are caught at the edge.
                    _bool = SkillUtility.CheckCircleRange(effect, beginPos, (_refSkillInfo.RangeParamOne / 100f) * Singleton<GeneralDefine>.Instance.FixCastDisFactor, float.Parse(_refSkillInfo.RangeParamTwo) / 100f * Singleton<GeneralDefine>.Instance.FixCastDisFactor);
                    break;
                case RangeType.Eject:
                    _bool = SkillUtility.CheckCircleRange(effect, beginPos, float.Parse(_refSkillInfo.ExtraParameter) / 10000f * Singleton<GeneralDefine>.Instance.FixCastDisFactor, 0);
                    break;
                case RangeType.Sector:
                    _bool = SkillUtility.CheckSectorRange(effect, beginPos, caster.forward, _refSkillInfo.RangeParamOne / 100f * Singleton<GeneralDefine>.Instance.FixCastDisFactor + effect.radius, float.Parse(_refSkillInfo.RangeParamTwo));
                    break;
                case RangeType.Line:
                    _bool = SkillUtility.CheckLineRange(effect, beginPos, caster.rotation, float.Parse(_refSkillInfo.RangeParamTwo) / 100f * Singleton<GeneralDefine>.Instance.FixCastDisFactor + effect.radius, _refSkillInfo.RangeParamOne / 100f * Singleton<GeneralDefine>.Instance.FixCastDisFactor + effect.radius);
                    break;
                default:
                    Debug.LogError("未处理的类型" + _refSkillInfo.RangeType);
                    break;
            }
            if (_bool && !effect.IsDeath())
            {
                targetList.Add(effect);
            }
        }
        if (_refSkillInfo.MaxHit == 0)
        {
            return targetList;
        }
        // Sorting happens only when there is a hit limit, so the limit keeps the preferred
        // targets.
        targetList = GetSortList(targetList, _refSkillInfo.SelectConditions, _refSkillInfo.CastTarget);
        int i = 0;
        List<BaseFightObj> resultList = new List<BaseFightObj>();
        foreach (BaseFightObj target in targetList)
        {
            if (i >= _refSkillInfo.MaxHit)
            {
                break;
            }
            if (_skillActualInfo.singleHitCount.ContainsKey(target.sid) && (_skillActualInfo.singleHitCount[target.sid] >= _skillActualInfo.refSkillInfo.SingleMaxHit && _skillActualInfo.refSkillInfo.SingleMaxHit != 0))
            {
                continue;
            }
            resultList.Add(target);
            i++;
        }
        return resultList;
    }

    /// <summary>
    /// Enemy lists under None or HatredMax put the selected target first, then the locked target,
    /// then the rest by descending hatred. Friendly lists under those conditions keep their order.
    /// Random returns a new shuffled list; every other case sorts the given list in place.
    /// </summary>
    List<BaseFightObj> GetSortList(List<BaseFightObj> rangeList, SelectConditions selectConditions, CastTarget castTarget)
    {
        switch (selectConditions)
        {
            case SelectConditions.None:
            case SelectConditions.HatredMax://仇恨排序 优先打死当前目标
                if (castTarget == CastTarget.Enemy)
                    rangeList.Sort(delegate (BaseFightObj objA, BaseFightObj objB) {
                        if (caster.ai.selectTarget != null && !caster.ai.selectTarget.IsDeath() && caster.ai.selectTarget.sid == objA.sid) return -1;//锁定选择的目标
                        if (caster.ai.selectTarget != null && !caster.ai.selectTarget.IsDeath() && caster.ai.selectTarget.sid == objB.sid) return 1;
                        if (caster.ai.lockTarget != null && !caster.ai.lockTarget.IsDeath() && caster.ai.lockTarget.sid == objA.sid) return -1;//冻结锁定的目标
                        if (caster.ai.lockTarget != null && !caster.ai.lockTarget.IsDeath() && caster.ai.lockTarget.sid == objB.sid) return 1;
                        return caster.ai.GetHatred(objB.sid).CompareTo(caster.ai.GetHatred(objA.sid));
                    });
                break;
            case SelectConditions.HpMin:
                rangeList.Sort(delegate (BaseFightObj objA, BaseFightObj objB) {
                    return objA.CurHP.CompareTo(objB.CurHP);
                });
                break;
            case SelectConditions.HpMax:
                rangeList.Sort(delegate (BaseFightObj objA, BaseFightObj objB) {
                    return objB.CurHP.CompareTo(objA.CurHP);
                });
                break;
            case SelectConditions.HpPerMin:
                rangeList.Sort(delegate (BaseFightObj objA, BaseFightObj objB) {
                    return (objA.CurHP / objA.MaxHP).CompareTo(objB.CurHP / objB.MaxHP);
                });
                break;
            case SelectConditions.HpPerMax:
                rangeList.Sort(delegate (BaseFightObj objA, BaseFightObj objB) {
                    return (objB.CurHP / objB.MaxHP).CompareTo(objA.CurHP / objA.MaxHP);
                });
                break;
            case SelectConditions.MaxHpMin:
                rangeList.Sort(delegate (BaseFightObj objA, BaseFightObj objB) {
                    return objA.MaxHP.CompareTo(objB.MaxHP);
                });
                break;
            case SelectConditions.MaxHpMax:
                rangeList.Sort(delegate (BaseFightObj objA, BaseFightObj objB) {
                    return objB.MaxHP.CompareTo(objA.MaxHP);
                });
                break;
            case SelectConditions.AttackMin:
                rangeList.Sort(delegate (BaseFightObj objA, BaseFightObj objB) {
                    return objA.CurAtk.CompareTo(objB.CurAtk);
                });
                break;
            case SelectConditions.AttackMax:
                rangeList.Sort(delegate (BaseFightObj objA, BaseFightObj objB) {
                    return objB.CurAtk.CompareTo(objA.CurAtk);
                });
                break;
            case SelectConditions.DefendMin:
                rangeList.Sort(delegate (BaseFightObj objA, BaseFightObj objB) {
                    return objA.CurDef.CompareTo(objB.CurDef);
                });
                break;
            case SelectConditions.DefendMax:
                rangeList.Sort(delegate (BaseFightObj objA, BaseFightObj objB) {
                    return objB.CurDef.CompareTo(objA.CurDef);
                });
                break;
            case SelectConditions.EnergyMin:
                rangeList.Sort(delegate (BaseFightObj objA, BaseFightObj objB) {
                    return objA.CurEnergy.CompareTo(objB.CurEnergy);
                });
                break;
            case SelectConditions.EnergyMax:
                rangeList.Sort(delegate (BaseFightObj objA, BaseFightObj objB) {
                    return objB.CurEnergy.CompareTo(objA.CurEnergy);
                });
                break;
            case SelectConditions.DistanceMin:
                rangeList.Sort(delegate (BaseFightObj objA, BaseFightObj objB) {
                    float distanceA = Vector3.Distance(objA.position.SetY(0), caster.position.SetY(0));
                    float distanceB = Vector3.Distance(objB.position.SetY(0), caster.position.SetY(0));
                    return distanceA.CompareTo(distanceB);
                });
                break;
            case SelectConditions.DistanceMax:
                rangeList.Sort(delegate (BaseFightObj objA, BaseFightObj objB) {
                    float distanceA = Vector3.Distance(objA.position.SetY(0), caster.position.SetY(0));
                    float distanceB = Vector3.Distance(objB.position.SetY(0), caster.position.SetY(0));
                    return distanceB.CompareTo(distanceA);
                });
                break;
            case SelectConditions.Random:
                // Each unit gets one random key, drawn once, so the order is an even shuffle.
                rangeList = rangeList.OrderBy(obj => UnityEngine.Random.value).ToList();
                break;
            default:
                break;
        }
        return rangeList;
    }

    /// <summary>
    /// Builds the candidate pool for a skill's CastTarget. Owner holds only a summon's owner and is
    /// empty for every other caster. All copies the manager's full list. Any unlisted target type
    /// gives an empty dictionary.
    /// </summary>
    Dictionary<int, BaseFightObj> GetEffectList(FightGroupType castGroup, int group, int casterSid, CastTarget castTarget)
    {
        Dictionary<int, BaseFightObj> effectList = new Dictionary<int, BaseFightObj>();
        switch (castTarget)
        {
            case CastTarget.Enemy:
                effectList = Singleton<ObjectControlMgr>.Instance.GetEnemyList(castGroup);
                break;
            case CastTarget.Friend:
                effectList = Singleton<ObjectControlMgr>.Instance.GetFriendList(castGroup);
                break;
            case CastTarget.Owner:
                if (caster is SummonFightObj && ((SummonFightObj)caster).owenerObj != null)
                {
                    effectList.Add(((SummonFightObj)caster).owenerObj.sid, ((SummonFightObj)caster).owenerObj);
                }
                break;
            case CastTarget.All:
                effectList = new Dictionary<int, BaseFightObj>(Singleton<ObjectControlMgr>.Instance.allObjList);
                break;
            case CastTarget.FriendNotSelf:
                effectList = Singleton<ObjectControlMgr>.Instance.GetFriendNotSelfList(castGroup, group, casterSid);
                break;
        }

        return effectList;
    }

    /// <summary>
    /// SelfPos and TargetPos use the point frozen at cast time. Target follows the live target and
    /// falls back to the caster, and Self follows the caster. Unknown values are logged and give
    /// the world origin.
    /// </summary>
    Vector3 GetRangeBeginPos(SkillActualInfo _skillActualInfo)
    {
        switch (_skillActualInfo.refSkillInfo.SettlePos)
        {
            case SettlePos.SelfPos:
            case SettlePos.TargetPos:
                return _skillActualInfo.castPos;
            case SettlePos.Target:
                if (_skillActualInfo.target == null) return caster.position;
                return _skillActualInfo.target.position;
            case SettlePos.Self:
                return caster.position;
            default:
                Debug.LogError("错误的作用起始位置 + skillId:" + _skillActualInfo.refSkillInfo.SkillId);
                return new Vector3(0, 0, 0);
        }
    } 
}
