/*
 * Two commands that displace an actor through its NavMeshAgent. KnockBack turns the actor toward
 * the attacker, plays the injury animation and each tick pushes it back along its facing by
 * accumulated speed times frame time until the distance is covered. KnockFly raises the agent's
 * base offset at the up speed to a peak above its starting offset, then lowers it at the down
 * speed. It finishes on landing and restores the original offset on end or cancel. Each finishes
 * on its first tick if no agent was obtained.
 */
using UnityEngine;

using Command.Detail;

namespace Command
{
    public class KnockBack : CommandBase //击退
    {
        BaseObject baseObj;

        float distance;  //击退距离
        Vector3 attackerPos;  //攻击者位置
        Vector3 startPos;  //initial position
        float moveDis = 0f;   //已经移动的距离
        float speed;  //击退速度
        NavMeshAgent agent;

        public KnockBack(float _distance, float _speed, Vector3 _attackerPos)
        {
            distance = _distance;
            speed = _speed;
            attackerPos = _attackerPos;
            moveDis = 0f;
        }
        public override void Start()
        {
            base.Start();
            baseObj = Singleton<ObjectViewMgr>.Instance.GetObject(actor.sid);
            if (baseObj != null)
            {
                agent = baseObj.actorView.GetNavMeshAgent();

                // Facing the attacker first makes transform.forward point toward it, so
                // subtracting forward in Tick moves the actor away from the attacker.
                baseObj.actorView.FaceTo(UnityEngine.Quaternion.LookRotation(Unity.SetY(attackerPos, 0) - Unity.SetY(actor.position, 0)));
                baseObj.actorView.PlayAnim(StateName.injury);

                // startPos anchors the whole push; each tick's destination is computed from it,
                // not from the current position.
                startPos = baseObj.position;
            }
        }
        public override bool Tick()
        {
            if (agent == null)
            {
                return true;
            }

            // The pushed distance grows by speed times frame time, e.g. speed 10 at 0.02 s per
            // frame adds 0.2 per tick. The last step is not clamped, so it can pass distance.
            moveDis = Time.deltaTime * speed + moveDis;
            Vector3 destinationPos = startPos - baseObj.gameObject.transform.forward * moveDis;
            agent.SetDestination(destinationPos);
            // Setting nextPosition as well as the destination moves the agent's simulated position
            // straight to the point instead of leaving it to walk there.
            agent.nextPosition = destinationPos;

            return moveDis >= distance;
        }
        public override void End()
        {
            base.End();
        }
        public override void Cancel()
        {
            base.Cancel();
        }
    }

    public class KnockFly : CommandBase //击飞
    {
        private bool upState = true;
        private float OriginalOffset;
        private float targetOffset;  //击飞最高点距离
        private float upSpeed;   //击飞上升速度
        private float downSpeed;   //击飞下落速度
        NavMeshAgent agent;
        public KnockFly(float _distance, float _upSpeed, float _downSpeed)
        {
            targetOffset = _distance;
            upSpeed = _upSpeed;
            downSpeed = _downSpeed;
            upState = true;
        }
        public override void Start()
        {
            base.Start();
            BaseObject obj = Singleton<ObjectViewMgr>.Instance.GetObject(actor.sid);

            if (obj != null)
            {
                agent = obj.actorView.GetNavMeshAgent();
                OriginalOffset = agent.baseOffset;
                // targetOffset is turned from a height gain into an absolute peak, e.g. base
                // offset 0 with distance 2 gives a peak of 2.
                targetOffset = OriginalOffset + targetOffset;
            }
        }
        public override bool Tick()
        {
            if (agent == null)
            {
                return true;
            }
            float baseOffsetTemp;
            if (upState)  //上升阶段
            {
                baseOffsetTemp = agent.baseOffset + Time.deltaTime * upSpeed;
                // Clamp at the peak and switch to falling; e.g. upSpeed 10 from base 0 to a peak
                // of 2 takes about 0.2 s.
                if (baseOffsetTemp >= targetOffset)   //达到最高点，下落
                {
                    upState = false;
                    baseOffsetTemp = targetOffset;
                }
            }
            else     //下降阶段
            {
                baseOffsetTemp = agent.baseOffset - Time.deltaTime * downSpeed;
                // Landing returns true without writing the offset; End then sets OriginalOffset so
                // the actor ends at its starting height.
                if (baseOffsetTemp <= OriginalOffset) //落回地面完成击飞
                {
                    return true;
                }
            }
            agent.baseOffset = baseOffsetTemp;
            return false;
        }

        public override void End()
        {
            base.End();
            if (agent != null)
            {
                // Restoring the offset here and in Cancel keeps an interrupted knock-fly from
                // leaving the actor raised.
                agent.baseOffset = OriginalOffset;
            }
        }

        public override void Cancel()
        {
            base.Cancel();
            if (agent != null)
            {
                agent.baseOffset = OriginalOffset;
            }
        }
    }
}
