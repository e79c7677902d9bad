/*
 * Commands that walk an actor to a destination by message. Move sends a move request, marks the
 * actor as moving and finishes when InMove is cleared elsewhere or the actor becomes controlled;
 * Cancel stops the movement if allowed to. FixedTimeMove, DoubleClickMove and SpeedUpMove each
 * send a speed multiplier at start and reset it to 1 on end or cancel. DoubleClickMove also flags
 * the actor, and SpeedUpMove switches the camera's auto-battle mode when it moves the normal
 * dungeon's own player.
 */
using UnityEngine;

using Command.Detail;

namespace Command
{
    public class Move : CommandBase
    {
        protected Vector3 dest;
        private float stopDis;
        private int trackSid;
        /// <summary>
        /// When false, Cancel leaves the move running and InMove set.
        /// </summary>
        private bool needDoCancel;
        private bool changePositionByStandId; // 移动的时候修正对应的位置

        public Move(Vector3 _dest, float _stopDis = 0, int _trackSid = 0, bool _needDoCancel = true,
            bool _changePositionByStandId = false)
        {
            this.dest = _dest;
            // stopDis never goes below the global minimum stop distance, so the default of 0
            // becomes that minimum.
            this.stopDis = Mathf.Max(_stopDis, Singleton<GeneralDefine>.Instance.MinMoveStopDistance);
            this.trackSid = _trackSid;
            this.needDoCancel = _needDoCancel;
            this.changePositionByStandId = _changePositionByStandId;
        }
        public override void Start()
        {
            // A controlled or imprisoned actor starts no move. Tick then ends the command at once
            // if the actor is controlled, and otherwise depends on whatever InMove already holds.
            if (actor.InBeControlled || actor.InImprisonment)
            {
                return;
            }
            actor.ai.moveToTargetSid = trackSid;
            actor.InMove = true;
            Send.SendMsg(SendType.CmdMoveTo, actor.sid, dest, stopDis, trackSid, changePositionByStandId);
        }

        public override bool Tick()
        {
            if (actor.InBeControlled)
            {
                return true;
            }
            return !actor.InMove;
        }

        public override void End()
        {
            base.End();
            // For a player whose AI does not auto-select, finishing the move clears its attack
            // target; the cast requires a player actor's ai to be a PlayerAI.
            if (actor is PlayerFightObj && !((PlayerAI)actor.ai).autoSelect)
            {
                actor.ai.attackTarget = null;
            }
        }

        public override void Cancel()
        {
            // Stop is sent only while still moving, so cancelling a finished or never-started move
            // sends nothing.
            if (actor != null && actor.InMove && needDoCancel)
            {
                actor.InMove = false;
                Send.SendMsg(SendType.CmdStopMove, actor.sid);
            }
        }
    }

    public class FixedTimeMove : Move
    {
        private float totalDistance;
        private float speedUpRate;

        public FixedTimeMove(Vector3 _dest, float _totalDistance, float _stopDis = 0, int _trackSid = 0, bool _needDoCancel = true,
            bool _changePositionByStandId = false)
            : base(_dest, _stopDis, _trackSid, _needDoCancel, _changePositionByStandId)
        {
            totalDistance = _totalDistance;
        }

        public override void Start()
        {
            base.Start();
            // The multiplier is the remaining distance over the expected distance, clamped between
            // 1 and the maximum team speed-up, e.g. 6 units left for an expected 4 gives 1.5,
            // while 3 units left gives 1.
            float currentDis = Vector3.Distance(dest, actor.position);
            speedUpRate = currentDis / totalDistance;
            speedUpRate = Mathf.Min(speedUpRate, Singleton<GeneralDefine>.Instance.AdjustTeamMaxSpeedUp);
            speedUpRate = Mathf.Max(speedUpRate, 1f);
            Send.SendMsg(SendType.SpeedUp, actor.sid, speedUpRate);
        }

        public override void End()
        {
            base.End();
            // Speed is reset to 1 on both End and Cancel, so the multiplier does not outlive the
            // command on either path.
            Send.SendMsg(SendType.SpeedUp, actor.sid, 1f);
        }

        public override void Cancel()
        {
            base.Cancel();
            // Cancel can run on a command that never started, with no actor bound, so it guards
            // before sending.
            if (actor == null)
            {
                return;
            }
            Send.SendMsg(SendType.SpeedUp, actor.sid, 1f);
        }
    }

    public class DoubleClickMove : Move
    {
        private float speedUpRate;


        public DoubleClickMove(Vector3 _dest, float _speedUpRate, float _stopDis = 0, int _trackSid = 0, bool _needDoCancel = true,
            bool _changePositionByStandId = false)
            : base(_dest, _stopDis, _trackSid, _needDoCancel, _changePositionByStandId)
        {
            speedUpRate = _speedUpRate;
        }

        public override void Start()
        {
            base.Start();

            Send.SendMsg(SendType.SpeedUp, actor.sid, speedUpRate);
            // inDoubleClickMove stays true until this command ends or is cancelled.
            actor.inDoubleClickMove = true;
        }

        public override void End()
        {
            base.End();
            Send.SendMsg(SendType.SpeedUp, actor.sid, 1f);
            actor.inDoubleClickMove = false;
        }

        public override void Cancel()
        {
            base.Cancel();
            if (actor != null)
            {
                Send.SendMsg(SendType.SpeedUp, actor.sid, 1f);
                actor.inDoubleClickMove = false;
            }
        }
    }


    public class SpeedUpMove : Move
    {
        private float speedUpRate;


        public SpeedUpMove(Vector3 _dest, float _speedUpRate, float _stopDis = 0, int _trackSid = 0, bool _needDoCancel = true,
            bool _changePositionByStandId = false)
            : base(_dest, _stopDis, _trackSid, _needDoCancel, _changePositionByStandId)
        {
            speedUpRate = _speedUpRate;
        }

        public override void Start()
        {
            base.Start();
            // Only the normal dungeon's own player switches the camera to auto-battle while this
            // move runs; other actors only get the speed change.
            if (Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType == DungeonType.Normal
                && ((NormalDungeon)Singleton<DungeonMgr>.Instance.CurDungeon).playerFightObj.sid == actor.sid)
            {
                OrbitFollowCameraCtrl.inst.isInAutoBattle = true;
            }
            Send.SendMsg(SendType.SpeedUp, actor.sid, speedUpRate);
        }

        public override void End()
        {
            base.End();
            if (Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType == DungeonType.Normal
                && ((NormalDungeon)Singleton<DungeonMgr>.Instance.CurDungeon).playerFightObj.sid == actor.sid)
            {
                OrbitFollowCameraCtrl.inst.isInAutoBattle = false;
            }
            Send.SendMsg(SendType.SpeedUp, actor.sid, 1f);
        }

        public override void Cancel()
        {
            base.Cancel();
            if (actor == null)
            {
                return;
            }
            // Unlike End, Cancel also tolerates a null CurDungeon before checking the dungeon
            // type.
            if(Singleton<DungeonMgr>.Instance.CurDungeon != null && Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType == DungeonType.Normal
                && ((NormalDungeon)Singleton<DungeonMgr>.Instance.CurDungeon).playerFightObj.sid == actor.sid)
            {
                OrbitFollowCameraCtrl.inst.isInAutoBattle = false;
            }
            Send.SendMsg(SendType.SpeedUp, actor.sid, 1f);
        }
    }
}
