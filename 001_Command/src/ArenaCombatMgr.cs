/*
 * Runs the player-against-player fights that play out as an arena dungeon. For the arena and mine
 * plunder, a Send_Begin call goes to the server, and its reply handler records both sides with
 * RecordArenaOpponent and sends the message that builds the dungeon; guild war and championship
 * build it directly from what was recorded. The dungeon's end calls a Send_Commit method, whose
 * reply opens the result window. The fight id, both sides and the plunder state are shared between
 * a begin and its commit, so each commit must follow the begin of the same fight. Init registers
 * the four reply handlers and Clear removes them.
 */
using System.Collections.Generic;
using RenreVio;

/// <summary>
/// The player-against-player fights that run as an arena dungeon: the ranked arena, guild war
/// plunder, guild mine (TD) plunder and the championship. It keeps both sides of the current
/// fight, starts the dungeon when the server accepts the fight and commits the result; the
/// dungeon sets winnerCid and Winner when the fight ends.
/// </summary>
public class ArenaCombatMgr : Singleton<ArenaCombatMgr>
{
    /// <summary>
    /// The server's id for the current fight, set by RecordArenaOpponent and sent back by every
    /// commit; 0 after Clear.
    /// </summary>
    public long fightID;
    public long winnerCid;
    /// <summary>
    /// Unknow until the dungeon's end sets it; RecordArenaOpponent resets it and winnerCid for each
    /// new fight.
    /// </summary>
    public FightGroupType Winner = FightGroupType.Unknow;

    public ArenaInfo attackInfo = new ArenaInfo();
    public CardTeamData attackTeam = new CardTeamData();
    /// <summary>
    /// Both begin handlers fill this slot from GuildDonateMgr.GetPVPAdditionSkillID().
    /// </summary>
    public RefGuildBuildingLevel attackBuilding;
    public ArenaInfo defenderInfo = new ArenaInfo();
    public CardTeamData defenderTeam = new CardTeamData();
    public RefGuildBuildingLevel defenderBuilding;

    /// <summary>
    /// Kept from Send_BeginArenaFight for a reply whose defenderCid is 0.
    /// </summary>
    private long arenaDefenderCid;
    /// <summary>
    /// Mine-plunder state kept from the begin until the commit: the mercenary and mine go back with
    /// the result, and tdWin sets the outcome the result window shows.
    /// </summary>
    private int tdMercenarySid;
    private TDMineInfo tdPlunderMine;
    private bool tdWin;

    public void Init()
    {
        Singleton<ProtolHandler>.Instance.RegisterHandler(6, 48, OnBeginArenaFight, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(6, 51, OnCommitArenaFight, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(18, 33, OnBeginTDPlunderFight, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(18, 34, OnCommitTDPlunderFight, true);
    }

    public void Clear()
    {
        Singleton<ProtolHandler>.Instance.UnregisterHandler(6, 48, OnBeginArenaFight);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(6, 51, OnCommitArenaFight);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(18, 33, OnBeginTDPlunderFight);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(18, 34, OnCommitTDPlunderFight);
        // Only the id and winner are reset; both sides and the plunder state stay until the next
        // fight overwrites them.
        fightID = 0;
        winnerCid = 0;
        Winner = FightGroupType.Unknow;
    }

    /// <summary>
    /// Keeps both sides of the fight about to start; the result and combat windows read them.
    /// </summary>
    public void RecordArenaOpponent(long _fightId, ArenaInfo _attackInfo, CardTeamData _attackTeam, RefGuildBuildingLevel _attackBuilding,
        ArenaInfo _defenderInfo, CardTeamData _defenderTeam, RefGuildBuildingLevel _defenderBuilding)
    {
        // Clearing the winner here means anything read before this fight ends sees Unknow, not the
        // last fight's result.
        fightID = _fightId;
        winnerCid = 0;
        Winner = FightGroupType.Unknow;
        attackInfo = _attackInfo;
        attackTeam = _attackTeam;
        attackBuilding = _attackBuilding;
        defenderInfo = _defenderInfo;
        defenderTeam = _defenderTeam;
        defenderBuilding = _defenderBuilding;
    }

    /// <summary>
    /// Guild war plunder: the defenders start with the hp left from earlier rounds.
    /// </summary>
    public void IntoGuildWarPvpDungeon(int _levelId, List<core.TDMineInfo.tdCardInfo> _cardHpList)
    {
        // Keyed by card sid; if two entries share a sid, the indexer keeps the later one.
        Dictionary<int, core.TDMineInfo.tdCardInfo> hpMap = new Dictionary<int, core.TDMineInfo.tdCardInfo>();
        foreach (core.TDMineInfo.tdCardInfo info in _cardHpList)
            hpMap[info.sid] = info;
        RefLevel refl = RefLevel.GetRefLevel(_levelId);
        GuildBattlePvpDungeon dungeon = new GuildBattlePvpDungeon(attackTeam.recordBattle, attackTeam.recordReserve, attackBuilding,
            defenderTeam.recordBattle, defenderTeam.recordReserve, defenderBuilding, hpMap);
        EnterDungeon(dungeon, refl);
    }

    /// <summary>
    /// Championship round against the recorded opponent.
    /// </summary>
    public void IntoTournamentDungeon()
    {
        // Championship rounds always load level 100000.
        RefLevel refl = RefLevel.GetRefLevel(100000);
        TournamentDungeon dungeon = new TournamentDungeon(attackTeam.recordBattle, attackTeam.recordReserve, attackBuilding,
            defenderTeam.recordBattle, defenderTeam.recordReserve, defenderBuilding);
        EnterDungeon(dungeon, refl);
    }

    private void EnterDungeon(ArenaDungeon _dungeon, RefLevel _refl)
    {
        // The dungeon is fully set up and stored as DungeonMgr's next dungeon before the stage
        // load starts.
        _dungeon.Init(_refl.LevelID, _refl.StaticPos, _refl.BirthPos);
        _dungeon.InitExtraSkill(_refl);
        DungeonMgr.Instance.nextDungeon = _dungeon;
        StageMgr.Instance.LoadStage(GameStage.Dungeon, _refl.SceneName);
    }

    #region 竞技场
    public void Send_BeginArenaFight(long _defenderCid)
    {
        arenaDefenderCid = _defenderCid;
        Launch.session.Send(make_C0630_BeginArenaFight.Make(_defenderCid));
    }

    /// <summary>
    /// Sent by the arena dungeon when the fight ends.
    /// </summary>
    public void Send_CommitArenaFight(core.ProtoEnum.FightResult _result, List<core.FightCheck.data> _checks)
    {
        // Uses the fightID that RecordArenaOpponent stored when the begin reply arrived.
        Launch.session.Send(make_C0633_CommitArenaFight.Make(fightID, _result, _checks));
    }

    /// <summary>
    /// Starts the fight once the defender's arena team is known; otherwise it is queried first
    /// and the fight starts when it arrives.
    /// </summary>
    void OnBeginArenaFight(NetworkPacket _msg)
    {
        c2g.S_BeginArenaFight.data data = _msg.GetPacketData<c2g.S_BeginArenaFight.data>();
        // On failure the error name is shown and nothing is recorded, so the previous fight's data
        // stays.
        if (data.ret != core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS)
        {
            GameMessage.ShowMessage(data.ret.ToString());
            return;
        }
        // A reply cid of 0 falls back to the request's cid, e.g. request 5001, reply 0 gives 5001.
        long defenderCid = data.defenderCid != 0 ? data.defenderCid : arenaDefenderCid;
        CardTeamData otherTeam = Singleton<OtherPlayerMgr>.Instance.GetCardTeamData(defenderCid, TeamType.Arena);
        if (otherTeam == null)
        {
            // When the opponent's arena team is not cached, it is queried, and this same handler
            // with the same packet is added to GetPlayerInfoCall as a one-shot NGUI callback, so
            // it runs again once the info arrives.
            Singleton<OtherPlayerMgr>.Instance.Send_QueryOtherPlayerInfo(defenderCid, TeamType.Arena);
            EventDelegate.Add(Singleton<OtherPlayerMgr>.Instance.GetPlayerInfoCall, () => { OnBeginArenaFight(_msg); }, true);
            return;
        }
        CardTeamData myTeam = Singleton<CardTeamMgr>.Instance.arenaTeam;
        ArenaFightInfo otherInfo = Singleton<OtherPlayerMgr>.Instance.GetArenaInfo(defenderCid);
        // The attacker's building slot gets the PVP addition from GuildDonateMgr; the defender's
        // gets the one stored with the opponent's arena info.
        RecordArenaOpponent(data.fightId, Singleton<ArenaMgr>.Instance.playerArenaInfo, myTeam, Singleton<GuildDonateMgr>.Instance.GetPVPAdditionSkillID(),
            otherInfo, otherTeam, otherInfo.pvpBuilding);
        // What is open now comes back when the result window returns (OpenRecordAndCloseAll).
        WindowManager.Instance.OpenAndRecordAllOpen<ArenaCombatWindow>();
        // attackBuilding and defenderBuilding are the values RecordArenaOpponent has just stored,
        // so this must come after that call.
        Send.SendMsg(SendType.CreatArena, myTeam.recordBattle, myTeam.recordReserve, attackBuilding,
            otherTeam.recordBattle, otherTeam.recordReserve, defenderBuilding);
    }

    void OnCommitArenaFight(NetworkPacket _msg)
    {
        c2g.S_CommitArenaFight.data data = _msg.GetPacketData<c2g.S_CommitArenaFight.data>();
        if (data.ret != core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS)
        {
            // A failed commit shows a prompt whose callback returns to the city main window.
            BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("CombatError"), new EventDelegate.Callback(BaseWindowWrapper<MainWindow>.instance.ReturnCityMainWindow));
            return;
        }
        // The new total score is stored before the result window opens, so whatever reads
        // playerArenaInfo sees it.
        Singleton<ArenaMgr>.Instance.playerArenaInfo.score = data.score;
        BaseWindowWrapper<ArenaResultWindow>.instance.OpenArenaResultWindow(data.addScore, data.addGold, data.addExp, data.gcScore);
    }
    #endregion

    #region 军团战
    public void Send_CommitGuildWarFight(core.ProtoEnum.FightResult _result, List<core.FightCheck.data> _checks, List<core.TDMineInfo.tdCardInfo> _cardHpList)
    {
        // Guild war commits send an empty review record with the surviving card hp list.
        Launch.session.Send(make_C0a3e_GuildWar_CommitFightRecord.Make(fightID, _result, new core.FightReviewInfo.data(), _checks, _cardHpList));
    }
    #endregion

    #region 矿洞掠夺
    /// <summary>
    /// Plunders the mine found by the last search; _mercenarySid is the hired guild mercenary, 0
    /// for none.
    /// </summary>
    public void Send_BeginTDPlunderFight(int _mercenarySid)
    {
        // The target is the mine GuildTDMgr holds for the plunder view; it is kept so the commit
        // sends the same owner cid and mine id.
        tdPlunderMine = Singleton<GuildTDMgr>.Instance.GetChallengeMine(TDMapViewType.Plunder);
        tdMercenarySid = _mercenarySid;
        Launch.session.Send(make_C1221_GuildTD_BeginFight.Make((int)tdPlunderMine.ownerInfo.cid, tdPlunderMine.mineId, _mercenarySid));
    }

    public void Send_CommitTDPlunderFightResult(core.ProtoEnum.FightResult _result, List<core.FightCheck.data> _checks, core.TDMineInfo.tdCardList _cardHpList)
    {
        // Only Success counts as a win; the commit reply reads this when it opens the result
        // window.
        tdWin = _result == core.ProtoEnum.FightResult.Success;
        CardTeamData team = Singleton<CardTeamMgr>.Instance.guildTeam;
        // Battle cards come first, then reserve cards, e.g. battle [3,7] and reserve [9] give
        // [3,7,9].
        List<int> members = new List<int>(team.GetBattle());
        members.AddRange(team.GetReserve());
        Launch.session.Send(make_C1222_GuildTD_CommitFightResult.Make(fightID, (int)tdPlunderMine.ownerInfo.cid, tdPlunderMine.mineId, _result,
            tdMercenarySid, members, _checks, _cardHpList, new core.FightReviewInfo.data()));
    }

    /// <summary>
    /// The three defence teams of the mine fight one after another, each card with the hp the
    /// server reports.
    /// </summary>
    void OnBeginTDPlunderFight(NetworkPacket _msg)
    {
        c2g.S_GuildTD_BeginFight.data data = _msg.GetPacketData<c2g.S_GuildTD_BeginFight.data>();
        if (data.ret != core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS)
        {
            GameMessage.ShowMessage(data.ret.ToString());
            return;
        }
        CardTeamData myTeam = Singleton<CardTeamMgr>.Instance.guildTeam;
        TDDefenceTeam[] teams = tdPlunderMine.tdDefenceTeams;
        // Only the first defence team is recorded as the defender team; a null first slot records
        // an empty team.
        RecordArenaOpponent(data.fightID, Singleton<ArenaMgr>.Instance.playerArenaInfo, myTeam, Singleton<GuildDonateMgr>.Instance.GetPVPAdditionSkillID(),
            tdPlunderMine.ownerInfo, teams[0] != null ? teams[0].team : new CardTeamData(), tdPlunderMine.ownerInfo.pvpBuilding);
        // Server hp per defending card, keyed by sid; a repeated sid keeps the last entry.
        Dictionary<int, TDDfenceHp> hpMap = new Dictionary<int, TDDfenceHp>();
        foreach (core.TDMineInfo.tdCardInfo info in data.cardHpList)
        {
            TDDfenceHp hp = new TDDfenceHp();
            hp.SetData(info);
            hpMap[info.sid] = hp;
        }
        // The three defence teams' battle cards go in slot order; TeamBattle turns a missing team
        // into an empty list.
        Send.SendMsg(SendType.CreatTDAttackDungeon, myTeam.recordBattle, myTeam.recordReserve, attackBuilding,
            TeamBattle(teams, 0), TeamBattle(teams, 1), TeamBattle(teams, 2), defenderBuilding, hpMap);
    }

    /// <summary>
    /// _index must be inside the array; a null entry gives an empty list, so the dungeon still gets
    /// three lists.
    /// </summary>
    private static List<CardInfo> TeamBattle(TDDefenceTeam[] _teams, int _index)
    {
        return _teams[_index] != null ? _teams[_index].team.recordBattle : new List<CardInfo>();
    }

    void OnCommitTDPlunderFight(NetworkPacket _msg)
    {
        c2g.S_GuildTD_CommitFightResult.data data = _msg.GetPacketData<c2g.S_GuildTD_CommitFightResult.data>();
        if (data.ret != core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS)
        {
            GameMessage.ShowMessage(data.ret.ToString());
            return;
        }
        // tdWin comes from the result sent with the commit, since the reply is only checked for
        // its error code.
        BaseWindowWrapper<ArenaResultWindow>.instance.OpenAttackTDResultWindow(tdWin, data.prize);
    }
    #endregion

    #region 锦标赛
    public void Send_C1508_JinBiaoSaiCommitFight(core.ProtoEnum.FightResult _result, List<core.FightCheck.data> _checks)
    {
        // The championship commit uses the fightID recorded for the current fight, like the other
        // commits.
        Launch.session.Send(make_C1508_JinBiaoSaiCommitFight.Make(fightID, _result, _checks));
    }
    #endregion
}
