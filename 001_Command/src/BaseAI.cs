/*
 * Base decision logic for a fighting object. It scans for the nearest enemy within warning range,
 * switches the battle state, queues attack, move and help commands on the object's command
 * manager, and keeps a per-sid hatred table used to pick a target. ProcessEveryTime runs the range
 * scan and then the attack step, while Process runs the help step. Subclasses override these steps
 * and GetGroup, which here returns an empty list so the base help step finds nobody to help.
 * HatredInfo holds one hatred value and the times it was last raised and last reduced, and those
 * times drive the decay rule.
 */
using System.Collections.Generic;
using UnityEngine;
using Command.Detail;

public class HatredInfo
{
    public int value;
    public float lastAddTime;
    public float lastDeleteTime;

    public HatredInfo()
    {
        // Both timestamps start at creation time, so decay cannot begin until HatredKeepTime has
        // passed.
        lastAddTime = Time.time;
        lastDeleteTime = Time.time;
    }

    public void AddHarted(int _value)
    {
        value = value + _value;
        lastAddTime = Time.time;
    }

    public void CheckHartedDelete(int minValue)
    {
        float curTime = Time.time;
        // Decay runs only when no hatred was added for HatredKeepTime, the last reduction is older
        // than HatredReduceInterval, and the value is not already below minValue.
        if (curTime - lastAddTime > Singleton<GeneralDefine>.Instance.HatredKeepTime &&
            curTime - lastDeleteTime > Singleton<GeneralDefine>.Instance.HatredReduceInterval && value >= minValue)
        {
            lastDeleteTime = Time.time;

            // Example: value 100, HatredReducePer 0.1 and HatredReduceFix 5 give (int)(90 - 5) =
            // 85; with minValue 90 the result is clamped to 90.
            value = Mathf.Max(minValue,
                (int)(value * (1 - Singleton<GeneralDefine>.Instance.HatredReducePer) -
                      Singleton<GeneralDefine>.Instance.HatredReduceFix));
        }
    }
}

public class BaseAI
{
    public bool needNotice = true;
    public bool autoCastSkill;
    public bool inNotice;
    public bool inBattle;
    public bool helpAttackTarget = true;

    public bool canAtk = true;

    /// <summary>
    /// selectTarget and lockTarget take priority over hatred in HatredChoose; attackTarget is what
    /// AttackHandle acts on.
    /// </summary>
    public BaseFightObj selectTarget;
    public BaseFightObj lockTarget;
    public BaseFightObj attackTarget;
    public int moveToTargetSid;

    protected BaseFightObj obj;
    /// <summary>
    /// Hatred per target sid; an entry is created on the first AddHatred for that sid and removed
    /// in HatredChoose when its object is gone or dead.
    /// </summary>
    protected Dictionary<int, HatredInfo> hatredList = new Dictionary<int, HatredInfo>();

    public BaseAI(BaseFightObj obj)
    {
        this.obj = obj;
    }

    public virtual void Process()
    {
        HelpAttackTarget();
    }

    public virtual void ProcessEveryTime()
    {
        CheckWarningRange();
        AttackHandle();
    }

    protected virtual void CheckWarningRange()
    {
        // Only rescans when there is no live target, so an existing target is kept regardless of
        // its distance.
        if (attackTarget != null && !attackTarget.IsDeath()) return;

        Dictionary<int, BaseFightObj> enemyList = Singleton<ObjectControlMgr>.Instance.GetEnemyList(obj.fightGroupType);

        if (enemyList == null) return;

        BaseFightObj tempAttackTarget = SkillUtility.GetNearestObj(obj, enemyList, obj.warningRange);
        if (tempAttackTarget != null)
        {
            // On the transition into battle the notice reaction runs before the battle state
            // message is sent; the flag is set afterwards in both branches, so BattleStateChange
            // fires only when the state actually changes.
            if (!inBattle)
            {
                NoticeHanle(tempAttackTarget);
                BattleStateChange(true);
            }
            inBattle = true;
        }
        else
        {
            if (inBattle)
            {
                BattleStateChange(false);
            }

            inBattle = false;
        }

        // The target is replaced by the scan result, which is null when nothing is in range.
        attackTarget = tempAttackTarget;
    }

    /// <summary>
    /// Entering battle because of an attacker sets that attacker as target without running the
    /// notice reaction.
    /// </summary>
    public virtual void IntoBattle(BaseFightObj attacker)
    {
        if (!inBattle)
        {
            BattleStateChange(true);
        }

        inBattle = true;
        attackTarget = attacker;
    }

    protected virtual void BattleStateChange(bool inBattle)
    {
        Send.SendMsg(SendType.BattleStateChange, inBattle);

        obj.skillInfoMng.BattleStateChange(inBattle);
    }

    protected virtual void NoticeHanle(BaseFightObj target)
    {
        bool inMove = obj.InMove;

        // The current command is taken off the queue. A move is replaced by a move toward the
        // target that stops at attack range plus the target's radius; any other command is put
        // back in front with started reset so it begins again. With no current command nothing is
        // queued.
        CommandBase commandBase = obj.commandMng.RemoveCurrent();
        if (commandBase != null)
        {
            if (inMove)
            {
                // Attackers in a Normal dungeon close in with the NoticeSpeedUp speed-up move
                // instead of a plain move.
                if (Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType == DungeonType.Normal &&
                    obj.fightGroupType == FightGroupType.Attacker)
                {
                    obj.commandMng.PushFront(new Command.SpeedUpMove(target.position,
                        Singleton<GeneralDefine>.Instance.NoticeSpeedUp, obj.attackRange + target.radius, target.sid,
                        true, false));
                }
                else
                {
                    obj.commandMng.PushFront(new Command.Move(target.position, obj.attackRange + target.radius,
                        target.sid, true, false));
                }
            }
            else
            {
                commandBase.started = false;
                obj.commandMng.PushFront(commandBase);
            }
        }

        AddHatred(target.sid, Singleton<GeneralDefine>.Instance.NoticeHatred);
    }

    protected virtual void AttackHandle()
    {
        if (!canAtk) return;

        // Attacks only when the command queue is empty, so queued moves finish first.
        if (attackTarget == null || attackTarget.IsDeath() || obj.commandMng.hasCommand) return;

        Singleton<ObjectControlMgr>.Instance.CastChooseTarget(obj, obj.normalAttackId);
    }

    protected virtual void HelpAttackTarget()
    {
        // Helps only while idle: out of battle, with no live target and nothing queued.
        if (!helpAttackTarget || inBattle || (attackTarget != null && !attackTarget.IsDeath()) ||
            obj.commandMng.hasCommand) return;

        List<BaseFightObj> list = GetGroup();

        // The first group member with a live target decides; this object moves to that target's
        // position with stop distance 0.
        foreach (var target in list)
        {
            if (target.ai.attackTarget != null && !target.ai.attackTarget.IsDeath())
            {
                obj.commandMng.Push(new Command.Move(target.ai.attackTarget.position, 0, target.ai.attackTarget.sid,
                    true, false));
                break;
            }
        }
    }

    protected virtual List<BaseFightObj> GetGroup()
    {
        return new List<BaseFightObj>();
    }

    #region 仇恨

    public void AddHatred(int sid, int value)
    {
        if (!hatredList.ContainsKey(sid))
        {
            hatredList.Add(sid, new HatredInfo());
        }

        hatredList[sid].AddHarted(value);
    }

    public int GetMaxHatred()
    {
        // Starts at 0, so an empty table or all-negative values give 0.
        int maxValue = 0;

        foreach (var info in hatredList.Values)
        {
            maxValue = Mathf.Max(maxValue, info.value);
        }

        return maxValue;
    }

    public int GetHatred(int sid)
    {
        if (hatredList.ContainsKey(sid))
        {
            return hatredList[sid].value;
        }

        return 0;
    }

    public void HatredChoose()
    {
        // Priority is selectTarget, then lockTarget, then the highest hatred among live objects.
        if (selectTarget != null && !selectTarget.IsDeath())
        {
            attackTarget = selectTarget;
        }
        else if (lockTarget != null && !lockTarget.IsDeath())
        {
            attackTarget = lockTarget;
        }
        else
        {
            // With fewer than two hatred entries the current attackTarget is kept.
            if (hatredList.Count < 2) return;

            int maxValue = 0;
            // Iterates over a copy so entries can be removed from hatredList inside the loop.
            Dictionary<int, HatredInfo> dictionary = new Dictionary<int, HatredInfo>(hatredList);
            foreach (var info in dictionary)
            {
                BaseFightObj target = Singleton<ObjectControlMgr>.Instance.GetObject(info.Key);
                if (target == null || (target != null && target.IsDeath()))
                {
                    hatredList.Remove(info.Key);
                    continue;
                }

                // The comparison is strictly greater, so ties go to the entry met first, and
                // values of 0 or less never replace the target.
                if (info.Value.value > maxValue)
                {
                    maxValue = info.Value.value;
                    attackTarget = target;
                }
            }
        }
    }

    #endregion
}
