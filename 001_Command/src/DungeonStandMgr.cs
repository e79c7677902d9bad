/*
 * Adjusts how dungeon units run and stand so they overlap less. CheckRunOverlap runs only while
 * every attacker is moving and none is in battle; it finds overlapping attackers and nudges their
 * speeds up and down in turn. CheckStandChange looks at units around the focused actor while it is
 * idle, measures how much each unit overlaps the others, and moves crowded melee units that no
 * enemy targets to a free spot around their own target. The check, change and destination lists
 * are reused and cleared at the start of each CheckStandChange call.
 */
using UnityEngine;
using System.Collections.Generic;

public class DungeonStandMgr : Singleton<DungeonStandMgr>
{
    #region 跑动位置修正
    /// <summary>
    /// Units near the focused actor, rebuilt on each CheckStandChange call.
    /// </summary>
    private List<ActorStruct> checkList = new List<ActorStruct>();
    /// <summary>
    /// Entries of checkList whose summed overlap passed the threshold; they are the same
    /// ActorStruct objects, so counts written here show in both lists.
    /// </summary>
    private List<ActorStruct> changeList = new List<ActorStruct>();

    /// <summary>
    /// Destinations already handed out in this call, so two units are not sent to the same spot.
    /// </summary>
    private List<NextPositonStruct> nextPositonList = new List<NextPositonStruct>();
    #endregion

    /// <summary>
    /// One idle or fighting attacker stops the whole check, so speed nudges are sent only while all
    /// attackers are running.
    /// </summary>
    public void CheckRunOverlap()
    {
        foreach (BaseFightObj allMemberFightObj in Singleton<ObjectControlMgr>.Instance.attackObjList.Values)
        {
            if (allMemberFightObj.ai.inBattle || !allMemberFightObj.InMove)
            {
                return;
            }
        }

        Dictionary<int, BaseFightObj> objList = new Dictionary<int, BaseFightObj>();
        // Each unit is paired with the first other attacker it overlaps on the ground plane, and
        // both are recorded once by sid.
        foreach (BaseFightObj temp1 in Singleton<ObjectControlMgr>.Instance.attackObjList.Values)
        {
            foreach (BaseFightObj temp2 in Singleton<ObjectControlMgr>.Instance.attackObjList.Values)
            {
                if (temp1.sid == temp2.sid)
                {
                    continue;
                }
                float dis = Vector3.Distance(Unity.SetY(temp1.position, 0), Unity.SetY(temp2.position, 0));
                if (dis < temp1.radius + temp2.radius)
                {
                    if (!objList.ContainsKey(temp1.sid))
                    {
                        objList.Add(temp1.sid, temp1);
                    }
                    if (!objList.ContainsKey(temp2.sid))
                    {
                        objList.Add(temp2.sid, temp2);
                    }
                    break;
                }
            }
        }
        List<BaseFightObj> list = new List<BaseFightObj>(objList.Values);
        // After sorting by distance to each unit's move target, units at even positions get
        // +RunAdjustRate and those at odd positions get -RunAdjustRate through SpeedAddUp.
        // Example: four units get +, -, +, -.
        list.Sort(SortByDistance);
        for (int i = 0; i < list.Count; i++)
        {
            BaseFightObj fightObj = list[i];
            float rand = i % 2 == 0 ? Singleton<GeneralDefine>.Instance.RunAdjustRate : -Singleton<GeneralDefine>.Instance.RunAdjustRate;
            Send.SendMsg(SendType.SpeedAddUp, new object[] { fightObj.sid, rand });
        }
    }

    /// <summary>
    /// Orders units by their distance to the object their AI is moving toward; a null unit, or one
    /// whose move target is not found, sorts after the other.
    /// </summary>
    protected int SortByDistance(BaseFightObj a, BaseFightObj b)
    {
        if (a == null)
        {
            return 1;
        }
        BaseFightObj moveToA = Singleton<ObjectControlMgr>.Instance.GetObject(a.ai.moveToTargetSid);
        if (moveToA == null)
        {
            return 1;
        }
        if (b == null)
        {
            return -1;
        }
        BaseFightObj moveToB = Singleton<ObjectControlMgr>.Instance.GetObject(b.ai.moveToTargetSid);
        if (moveToB == null)
        {
            return -1;
        }

        float aDistance = Vector3.Distance(a.position, moveToA.position);
        float bDistance = Vector3.Distance(b.position, moveToB.position);
        return aDistance.CompareTo(bDistance);
    }

    /// <summary>
    /// Eight unit directions tried in order: behind, the two rear diagonals, the two sides, the two
    /// front diagonals, then in front; each is rotated by the unit's own facing.
    /// </summary>
    private Vector3[] newPositionFaceList = new Vector3[]{Vector3.back,(Vector3.back + Vector3.left).normalized,(Vector3.back + Vector3.right).normalized,
        Vector3.left,Vector3.right,(Vector3.forward + Vector3.left).normalized,(Vector3.forward + Vector3.right).normalized,Vector3.forward };
    /// <summary>
    /// Does nothing when there is no focused actor, or when it is moving or in notice.
    /// </summary>
    public void CheckStandChange()
    {
        checkList.Clear();
        changeList.Clear();
        nextPositonList.Clear();
        Actor actor = Singleton<FocusActor>.Instance.Target;
        if (actor == null)
        {
            return;
        }
        BaseFightObj fightActor = Singleton<ObjectControlMgr>.Instance.GetObject(actor.sid);
        if (fightActor == null || fightActor.InMove || fightActor.ai.inNotice)
        {
            return;
        }
        // Collects every viewed object within the focused actor's warning range that has a fight
        // object.
        float checkRange = fightActor.warningRange;
        foreach (BaseObject temp in Singleton<ObjectViewMgr>.Instance.objectViewList.Values)
        {
            if (!SkillUtility.WithinTheRange(actor.position, temp.position, checkRange))
            {
                continue;
            }
            else
            {
                BaseFightObj fightObj = Singleton<ObjectControlMgr>.Instance.GetObject(temp.sid);
                if (fightObj == null)
                {
                    continue;
                }
                ActorStruct obj = new ActorStruct();
                obj.obj = temp;
                obj.fightObj = fightObj;
                obj.coincidenceFactor = 0;
                checkList.Add(obj);
                // Any moving unit in range aborts the whole check, so only a settled group is
                // rearranged.
                if (fightObj.InMove)
                {
                    return;
                }
            }
        }

        int length = checkList.Count;
        // With fewer than two units, nothing can overlap.
        if (length <= 1)
        {
            return;
        }

        for (int i = 0; i < length; i++)
        {
            ActorStruct actorA = checkList[i];
            float radiusA = actorA.obj.actorView.GetNavMeshAgent().radius;
            for (int j = 0; j < length; j++)
            {
                ActorStruct actorB = checkList[j];
                if (i == j)
                {
                    continue;
                }
                float radiusB = actorB.obj.actorView.GetNavMeshAgent().radius;
                float distance = Vector3.Distance(actorA.obj.position, actorB.obj.position);
                if (distance < radiusA + radiusB)
                {
                    // Sums the overlap depth against every other unit. Example: radii 0.5 and 0.5
                    // at distance 0.6 add 0.4, which exceeds half of 0.5, so the unit is listed
                    // for moving.
                    actorA.coincidenceFactor += radiusA + radiusB - distance;
                }
            }
            if (actorA.coincidenceFactor > radiusA / 2)
            {
                changeList.Add(actorA);
            }
        }

        int changeLength = changeList.Count;
        if (changeLength <= 0)
        {
            return;
        }

        for (int i = 0; i < changeLength; i++)
        {
            ActorStruct changeActor = changeList[i];
            // Counts the enemies of the unit's group whose attack target is this unit.
            Dictionary<int, BaseFightObj> list = Singleton<ObjectControlMgr>.Instance.GetEnemyList(changeActor.fightObj.fightGroupType);
            foreach (BaseFightObj temp in list.Values)
            {
                if (temp.ai.attackTarget != null && temp.ai.attackTarget.sid == changeActor.fightObj.sid)
                {
                    changeActor.beAttackCount++;
                }
            }
        }

        // Highest beAttackCount first.
        changeList.Sort(sortByBeAttack);

        foreach (ActorStruct actor2 in changeList)
        {
            // Only units that nobody targets and that have a target of their own are moved; the
            // focused actor and units whose attack range reaches ArcherNeedDis stay where they
            // are.
            if (actor2.beAttackCount > 0 || actor2.fightObj.ai.attackTarget == null)
            { continue; }
            if (actor2.fightObj.sid == Singleton<FocusActor>.Instance.Target.sid)
            {
                continue;
            }

            if (actor2.fightObj.attackRange >= Singleton<GeneralDefine>.Instance.ArcherNeedDis)
            {
                continue;
            }
            foreach (Vector3 temp2 in newPositionFaceList)
            {
                bool changeFlag = true;
                // Candidate spot: one attack range away from the unit's target in the rotated
                // direction, then snapped to the nearest NavMesh point as seen from the unit's
                // position.
                Vector3 rePositon = actor2.fightObj.ai.attackTarget.position + actor2.obj.transform.rotation * temp2 * actor2.fightObj.attackRange;
                rePositon = SkillUtility.GetNavMeshNearestPos(actor2.obj.transform.position, rePositon, true);
                foreach (ActorStruct temp in checkList)
                {
                    // A spot is rejected when it lies within the combined agent radii of any
                    // checked unit, including the unit being moved.
                    if (SkillUtility.WithinTheRange(rePositon, temp.obj.position, actor2.obj.actorView.GetNavMeshAgent().radius + temp.obj.actorView.GetNavMeshAgent().radius))
                    {
                        changeFlag = false;
                    }
                }

                foreach (NextPositonStruct test in nextPositonList)
                { // 有对象已经要前往该位置
                    if (SkillUtility.WithinTheRange(rePositon, test.nextPosition, actor2.obj.actorView.GetNavMeshAgent().radius + test.obj.actorView.GetNavMeshAgent().radius))
                    {
                        changeFlag = false;
                    }
                }

                // The first free direction wins: a Move command is pushed and the spot is
                // reserved. A unit with no free direction stays in place.
                if (changeFlag)
                {
                    actor2.fightObj.commandMng.Push(new Command.Move(rePositon, 0f, 0, true, false));
                    NextPositonStruct nextPos = new NextPositonStruct();
                    nextPos.obj = actor2.obj;
                    nextPos.nextPosition = rePositon;
                    nextPositonList.Add(nextPos);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Sorts in descending order of beAttackCount; it never returns 0, so ties return 1.
    /// </summary>
    private int sortByBeAttack(ActorStruct structA, ActorStruct structB)
    {
        if (structA.beAttackCount > structB.beAttackCount)
        {
            return -1;
        }
        return 1;
    }
}

/// <summary>
/// Per-call working record for CheckStandChange that pairs a view object with its fight object.
/// </summary>
public class ActorStruct
{
    public BaseObject obj;
    public BaseFightObj fightObj;
    /// <summary>
    /// Summed overlap depth against the other units; starts at 0.
    /// </summary>
    public float coincidenceFactor;
    public int beAttackCount;
}
