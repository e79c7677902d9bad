/*
 * Moves a skill projectile toward its target each frame and settles the hit on arrival. Init reads
 * the skill's target, speed and settle mode from SkillActualInfo. Update runs Tick only while the
 * current dungeon is started. Tick steers and moves the object and calls EndHandle once the target
 * is reached or passed. EndHandle fires the callbacks and plays the hit effect, then either
 * retargets for a bouncing (Eject) skill or stops the effect and destroys the object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BulletBasic : MonoBehaviour
{
    const float damping = 100.0f;

    private Vector3 destVec;
    private BaseFightObj caster;
    private BaseFightObj destActor;
    private SettlePos continuePosType;
    private float speed;
    private string projectileName;
    private Action onEndEvent;
    private SkillActualInfo skillActualInfo;
    private Action onHitEvent;
    private FightGroupType casterFightGroup;
    private float curEjectNum;
    private float offsetY;

    private Vector3 nowDestVec
    {
        get
        {
            // With SettlePos.TargetPos, or once the actor is gone, the bullet flies to the
            // position stored at Init or at the last retarget; otherwise it follows the actor's
            // live position. Both cases are raised by offsetY.
            return continuePosType == SettlePos.TargetPos || destActor == null ? Unity.SetY(destVec, destVec.y + offsetY) : Unity.SetY(destActor.position, destActor.position.y + offsetY);
        }
    }

    private Vector3 position
    {
        get
        {
            return gameObject.transform.position;
        }
    }

    public void Init(BaseFightObj _caster, SkillActualInfo _skillActualInfo, string _projectileName, Action _onEndEvent, Action _onHitEvent)
    {
        caster = _caster;
        skillActualInfo = _skillActualInfo;
        destActor = _skillActualInfo.target;
        destVec = destActor.position;
        continuePosType = _skillActualInfo.refSkillInfo.SettlePos;
        // The configured speed is scaled down by damping, e.g. FlySpeed 1500 with factor 1 gives
        // 15 units per second.
        speed = _skillActualInfo.refSkillInfo.FlySpeed / damping * Singleton<GeneralDefine>.Instance.FixCastDisFactor;
        projectileName = _projectileName;
        onEndEvent = _onEndEvent;
        onHitEvent = _onHitEvent;
        curEjectNum = 0.0f;
        // For enemy-targeted skills the group is the opposite of the target's; otherwise it is the
        // target's own group.
        if (skillActualInfo.refSkillInfo.CastTarget == CastTarget.Enemy)
        {
            if (destActor.fightGroupType == FightGroupType.Attacker)
            {
                casterFightGroup = FightGroupType.Defender;
            }
            else
            {
                casterFightGroup = FightGroupType.Attacker;
            }
        }
        else
        {
            casterFightGroup = destActor.fightGroupType;
        }
        // Half the target's height minus the effect's recorded value, so the aim point sits
        // partway up the body.
        offsetY = (destActor.height / 2f) - Singleton<GFXPlay>.Instance.GetEffectRecord(gameObject, projectileName);
    }

    private void Update()
    {
        if (Singleton<DungeonMgr>.Instance.CurDungeon != null && Singleton<DungeonMgr>.Instance.CurDungeon.IsStart())
        {
            Tick();
        }
    }

    public void Tick()
    {
        Vector3 vectorDir = nowDestVec - transform.position;
        Vector3 moveDir = vectorDir.normalized;
        Vector3 hitDir = transform.forward;
        // Vector3.Lerp clamps t to 1, so at 60 fps (t ≈ 100 × 0.0167 ≈ 1.67) the heading snaps
        // fully onto moveDir.
        hitDir = Vector3.Lerp(hitDir, moveDir, damping * Time.deltaTime);
        hitDir = hitDir.normalized;
        Vector3 moveVec = hitDir * speed * Time.deltaTime;
        Vector3 pos = transform.position + moveVec;
        transform.position = pos;
        Vector3 remainDir = nowDestVec - pos;
        remainDir.y = 0.0f;
        remainDir.Normalize();
        // Arrival means the flattened remaining direction is at least 90° from the pre-move
        // direction, so the target was overshot, or the bullet is within 1 unit (squared distance
        // ≤ 1).
        if (Vector3.Angle(moveDir, remainDir) >= 90.0f || (nowDestVec - transform.position).sqrMagnitude <= 1.0f)
        {
            transform.position = nowDestVec;
            EndHandle();
        }
        // When EndHandle retargets, this already faces the next target.
        Vector3 lookAtVec = nowDestVec;
        transform.LookAt(lookAtVec);
    }

    public void EndHandle()
    {
        // The end callback is cleared after its first call, so it fires once per bullet, while the
        // hit callback fires on every bounce.
        if (onEndEvent != null)
        {
            onEndEvent();
            onEndEvent = null;
        }
        if (onHitEvent != null)
        {
            onHitEvent();
        }
        RefSkillEffect refSkillEffect = RefSkillEffect.GetSkillEffect(skillActualInfo.refSkillInfo.EffectId);
        if (!(refSkillEffect.HitTargetPhase == string.Empty))
        {
            BaseObject obj = null;
            if (destActor != null)
            {
                obj = Singleton<ObjectViewMgr>.Instance.GetObject(destActor.sid);
            }
            GameObject parent = (obj != null) ? obj.gameObject : gameObject;
            Singleton<GFXPlay>.Instance.PlayInPos(parent, refSkillEffect.HitTargetPhase, string.Empty, -1f, 0f, 1.0f);
        }
        if (skillActualInfo.refSkillInfo.RangeType == RangeType.Eject)
        {
            // With MaxHit 3, the first and second hits look for a new target and the third ends
            // the bullet.
            ++curEjectNum;
            if (curEjectNum < skillActualInfo.refSkillInfo.MaxHit)
            {
                // The search is centred on the current impact point, with a radius scaled like
                // speed. skillActualInfo.target still holds the old target here, so GetExceptList
                // excludes it.
                destActor = Singleton<ObjectControlMgr>.Instance.GetSkillSelect(caster, skillActualInfo.refSkillInfo, nowDestVec, GetExceptList(), (skillActualInfo.refSkillInfo.RangeParamOne * Singleton<GeneralDefine>.Instance.FixCastDisFactor) / damping);
                skillActualInfo.target = destActor;
                if (destActor != null)
                {
                    destVec = destActor.position;
                    // If no new target is found, execution falls through to stop and destroy.
                    return;
                }
            }
        }
        Singleton<GFXPlay>.Instance.Stop(gameObject, projectileName);
        UnityEngineExtends.Destroy(gameObject);
    }

    private List<int> GetExceptList()
    {
        List<int> result = new List<int>();
        using (Dictionary<int, int>.Enumerator enumerator = skillActualInfo.singleHitCount.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                KeyValuePair<int, int> current = enumerator.Current;
                // A SingleMaxHit of 0 means no per-target cap, so nothing is excluded by count.
                if (current.Value >= skillActualInfo.refSkillInfo.SingleMaxHit && skillActualInfo.refSkillInfo.SingleMaxHit != 0)
                {
                    result.Add(current.Key);
                }
            }
        }
        if (!result.Contains(skillActualInfo.target.sid))
        {
            result.Add(skillActualInfo.target.sid);
        }
        return result;
    }
    
    private void OnDestroy()
    {
        destActor = null;
        onEndEvent = null;
        onHitEvent = null;
    }
}
