using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Ranked arena fight: after the arena window's opening both teams fight on their own until one
/// side has no hero and no reserve left, or the time runs out, which the attacker loses. The end
/// records the winner and commits the result, whose reply opens the result window.
/// </summary>
public class ArenaDungeon : BaseArenaDungeon
{
    public ArenaDungeon(List<CardInfo> _attackBattle, List<CardInfo> _attackLineup, RefGuildBuildingLevel _attackBuff, List<CardInfo> _defendBattle, List<CardInfo> _defendLineup, RefGuildBuildingLevel _defenseBuff)
    {
        dungeonType = DungeonType.Arena;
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
        // The arena's combat window shows the fighters as they are made, and opens with the stage.
        BaseWindowWrapper<ArenaCombatWindow>.instance.InitCombatWindow();
        yield return CoDelegator.Coroutine(base.Start());
        foreach (BaseFightObj fightObj in ObjectControlMgr.Instance.allObjList.Values)
        {
            ((PlayerAI)fightObj.ai).autoCastSkill = true;
            ((PlayerAI)fightObj.ai).autoSelect = true;
        }
        // The fight waits for the arena window's opening to end, which sends BeginFight.
        started = false;
        Send.RegisterMsg(SendType.BeginFight, OnBeginFight);
    }

    public override void OnEnd()
    {
        base.OnEnd();
        Send.UnregisterMsg(SendType.BeginFight, OnBeginFight);
    }

    protected void OnBeginFight(object[] _objs)
    {
        started = true;
    }

    protected override void CreatLineup(BaseFightObj dieObj)
    {
        base.CreatLineup(dieObj);
        foreach (BaseFightObj fightObj in ObjectControlMgr.Instance.allObjList.Values)
        {
            ((PlayerAI)fightObj.ai).autoCastSkill = true;
            ((PlayerAI)fightObj.ai).autoSelect = true;
        }
    }

    public override void CheckDie(BaseFightObj dieObj)
    {
        base.CheckDie(dieObj);
        if (dieObj.roleType != FightRoleType.Player || ended)
        {
            return;
        }
        if (dieObj.fightGroupType == FightGroupType.Defender)
        {
            defendNumber--;
            if (defendNumber <= 0)
            {
                SetWinner(true);
                VictoryHandle();
                return;
            }
        }
        else
        {
            attackNumber--;
            if (attackNumber <= 0)
            {
                SetWinner(false);
                FailHandle();
                return;
            }
        }
        CreatLineup(dieObj);
    }

    protected override void LimitTimeEndHandle()
    {
        if (!ended)
        {
            SetWinner(false);
            FailHandle();
        }
    }

    /// <summary>
    /// Records the winner in ArenaCombatMgr, where the end of each arena kind reads it.
    /// </summary>
    void SetWinner(bool _attackerWin)
    {
        ArenaCombatMgr.Instance.Winner = _attackerWin ? FightGroupType.Attacker : FightGroupType.Defender;
        ArenaCombatMgr.Instance.winnerCid = _attackerWin ? (long)PlayerInforMgr.Instance.playerInfo.id : ArenaCombatMgr.Instance.defenderInfo.cid;
    }

    protected override void VictoryHandle()
    {
        DelSummon();
        foreach (BaseFightObj obj in ObjectControlMgr.Instance.attackObjList.Values)
        {
            obj.commandMng.Clear();
            Send.SendMsg(SendType.CmdStopMove, obj.sid);
            Send.SendMsg(SendType.CmdVictory, obj.sid);
        }
        PlayerFightObj winer = GetWinObj();
        if (winer != null)
        {
            Send.SendMsg(SendType.CmdShowWinTeam, winer.sid);
        }
        base.VictoryHandle();
        delayTime = GeneralDefine.Instance.ShowResultWindowTime;
        Launch.Coroutine(DelayHandle(EndDungeon, true));
    }

    protected override void FailHandle()
    {
        DelSummon();
        base.FailHandle();
        delayTime = GeneralDefine.Instance.ShowResultWindowTime;
        Launch.Coroutine(DelayHandle(EndDungeon, false));
    }

    protected override void EndDungeon()
    {
        Send.UnregisterMsg(SendType.BeginFight, OnBeginFight);
        bool win = ArenaCombatMgr.Instance.Winner == FightGroupType.Attacker;
        ArenaCombatMgr.Instance.Send_CommitArenaFight(win ? core.ProtoEnum.FightResult.Success : core.ProtoEnum.FightResult.Fail, checks);
    }
}
