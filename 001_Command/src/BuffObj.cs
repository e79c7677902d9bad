/*
 * Applies one buff from a RefBuffInfo record to a target fighter, on behalf of a caster, at a
 * given level and layer count. The constructor does one of two things. It either changes stats or
 * state once through AddValue, or, when the record has an Interval, starts a coroutine that ticks
 * damage, heal or energy until OnDelete clears inDuration. It also starts effects and forced
 * movement. When the same buff lands again, a RefreshDurationTime overload resets elapsed time and
 * reapplies values at a new layer count. IsOver reports expiry, and OnDelete undoes values, stops
 * effects and fires any end-trigger skill.
 */
using System.Collections;
using UnityEngine;
using Command;

public class BuffObj
{
  public RefBuffInfo refBuffInfo;
  public int buffLevel;
  /// <summary>
  /// Caster and target are kept as sids and looked up in ObjectControlMgr at each use, so an object
  /// that no longer exists comes back null and each lookup site returns or skips its work.
  /// </summary>
  int castSid;
  int targetSid;
  /// <summary>
  /// lastRecordTime and curTime together track elapsed seconds: GetLeftTime adds the Time.time
  /// difference since its previous call to curTime.
  /// </summary>
  float lastRecordTime;
  float curTime;
  float durationTime;
  /// <summary>
  /// Cleared by OnDelete; the interval coroutine checks it before each tick and stops once it is
  /// false.
  /// </summary>
  bool inDuration;
  /// <summary>
  /// Set in AddValue for Shield, PayShield and HolyShield; RemoveValue resets it to 0 for
  /// HolyShield.
  /// </summary>
  public int remainNum;
  /// <summary>
  /// Stack count that multiplies every per-layer value; the constructor overwrites this default
  /// with the passed count, and the refresh overloads cap increases at MaxLayers.
  /// </summary>
  int layers = 1;

  /// <summary>
  /// Creating the object applies the buff immediately; there is no separate start call.
  /// </summary>
  public BuffObj(int _castSid, int _targetSid, RefBuffInfo _refBuffInfo, int _layers, int _buffLevel)
  {
    castSid = _castSid;
    targetSid = _targetSid;
    refBuffInfo = _refBuffInfo;
    lastRecordTime = Time.time;
    curTime = 0;
    buffLevel = _buffLevel;
    // Config times are in thousandths of a second: base 5000, per-level 1000 and level 3 give
    // (5000 + 2 * 1000) / 1000 = 7 seconds. A result of zero or less means IsOver never reports
    // the buff as finished.
    durationTime = (refBuffInfo.DurationTime + (buffLevel - 1) * refBuffInfo.DurationTimeUp) / 1000.0f;
    layers = _layers;
    inDuration = true;

    // Interval buffs act only through repeated ticks, so AddValue is never called for them; all
    // other buffs change the target once here and are undone in OnDelete.
    if (refBuffInfo.Interval != 0)
    {
      Launch.Coroutine(StartContinuedCheck());
    }
    else
    {
      AddValue();
    }

    AddBuffPerformance();
  }

  public int GetCasterSid()
  {
    return castSid;
  }

  public int GetTargetSid()
  {
    return targetSid;
  }

  /// <summary>
  /// Ends the buff: clearing inDuration stops the interval coroutine, non-interval values are
  /// undone, and effects are stopped. Then, unless CheckSkill is false, EndTriggerSkill is cast at
  /// this buff's level.
  /// </summary>
  public void OnDelete(bool CheckSkill = true)
  {
    inDuration = false;
    // Interval buffs never called AddValue, so there is nothing to subtract.
    if (refBuffInfo.Interval == 0)
    {
      RemoveValue();
    }
    RemoveBuffPerformance();
    if (!CheckSkill) return;
    // Zero means the record has no end skill.
    if (refBuffInfo.EndTriggerSkill == 0) return;
    BaseFightObj targetObj = Singleton<ObjectControlMgr>.Instance.GetObject(targetSid);
    if (targetObj == null)
      return;
    RefSkillInfo refSkillInfo = RefSkillInfo.GetRefSkillInfo(refBuffInfo.EndTriggerSkill);
    if (refSkillInfo == null) return;
    // The skill is built at the buff's level and marked castable, then run through the target's
    // own skill manager with the target as its target.
    SkillActualInfo skillInfo = new SkillActualInfo(refSkillInfo, buffLevel);
    skillInfo.CanCast = true;
    skillInfo.target = targetObj;
    targetObj.skillInfoMng.CastSuccess(skillInfo);
  }

  /// <summary>
  /// Starts what the buff shows: the named effect, a material swap for Petrified and Frozen, or a
  /// forced move command for KnockBack, Pull and KnockFly. It does nothing for a missing or dead
  /// target. The parameterless RefreshDurationTime calls it again to replay forced moves.
  /// </summary>
  void AddBuffPerformance()
  {
    BaseFightObj targetObj = Singleton<ObjectControlMgr>.Instance.GetObject(targetSid);
    if (targetObj == null || targetObj.IsDeath()) return;

    // An empty EffectName means no effect is played; the buff id is sent along with the name.
    if (refBuffInfo.EffectName != string.Empty)
    {
      Send.SendMsg(SendType.PlayBuffEffect, new object[] { targetSid, refBuffInfo.EffectName, refBuffInfo.EffectPos, refBuffInfo.BuffId });
    }
    switch (refBuffInfo.BuffType)
    {
      case BuffType.Petrified:
        Send.SendMsg(SendType.ReplaceMat, new object[] { targetSid, ActorProjectorMgr.StoneMat });
        break;
      case BuffType.Frozen:
        Send.SendMsg(SendType.ReplaceMat, new object[] { targetSid, ActorProjectorMgr.IceMat });
        break;
      case BuffType.KnockBack:
        // KnockBack needs the caster's position as the push origin, so no command is pushed
        // without a caster.
        BaseFightObj castObj = Singleton<ObjectControlMgr>.Instance.GetObject(castSid);
        if (targetObj != null)
        {
          if (castObj != null)
          {
            // Clearing the command queue first makes the forced move replace whatever the target
            // was doing.
            targetObj.commandMng.Clear();
            // Performance parameters are stored in ten-thousandths: 25000 becomes 2.5.
            targetObj.commandMng.Push(new Command.KnockBack(refBuffInfo.PerforParamOne / 10000f, refBuffInfo.PerforParamTwo / 10000f, castObj.position));
          }
        }
        break;
      case BuffType.Pull:
        if (targetObj != null)
        {
          targetObj.commandMng.Clear();
          // Pull moves toward the target's hitSkillPos and reuses the buff's duration in seconds.
          targetObj.commandMng.Push(new Command.Pull(targetObj.hitSkillPos, refBuffInfo.PerforParamOne / 10000f, durationTime));
        }
        break;
      case BuffType.KnockFly:
        BaseFightObj knockFlyTargetObj = Singleton<ObjectControlMgr>.Instance.GetObject(targetSid);
        if (knockFlyTargetObj != null)
        {
          knockFlyTargetObj.commandMng.Clear();
          knockFlyTargetObj.commandMng.Push(new Command.KnockFly(refBuffInfo.PerforParamOne / 10000f, refBuffInfo.PerforParamTwo / 10000f, refBuffInfo.PerforParamThree / 10000f));
        }
        break;
    }
  }

  /// <summary>
  /// Counterpart of AddBuffPerformance. The effect is stopped using the name with the buff id
  /// appended, and Petrified and Frozen send a null material. Forced moves get no undo step here.
  /// </summary>
  void RemoveBuffPerformance()
  {
    if (refBuffInfo.EffectName != string.Empty)
    {
      Send.SendMsg(SendType.StopEffect, new object[] { targetSid, refBuffInfo.EffectName + refBuffInfo.BuffId.ToString() });
    }
    switch (refBuffInfo.BuffType)
    {
      case BuffType.Petrified:
        Send.SendMsg(SendType.ReplaceMat, new object[] { targetSid, null });
        break;
      case BuffType.Frozen:
        Send.SendMsg(SendType.ReplaceMat, new object[] { targetSid, null });
        break;
      case BuffType.KnockBack:
        break;
      case BuffType.Pull:
        break;
      case BuffType.KnockFly:
        break;
    }
  }

  /// <summary>
  /// Sets the stack to an explicit count, capped at MaxLayers, resets elapsed time and reapplies
  /// values at the new count. Asking for the current count only resets the timer.
  /// </summary>
  public void RefreshDurationTime(int _layers)
  {
    curTime = 0;
    if (layers == _layers) return;
    // A request for 5 layers with MaxLayers 3 applies 3.
    _layers = Mathf.Min(_layers, refBuffInfo.MaxLayers);
    // Interval buffs apply their value only from the coroutine, so only the layer count changes.
    if (refBuffInfo.Interval == 0) RemoveValue();
    // The remove, change, add order keeps the target's totals consistent: RemoveValue subtracts at
    // the old count and AddValue adds at the new one. Going from 2 to 3 layers of +10 attack
    // subtracts 20, then adds 30.
    layers = _layers;
    if (refBuffInfo.Interval == 0) AddValue();
  }

  /// <summary>
  /// Handles the same buff landing again. It restarts the duration, replays forced moves, reruns
  /// Lock, and adds one layer up to MaxLayers, using the same remove, change, add order as the
  /// other overload.
  /// </summary>
  public void RefreshDurationTime()
  {
    curTime = 0;

    if (refBuffInfo.BuffType == BuffType.KnockBack
        || refBuffInfo.BuffType == BuffType.KnockFly
        || refBuffInfo.BuffType == BuffType.Pull)
    {
      AddBuffPerformance();
    }

    // Lock reruns AddValue so the caster's lockTarget points at this target again; this happens
    // even when the layer count is already at its cap.
    if (refBuffInfo.BuffType == BuffType.Lock)
    {
      AddValue();
    }

    int addLayer = layers + 1;
    // At the cap only the timer reset and the replays above take effect: with MaxLayers 3 and 3
    // layers, nothing is reapplied.
    if (addLayer > refBuffInfo.MaxLayers) return;
    // Interval buffs apply their value only from the coroutine, so only the layer count changes.
    if (refBuffInfo.Interval != 0)
    {
      layers = addLayer;
      return;
    }
    RemoveValue();
    layers = addLayer;
    AddValue();
  }

  /// <summary>
  /// A buff with no positive duration never reports over and lasts until OnDelete. Otherwise the
  /// check goes through GetLeftTime, which advances elapsed time as a side effect.
  /// </summary>
  public bool IsOver()
  {
    if (durationTime <= 0) return false;
    return GetLeftTime() <= 0;
  }

  /// <summary>
  /// Advances curTime by the real time since the previous call and returns what is left, never
  /// below zero. Each call moves lastRecordTime, so calls from several places do not count the same
  /// time twice. With a 7 second duration and 5.5 elapsed it returns 1.5.
  /// </summary>
  public float GetLeftTime()
  {
    curTime += Time.time - lastRecordTime;
    lastRecordTime = Time.time;
    return Mathf.Max(0, durationTime - curTime);
  }

  /// <summary>
  /// Coroutine for interval buffs. Only Damage, Heal and Energy may tick; any other type logs an
  /// error with the buff id and ends without applying anything.
  /// </summary>
  IEnumerator StartContinuedCheck()
  {
    switch (refBuffInfo.BuffType)
    {
      case BuffType.Damage:
      case BuffType.Heal:
      case BuffType.Energy:
        break;
      default:
        Debug.LogError("请检查类型是否填错，属性变化一般不可持续生效：" + refBuffInfo.BuffId);
        yield break;
    }
    // The first tick comes one full interval after creation, not at once: Interval 1000 gives
    // ticks at about 1 s, 2 s and so on.
    yield return new WaitForSeconds(refBuffInfo.Interval / 1000.0f);
    while (inDuration)
    {
      // While there is no current dungeon, or it has not started, the loop waits frame by frame
      // without ticking.
      if (Singleton<DungeonMgr>.Instance.CurDungeon != null && Singleton<DungeonMgr>.Instance.CurDungeon.IsStart())
      {
        BaseFightObj castObj = Singleton<ObjectControlMgr>.Instance.GetObject(castSid);
        BaseFightObj targetObj = Singleton<ObjectControlMgr>.Instance.GetObject(targetSid);
        // A missing caster or target ends the coroutine for good; ticks do not resume if the
        // object returns.
        if (castObj == null || targetObj == null)
          yield break;
        OnceCheck(castObj, targetObj);
        yield return new WaitForSeconds(refBuffInfo.Interval / 1000.0f);
      }
      else
      {
        yield return null;
      }
    }
  }

  /// <summary>
  /// Applies one tick scaled by the layer count. Damage and Heal take the caster's computed result
  /// for this buff and level and multiply it by layers. Energy uses a share of the target's
  /// MaxEnergy plus a fixed amount.
  /// </summary>
  void OnceCheck(BaseFightObj castObj, BaseFightObj targetObj)
  {
    switch (refBuffInfo.BuffType)
    {
      case BuffType.Damage:
        AttackResultInfo attackResultInfo = castObj.skillInfoMng.GetBuffResult(targetObj, refBuffInfo, buffLevel, true);
        attackResultInfo.resultValue = attackResultInfo.resultValue * layers;
        // The injury is applied with trigger checking off and damage-link checking on.
        targetObj.Injured(attackResultInfo, false, true);
        break;
      case BuffType.Heal:
        attackResultInfo = castObj.skillInfoMng.GetBuffResult(targetObj, refBuffInfo, buffLevel, false);
        attackResultInfo.resultValue = attackResultInfo.resultValue * layers;
        targetObj.Heal(attackResultInfo.resultValue, false);
        break;
      case BuffType.Energy:
        // Proportion is in ten-thousandths of MaxEnergy: MaxEnergy 100, proportion 500, fixed 2
        // and 2 layers give (5 + 2) * 2 = 14 energy.
        float energyChangeValue = targetObj.MaxEnergy * refBuffInfo.GetProportion(buffLevel) / 10000.0f + refBuffInfo.GetFixedValue(buffLevel);
        energyChangeValue *= layers;
        targetObj.CurEnergy += energyChangeValue;
        break;
      default:
        Debug.LogError("未知的buff类型：" + refBuffInfo.BuffType + "/ buffId:" + refBuffInfo.BuffId);
        break;
    }
  }

  /// <summary>
  /// Applies the buff's effect once to a live target, scaled by layers. It adds fixed and
  /// proportional stat bonuses, sets state flags, registers this buff in buff-manager lists, or
  /// redirects AI. Each branch has a matching branch in RemoveValue that subtracts or clears the
  /// same thing, so layers and buffLevel must stay the same between the two calls.
  /// </summary>
  void AddValue()
  {
    BaseFightObj targetObj = Singleton<ObjectControlMgr>.Instance.GetObject(targetSid);
    if (targetObj == null || targetObj.IsDeath()) return;

    AddMark(targetObj);
    float fixedValue = refBuffInfo.GetFixedValue(buffLevel);
    // Proportions are stored in ten-thousandths: 1500 becomes 0.15, so 2 layers add 0.3 to the
    // percentage stat.
    float proportion = refBuffInfo.GetProportion(buffLevel) / 10000.0f;
    switch (refBuffInfo.BuffType)
    {
      case BuffType.MaxHp:
        targetObj.BaseMaxHp += fixedValue * layers;
        targetObj.MaxHpPer += proportion * layers;
        break;
      case BuffType.MaxEnergy:
        targetObj.MaxEnergy += fixedValue * layers;
        break;

      case BuffType.Attack:
        targetObj.baseAtk += fixedValue * layers;
        targetObj.atkPer += proportion * layers;
        break;
      case BuffType.Defend:
        targetObj.baseDef += fixedValue * layers;
        targetObj.defPer += proportion * layers;
        break;
      case BuffType.Speed:
        targetObj.Speed += fixedValue * layers;
        targetObj.SpeedPer += proportion * layers;
        break;
      case BuffType.AtkSpeed:
        targetObj.AtkSpeed += proportion * layers;
        break;
      case BuffType.AtkSpeedDown:
        targetObj.AtkSpeedDown += proportion * layers;
        break;

      case BuffType.AbsorptionShield:
        break;
      case BuffType.Shield:
      case BuffType.PayShield:
        BaseFightObj castObj = Singleton<ObjectControlMgr>.Instance.GetObject(castSid);
        if (castObj != null)
        {
          // Shield size is the fixed value plus a share of the caster's source value, truncated to
          // int and not multiplied by layers: fixed 100, source 2000 and proportion 0.25 give 600.
          // Without a caster, remainNum keeps its previous value and the buff still joins the
          // shield list.
          float castObjValue = castObj.skillInfoMng.GetSourceValue(refBuffInfo.SourceType, targetObj, 0, true);
          remainNum = (int)(fixedValue + castObjValue * proportion);
        }
        targetObj.buffMgr.shieldList.Add(this);
        break;

      case BuffType.CritRate:
        targetObj.critLevel += fixedValue * layers;
        targetObj.critRate += proportion * layers;
        break;
      case BuffType.CritDamage:
        targetObj.critDamage += proportion * layers;
        break;
      case BuffType.CritResistRate:
        targetObj.critResistLevel += fixedValue * layers;
        targetObj.critResistRate += proportion * layers;
        break;
      case BuffType.CritDamageDefense:
        targetObj.critDamageDefense += proportion * layers;
        break;
      case BuffType.Dodge:
        targetObj.doDgeLevel += fixedValue * layers;
        targetObj.doDge += proportion * layers;
        break;
      case BuffType.Percision:
        targetObj.percisionLevel += fixedValue * layers;
        targetObj.percision += proportion * layers;
        break;
      case BuffType.Parry:
        targetObj.parryLevel += fixedValue * layers;
        targetObj.parry += proportion * layers;
        break;
      case BuffType.BreakParry:
        targetObj.breakParryLevel += fixedValue * layers;
        targetObj.breakParry += proportion * layers;
        break;

      case BuffType.FinalDamage:
        targetObj.finalDamage += fixedValue * layers;
        targetObj.finalDamagePer += proportion * layers;
        break;
      case BuffType.FinalDefense:
        targetObj.finalDefense += fixedValue * layers;
        targetObj.finalDefensePer += proportion * layers;
        break;

      case BuffType.DamagePer:
        targetObj.damagePer += proportion * layers;
        break;
      case BuffType.DefensePer:
        targetObj.DefensePer += proportion * layers;
        break;
      case BuffType.MaxHpDamagePer:
        targetObj.maxHpDamagePer += proportion * layers;
        break;
      case BuffType.CurHpDamagePer:
        targetObj.curHpDamagePer += proportion * layers;
        break;

      case BuffType.HealAddition:
        targetObj.healNum += fixedValue * layers;
        targetObj.healPer += proportion * layers;
        break;
      case BuffType.HealedAddition:
        targetObj.healedNum += fixedValue * layers;
        targetObj.healedPer += proportion * layers;
        break;
      case BuffType.Sunder:
        targetObj.sunder += fixedValue * layers;
        targetObj.sunderPer += proportion * layers;
        break;
      case BuffType.HpLeech:
        targetObj.hpLeechNum += fixedValue * layers;
        targetObj.hpLeechPer += proportion * layers;
        break;

      case BuffType.DamageImmunity:
        targetObj.inDamageImmunity = true;
        break;
      case BuffType.ElementImmuity:
        // List-based buffs register this BuffObj instance with the target's buff manager, and
        // RemoveValue removes that same instance.
        targetObj.buffMgr.elementImmuityList.Add(this);
        break;

      case BuffType.Vertigo:
        targetObj.InBeControlled = true;
        // These control states also send CmdCastToIdle for the target when applied; Petrified and
        // Frozen send it on removal instead.
        Send.SendMsg(SendType.CmdCastToIdle, new object[] { targetSid });
        break;
      case BuffType.Petrified:
      case BuffType.Frozen:
        targetObj.InBeControlled = true;
        break;
      case BuffType.KnockDown:
        targetObj.InKnockDown = true;
        Send.SendMsg(SendType.CmdCastToIdle, new object[] { targetSid });
        break;
      case BuffType.Pull:
        targetObj.InPull = true;
        Send.SendMsg(SendType.CmdCastToIdle, new object[] { targetSid });
        break;
      case BuffType.KnockBack:
        targetObj.InKnockBack = true;
        Send.SendMsg(SendType.CmdCastToIdle, new object[] { targetSid });
        break;
      case BuffType.KnockFly:
        targetObj.InKnockFly = true;
        Send.SendMsg(SendType.CmdCastToIdle, new object[] { targetSid });
        break;
      case BuffType.Imprisonment:
        targetObj.InImprisonment = true;
        break;
      case BuffType.Silence:
        targetObj.InSilence = true;
        break;
      case BuffType.Charm:
        targetObj.InCharm = true;
        Send.SendMsg(SendType.CmdCastToIdle, new object[] { targetSid });
        break;
      case BuffType.Taunt:
        targetObj.InTaunt = true;
        BaseFightObj tauntCastObj = Singleton<ObjectControlMgr>.Instance.GetObject(castSid);
        if (tauntCastObj != null)
        {
          // The caster is given 1.5 times the target's current highest hatred, truncated, so a top
          // value of 200 passes 300. The caster also becomes the attack target.
          targetObj.ai.AddHatred(tauntCastObj.sid, (int)(targetObj.ai.GetMaxHatred() * 1.5f));
          targetObj.ai.attackTarget = tauntCastObj;
        }
        break;
      case BuffType.Fear:
        targetObj.InFear = true;
        Send.SendMsg(SendType.CmdCastToIdle, new object[] { targetSid });
        break;
      case BuffType.Blinding:
        targetObj.InBlinding = true;
        break;
      case BuffType.Hypnosis:
        targetObj.InHypnosis = true;
        Send.SendMsg(SendType.CmdCastToIdle, new object[] { targetSid });
        break;
      case BuffType.NoReplyEnergy:
        targetObj.InNoReplyEnergy = true;
        break;
      case BuffType.Lock:
        // Lock acts on the caster's AI, pointing its lockTarget at this target; RemoveValue sets
        // it back to null.
        BaseFightObj lockCastObj= Singleton<ObjectControlMgr>.Instance.GetObject(castSid);
        if(lockCastObj!=null)
        {
          lockCastObj.ai.lockTarget=targetObj;
        }
        break;
      case BuffType.Scale:
        // The scale is computed from this buff alone: proportion 2000 with 1 layer sends 0.2, and
        // RemoveValue sends 0.
        Send.SendMsg(SendType.ScaleChange, new object[] { targetObj.sid, refBuffInfo.GetProportion(buffLevel) * layers / 10000.0f });
        break;

      case BuffType.Immune:
        targetObj.buffMgr.immuneList.Add(this);
        break;
      case BuffType.HolyShield:
        // HolyShield uses the raw proportion as a count with a floor of 1: 0 or a negative value
        // gives 1, and 3 gives 3.
        remainNum = Mathf.Max(refBuffInfo.GetProportion(buffLevel), 1);
        targetObj.buffMgr.holyShieldList.Add(this);
        break;
      case BuffType.Mark:
        break;
      case BuffType.DamageLink:
        // DamageLinkPer is assigned rather than added, so RemoveValue resets it to 0.
        targetObj.DamageLinkPer = refBuffInfo.GetProportion(buffLevel) * layers / 10000.0f;
        break;
      case BuffType.Dedication:
        targetObj.buffMgr.dedicationList.Add(this);
        break;
      default:
        // Types without their own branch get a single immediate OnceCheck tick, so an instant
        // Damage, Heal or Energy buff applies here once; other types log an error there.
        BaseFightObj sourceObj = Singleton<ObjectControlMgr>.Instance.GetObject(castSid);
        BaseFightObj targetObj2 = Singleton<ObjectControlMgr>.Instance.GetObject(targetSid);
        if (sourceObj != null && targetObj2 != null)
        {
          OnceCheck(sourceObj, targetObj2);
        }
        break;
    }
  }

  /// <summary>
  /// Sets the target's flag for the buff's mark type; other mark types leave the target unchanged.
  /// </summary>
  void AddMark(BaseFightObj targetObj)
  {
    switch (refBuffInfo.MarkType)
    {
      case MarkType.Injured:
        targetObj.inInjured = true;
        break;
      case MarkType.SunderArmor:
        targetObj.inSunderArmor = true;
        break;
      case MarkType.Poisoning:
        targetObj.inPoisoning = true;
        break;
      case MarkType.Frost:
        targetObj.inFrost = true;
        break;
      case MarkType.Burn:
        targetObj.inBurn = true;
        break;
      default:
        break;
    }
  }
  /// <summary>
  /// Reverses AddValue using the current buffLevel and layers, so it subtracts exactly what was
  /// added only while those are unchanged.
  /// </summary>
  void RemoveValue()
  {
    BaseFightObj targetObj = Singleton<ObjectControlMgr>.Instance.GetObject(targetSid);
    if (targetObj == null) return;
    removeMark(targetObj);

    float fixedValue = refBuffInfo.GetFixedValue(buffLevel);
    float proportion = refBuffInfo.GetProportion(buffLevel) / 10000.0f;
    switch (refBuffInfo.BuffType)
    {
      case BuffType.MaxHp:
        targetObj.BaseMaxHp -= fixedValue * layers;
        targetObj.MaxHpPer -= proportion * layers;
        break;
      case BuffType.MaxEnergy:
        targetObj.MaxEnergy -= fixedValue * layers;
        break;

      case BuffType.Attack:
        targetObj.baseAtk -= fixedValue * layers;
        targetObj.atkPer -= proportion * layers;
        break;
      case BuffType.Defend:
        targetObj.baseDef -= fixedValue * layers;
        targetObj.defPer -= proportion * layers;
        break;
      case BuffType.Speed:
        targetObj.Speed -= fixedValue * layers;
        targetObj.SpeedPer -= proportion * layers;
        break;
      case BuffType.AtkSpeed:
        targetObj.AtkSpeed -= proportion * layers;
        break;
      case BuffType.AtkSpeedDown:
        targetObj.AtkSpeedDown -= proportion * layers;
        break;

      case BuffType.AbsorptionShield:
        break;
      case BuffType.Shield:
      case BuffType.PayShield:
        targetObj.buffMgr.shieldList.Remove(this);
        break;
      case BuffType.CritRate:
        targetObj.critLevel -= fixedValue * layers;
        targetObj.critRate -= proportion * layers;
        break;
      case BuffType.CritDamage:
        targetObj.critDamage -= proportion * layers;
        break;
      case BuffType.CritResistRate:
        targetObj.critResistLevel -= fixedValue * layers;
        targetObj.critResistRate -= proportion * layers;
        break;
      case BuffType.CritDamageDefense:
        targetObj.critDamageDefense -= proportion * layers;
        break;
      case BuffType.Dodge:
        targetObj.doDgeLevel -= fixedValue * layers;
        targetObj.doDge -= proportion * layers;
        break;
      case BuffType.Percision:
        targetObj.percisionLevel -= fixedValue * layers;
        targetObj.percision -= proportion * layers;
        break;
      case BuffType.Parry:
        targetObj.parryLevel -= fixedValue * layers;
        targetObj.parry -= proportion * layers;
        break;
      case BuffType.BreakParry:
        targetObj.breakParryLevel -= fixedValue * layers;
        targetObj.breakParry -= proportion * layers;
        break;
      case BuffType.FinalDamage:
        targetObj.finalDamage -= fixedValue * layers;
        targetObj.finalDamagePer -= proportion * layers;
        break;
      case BuffType.FinalDefense:
        targetObj.finalDefense -= fixedValue * layers;
        targetObj.finalDefensePer -= proportion * layers;
        break;

      case BuffType.DamagePer:
        targetObj.damagePer -= proportion * layers;
        break;
      case BuffType.DefensePer:
        targetObj.DefensePer -= proportion * layers;
        break;
      case BuffType.MaxHpDamagePer:
        targetObj.maxHpDamagePer -= proportion * layers;
        break;
      case BuffType.CurHpDamagePer:
        targetObj.curHpDamagePer -= proportion * layers;
        break;

      case BuffType.HealAddition:
        targetObj.healNum -= fixedValue * layers;
        targetObj.healPer -= proportion * layers;
        break;
      case BuffType.HealedAddition:
        targetObj.healedNum -= fixedValue * layers;
        targetObj.healedPer -= proportion * layers;
        break;
      case BuffType.Sunder:
        targetObj.sunder -= fixedValue * layers;
        targetObj.sunderPer -= proportion * layers;
        break;
      case BuffType.HpLeech:
        targetObj.hpLeechNum -= fixedValue * layers;
        targetObj.hpLeechPer -= proportion * layers;
        break;

      case BuffType.DamageImmunity:
        targetObj.inDamageImmunity = false;
        break;
      case BuffType.ElementImmuity:
        targetObj.buffMgr.elementImmuityList.Remove(this);
        break;

      case BuffType.Vertigo:
        targetObj.InBeControlled = false;
        break;
      case BuffType.Petrified:
      case BuffType.Frozen:
        // Petrified and Frozen send the target to idle as the control ends.
        Send.SendMsg(SendType.CmdCastToIdle, new object[] { targetSid });
        targetObj.InBeControlled = false;
        break;
      case BuffType.KnockDown:
        targetObj.InKnockDown = false;
        break;
      case BuffType.KnockBack:
        targetObj.InKnockBack = false;
        break;
      case BuffType.Pull:
        targetObj.InPull = false;
        break;
      case BuffType.KnockFly:
        targetObj.InKnockFly = false;
        break;
      case BuffType.Imprisonment:
        targetObj.InImprisonment = false;
        break;
      case BuffType.Silence:
        targetObj.InSilence = false;
        break;
      case BuffType.Charm:
        targetObj.InCharm = false;
        break;
      case BuffType.Taunt:
        targetObj.InTaunt = false;
        break;
      case BuffType.Fear:
        targetObj.InFear = false;
        break;
      case BuffType.Blinding:
        targetObj.InBlinding = false;
        break;
      case BuffType.Hypnosis:
        targetObj.InHypnosis = false;
        break;
      case BuffType.NoReplyEnergy:
        targetObj.InNoReplyEnergy = false;
        break;
      case BuffType.Lock:
        BaseFightObj lockCastObj = Singleton<ObjectControlMgr>.Instance.GetObject(castSid);
        if (lockCastObj != null)
        {
          lockCastObj.ai.lockTarget = null;
        }
        break;
      case BuffType.Scale:
        Send.SendMsg(SendType.ScaleChange, new object[] { targetSid, 0f });
        break;

      case BuffType.Immune:
        targetObj.buffMgr.immuneList.Remove(this);
        break;
      case BuffType.HolyShield:
        remainNum = 0;
        targetObj.buffMgr.holyShieldList.Remove(this);
        break;
      case BuffType.Mark:
        break;
      case BuffType.DamageLink:
        targetObj.DamageLinkPer = 0;
        break;
      case BuffType.Dedication:
        targetObj.buffMgr.dedicationList.Remove(this);
        break;
      default:
        break;
    }
  }

  void removeMark(BaseFightObj targetObj)
  {
    // The flag stays set while the target's buff manager still reports a mark of this type.
    if (targetObj.buffMgr.HasMark(refBuffInfo.MarkType)) return;
    switch (refBuffInfo.MarkType)
    {
      case MarkType.Injured:
        targetObj.inInjured = false;
        break;
      case MarkType.SunderArmor:
        targetObj.inSunderArmor = false;
        break;
      case MarkType.Poisoning:
        targetObj.inPoisoning = false;
        break;
      case MarkType.Frost:
        targetObj.inFrost = false;
        break;
      case MarkType.Burn:
        targetObj.inBurn = false;
        break;
      default:
        break;
    }
  }
}
