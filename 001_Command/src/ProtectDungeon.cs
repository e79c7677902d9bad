/*
 * Runs a dungeon mode in which one extra allied character must survive. SetCondition takes that
 * character's card id from the second argument of the first usable ProtectHpMore condition.
 * CreatPlayer spawns the character once the base players exist. CreatMobWithList then points every
 * defender at it with added hatred. Its death ends the battle in failure. SetCondition must run
 * before CreatPlayer, because CreatProtect reads protectId.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ProtectDungeon : EndlessDungeon
{
    private int protectId;
    private string protectBirthPos = "pos_777";

    public ProtectDungeon()
    {
        battleType = BattleType.Protect;
        refreshWaveDelay = 100;
    }

    public override void SetCondition(List<int> conditionIdList)
    {
        base.SetCondition(conditionIdList);

        // The loop stops at the first ProtectHpMore condition that has at least two arguments. A
        // shorter one only logs an error, and the search goes on.
        foreach (DungeonCondition temp in conditionList)
        {
            if (temp.refCondition.Condition == LevelCondition.ProtectHpMore)
            {
                if(temp.refCondition.ArgumentList.Count < 2)
                {
                    Debug.LogError("没配需要保护的人啊！！！！！！！！！！！:" + dungeonId);
                }
                else
                {
                    // int.Parse throws if the configured argument is not an integer.
                    protectId = int.Parse(temp.refCondition.ArgumentList[1]);
                    break;
                }
            }
        }
    }

    public int GetProtectId()
    {
        return protectId;
    }


    protected override IEnumerator CreatPlayer()
    {
        yield return CoDelegator.Coroutine(base.CreatPlayer());

        //创建保护的人
        CreatProtect();
    }


    protected override IEnumerator CreatMobWithList(Dictionary<int, RefRefreshMob> mobList)
    {
        yield return CoDelegator.Coroutine(base.CreatMobWithList(mobList));

        // The loop covers every defender in defendObjList, not only those in mobList, so mobs from
        // earlier waves are re-targeted as well.
        foreach (BaseFightObj mobObj in ObjectControlMgr.Instance.defendObjList.Values)
        {
            mobObj.ai.attackTarget = protectFightObj;
            mobObj.ai.AddHatred(protectFightObj.sid, GeneralDefine.Instance.ProtectHatred);
        }
    }

    private void CreatProtect()
    {
        RefCard refCard = RefCard.GetCardData(protectId);
        if (refCard == null) 
        {
            Debug.LogError("保护的人不存在 亲！" + protectId);
            return;
        }

        CardInfo cardInfo = new CardInfo();
        cardInfo.SetRefData(protectId, 11);
        
        // The value 5 is passed to Init in both index positions and is also the stand slot used by
        // GetStandPos.
        int index = 5;

        protectFightObj = new PlayerFightObj();
        protectFightObj.Init(SidCreatMgr.Instance.GetSid(), cardInfo, index, index, 0);

        //位置在add之前计算，自己要站自己位置去掉
        Vector3 birthPos = MobRefreshMgr.Instance.GetPosByID(dungeonId, protectBirthPos);
        Vector3 direction = MobRefreshMgr.Instance.GetEularByID(dungeonId, protectBirthPos);
        Quaternion rotation = Quaternion.Euler(direction);
        Vector3 standPos = ObjectControlMgr.Instance.GetStandPos(birthPos,
                            rotation,
                            index, GeneralDefine.Instance.StandRadius);


        ObjectControlMgr.Instance.AddObj(protectFightObj, FightGroupType.Attacker, true);


        //创建角色
        Send.SendMsg(SendType.CreatPlayer,
             protectFightObj.sid, protectFightObj.cardId, protectFightObj.teamIndex,
            standPos, FightGroupType.Attacker, direction);
    }


    protected override void CheckAttackerDie(BaseFightObj obj)
    {
        base.CheckAttackerDie(obj);

        // Base handling runs first for any attacker death; a failure follows only when the dead
        // object's sid matches the protected character.
        if(obj.sid == protectFightObj.sid)
        {
            //直接失败
            FailHandle();
        }
    }


}
