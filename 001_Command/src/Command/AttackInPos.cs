/*
 * A command that casts a skill at a ground position rather than at a target. Start marks the actor
 * as attacking, turns it toward the point on the horizontal plane and hands the cast to the skill
 * manager. Tick finishes once InAttack is cleared elsewhere and inUntimeCheck is false, and Cancel
 * only clears the attack flag.
 */
using UnityEngine;

using Command.Detail;

namespace Command
{
    public class AttackInPos : CommandBase
    {
        private Vector3 castPos;
        private int skillId;
        private AttackType attackType;

        public AttackInPos(int _skillId, Vector3 _castPos, AttackType _attackType)
        {
            this.castPos = _castPos;
            this.skillId = _skillId;
            this.attackType = _attackType;
        }
        public override void Start()
        {
            actor.InAttack = true;

            if (castPos != actor.position)
            {
                Send.SendMsg(SendType.CmdSetRotation,
                    actor.sid,
                    Quaternion.LookRotation(Unity.SetY(castPos, 0) - Unity.SetY(actor.position, 0)));
            }
            actor.skillInfoMng.CastSkillInPos(castPos, skillId, attackType);
        }

        public override bool Tick()
        {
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
