/*
 * A command that casts a skill on one target. Start checks that the target is alive and within the
 * skill's cast distance, marks the actor as attacking, turns it toward the target and triggers the
 * attack. Tick then polls until InAttack is cleared. Tick also ends the command after a short
 * grace period once the target is missing or dead, and at a fixed interval ends it if the actor's
 * view shows an idle or injury state, in each case only while inUntimeCheck is false. Cancel only
 * clears the attack flag.
 */
using UnityEngine;

using Command.Detail;

namespace Command
{
    public class Attack : CommandBase
    {
        /// <summary>
        /// Seconds between polls of the actor's view state in Tick.
        /// </summary>
        const float CheckAttackStateInterval = 2f; //检查间隔

        /// <summary>
        /// Grace period in seconds after the target is found missing or dead before Tick gives up;
        /// protectStartTime of 0 means the period has not begun.
        /// </summary>
        private const float protectTime = 1f;
        private float protectStartTime;
        private float lastAttackStateCheckTime;
        private BaseFightObj target;
        private int skillId;

        public Attack(int _skillId, BaseFightObj _target)
        {
            this.target = _target;
            this.skillId = _skillId;
            protectStartTime = 0;
        }
        public override void Start()
        {
            // A missing or dead target clears InAttack at once, so Tick can finish on its first
            // call if inUntimeCheck is false.
            if (target == null || (target != null && target.IsDeath()))
            {
                actor.InAttack = false;
                return;
            }
            protectStartTime = 0;
            lastAttackStateCheckTime = Time.time;
            RefSkillInfo info = RefSkillInfo.GetRefSkillInfo(skillId);
            // The configured cast distance is divided by 100 and scaled by a global factor before
            // GetRealCastDistance adjusts it for the target, e.g. 300 with factor 1 gives 3; 0.1
            // is then added as tolerance.
            float castDistance = Singleton<ObjectControlMgr>.Instance.GetRealCastDistance(target,
                info.CastDistance / 100f * Singleton<GeneralDefine>.Instance.FixCastDisFactor);
            castDistance += 0.1f;
            // Out of range, the command returns without setting InAttack or casting anything.
            if (!SkillUtility.WithinTheRange(actor.position, target.position, castDistance))
            {
                return;
            }

            // Only the leader on the attacking side in a normal dungeon outlines and locks its
            // target, and only when the target is a defender present in both the control and view
            // registries.
            if (actor.fightGroupType == FightGroupType.Attacker)
            {
                if (Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType == DungeonType.Normal
                    && ((PlayerFightObj)actor).IsLeader)
                {
                    BaseFightObj _targetTmp = Singleton<ObjectControlMgr>.Instance.GetObject(target.sid);
                    BaseObject _targetBase = Singleton<ObjectViewMgr>.Instance.GetObject(target.sid);
                    if (_targetBase != null && _targetTmp != null && target.fightGroupType == FightGroupType.Defender)
                    {
                        ActorProjectorMgr.SetTargetOutLine(_targetBase);
                        ActorProjectorMgr.SetTargetLock(_targetBase);
                    }
                }
            }

            actor.InAttack = true;

            // The rotation uses both positions flattened to y 0, so the actor turns only around
            // the vertical axis.
            if (target.position != actor.position)
            {
                Send.SendMsg(SendType.CmdSetRotation,
                    actor.sid,
                    Quaternion.LookRotation(Unity.SetY(target.position, 0) - Unity.SetY(actor.position, 0)));
            }
            actor.DoAttack(target, skillId);

            actor.attackCount++; // 技能计数器
        }

        public override bool Tick()
        {
            // Once the target is gone, the grace timer starts on the first such tick and the
            // command ends after protectTime seconds; while inUntimeCheck is true it keeps
            // waiting.
            if (target == null || (target != null && target.IsDeath()))
            {
                if (!actor.skillInfoMng.inUntimeCheck)
                {
                    if (protectStartTime == 0)
                    {
                        protectStartTime = Time.time;
                    }
                    if (Time.time - protectStartTime > protectTime)
                    {
                        actor.InAttack = false;
                        return true;
                    }
                }
            }
            // Every CheckAttackStateInterval seconds the actor's view is checked, and an idle or
            // injury animation state ends the attack.
            if (Time.time - lastAttackStateCheckTime > CheckAttackStateInterval)
            {
                lastAttackStateCheckTime = Time.time;
                BaseObject obj = Singleton<ObjectViewMgr>.Instance.GetObject(actor.sid);
                if (obj != null)
                {
                    if (obj.actorView.GetIsInIdle() || obj.actorView.GetIsInInjury())
                    {
                        if (!actor.skillInfoMng.inUntimeCheck)
                        {
                            actor.InAttack = false;
                            return true;
                        }
                    }
                }
            }
            // Normal completion: InAttack is cleared outside this command, and the command also
            // waits for inUntimeCheck to turn false.
            return !actor.InAttack && !actor.skillInfoMng.inUntimeCheck;
        }

        public override void Cancel()
        {
            if (actor != null && actor.InAttack)
            {
                actor.InAttack = false;
            }
        }
    }
}
