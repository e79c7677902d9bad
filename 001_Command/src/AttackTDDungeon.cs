/*
 * Runs a guild mine plunder fight: one attacking team with reserves against three defending squads
 * that have no reserves. The constructor splits the defenders into squads and also pools them into
 * defendBattle, so the base Start counts and creates them all; the CreatBattleTeam override then
 * places each squad at its own tower and restores its stored hp. On a first visit, Start holds the
 * fight until a camera tour finishes, and Process releases it. CheckDie counts the fallen, and the
 * result handlers send the outcome with every defender's hp after a delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plunder of a guild mine: the attacking team and its reserves against up to three defending
/// squads, each standing at its tower with the hp it has left. Beating every defender wins the
/// plunder; the defenders' hp after the fight goes to the server with the result.
/// </summary>
public class AttackTDDungeon : BaseArenaDungeon
{
    /// <summary>
    /// Squad i stands at squadPos[i]; the constructor always adds exactly three squads, so the
    /// indexes match.
    /// </summary>
    private static readonly string[] squadPos = new string[] { "pos_101", "pos_201", "pos_301" };

    public bool NeedTour = false;
    /// <summary>
    /// True from the start of the tour until the first Process that finds the camera no longer
    /// touring.
    /// </summary>
    private bool inTour = false;

    private List<List<CardInfo>> defendSquads = new List<List<CardInfo>>();
    /// <summary>
    /// Keyed by card sid; a defender with no entry keeps the hp it was created with.
    /// </summary>
    private Dictionary<int, TDDfenceHp> defendHp;
    // The defender of each card sid, dead ones included.
    private Dictionary<int, BaseFightObj> defendObjs = new Dictionary<int, BaseFightObj>();

    /// <summary>
    /// The lists are copied so that RemoveAll never touches the caller's lists. defendLineup stays
    /// empty, so defendNumber covers only the three squads together.
    /// </summary>
    public AttackTDDungeon(List<CardInfo> _attackBattle, List<CardInfo> _attackLineup, RefGuildBuildingLevel _attackBuff,
        List<CardInfo> _squadOne, List<CardInfo> _squadTwo, List<CardInfo> _squadThree,
        RefGuildBuildingLevel _defenseBuff, Dictionary<int, TDDfenceHp> _defendHp)
    {
        dungeonType = DungeonType.TDAttack;
        battleType = BattleType.AttackTD;
        attackBattle = new List<CardInfo>(_attackBattle);
        attackLineup = new List<CardInfo>(_attackLineup);
        attackLineup.RemoveAll(Predicate);
        attackBuff = _attackBuff;
        defenseBuff = _defenseBuff;
        defendHp = _defendHp ?? new Dictionary<int, TDDfenceHp>();
        foreach (List<CardInfo> squad in new List<CardInfo>[] { _squadOne, _squadTwo, _squadThree })
        {
            List<CardInfo> copy = new List<CardInfo>(squad);
            copy.RemoveAll(Predicate);
            defendSquads.Add(copy);
            defendBattle.AddRange(copy);
        }

        // 首次进入掠夺战需要镜头巡游
        NeedTour = !LocalSave.GetBool(Singleton<PlayerInforMgr>.Instance.playerInfo.id + "AttackTDTour");
    }

    public override IEnumerator Start()
    {
        yield return CoDelegator.Coroutine(base.Start());
        // The base Start has already created both teams, so every fighter, defenders included,
        // picks its own targets and casts its own skills.
        foreach (BaseFightObj fightObj in ObjectControlMgr.Instance.allObjList.Values)
        {
            ((PlayerAI)fightObj.ai).autoCastSkill = true;
            ((PlayerAI)fightObj.ai).autoSelect = true;
        }
        if (NeedTour)
        {
            // The fight waits for the camera tour, which starts once the stage has loaded.
            started = false;
            // With started false, the base Process returns before it runs any fighter.
            Launch.Coroutine(WaitLoadEnd(StartTourCamera));
        }
    }

    void StartTourCamera()
    {
        inTour = true;
        OrbitFollowCameraCtrl.inst.TourCamera("TD");
        // Same per-player key the constructor reads, so the tour plays only on the first plunder.
        LocalSave.SetBool(Singleton<PlayerInforMgr>.Instance.playerInfo.id + "AttackTDTour", true);
    }

    public override void Process()
    {
        if (inTour && !OrbitFollowCameraCtrl.inst.IsInTour())
        {
            // Cleared first so that the fight is released only once.
            inTour = false;
            OrbitFollowCameraCtrl.inst.start = true;
            started = true;
        }
        base.Process();
    }

    protected override IEnumerator CreatBattleTeam(List<CardInfo> _players, FightGroupType _groupType, string _pos, RefGuildBuildingLevel _buff)
    {
        // Only the base path sets the team's leader skill from its first card; defender squads
        // create their heroes without it.
        if (_groupType == FightGroupType.Attacker)
        {
            yield return CoDelegator.Coroutine(base.CreatBattleTeam(_players, _groupType, _pos, _buff));
            yield break;
        }
        // Each squad stands at its own tower.
        for (int i = 0; i < defendSquads.Count; i++)
        {
            List<CardInfo> squad = defendSquads[i];
            List<CardInfo> sortList = new List<CardInfo>(squad);
            // Stand ids rank within one squad: StandIDs 3, 1 and 2 give stand ids 2, 0 and 1
            // around that squad's tower.
            sortList.Sort(SortByStandId);
            for (int teamIndex = 0; teamIndex < squad.Count; teamIndex++)
            {
                CardInfo cardInfo = squad[teamIndex];
                PlayerFightObj fightObj = CreatOnePlayer(cardInfo, _groupType, teamIndex, sortList.IndexOf(cardInfo), squadPos[i], _buff);
                TDDfenceHp hp;
                // Only a positive stored hp is applied, so an entry with 0 does not create a dead
                // defender.
                if (defendHp.TryGetValue(cardInfo.sId, out hp) && hp != null && hp.curHp > 0)
                {
                    fightObj.CurHP = hp.curHp;
                }
                // Entries are never removed, so defenders who fall stay in the list that is
                // reported.
                defendObjs[cardInfo.sId] = fightObj;
                AddCreatProgress();
                yield return null;
            }
        }
    }

    public override void CheckDie(BaseFightObj dieObj)
    {
        base.CheckDie(dieObj);
        // The base has already removed the object. Non-player deaths and deaths after the end
        // change no counts.
        if (dieObj.roleType != FightRoleType.Player || ended)
        {
            return;
        }
        if (dieObj.fightGroupType == FightGroupType.Defender)
        {
            // No defender reserve exists, so victory comes only when the last hero of all three
            // squads falls.
            defendNumber--;
            if (defendNumber <= 0)
            {
                VictoryHandle();
            }
            return;
        }
        attackNumber--;
        if (attackNumber <= 0)
        {
            FailHandle();
            return;
        }
        // Another attacker still stands, so the next reserve takes the fallen hero's place.
        CreatLineup(dieObj);
    }

    /// <summary>
    /// Every defender of the three squads with its hp now: a fallen one has 0.
    /// </summary>
    public core.TDMineInfo.tdCardList GetCardHpList()
    {
        core.TDMineInfo.tdCardList list = new core.TDMineInfo.tdCardList();
        foreach (KeyValuePair<int, BaseFightObj> pair in defendObjs)
        {
            core.TDMineInfo.tdCardInfo info = new core.TDMineInfo.tdCardInfo();
            info.sid = pair.Key;
            // Hp and energy are truncated to int for the message.
            info.curHp = (int)pair.Value.CurHP;
            info.maxHp = (int)pair.Value.MaxHP;
            info.curEnergy = (int)pair.Value.CurEnergy;
            list.cardHp.Add(info);
        }
        return list;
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
        base.VictoryHandle();
        // DelayHandle reads delayTime when it starts, so the value has to be set first; if the
        // dungeon is left during the wait, nothing is sent.
        delayTime = GeneralDefine.Instance.ShowResultWindowTime;
        Launch.Coroutine(DelayHandle(SendWinMsg, true));
    }

    protected override void FailHandle()
    {
        DelSummon();
        base.FailHandle();
        delayTime = GeneralDefine.Instance.ShowResultWindowTime;
        Launch.Coroutine(DelayHandle(SendLostMsg, false));
    }

    void SendWinMsg()
    {
        // A win and a loss both send the defenders' current hp.
        ArenaCombatMgr.Instance.Send_CommitTDPlunderFightResult(core.ProtoEnum.FightResult.Success, checks, GetCardHpList());
    }

    void SendLostMsg()
    {
        ArenaCombatMgr.Instance.Send_CommitTDPlunderFightResult(core.ProtoEnum.FightResult.FightResult_Lose, checks, GetCardHpList());
    }
}
