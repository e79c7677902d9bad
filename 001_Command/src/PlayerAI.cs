/*
 * Player-side AI for party members. On top of the base scan and attack, it can hunt the nearest
 * enemy with the whole party, keeps members in formation slots given by standIndex, and pauses
 * briefly when an enemy is first noticed. Formation positions come from GetStandCenterPos and
 * GetStandPos on the object control manager, computed from a centre point and a facing toward the
 * enemy. hasTryResetFormation is set on every member's PlayerAI together, so automatic hunting
 * alternates between regrouping and charging.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerAI : BaseAI
{
    /// <summary>
    /// autoSelect turns on automatic hunting and also enables helping group members in
    /// HelpAttackTarget.
    /// </summary>
    public bool autoSelect;
    public bool followLeader;
    /// <summary>
    /// Set when the party was last sent to regroup, and cleared when it is sent to charge.
    /// </summary>
    public bool hasTryResetFormation;

    public PlayerAI(PlayerFightObj _obj) : base(_obj)
    {
    }

    private PlayerFightObj playerObj
    {
        get { return ((PlayerFightObj) obj); }
    }

    public override void Process()
    {
        //去帮助队列中正在战斗的人
        HelpAttackTarget();
    }

    public override void ProcessEveryTime()
    {
        CheckWarningRange();
        AttackHandle();

        //自动选怪
        if (autoSelect)
        {
            MoveToNearestEnemy();
        }
    }

    private void MoveToNearestEnemy()
    {
        Dictionary<int, BaseFightObj> friendList = Singleton<ObjectControlMgr>.Instance.GetFriendList(obj.fightGroupType);
        //发现有人正在打怪则不自动行动了
        foreach (BaseFightObj temp in friendList.Values)
        {
            if (temp.ai.inBattle
                || (temp.ai.attackTarget != null && !temp.ai.attackTarget.IsDeath())
                || temp.commandMng.hasCommand || !temp.CanMove())
            {
                return;
            }
        }

        Dictionary<int, BaseFightObj> enemyList = Singleton<ObjectControlMgr>.Instance.GetEnemyList(obj.fightGroupType);
        //没有怪物时不处理
        if (enemyList == null) return;

        BaseFightObj enemyTarget = SkillUtility.GetNearestObj(obj, enemyList, Singleton<GeneralDefine>.Instance.MaxRange);
        if (enemyTarget == null)
        {
            return;
        }

        float nearTargetDistance = Singleton<GeneralDefine>.Instance.MaxRange;
        int nearTargetStandIndex = -1;
        Vector3 nearTargetPos = Vector3.zero;

        // Finds the friend closest to the enemy within MaxRange and remembers its slot and
        // position.
        foreach (BaseFightObj temp in friendList.Values)
        {
            float distance = Vector3.Distance(temp.position, enemyTarget.position);
            if (distance < nearTargetDistance)
            {
                nearTargetDistance = distance;
                nearTargetStandIndex = ((PlayerFightObj) temp).standIndex;
                nearTargetPos = temp.position;
            }
        }

        // If the closest friend is not in slot 0, the party has not just regrouped, and this is
        // not the Arena, every member first moves back into formation around that friend;
        // otherwise all members charge the enemy.
        if (nearTargetStandIndex != 0 && !hasTryResetFormation &&
            Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType != DungeonType.Arena)
        {
            //开了自动战斗，需要判断此时可能主角不站在中间，需要将主角移回原来的位置
            Quaternion rotaion = Quaternion.LookRotation(Unity.SetY(enemyTarget.position, 0) - Unity.SetY(nearTargetPos, 0));
            Vector3 leaderCenterPos = Singleton<ObjectControlMgr>.Instance.GetStandCenterPos(nearTargetPos,
                rotaion, nearTargetStandIndex);
            foreach (BaseFightObj temp in friendList.Values)
            {
                if (enemyTarget != null)
                {
                    //单人情况寻怪城墙会在帮派战遇到
                    if (friendList.Count == 1)
                    {
                        // A lone member moves straight to the centre point.
                        temp.commandMng.PushFront(new Command.SpeedUpMove(leaderCenterPos,
                            Singleton<GeneralDefine>.Instance.AutoBattleSpeedUp, 0, 0, true, false));
                    }
                    else
                    {
                        // Other members move to their own slot around the centre at StandRadius.
                        temp.commandMng.PushFront(new Command.SpeedUpMove(
                            Singleton<ObjectControlMgr>.Instance.GetStandPos(leaderCenterPos, rotaion,
                                ((PlayerFightObj) temp).standIndex, Singleton<GeneralDefine>.Instance.StandRadius),
                            Singleton<GeneralDefine>.Instance.AutoBattleSpeedUp, 0, 0, true, false));
                    }
                }

                ((PlayerAI) temp.ai).hasTryResetFormation = true;
            }
        }
        else
        {
            foreach (BaseFightObj temp in friendList.Values)
            {
                if (enemyTarget != null)
                {
                    // Each member stops at its attack range plus the enemy radius; clearing the
                    // flag lets the next idle pass regroup again.
                    temp.commandMng.PushFront(new Command.SpeedUpMove(enemyTarget.position,
                        Singleton<GeneralDefine>.Instance.AutoBattleSpeedUp, temp.attackRange + enemyTarget.radius,
                        enemyTarget.sid, false, true));
                    ((PlayerAI) temp.ai).hasTryResetFormation = false;
                }
            }
        }
    }

    protected override void BattleStateChange(bool inBattle)
    {
        base.BattleStateChange(inBattle);

        // In a Normal dungeon, the leader shows the guide arrow only while out of battle, and only
        // when auto hunting is off.
        if (Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType == DungeonType.Normal && playerObj.IsLeader &&
            !autoSelect)
        {
            ((NormalDungeon) Singleton<DungeonMgr>.Instance.CurDungeon).ShowArrow(!inBattle);
        }

        if (inBattle)
        {
        }
        else
        {
            // After a fight outside the Arena, the member walks back into its formation slot
            // around the focused leader, facing the nearest enemy if there is one, otherwise
            // keeping the leader's current rotation.
            if (Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType == DungeonType.Arena)
            {
                return;
            }

            Dictionary<int, BaseFightObj> enemyList = Singleton<ObjectControlMgr>.Instance.GetEnemyList(obj.fightGroupType);
            //没有怪物时不处理
            if (enemyList == null) return;

            BaseFightObj enemyTarget = SkillUtility.GetNearestObj(obj, enemyList, Singleton<GeneralDefine>.Instance.MaxRange);
            Actor leader = Singleton<FocusActor>.Instance.Target;
            if (leader == null) return;

            Quaternion correctRotaion = leader.transform.rotation;
            if (enemyTarget != null)
            {
                correctRotaion = Quaternion.LookRotation(Unity.SetY(enemyTarget.position, 0) - Unity.SetY(leader.position, 0));
            }

            PlayerFightObj tempLeader = (PlayerFightObj)Singleton<ObjectControlMgr>.Instance.GetObject(leader.sid);
            if (tempLeader == null) return;

            Vector3 leaderCenterPos = Singleton<ObjectControlMgr>.Instance.GetStandCenterPos(leader.position, correctRotaion, tempLeader.standIndex);
            obj.commandMng.Push(new Command.SpeedUpMove(Singleton<ObjectControlMgr>.Instance.GetStandPos(leaderCenterPos, correctRotaion,
                                        ((PlayerFightObj)obj).standIndex, Singleton<GeneralDefine>.Instance.StandRadius),
                                        Singleton<GeneralDefine>.Instance.NoticeSpeedUp, 0, 0, true, false));
        }
    }

    protected override List<BaseFightObj> GetGroup()
    {
        // Attackers treat all attack objects as their group, while defenders keep only objects
        // with the same group value.
        if (playerObj.fightGroupType == FightGroupType.Attacker)
        {
            return new List<BaseFightObj>(Singleton<ObjectControlMgr>.Instance.attackObjList.Values);
        }

        List<BaseFightObj> defenderObjList = new List<BaseFightObj>(Singleton<ObjectControlMgr>.Instance.defendObjList.Values);
        List<BaseFightObj> newDefenderObjList = new List<BaseFightObj>();
        for (int i = 0; i < defenderObjList.Count; i++)
        {
            var target = defenderObjList[i];
            if (target == null) continue;

            if (target.group == obj.group)
            {
                newDefenderObjList.Add(target);
            }
        }

        return newDefenderObjList;
    }

    protected override void AttackHandle()
    {
        if (!canAtk) return;
        if (attackTarget == null || attackTarget.IsDeath() || obj.commandMng.hasCommand) return;

        int skillId = obj.normalAttackId;
        // The active skill is used whenever it is set and ready; otherwise the normal attack is
        // used.
        if (autoCastSkill && obj.activeSkillId != 0 && obj.skillInfoMng.CanCast(obj.activeSkillId))
        {
            skillId = obj.activeSkillId;
        }
        Singleton<ObjectControlMgr>.Instance.CastChooseTarget(obj, skillId);
    }

    protected override void NoticeHanle(BaseFightObj target)
    {
        bool inMove = obj.InMove;

        Command.Detail.CommandBase commandBase = obj.commandMng.RemoveCurrent();
        if (commandBase != null)
        {
            if (inMove)
            {
                PlayerFightObj tempPlayerObj = (PlayerFightObj) Singleton<ObjectControlMgr>.Instance.GetObject(playerObj.sid);
                // Instead of heading straight at the target, the member moves to its own slot
                // around the target and stops at attack range plus the target radius.
                Vector3 movePos = Singleton<ObjectControlMgr>.Instance.GetStandPos(target.position, target.rotation,
                    tempPlayerObj.standIndex, Singleton<GeneralDefine>.Instance.StandRadius);
                float distance = obj.attackRange + target.radius;
                if (Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType == DungeonType.Normal &&
                    obj.fightGroupType == FightGroupType.Attacker)
                {
                    obj.commandMng.PushFront(new Command.SpeedUpMove(movePos, Singleton<GeneralDefine>.Instance.NoticeSpeedUp,
                        distance, target.sid, false, true));
                }
                else
                {
                    obj.commandMng.PushFront(new Command.Move(movePos, distance, target.sid, false, true));
                }
            }
            else
            {
                commandBase.started = false;
                obj.commandMng.PushFront(commandBase);
            }
        }

        // The Stop is pushed to the front after the move, so the pause runs first; defense-type
        // members wait DefendNoticeTime.
        if (needNotice)
        {
            float stopTime = obj.combatType == CombatType.Defense
                ? Singleton<GeneralDefine>.Instance.DefendNoticeTime
                : Singleton<GeneralDefine>.Instance.NormalNoticeTime;
            obj.commandMng.PushFront(new Command.Stop(stopTime));
        }

        AddHatred(target.sid, Singleton<GeneralDefine>.Instance.NoticeHatred);
    }

    protected override void HelpAttackTarget()
    {
        // && binds before ||, so the flag test skips helping only when both helpAttackTarget and
        // autoSelect are false.
        if (!helpAttackTarget && !autoSelect || inBattle || (attackTarget != null && !attackTarget.IsDeath())
            || obj.commandMng.hasCommand) return;

        List<BaseFightObj> list = GetGroup();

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
}
