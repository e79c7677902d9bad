/*
 * Runs a guild-war PvE stage on the normal dungeon setup. The attack side comes from the normal
 * team's reserve, and the fight is held until the stage has loaded. Then StartBattle switches
 * every attacker to automatic skill casting and target selection. Each time battle time crosses a
 * whole second, it reports the stage's remaining time and the remaining total war time, where
 * totalWarTimeLimit is assigned from outside this class. OverFightHandle ends the fight by
 * disabling every attacker's skills and reporting an injury equal to its current HP before setting
 * HP to zero.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using core;

//军团战pve关卡
public class GuildBattlePveDungeon : NormalDungeon
{
	/// <summary>
	/// Seconds left in the whole guild war when this stage starts; each tick reports this minus the
	/// seconds elapsed in this stage.
	/// </summary>
	public int totalWarTimeLimit;
	public GuildBattlePveDungeon()
	{
		dungeonType = DungeonType.GuildBattlePVE;
		limitTime = GeneralDefine.Instance.GuildWarPVEFightTime;
		limitMobNum = 1;
		refreshWaveDelay = GeneralDefine.Instance.TrailRefreshTime;
	}

	public override IEnumerator Start()
	{
		yield return CoDelegator.Coroutine(base.Start());

		Send.SendMsg(SendType.RefreshReserve, attackLineup, new List<CardInfo>());
		// Set back to false after the base Start, so the fight waits for StartBattle, which runs
		// once the stage has loaded.
		started = false;
		Launch.Coroutine(WaitLoadEnd(StartBattle));
	}

    protected override void InitLineUp()
    {
		attackLineup = new List<CardInfo>(CardTeamMgr.Instance.normalTeam.recordReserve);
		attackLineup.RemoveAll(Predicate);
    }

	//开始军团战
	public void StartBattle()
	{
		started = true;
		foreach (var attr in ObjectControlMgr.Instance.attackObjList)
		{
			attr.Value.ai.autoCastSkill = true;
			((PlayerAI)attr.Value.ai).autoSelect = true;
		}
	}

    protected override void UpdateBattleTime()
    {
		if (!startLimitTime)
			return;
		// Comparing truncated seconds before and after adding the frame time means the time
		// messages go out only when a whole second is crossed, not every frame.
		int lastSecond = (int)battleTime;
		battleTime += Time.deltaTime;
		int currSecond = (int)battleTime;

		if (limitTime > 0)
		{
			if (lastSecond != currSecond)
			{
				// For example, with limitTime 60, a frame moving battleTime from 59.98 to 60.01
				// gives currSecond 60, so value is 0 and LimitTimeEndHandle runs.
				int value = limitTime - currSecond;

				int totalLimitValue = totalWarTimeLimit - currSecond;
				Send.SendMsg(SendType.ChangeBattleTime, value);
				Send.SendMsg(SendType.ChangeGuildWarTime, totalLimitValue);

				if (value <= 0)
					LimitTimeEndHandle();
			}	
		}
		// Until battle time passes WorldBossOverLimit, the seconds left before it are sent every
		// frame, whether or not a whole second was crossed.
		if ((int)battleTime <= GeneralDefine.Instance.WorldBossOverLimit)
			Send.SendMsg(SendType.ChangeWorldBossOverLimit, GeneralDefine.Instance.WorldBossOverLimit - (int)battleTime);
    }

    protected override void SendWinMsg()
	{
        GuildWarMgr.Instance.Send_CommitGuildWarFight(core.ProtoEnum.FightResult.kKeepWin, checks);
	}

	protected override void SendLostMsg()
	{
		GuildWarMgr.Instance.Send_CommitGuildWarFight(core.ProtoEnum.FightResult.kKeepWin, checks);
	}

	public void OverFightHandle()
	{
		KillPlayer();
	}

	void KillPlayer()
	{
		// Loops over a snapshot of the attack objects rather than the live dictionary.
		var attrList = new List<BaseFightObj>(ObjectControlMgr.Instance.attackObjList.Values);
		foreach (var attr in attrList)
		{
            AttackResultInfo resultInfo ;
            resultInfo = new AttackResultInfo();
			resultInfo.result = AttackResult.Normal;
			// The reported injury is the attacker's entire current HP, which matches HP being set
			// to zero after the message.
			resultInfo.resultValue = (int)attr.CurHP;
			foreach (var skillInfo in attr.skillInfoMng.skillActualInfoList.Values)
			{
				if (skillInfo != null)
				{
					skillInfo.CanCast = false;
				}
			}
			Send.SendMsg(SendType.CmdInjury, attr.sid, resultInfo, false);
			attr.CurHP = 0;
		}
	}
}
