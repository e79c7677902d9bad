/*
 * Holds one skill's runtime state: level-scaled cooldowns, cast bookkeeping, the current target
 * and per-target hit counts.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class SkillActualInfo
{
    public RefSkillInfo refSkillInfo;
    public int level;
    public float curCd;
    public float lastCastTime;
    public float intoBattleCd;
    public float lastIntoBattleTime;
    public bool CanCast;
    public bool hasCast;
    public int lastLayers;
    public int castFixValue;
    public BaseFightObj target;
    public Vector3 castPos;
    public uint hitCount;
    public AttackType attackType;
    public AttackResultInfo attackResultInfo;
    public float extraDamagePer;
    public float extraHealValue;
    public Dictionary<int, int> singleHitCount = new Dictionary<int, int>();
    public List<Action> extraHandle = new List<Action>();

    public SkillActualInfo(RefSkillInfo _refSkillInfo, int _level)
    {
        this.level = _level;
        this.refSkillInfo = _refSkillInfo;
        // Config values are in milliseconds and grow per level above 1, e.g. Skillcd 5000,
        // SkillcdUp -200, level 3 gives 4.6 s.
        this.curCd = (float)(_refSkillInfo.Skillcd + _refSkillInfo.SkillcdUp * (this.level - 1)) / 1000.0f;
        this.intoBattleCd = (float)(_refSkillInfo.IntoBattlecd + _refSkillInfo.IntoBattlecdUp * (this.level - 1)) / 1000.0f;
    }

    public SkillActualInfo CopyInfo()
    {
        // singleHitCount and extraHandle are reference assignments, so the copy shares them with
        // the original. intoBattleCd is recomputed, and hasCast, lastLayers, castFixValue and
        // lastIntoBattleTime start at defaults.
        return new SkillActualInfo(refSkillInfo, level)
        {
            curCd = curCd,
            lastCastTime = lastCastTime,
            CanCast = CanCast,
            target = target,
            hitCount = hitCount,
            attackType = attackType,
            attackResultInfo = attackResultInfo,
            singleHitCount = singleHitCount,
            extraDamagePer = extraDamagePer,
            extraHealValue = extraHealValue,
            extraHandle = extraHandle,
            castPos = castPos
        };
    }

    /// <summary>
    /// singleHitCount is left as is.
    /// </summary>
    public void reSet()
    {
        target = null;
        castPos = new Vector3(0.0f, 0.0f, 0.0f);
        hitCount = 0u;
    }
}
