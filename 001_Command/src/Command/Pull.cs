/*
 * Drags a unit in a straight line toward a target point as a timed command, playing the injury
 * animation while it moves. Start turns the unit toward the target on the ground plane and records
 * the start point and the flat distance. Each Tick then moves the unit along its forward direction
 * through its NavMeshAgent and snaps it to the target once that distance is covered.
 */
using Command.Detail;
using UnityEngine;

namespace Command
{
    public class Pull : CommandBase
    {
        BaseObject baseObj;
        Vector3 targetPos;
        Vector3 startPos;
        float startTime;
        float moveDis;
        float totalDis;
        float speed;
        float totalTime;
        NavMeshAgent agent;

        public Pull(Vector3 _targetPos, float _speed, float _totalTime)
        {
            targetPos = _targetPos;
            speed = _speed;
            totalTime = _totalTime;
        }

        public override void Start()
        {
            base.Start();
            baseObj = Singleton<ObjectViewMgr>.Instance.GetObject(actor.sid);
            if (baseObj != null)
            {
                agent = baseObj.actorView.GetNavMeshAgent();
                baseObj.actorView.FaceTo(Quaternion.LookRotation(targetPos.SetY(0) - actor.position.SetY(0)));
                totalDis = Vector3.Distance(actor.position.SetY(0), targetPos.SetY(0));
                baseObj.actorView.PlayAnim(StateName.injury);
                startPos = baseObj.position;
            }
            startTime = Time.time;
        }

        public override bool Tick()
        {
            // Without a view object or agent, Tick returns true on its first call.
            if (agent == null)
            {
                return true;
            }
            moveDis += Time.deltaTime * speed;
            if (moveDis > totalDis)
            {
                agent.SetDestination(targetPos);
                agent.nextPosition = targetPos;
            }
            else
            {
                Vector3 target = startPos + baseObj.gameObject.transform.forward * moveDis;
                agent.SetDestination(target);
                agent.nextPosition = target;
            }
            // The result depends only on totalTime; after reaching the target the unit stays there
            // until the time runs out.
            return Time.time - startTime >= totalTime;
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
}
