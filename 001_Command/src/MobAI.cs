/*
 * Monster AI built on BaseAI. Besides helping its group and attacking, an idle monster wanders
 * around its birth position, and its hatred values decay toward the lowest one. Process runs help,
 * patrol and decay in that order, and attacks prefer the active skill whenever it is ready.
 */
using System.Collections.Generic;
using UnityEngine;
using Command;
using Command.Detail;

public class MobAI : BaseAI
{
    private const float PATROL_START_TIME = 5f;
    private const float PATROL_RANGE = 3;

    public bool canPatrol = true;
    private Vector3 birthPos;
    private float lastRecordPatrolTime;
    private float recordPatrolTimeCount;

    public MobAI(MobFightObj _obj) : base(_obj)
    {
        autoCastSkill = true;
    }

    private MobFightObj mobObj
    {
        get { return ((MobFightObj) obj); }
    }

    public void SetBirthPos(Vector3 _birthPos)
    {
        birthPos = _birthPos;
    }

    public override void Process()
    {
        HelpAttackTarget();

        CheckPatrol();

        CheckHartedDelete();
    }

    protected override void AttackHandle()
    {
        if (!canAtk) return;
        if (attackTarget == null || attackTarget.IsDeath() || obj.commandMng.hasCommand) return;

        int skillId = obj.normalAttackId;
        if (autoCastSkill && mobObj.activeSkillId != 0 && mobObj.skillInfoMng.CanCast(mobObj.activeSkillId))
        {
            skillId = mobObj.activeSkillId;
        }
        Singleton<ObjectControlMgr>.Instance.CastChooseTarget(obj, skillId);
    }

    private void CheckPatrol()
    {
        if (!canPatrol) return;

        // Any battle, live target or queued command resets the idle timer, so patrol starts only
        // after 5 continuous idle seconds.
        if (inBattle || (attackTarget != null && !attackTarget.IsDeath()) || obj.commandMng.hasCommand)
        {
            lastRecordPatrolTime = Time.time;
            recordPatrolTimeCount = 0;
            return;
        }

        recordPatrolTimeCount += Time.time - lastRecordPatrolTime;
        lastRecordPatrolTime = Time.time;
        if (recordPatrolTimeCount >= PATROL_START_TIME)
        {
            PatrolHandle();
            recordPatrolTimeCount = 0;
        }
    }

    private void PatrolHandle()
    {
        // Picks a random point within 3 units of the birth position on x and z and keeps the birth
        // height.
        float rangeX = Random.Range(birthPos.x - PATROL_RANGE, birthPos.x + PATROL_RANGE);
        float rangeZ = Random.Range(birthPos.z - PATROL_RANGE, birthPos.z + PATROL_RANGE);
        Vector3 movePos = new Vector3(rangeX, birthPos.y, rangeZ);
        mobObj.commandMng.Push(new Command.Move(movePos, 0, 0, true, false));
    }

    protected override List<BaseFightObj> GetGroup()
    {
        List<BaseFightObj> normalGroup = new List<BaseFightObj>();

        foreach (BaseFightObj target in Singleton<ObjectControlMgr>.Instance.defendObjList.Values)
        {
            if (target == null) continue;

            // Every defender is cast to MobFightObj, and membership is decided by an equal group
            // value, so the list includes this mob itself.
            if (((MobFightObj) target).group == mobObj.group)
            {
                normalGroup.Add(target);
            }
        }

        return normalGroup;
    }

    protected override void BattleStateChange(bool inBattle)
    {
        base.BattleStateChange(inBattle);

        // Boss mobs also announce themselves when they enter battle.
        if (((MobFightObj) obj).isBoss && inBattle)
        {
            Send.SendMsg(SendType.BossAppear, obj.sid);
        }
    }

    private void CheckHartedDelete()
    {
        int minValue = 0;
        int count = hatredList.Count;
        List<HatredInfo> infoList = new List<HatredInfo>(hatredList.Values);

        // Finds the lowest hatred value. The lowest entry stays where it is, and every other entry
        // decays toward it. An empty table does nothing.
        for (int i = 0; i < count; i++)
        {
            HatredInfo info = infoList[i];
            if (i == 0)
            {
                minValue = info.value;
            }
            minValue = Mathf.Min(minValue, info.value);
        }

        for (int i = 0; i < count; i++)
        {
            infoList[i].CheckHartedDelete(minValue);
        }
    }
}
