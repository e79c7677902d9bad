/*
 * Runs the experience trial: a timed, mob-limited dungeon that scores each killed defender by its
 * CardExp. started stays false until loading has finished and TrailWaitTime more seconds have
 * passed. Heroes that match the weekly or daily trial heroes gain a passive skill and its birth
 * buff. Victory comes when every mob is dead, and both win and loss submit the battle time and the
 * score truncated to whole numbers.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 经验试炼副本
/// </summary>
public class TrailExpDungeon : NormalDungeon
{
    /// <summary>
    /// Accumulated through the Score property, so each change is broadcast.
    /// </summary>
    protected float score = 0;

    public TrailExpDungeon()
    {
        dungeonType = DungeonType.Trail;
        battleType = BattleType.Exp;
        limitTime = GeneralDefine.Instance.TrailExpLimitTime;
        limitMobNum = GeneralDefine.Instance.TrailMaxMonsterNum;
        refreshWaveDelay = GeneralDefine.Instance.TrailRefreshTime;

        score = 0;
    }

    public override IEnumerator Start()
    {
        yield return CoDelegator.Coroutine(base.Start());

        //等待激活
        started = false;
        Launch.Coroutine(WaitLoadEnd(WaitStart));
    }


    protected override IEnumerator CreatPlayer()
    {
        yield return CoDelegator.Coroutine(base.CreatPlayer());

        AddSkill();
    }

    private void AddSkill()
    {
        foreach (BaseFightObj fightObj in ObjectControlMgr.Instance.attackObjList.Values)
        {
            RefCard refCard = RefCard.GetCardData(fightObj.cardId);

            if(refCard == null)
            {
                continue;
            }

            // A hero counts as the weekly hero by its own card id or by its ConnectionID, so a
            // linked card also gets the skill.
            if (fightObj.cardId == ChallengeMgr.Instance.trialHeroInfo.weeklyHeroRefId ||
                refCard.ConnectionID == ChallengeMgr.Instance.trialHeroInfo.weeklyHeroRefId)
            {
                //增加指定一个周英雄被动技能
                int weeklySkillId = RefWorldBoss.GetWeeklySkillId(ChallengeMgr.Instance.trialHeroInfo.weeklyHeroRefId);
                fightObj.skillInfoMng.AddOneSkill(weeklySkillId, 1);
                fightObj.skillInfoMng.CreatBrithBuff(weeklySkillId, 1);
            }

            // The daily check is separate, so a hero that matches both gets both skills and both
            // buffs.
            if (fightObj.cardId == ChallengeMgr.Instance.trialHeroInfo.dailyHeroRefId_1 ||
                fightObj.cardId == ChallengeMgr.Instance.trialHeroInfo.dailyHeroRefId_2 ||
                fightObj.cardId == ChallengeMgr.Instance.trialHeroInfo.dailyHeroRefId_3 ||
                refCard.ConnectionID == ChallengeMgr.Instance.trialHeroInfo.dailyHeroRefId_1 ||
                refCard.ConnectionID == ChallengeMgr.Instance.trialHeroInfo.dailyHeroRefId_2 ||
                refCard.ConnectionID == ChallengeMgr.Instance.trialHeroInfo.dailyHeroRefId_3)
            {
                //增加指定三个日英雄被动技能
                int dailySkillId = RefWorldBoss.GetDailySkillId(ChallengeMgr.Instance.trialHeroInfo.dailyHeroRefId_1);
                fightObj.skillInfoMng.AddOneSkill(dailySkillId, 1);
                fightObj.skillInfoMng.CreatBrithBuff(dailySkillId, 1);
            }

        }
    }


    protected override void CheckDefenderDie(BaseFightObj obj)
    {
        RefCard cardData = RefCard.GetCardData(obj.cardId);
        //统计分数和时间
        Score += cardData.CardExp;

        //玩家怪物全部死亡
        if (killMobNum == totalMobNum && !ended)
        {
            Send.SendMsg(SendType.CmdShowKillBoss, obj.sid);
            VictoryHandle();
        }
    }

    public void WaitStart()
    {
        Launch.Coroutine(Wait());
    }

    private IEnumerator Wait()
    {
        yield return new WaitForSeconds(GeneralDefine.Instance.TrailWaitTime);

        started = true;
    }

    protected override void SendWinMsg()
    {
        // Fractions are dropped; a score of 12.7 is sent as 12.
        Singleton<CombatMgr>.Instance.Send_CommitTrialFight((int)battleTime, (int)score, checks);
    }


    protected override void SendLostMsg()
    {
        Singleton<CombatMgr>.Instance.Send_CommitTrialFight((int)battleTime, (int)score, checks);
    }



    /// <summary>
    /// The setter stores the value and broadcasts it as an int.
    /// </summary>
    public float Score
    {
        get
        {
            return score;
        }
        set
        {
            score = value;
            if (battleType == BattleType.Exp)
            {
                Send.SendMsg(SendType.BattleScoreChange, (int)score);
            }
            else
            {
                Send.SendMsg(SendType.BattleScoreChange, (int)score);
            }
        }
    }

}
