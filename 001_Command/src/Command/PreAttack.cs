/*
 * A wind-up command played before a skill. Start faces the aim point and asks the view to play the
 * pre-skill animation along with its effect and alert marker, and it plays an optional sound. Tick
 * accumulates frame time and finishes once it exceeds preTime, and End stops the alert effect.
 */
using UnityEngine;

using Command.Detail;

namespace Command
{
    public class PreAttack : CommandBase
    {
        private AttackType preAttackType;
        private float preTime;
        private float cumulativeTime;
        private string effectName;
        private string alertEffectName;
        private AlertEffectPos alertEffectPos;
        private float alertEffectScale;
        private Vector3 prePos;
        /// <summary>
        /// True from Start until preTime has passed; Tick reports done once it is false.
        /// </summary>
        private bool inStop = false;
        private string skillAudio;

        public PreAttack(AttackType _preAttackType, float _preTime, string _effectName,
            string _alertEffectName, AlertEffectPos _alertEffectPos, float _alertEffectScale, Vector3 _prePos, string _skillAudio)
        {
            this.preAttackType = _preAttackType;
            this.preTime = _preTime;
            this.cumulativeTime = 0;
            this.effectName = _effectName;
            this.alertEffectName = _alertEffectName;
            this.alertEffectPos = _alertEffectPos;
            this.alertEffectScale = _alertEffectScale;
            this.prePos = _prePos;
            this.skillAudio = _skillAudio;
        }
        public override void Start()
        {
            if (prePos != actor.position)
            {
                Send.SendMsg(SendType.CmdSetRotation,
                    actor.sid,
                    Quaternion.LookRotation(Unity.SetY(prePos, 0) - Unity.SetY(actor.position, 0)));
            }
            // SkillOne maps to skillOnePre; every other type uses skillTwoPre.
            StateName sn = preAttackType == AttackType.SkillOne ? StateName.skillOnePre : StateName.skillTwoPre;
            Send.SendMsg(SendType.CmdPreSkill, actor.sid, sn, effectName, alertEffectName, alertEffectPos, alertEffectScale, prePos);
            if (!string.IsNullOrEmpty(skillAudio))
            {
                SoundManager.instance.PlaySceneSound(skillAudio);
            }
            inStop = true;
        }

        public override bool Tick()
        {
            // Time is summed per tick, so a 0.5 s wind-up at 0.02 s frames ends on about the 26th
            // tick, when the total first exceeds 0.5.
            cumulativeTime += Time.deltaTime;
            if (cumulativeTime > preTime)
            {
                inStop = false;
            }
            return !inStop;
        }

        public override void End()
        {
            // Only the alert effect is named in the stop message.
            Send.SendMsg(SendType.StopEffect, actor.sid, alertEffectName);
        }
    }
}
