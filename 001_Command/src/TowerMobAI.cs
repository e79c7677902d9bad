/*
 * Tower mob that walks a waypoint list and fights only the target handed to it through SetTarget,
 * attacking selectTarget rather than attackTarget. Process drops a dead target and advances the
 * route, while ProcessEveryTime only attacks.
 */
using System.Collections.Generic;
using UnityEngine;
using Command;

public class TowerMobAI : MobAI
{
    private List<Vector3> movePosList = new List<Vector3>();

    public TowerMobAI(TowerMobFightObj _obj) : base(_obj)
    {
        autoCastSkill = true;
    }

    public void SetMovePos(List<Vector3> _movePosList)
    {
        // Copies the list, so later changes to the caller's list do not affect the route.
        movePosList = new List<Vector3>(_movePosList);
    }

    public override void Process()
    {
        CheckWarningRange();

        CheckMove();
    }

    public override void ProcessEveryTime()
    {
        AttackHandle();
    }

    protected override void CheckWarningRange()
    {
        // Leaves battle once the assigned target is gone or dead; no new target is searched for.
        if (selectTarget == null || selectTarget.IsDeath())
        {
            selectTarget = null;
            if (inBattle)
            {
                BattleStateChange(false);
                inBattle = false;
            }
            return;
        }
    }

    private void CheckMove()
    {
        if (movePosList.Count == 0)
        {
            return;
        }

        // A waypoint counts as reached within 0.1 units on the ground plane, and it is removed
        // even during battle.
        if (Vector3.Distance(Unity.SetY(obj.position, 0), Unity.SetY(movePosList[0], 0)) < 0.1f)
        {
            movePosList.RemoveAt(0);
        }

        if (inBattle)
        {
            return;
        }

        if (obj.commandMng.hasCommand)
        {
            return;
        }

        if (movePosList.Count == 0)
        {
            return;
        }

        // Only the first remaining waypoint is queued, and only when the mob is out of battle and
        // idle.
        obj.commandMng.Push(new Move(movePosList[0], 0, 0, true, false));
    }

    protected override void AttackHandle()
    {
        if (!canAtk) return;

        if (selectTarget == null || selectTarget.IsDeath() || obj.commandMng.hasCommand) return;

        int skillId = obj.normalAttackId;
        if (autoCastSkill && obj.activeSkillId != 0 && obj.skillInfoMng.CanCast(obj.activeSkillId))
        {
            skillId = obj.activeSkillId;
        }
        Singleton<ObjectControlMgr>.Instance.CastChooseTarget(obj, skillId);
    }

    public void SetTarget(BaseFightObj _target)
    {
        selectTarget = _target;

        if (!inBattle)
        {
            BattleStateChange(true);
            inBattle = true;
            // Clearing the queue stops the current route move, so AttackHandle, which needs an
            // empty queue, can act.
            obj.commandMng.Clear();
        }
    }
}
