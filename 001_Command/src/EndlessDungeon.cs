using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A floor of the endless tower. Its goals come from the floor's conditions: the slowest time
/// limit is the fight's limit, a failed fail-condition loses at once, and each goal met at the end
/// that gives a star is one star. The fight is won when the boss or every monster falls, or when
/// the time runs out with a star earned; the result goes to the server once.
/// </summary>
public class EndlessDungeon : NormalDungeon
{
    public List<DungeonCondition> conditionList = new List<DungeonCondition>();
    public PlayerFightObj protectFightObj;
    // 结果已发送(或已放弃)
    public bool hasSend = false;

    private List<BaseFightObj> team = new List<BaseFightObj>();
    private int star = 0;

    public EndlessDungeon()
    {
        dungeonType = DungeonType.Endless;
    }

    public virtual void SetCondition(List<int> conditionIdList)
    {
        conditionList.Clear();
        limitTime = 0;
        if (conditionIdList == null)
        {
            return;
        }
        foreach (int id in conditionIdList)
        {
            RefLevelCondition refCondition = RefLevelCondition.GetRef(id);
            if (refCondition == null)
            {
                continue;
            }
            DungeonCondition condition = new DungeonCondition(refCondition);
            conditionList.Add(condition);
            if (refCondition.Condition == LevelCondition.LimitTime && refCondition.ArgumentList.Count > 0)
            {
                int seconds = 0;
                int.TryParse(refCondition.ArgumentList[0], out seconds);
                limitTime = Mathf.Max(limitTime, seconds);
            }
        }
    }

    protected override void InitBattleTeam()
    {
        battleTeam = new List<CardInfo>(CardTeamMgr.Instance.endlessTeam.recordBattle);
        battleTeam.RemoveAll(Predicate);
    }

    protected override IEnumerator CreatPlayer()
    {
        yield return CoDelegator.Coroutine(base.CreatPlayer());
        team = new List<BaseFightObj>(ObjectControlMgr.Instance.attackObjList.Values);
    }

    #region 条件
    public int GetKillNum()
    {
        return killMobNum;
    }

    public int GetTotalMobNum()
    {
        return totalMobNum;
    }

    public int GetAliveNum()
    {
        int alive = 0;
        foreach (BaseFightObj obj in team)
        {
            if (!obj.IsDeath() && obj != protectFightObj)
            {
                alive++;
            }
        }
        return alive;
    }

    public List<BaseFightObj> GetTeam()
    {
        return team;
    }

    /// <summary>
    /// Goals that are not time limits are checked as the fight goes; a fail-condition that no
    /// longer holds loses the fight.
    /// </summary>
    void CheckFailCondition()
    {
        foreach (DungeonCondition condition in conditionList)
        {
            if (!condition.refCondition.FailCondition || condition.refCondition.Condition == LevelCondition.Kill
                || condition.refCondition.Condition == LevelCondition.KillAll)
            {
                continue;
            }
            condition.Refresh(this, false);
            if (condition.state == DungeonConditionState.Fail && !ended)
            {
                FailHandle();
                return;
            }
        }
    }

    int CountStar()
    {
        int count = 0;
        foreach (DungeonCondition condition in conditionList)
        {
            condition.Refresh(this, true);
            if (condition.refCondition.GiveStar && condition.state == DungeonConditionState.Complete)
            {
                count++;
            }
        }
        return count;
    }
    #endregion

    protected override void UpdateBattleTime()
    {
        base.UpdateBattleTime();
        if (!ended)
        {
            CheckFailCondition();
        }
    }

    protected override void CheckAttackerDie(BaseFightObj obj)
    {
        base.CheckAttackerDie(obj);
        if (!ended)
        {
            CheckFailCondition();
        }
    }

    protected override void CheckDefenderDie(BaseFightObj obj)
    {
        base.CheckDefenderDie(obj);
        if (!ended && totalMobNum > 0 && killMobNum >= totalMobNum)
        {
            Send.SendMsg(SendType.CmdShowKillBoss, obj.sid);
            VictoryHandle();
        }
    }

    protected override void LimitTimeEndHandle()
    {
        if (ended)
        {
            return;
        }
        if (CountStar() > 0)
        {
            VictoryHandle();
        }
        else
        {
            FailHandle();
        }
    }

    protected override void VictoryHandle()
    {
        star = CountStar();
        base.VictoryHandle();
    }

    protected override void SendWinMsg()
    {
        if (hasSend)
        {
            return;
        }
        hasSend = true;
        CombatMgr.Instance.Send_CommitEndlessFight(0, (int)battleTime, checks, star, checkBossId, checkBossHp);
    }

    protected override void SendLostMsg()
    {
        if (hasSend)
        {
            return;
        }
        hasSend = true;
        CombatMgr.Instance.Send_CommitEndlessFight(1, (int)battleTime, checks, 0, checkBossId, checkBossHp);
    }
}
