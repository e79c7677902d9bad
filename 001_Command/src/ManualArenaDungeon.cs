/*
 * Runs a manual arena fight between two copied card teams, each with an active group, a bench of
 * replacements and a guild building buff. Start opens the combat window and runs the base start.
 * It then turns off auto-cast and auto-targeting for attackers, while defenders keep auto-cast.
 * CheckDie counts down each side's player deaths: reaching zero defenders triggers VictoryHandle
 * and zero attackers triggers FailHandle. Other deaths bring in a replacement through CreatLineup,
 * and the leader role moves on when it dies. Both outcomes commit the result to SkyArenaMgr after
 * a delay, passing checks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using core.ProtoEnum;

public class ManualArenaDungeon : BaseArenaDungeon
{
    public ManualArenaDungeon(List<CardInfo> _attackBattle, List<CardInfo> _attackLineup, RefGuildBuildingLevel _attackBuff, List<CardInfo> _defendBattle, List<CardInfo> _defendLineup, RefGuildBuildingLevel _defenseBuff)
    {
        dungeonType = DungeonType.ManualArena;
        // The lists are copied, so removing entries with the inherited Predicate does not change
        // the caller's lists.
        attackBattle = new List<CardInfo>(_attackBattle);
        attackLineup = new List<CardInfo>(_attackLineup);
        attackLineup.RemoveAll(Predicate);
        attackBuff = _attackBuff;        

        defendBattle = new List<CardInfo>(_defendBattle);
        defendLineup = new List<CardInfo>(_defendLineup);
        defendLineup.RemoveAll(Predicate);
        defenseBuff = _defenseBuff;

        limitTime = GeneralDefine.Instance.ArenaLimitTime;
    }

    public override IEnumerator Start()
    {
        BaseWindowWrapper<CombatWindow>.instance.InitCombatWindow();
        BaseWindowWrapper<CombatWindow>.Open();
        // The AI flags below are set only after base.Start finishes, because they apply to
        // whatever objects attackObjList and defendObjList hold at that point.
        yield return CoDelegator.Coroutine(base.Start());

        // 关闭自动战斗
        foreach (BaseFightObj fightObj in ObjectControlMgr.Instance.attackObjList.Values)
        {
            if (fightObj != null)
            {
                ((PlayerAI)fightObj.ai).autoCastSkill = false;
                ((PlayerAI)fightObj.ai).autoSelect = false;
            }
        }
        foreach (BaseFightObj fightObj in ObjectControlMgr.Instance.defendObjList.Values)
        {
            if (fightObj != null)
            {
                ((PlayerAI)fightObj.ai).autoCastSkill = true;
                ((PlayerAI)fightObj.ai).autoSelect = false;
            }
        }
    }

    protected override void CreatLineup(BaseFightObj dieObj)
    {
        // Only attacker replacements copy the dead member's auto-cast, auto-select and selected
        // target to the whole team, so the player's manual setup survives the swap; defender
        // replacements keep their own AI settings.
        base.CreatLineup(dieObj);
        if (dieObj.fightGroupType == FightGroupType.Attacker)
        {
            // 手动战斗 同步换人后的AI状态
            foreach (BaseFightObj fightObj in ObjectControlMgr.Instance.attackObjList.Values)
            {
                if (fightObj != null)
                {
                    ((PlayerAI)fightObj.ai).autoCastSkill = ((PlayerAI)dieObj.ai).autoCastSkill;
                    ((PlayerAI)fightObj.ai).autoSelect = ((PlayerAI)dieObj.ai).autoSelect;
                    ((PlayerAI)fightObj.ai).selectTarget = ((PlayerAI)dieObj.ai).selectTarget;
                }
            }
        }
    }

    public override void CheckDie(BaseFightObj dieObj)
    {
        base.CheckDie(dieObj);
        if (dieObj.roleType != FightRoleType.Player)
        {
            return;
        }
        if (dieObj.fightGroupType == FightGroupType.Defender)
        {
            defendNumber--;
            if (defendNumber <= 0 && !ended)
            {
                VictoryHandle();
            }
            // The defender replacement is requested after the victory check, whatever its result.
            CreatLineup(dieObj);
        }
        else if (dieObj.fightGroupType == FightGroupType.Attacker)
        {
            attackNumber--;
            if (attackNumber <= 0 && !ended)
            {
                FailHandle();
            }
            else
            {
                CreatLineup(dieObj);
                // This cast assumes an attacker with the Player role is a PlayerFightObj.
                if ((dieObj as PlayerFightObj).IsLeader && !ended)
                {
                    ChangeLeader();
                }
            }
        }
    }

    /// <summary>
    /// Makes the first object in attackObjList's enumeration the leader, then stops after that one.
    /// </summary>
    protected void ChangeLeader()
    {
        foreach (BaseFightObj obj in ObjectControlMgr.Instance.attackObjList.Values)
        {
            (obj as PlayerFightObj).SetLeader();
            break;
        }
    }

    protected override void VictoryHandle()
    {
        ArenaCombatMgr.Instance.Winner = FightGroupType.Attacker;
        DelSummon();
        PlayerFightObj winer = GetWinObj();
        // With no surviving winner, the fight still ends: the base victory runs and EndDungeon is
        // scheduled instead of the win commit.
        if (winer == null)
        {
            Debug.LogError("胜利方全部阵亡");
            base.VictoryHandle();
            Launch.Coroutine(DelayHandle(EndDungeon, true));
            return;
        }
        // The quaternion (0,1,0,0) is a 180 degree turn about the Y axis, used both for the
        // formation layout and for the victory pose.
        Quaternion rotation = new Quaternion(0, 1, 0, 0);
        Vector3 centerPos = ObjectControlMgr.Instance.GetStandCenterPos(winer.position, rotation, winer.standIndex);
        // Attackers are snapshotted into extraObjList before ExtraHandle starts.
        extraObjList = new Dictionary<int, BaseFightObj>(ObjectControlMgr.Instance.attackObjList);
        foreach (BaseFightObj obj in ObjectControlMgr.Instance.attackObjList.Values)
        {
            obj.skillInfoMng.castSkillId = 0;
            Vector3 standPos = ObjectControlMgr.Instance.GetStandPos(centerPos, rotation, (obj as PlayerFightObj).standIndex, GeneralDefine.Instance.StandRadius);
            // Each attacker queues three commands: a 0.5 second stop, a move to its formation slot
            // around the winner, then the victory pose.
            obj.commandMng.Push(new Command.Stop(0.5f));
            obj.commandMng.Push(new Command.Move(standPos, 0, 0, false, false));
            obj.commandMng.Push(new Command.Victory(rotation));
        }
        Send.SendMsg(SendType.CmdShowWinTeam, winer.sid);
        Launch.Coroutine(ExtraHandle());
        base.VictoryHandle();
        // delayTime must be set before DelayHandle starts, since it sets how long the result
        // commit waits.
        delayTime = GeneralDefine.Instance.ShowResultWindowTime;
        Launch.Coroutine(DelayHandle(SendWinMsg, true));
    }

    protected override void FailHandle()
    {
        // On defeat, every live defender is told to stop and play its victory, and the loss is
        // committed after a delay.
        foreach (BaseFightObj obj in ObjectControlMgr.Instance.defendObjList.Values)
        {
            if (obj == null)
            {
                continue;
            }
            Send.SendMsg(SendType.CmdStopMove, obj.sid);
            Send.SendMsg(SendType.CmdVictory, obj.sid);
        }
        EndHandle();
        Launch.Coroutine(DelayHandle(SendLostMsg, false));
    }

    private void SendWinMsg()
    {
        SkyArenaMgr.Instance.SendCommitSkyArenaFightResult(TJArenaFightResult.TJARENA_FIGHT_WIN, checks);
    }

    private void SendLostMsg()
    {
        SkyArenaMgr.Instance.SendCommitSkyArenaFightResult(TJArenaFightResult.TJARENA_FIGHT_LOSE, checks);
    }
}
