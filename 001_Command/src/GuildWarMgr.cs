/*
 * Client-side store for guild war data. It registers network handlers that turn server replies
 * into lists of strongholds, point teams, rankings, logs and fight records, and its Send_ methods
 * issue the matching requests. Init must run before replies arrive, and Clear removes the same
 * handlers. Stronghold replies pass through RefreshStrongHoldInfo, which asks for point-team
 * details whenever a hold belongs to the player's guild; those replies land in pointInfoList.
 * Plunder fights run as a loop: the begin-fight reply enters combat, and the commit reply adds
 * prizes and, while rounds and stage time remain, requests the next fight.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using c2g;
using core;
using RenreVio;

public class GuildWarMgr : Singleton<GuildWarMgr>
{
    /// <summary>
    /// Both the query and the update info handlers overwrite this one object in place, so any
    /// window holding this reference sees the new values.
    /// </summary>
    public GuildWarInfo guildWarInfo = new GuildWarInfo();

    /// <summary>
    /// Rebuilt from scratch and sorted with Guild.Sort by the weekly rank reply handler.
    /// </summary>
    public List<GuildRankInfo> weekRank = new List<GuildRankInfo>();

    /// <summary>
    /// Holds one entry per stronghold id. RefreshStrongHoldInfo adds unknown ids and updates known
    /// ones in place.
    /// </summary>
    public List<StrongHoldInfo> strongHoldList = new List<StrongHoldInfo>();

    /// <summary>
    /// Point-team details, found by stronghold id. Team query or update replies add rows, and a row
    /// is removed when its hold leaves the player's guild.
    /// </summary>
    public List<GuildPointInfo> pointInfoList = new List<GuildPointInfo>();

    /// <summary>
    /// Replaced in full by each successful fight record reply, then sorted with
    /// ArenaRecordInfo.CompareRecord.
    /// </summary>
    public List<ArenaRecordInfo> fightRecord = new List<ArenaRecordInfo>();

    public List<GuildRankInfo> guildRankList = new List<GuildRankInfo>();

    public List<ArenaOpponentInfo> singleRankList = new List<ArenaOpponentInfo>();

    public List<GuildLogInfo> guildWarLogList = new List<GuildLogInfo>();

    /// <summary>
    /// Replaced by a new empty object when the enter-prepare reply carries no defender.
    /// </summary>
    public ArenaOpponentInfo defender = new ArenaOpponentInfo();

    /// <summary>
    /// Every defending card read from the enter-prepare reply has all four of its team references
    /// pointed at this object.
    /// </summary>
    public CardTeamData defenderTeam = new CardTeamData();

    public int myGuildRank;

    public int mySingleRank;

    public int percent;

    /// <summary>
    /// Counts the plunder fights begun. The commit handler stops chaining new fights once this
    /// reaches GuildWarMaxFightRound.
    /// </summary>
    public int fightCount;

    public List<GuildRankInfo> plunderGuildList = new List<GuildRankInfo>();

    public List<GuildRankInfo> signupGuildList = new List<GuildRankInfo>();

    /// <summary>
    /// Callbacks run after a full stronghold list reply has been applied, not after single-hold
    /// updates.
    /// </summary>
    public List<EventDelegate> StrongHoldListCall = new List<EventDelegate>();

    public GuildWarTeamData viewTeamData = new GuildWarTeamData(0, 0);

    public Dictionary<int, core.TDMineInfo.tdCardInfo> teamHpList = new Dictionary<int, core.TDMineInfo.tdCardInfo>();

    /// <summary>
    /// Gets one entry per committed plunder fight, with the attacker and defender damage
    /// dictionaries copied at commit time.
    /// </summary>
    public List<DamageRecordInfo> damageRecordList = new List<DamageRecordInfo>();

    /// <summary>
    /// Prizes from plunder fights pile up here across chained fights, and the whole list is handed
    /// to the result window.
    /// </summary>
    public List<core.PrizeItem.data> prize = new List<core.PrizeItem.data>();

	#region helper

	/// <summary>
	/// Merges one stronghold record into strongHoldList and keeps pointInfoList in step with
	/// ownership by the player's guild, meaning a guildID equal to GuildMgr's guildInfo.sid. A
	/// guildID of 0 never counts as owned. Example: hold 5 that was held by guild 0 and is now held
	/// by the player's guild 12 takes the else-if branch and sends Send_QueryPointTeam(5).
	/// </summary>
	private void RefreshStrongHoldInfo(core.GuildStrongHold.data _data)
	{
		StrongHoldInfo strongHoldInfo = this.GetStrongHoldInfo(_data.id);
		if (strongHoldInfo == null)
		{
			strongHoldInfo = new StrongHoldInfo();
			if (_data.guildID != 0 && _data.guildID == Singleton<GuildMgr>.Instance.guildInfo.sid)
			{
				this.Send_QueryPointTeam(_data.id);
			}
			strongHoldInfo.SetData(_data);
			this.strongHoldList.Add(strongHoldInfo);
		}
		else
		{
			int guildID = strongHoldInfo.guildID;
			int guildID2 = _data.guildID;
			// The old owner is checked first. A switch from the player's guild straight to another
			// guild therefore only removes the point info.
			if (guildID != guildID2)
			{
				if (guildID != 0 && guildID == Singleton<GuildMgr>.Instance.guildInfo.sid)
				{
					this.pointInfoList.Remove(this.GetGuildPointInfo(_data.id));
				}
				else if (guildID2 != 0 && guildID2 == Singleton<GuildMgr>.Instance.guildInfo.sid)
				{
					this.Send_QueryPointTeam(_data.id);
				}
			}
			// Applied only after the comparison, because the comparison reads the old guildID from
			// this same object.
			strongHoldInfo.SetData(_data);
		}
	}

	/// <summary>
	/// Linear search that matches on the static stronghold's ID rather than the id field, and
	/// returns null for an unknown id.
	/// </summary>
	public StrongHoldInfo GetStrongHoldInfo(int _id)
	{
		for (int i = 0; i < this.strongHoldList.Count; i++)
		{
			if (this.strongHoldList[i].strongHold.ID == _id)
			{
				return this.strongHoldList[i];
			}
		}
		return null;
	}

	/// <summary>
	/// Adds or updates the point-team entry for _data.id. The lookup through GetGuildPointInfo
	/// keeps each id to a single entry.
	/// </summary>
	private void RefreshGuildPointInfo(core.GuildPointTeam.data _data)
	{
		GuildPointInfo guildPointInfo = this.GetGuildPointInfo(_data.id);
		if (guildPointInfo == null)
		{
			guildPointInfo = new GuildPointInfo();
			guildPointInfo.SetData(_data);
			this.pointInfoList.Add(guildPointInfo);
		}
		else
		{
			guildPointInfo.SetData(_data);
		}
	}

	/// <summary>
	/// Same linear search as GetStrongHoldInfo, run over pointInfoList.
	/// </summary>
	public GuildPointInfo GetGuildPointInfo(int _id)
	{
		for (int i = 0; i < this.pointInfoList.Count; i++)
		{
			if (this.pointInfoList[i].strongHold.ID == _id)
			{
				return this.pointInfoList[i];
			}
		}
		return null;
	}

	/// <summary>
	/// Returns true when any point-team entry reports the card id as a signed-up defender, and
	/// false for an empty list.
	/// </summary>
	public bool IsSignupPointDefend(int _cid)
	{
		for (int i = 0; i < this.pointInfoList.Count; i++)
		{
			if (this.pointInfoList[i].IsSignupPointDefend(_cid))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Counts, for each stronghold quality, the holds the player's guild owns. Every quality that
	/// appears in strongHoldList gets a key, even when none are owned. Example: two holds of
	/// quality A with one owned, plus one unowned hold of quality B, gives A=1, B=0.
	/// </summary>
	public Dictionary<StrongHoldQuality, int> GetQualityCounts()
	{
		Dictionary<StrongHoldQuality, int> dictionary = new Dictionary<StrongHoldQuality, int>();
		foreach (StrongHoldInfo current in this.strongHoldList)
		{
			int num = 0;
			// TryGetValue leaves num at 0 for a quality not seen yet.
			dictionary.TryGetValue(current.strongHold.Quality, out num);
			if (current.guildID > 0 && current.guildID == Singleton<GuildMgr>.Instance.guildInfo.sid)
			{
				num++;
			}
			dictionary[current.strongHold.Quality] = num;
		}
		return dictionary;
	}

	/// <summary>
	/// Looks only at points the player signed up to, and asks each one's own team whether it
	/// contains the card sid.
	/// </summary>
	public bool IsExistCardInGuildWar(int _sid)
	{
		for (int i = 0; i < Singleton<GuildWarMgr>.Instance.pointInfoList.Count; i++)
		{
			GuildPointInfo guildPointInfo = Singleton<GuildWarMgr>.Instance.pointInfoList[i];
			if (!guildPointInfo.selfSignup)
			{
				continue;
			}
			if (guildPointInfo.selfPointTeam.teamData.IsExistTeamBySid(_sid))
			{
				return true;
			}
		}
		return false;
	}

	#endregion

    #region Handler

	/// <summary>
	/// The query and update replies share one path into guildWarInfo, which also resets
	/// stageDueTime from the reply's remaining time.
	/// </summary>
	private void S0a10_QueryGuildWarInfo(NetworkPacket _msg)
	{
		c2g.S_GuildWar_QueryGuildWarInfo.data packetData = _msg.GetPacketData<c2g.S_GuildWar_QueryGuildWarInfo.data>();
		this.guildWarInfo.SetData(packetData.info);
	}

	private void S0a11_UpdateGuildWarInfo(NetworkPacket _msg)
	{
		c2g.S_GuildWar_UpdateGuildWarInfo.data packetData = _msg.GetPacketData<c2g.S_GuildWar_UpdateGuildWarInfo.data>();
		this.guildWarInfo.SetData(packetData.info);
	}

	private void S0a20_QueryStrongHoldList(NetworkPacket _msg)
	{
		c2g.S_GuildWar_QueryStrongHoldList.data packetData = _msg.GetPacketData<c2g.S_GuildWar_QueryStrongHoldList.data>();
		// Both lists are cleared first, so every hold in the reply goes through the new-entry
		// path. That path re-sends point-team queries for holds the guild owns.
		this.strongHoldList.Clear();
		this.pointInfoList.Clear();
		for (int i = 0; i < packetData.holdList.Count; i++)
		{
			this.RefreshStrongHoldInfo(packetData.holdList[i]);
		}
		// Runs after the loop so listeners see the complete list.
		EventDelegate.Execute(this.StrongHoldListCall);
	}

	private void S0a23_UpdateStrongHold(NetworkPacket _msg)
	{
		c2g.S_GuildWar_UpdateStrongHoldInfo.data packetData = _msg.GetPacketData<c2g.S_GuildWar_UpdateStrongHoldInfo.data>();
		// Updates a single hold. Unlike the full list reply, it neither clears the lists nor runs
		// StrongHoldListCall.
		this.RefreshStrongHoldInfo(packetData.holdInfo);
	}

	private void S0a24_QueryPointTeamList(NetworkPacket _msg)
	{
		c2g.S_GuildWar_QueryPointTeamList.data packetData = _msg.GetPacketData<c2g.S_GuildWar_QueryPointTeamList.data>();
		// Only a successful reply touches pointInfoList. Any other result is shown as a message
		// keyed by the enum name.
		if (packetData.ret == core.ProtoEnum.GeneralErrorResult.Succeed)
		{
			this.RefreshGuildPointInfo(packetData.teams);
		}
		else
		{
			GameMessage.ShowMessage(packetData.ret.ToString(), new object[0]);
		}
	}

	private void S0a25_UpdatePointTeamList(NetworkPacket _msg)
	{
		c2g.S_GuildWar_UpdatePointTeam.data packetData = _msg.GetPacketData<c2g.S_GuildWar_UpdatePointTeam.data>();
		// A pushed update, applied without checking a result code.
		this.RefreshGuildPointInfo(packetData.team);
	}

	/// <summary>
	/// On success, loads the defending player and team shown before a plunder, plus the guilds
	/// signed up at the point, sorted with Guild.Sort.
	/// </summary>
	private void S0a30_EnterPlunderPrepare(NetworkPacket _msg)
	{
		c2g.S_GuildWar_EnterPlunderPrepare.data packetData = _msg.GetPacketData<c2g.S_GuildWar_EnterPlunderPrepare.data>();
		if (packetData.ret == core.ProtoEnum.GeneralErrorResult.Succeed)
		{
			// A missing defender or a cid of 0 means nobody defends. Both objects are then
			// replaced rather than cleared.
			if (packetData.defender != null && packetData.defender.cid != 0L)
			{
				this.defender.SetData(packetData.defender);
				// teamCards holds battle cards at indexes 0 to 3 and reserve cards at indexes 4 to
				// 6, so the reply must carry at least seven entries.
				for (int i = 0; i < 4; i++)
				{
					CardInfo cardInfo = GuildWarCardInfo.GetCardInfo(packetData.teamCards[i]);
					if (cardInfo != null)
					{
						cardInfo.arenaTeam = (cardInfo.normalTeam = (cardInfo.endlessTeam = (cardInfo.guildTeam = this.defenderTeam)));
					}
					this.defenderTeam.SetBattle(i, cardInfo);
				}
				for (int j = 0; j < 3; j++)
				{
					// The offset of 4 skips the four battle slots, so reserve j comes from
					// teamCards[4 + j]; for example, j = 2 reads index 6.
					CardInfo cardInfo2 = GuildWarCardInfo.GetCardInfo(packetData.teamCards[4 + j]);
					if (cardInfo2 != null)
					{
						cardInfo2.arenaTeam = (cardInfo2.normalTeam = (cardInfo2.endlessTeam = (cardInfo2.guildTeam = this.defenderTeam)));
					}
					this.defenderTeam.SetReserve(j, cardInfo2);
				}
			}
			else
			{
				this.defenderTeam = new CardTeamData();
				this.defender = new ArenaOpponentInfo();
			}
			this.percent = packetData.percent;
			this.plunderGuildList.Clear();
			for (int k = 0; k < packetData.signupGiulds.Count; k++)
			{
				GuildRankInfo guildRankInfo = new GuildRankInfo();
				guildRankInfo.SetData(packetData.signupGiulds[k]);
				this.plunderGuildList.Add(guildRankInfo);
			}
			this.plunderGuildList.Sort(new Comparison<GuildRankInfo>(Guild.Sort));
		}
		else
		{
			GameMessage.ShowMessage(packetData.ret.ToString(), new object[0]);
		}
	}

	private void S0a31_ExitPlunderPrepare(NetworkPacket _msg)
	{
	}

	/// <summary>
	/// On success, stores the fight id that Send_CommitGuildWarFight later sends, then starts
	/// combat according to the static GuildPlunderPrepareWindow.type. The reply's id must be
	/// present in strongHoldList, because the hold's level ids are read from it. A failed result
	/// changes nothing here.
	/// </summary>
	private void S0a32_BeginPlunderFight(NetworkPacket _msg)
	{
		c2g.S_GuildWar_BeginPlunderFight.data packetData = _msg.GetPacketData<c2g.S_GuildWar_BeginPlunderFight.data>();
		if (packetData.ret == core.ProtoEnum.GeneralErrorResult.Succeed)
		{
			Singleton<ArenaCombatMgr>.Instance.fightID = packetData.fightId;
			StrongHoldInfo strongHoldInfo = this.GetStrongHoldInfo(packetData.id);
			if (GuildPlunderPrepareWindow.type == GuildPlunderPrepareWindow.PointType.Plunder)
			{
				// Each plunder fight begun counts toward the round limit checked in the commit
				// handler.
				this.fightCount++;
				OtherPlayerTeamData otherPlayerTeamData = new OtherPlayerTeamData();
				otherPlayerTeamData.SetData(packetData.teamInfo);
				// Records the player's arena info and normal team against the opponent team from
				// the reply, under this fight id, before the dungeon starts.
				Singleton<ArenaCombatMgr>.Instance.RecordArenaOpponent(packetData.fightId, Singleton<ArenaMgr>.Instance.playerArenaInfo, Singleton<CardTeamMgr>.Instance.normalTeam, Singleton<GuildDonateMgr>.Instance.GetPVPAdditionSkillID(), otherPlayerTeamData.fightInfo, otherPlayerTeamData.teamData, otherPlayerTeamData.fightInfo.pvpBuilding);
				// Enters PvP at the hold's plunder level, using the server's card HP list.
				Singleton<ArenaCombatMgr>.Instance.IntoGuildWarPvpDungeon(strongHoldInfo.strongHold.PlunderLevelID, packetData.cardHpList);
			}
			else if (GuildPlunderPrepareWindow.type == GuildPlunderPrepareWindow.PointType.EmptyFight)
			{
				// For an empty point, the combat window opens and a guild level fight starts at
				// the hold's EmptyLevelID.
				WindowManager.Instance.OpenAndRecordAllOpen<CombatWindow>(new BaseWindow[0]);
				Send.SendMsg(SendType.GuildLevelFightBegin, new object[]
				{
					strongHoldInfo.strongHold.EmptyLevelID
				});
			}
		}
	}

	private void S0a33_GuildRankList(NetworkPacket _msg)
	{
		c2g.S_GuildWar_GuildRankList.data packetData = _msg.GetPacketData<c2g.S_GuildWar_GuildRankList.data>();
		this.guildRankList.Clear();
		for (int i = 0; i < packetData.list.Count; i++)
		{
			GuildRankInfo guildRankInfo = new GuildRankInfo();
			guildRankInfo.SetData(packetData.list[i]);
			this.guildRankList.Add(guildRankInfo);
		}
		// The list is sorted on the client with Guild.Sort, while myGuildRank is taken from the
		// server unchanged.
		this.guildRankList.Sort(new Comparison<GuildRankInfo>(Guild.Sort));
		this.myGuildRank = packetData.myRank;
	}

	private void S0a34_PlayerRankList(NetworkPacket _msg)
	{
		c2g.S_GuildWar_PlayerRankList.data packetData = _msg.GetPacketData<c2g.S_GuildWar_PlayerRankList.data>();
		this.singleRankList.Clear();
		// The raw entries are sorted with ArenaInfo.DescendingOrder before wrapping, so
		// singleRankList keeps that order.
		packetData.list.Sort(new Comparison<core.PlayerRankInfo.data>(ArenaInfo.DescendingOrder));
		for (int i = 0; i < packetData.list.Count; i++)
		{
			ArenaOpponentInfo arenaOpponentInfo = new ArenaOpponentInfo();
			arenaOpponentInfo.SetData(packetData.list[i]);
			this.singleRankList.Add(arenaOpponentInfo);
		}
		this.mySingleRank = packetData.myRank;
	}

	private void S0a35_GuildWarLogs(NetworkPacket _msg)
	{
		c2g.S_GuildWar_Logs.data packetData = _msg.GetPacketData<c2g.S_GuildWar_Logs.data>();
		this.guildWarLogList.Clear();
		for (int i = 0; i < packetData.logs.Count; i++)
		{
			GuildLogInfo guildLogInfo = new GuildLogInfo();
			guildLogInfo.SetData(packetData.logs[i]);
			this.guildWarLogList.Add(guildLogInfo);
		}
		// Logs are ordered with GuildLogInfo.Sort only after all of them are loaded.
		this.guildWarLogList.Sort(new Comparison<GuildLogInfo>(GuildLogInfo.Sort));
	}

	private void S0a36_PointSignupInfo(NetworkPacket _msg)
	{
		c2g.S_GuildWar_SignupInfo.data packetData = _msg.GetPacketData<c2g.S_GuildWar_SignupInfo.data>();
		// A failed reply leaves signupGuildList unchanged and shows no message.
		if (packetData.ret == core.ProtoEnum.GeneralErrorResult.Succeed)
		{
			this.signupGuildList.Clear();
			for (int i = 0; i < packetData.list.Count; i++)
			{
				GuildRankInfo guildRankInfo = new GuildRankInfo();
				guildRankInfo.SetData(packetData.list[i]);
				this.signupGuildList.Add(guildRankInfo);
			}
			this.signupGuildList.Sort(new Comparison<GuildRankInfo>(Guild.Sort));
		}
	}

	private void S0a37_SignupPoint(NetworkPacket _msg)
	{
	}

	private void S0a38_QueryFightRecord(NetworkPacket _msg)
	{
		c2g.S_GuildWar_QueryFightRecord.data packetData = _msg.GetPacketData<c2g.S_GuildWar_QueryFightRecord.data>();
		// A failed reply keeps the previous fightRecord.
		if (packetData.ret == core.ProtoEnum.GeneralErrorResult.Succeed)
		{
			this.fightRecord.Clear();
			for (int i = 0; i < packetData.fightDetail.Count; i++)
			{
				ArenaRecordInfo arenaRecordInfo = new ArenaRecordInfo();
				arenaRecordInfo.SetData(packetData.fightDetail[i]);
				this.fightRecord.Add(arenaRecordInfo);
			}
			this.fightRecord.Sort(new Comparison<ArenaRecordInfo>(ArenaRecordInfo.CompareRecord));
		}
	}

	private void S0a39_SavePointTeam(NetworkPacket _msg)
	{
		c2g.S_GuildWar_SaveTeam.data packetData = _msg.GetPacketData<c2g.S_GuildWar_SaveTeam.data>();
		// Only failures are reported; a successful save changes no local state.
		if (packetData.ret != core.ProtoEnum.GeneralErrorResult.Succeed)
		{
			GameMessage.ShowMessage(packetData.ret.ToString(), new object[0]);
		}
	}

	/// <summary>
	/// Success opens the damage statistics window with the fight review, and failure shows a fixed
	/// message key.
	/// </summary>
	private void S0a3f_QueryRecordDetail(NetworkPacket _msg)
	{
		c2g.S_GuildWar_QueryRecordDetail.data packetData = _msg.GetPacketData<c2g.S_GuildWar_QueryRecordDetail.data>();
		if (packetData.result == core.ProtoEnum.GeneralErrorResult.Succeed)
		{
			BaseWindowWrapper<ArenaDamageStatisticsWindow>.instance.OpenRecoredInfo(packetData.fightReview);
		}
		else
		{
			GameMessage.ShowMessage("ReadAreanRecordFail", new object[0]);
		}
	}

	/// <summary>
	/// Handles the server's answer to Send_CommitGuildWarFight. For a plunder, it stores prizes and
	/// a damage record, then either chains the next fight or shows the result window. For an empty
	/// point, it shows the guild level result. A failed commit shows an error prompt whose button
	/// returns to the city main window.
	/// </summary>
	private void S0a3e_CommitFightRecord(NetworkPacket _msg)
	{
		c2g.S_GuildWar_CommitFightRecord.data packetData = _msg.GetPacketData<c2g.S_GuildWar_CommitFightRecord.data>();
		if (packetData.ret == core.ProtoEnum.GeneralErrorResult.Succeed)
		{
			// Time left in the current stage, measured against the deadline set by the info
			// handlers.
			TimeSpan timeSpan = this.guildWarInfo.stageDueTime.Subtract(DateTime.Now);
			if (GuildPlunderPrepareWindow.type == GuildPlunderPrepareWindow.PointType.Plunder)
			{
				this.prize.AddRange(packetData.prize);
				// The damage dictionaries are copied into new ones, so later changes to
				// DungeonMgr's lists do not reach this record.
				Singleton<GuildWarMgr>.Instance.damageRecordList.Add(new DamageRecordInfo(Singleton<ArenaCombatMgr>.Instance.attackInfo.name, Singleton<ArenaCombatMgr>.Instance.defenderInfo.name, new Dictionary<int, DamageInfo>(Singleton<DungeonMgr>.Instance.attackerDamageList), new Dictionary<int, DamageInfo>(Singleton<DungeonMgr>.Instance.defenderDamageList), packetData.result == 1));
				if (packetData.result == 1)
				{
					// Another fight begins only when all three hold: fewer than
					// GuildWarMaxFightRound fights, finalTeam of 0 or less, and at least three
					// minutes left. Example: with a maximum of 5, fightCount 3, finalTeam 0 and
					// 4.5 minutes left, the next fight is requested; with 2.9 minutes left, the
					// result window opens instead.
					if (this.fightCount < PluginSingleton<GeneralDefine>.Instance.GuildWarMaxFightRound && packetData.finalTeam <= 0 && timeSpan.TotalMinutes >= 3.0)
					{
						// Uses the hold selected in GuildPlunderPrepareWindow, and the reply comes
						// back through S0a32_BeginPlunderFight.
						this.Send_BeginPlunderFight(GuildPlunderPrepareWindow.strongHoldInfo.id);
					}
					else
					{
						// Shows every prize gathered over the chained fights, not only this
						// fight's prize.
						BaseWindowWrapper<ArenaResultWindow>.instance.OpenGuildBattlePvp(true, this.prize);
					}
				}
				else
				{
					BaseWindowWrapper<ArenaResultWindow>.instance.OpenGuildBattlePvp(false, this.prize);
				}
			}
			else if (GuildPlunderPrepareWindow.type == GuildPlunderPrepareWindow.PointType.EmptyFight)
			{
				// Uses this reply's prize and damage directly rather than the accumulated prize
				// list.
				BaseWindowWrapper<GuildLevelResultWindow>.instance.OpenGuildWarResult(packetData.prize, packetData.damage);
			}
		}
		else
		{
			BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("CombatError"), new EventDelegate.Callback(BaseWindowWrapper<MainWindow>.instance.ReturnCityMainWindow), null);
		}
	}

	private void S0a41_QueryGuildWarRankList(NetworkPacket _msg)
	{
		c2g.S_GuildWar_QueryGuildWarRankList.data packetData = _msg.GetPacketData<c2g.S_GuildWar_QueryGuildWarRankList.data>();
		this.weekRank.Clear();
		for (int i = 0; i < packetData.list.Count; i++)
		{
			GuildRankInfo guildRankInfo = new GuildRankInfo();
			guildRankInfo.SetData(packetData.list[i]);
			this.weekRank.Add(guildRankInfo);
		}
		this.weekRank.Sort(new Comparison<GuildRankInfo>(Guild.Sort));
	}

	#endregion

	/// <summary>
	/// Registers every reply handler with ProtolHandler. Call it before sending requests whose
	/// replies must be handled here.
	/// </summary>
	public void Init()
	{
		PluginSingleton<ProtolHandler>.Instance.RegisterHandler(10, 16, new ProtolHandler.NetMessageHandler(this.S0a10_QueryGuildWarInfo), true);
		PluginSingleton<ProtolHandler>.Instance.RegisterHandler(10, 17, new ProtolHandler.NetMessageHandler(this.S0a11_UpdateGuildWarInfo), true);

		PluginSingleton<ProtolHandler>.Instance.RegisterHandler(10, 32, new ProtolHandler.NetMessageHandler(this.S0a20_QueryStrongHoldList), true);
		PluginSingleton<ProtolHandler>.Instance.RegisterHandler(10, 35, new ProtolHandler.NetMessageHandler(this.S0a23_UpdateStrongHold), true);
		PluginSingleton<ProtolHandler>.Instance.RegisterHandler(10, 36, new ProtolHandler.NetMessageHandler(this.S0a24_QueryPointTeamList), true);
		PluginSingleton<ProtolHandler>.Instance.RegisterHandler(10, 37, new ProtolHandler.NetMessageHandler(this.S0a25_UpdatePointTeamList), true);

		PluginSingleton<ProtolHandler>.Instance.RegisterHandler(10, 48, new ProtolHandler.NetMessageHandler(this.S0a30_EnterPlunderPrepare), true);
		PluginSingleton<ProtolHandler>.Instance.RegisterHandler(10, 49, new ProtolHandler.NetMessageHandler(this.S0a31_ExitPlunderPrepare), true);
		PluginSingleton<ProtolHandler>.Instance.RegisterHandler(10, 50, new ProtolHandler.NetMessageHandler(this.S0a32_BeginPlunderFight), true);

		PluginSingleton<ProtolHandler>.Instance.RegisterHandler(10, 51, new ProtolHandler.NetMessageHandler(this.S0a33_GuildRankList), true);
		PluginSingleton<ProtolHandler>.Instance.RegisterHandler(10, 52, new ProtolHandler.NetMessageHandler(this.S0a34_PlayerRankList), true);
		PluginSingleton<ProtolHandler>.Instance.RegisterHandler(10, 53, new ProtolHandler.NetMessageHandler(this.S0a35_GuildWarLogs), true);

		PluginSingleton<ProtolHandler>.Instance.RegisterHandler(10, 54, new ProtolHandler.NetMessageHandler(this.S0a36_PointSignupInfo), true);
		PluginSingleton<ProtolHandler>.Instance.RegisterHandler(10, 55, new ProtolHandler.NetMessageHandler(this.S0a37_SignupPoint), true);
		
		PluginSingleton<ProtolHandler>.Instance.RegisterHandler(10, 56, new ProtolHandler.NetMessageHandler(this.S0a38_QueryFightRecord), true);
		
		PluginSingleton<ProtolHandler>.Instance.RegisterHandler(10, 57, new ProtolHandler.NetMessageHandler(this.S0a39_SavePointTeam), true);
		PluginSingleton<ProtolHandler>.Instance.RegisterHandler(10, 63, new ProtolHandler.NetMessageHandler(this.S0a3f_QueryRecordDetail), true);

		PluginSingleton<ProtolHandler>.Instance.RegisterHandler(10, 62, new ProtolHandler.NetMessageHandler(this.S0a3e_CommitFightRecord), true);

		PluginSingleton<ProtolHandler>.Instance.RegisterHandler(10, 65, new ProtolHandler.NetMessageHandler(this.S0a41_QueryGuildWarRankList), true);
	}

	/// <summary>
	/// Unregisters the same pairs as Init, using new delegates for the same methods. Any handler
	/// added to Init needs a matching line here.
	/// </summary>
	public void Clear()
	{
		PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(10, 16, new ProtolHandler.NetMessageHandler(this.S0a10_QueryGuildWarInfo));
		PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(10, 17, new ProtolHandler.NetMessageHandler(this.S0a11_UpdateGuildWarInfo));

		PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(10, 32, new ProtolHandler.NetMessageHandler(this.S0a20_QueryStrongHoldList));
		PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(10, 35, new ProtolHandler.NetMessageHandler(this.S0a23_UpdateStrongHold));
		PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(10, 36, new ProtolHandler.NetMessageHandler(this.S0a24_QueryPointTeamList));
		PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(10, 37, new ProtolHandler.NetMessageHandler(this.S0a25_UpdatePointTeamList));

		PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(10, 48, new ProtolHandler.NetMessageHandler(this.S0a30_EnterPlunderPrepare));
		PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(10, 49, new ProtolHandler.NetMessageHandler(this.S0a31_ExitPlunderPrepare));
		PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(10, 50, new ProtolHandler.NetMessageHandler(this.S0a32_BeginPlunderFight));

		PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(10, 51, new ProtolHandler.NetMessageHandler(this.S0a33_GuildRankList));
		PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(10, 52, new ProtolHandler.NetMessageHandler(this.S0a34_PlayerRankList));
		PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(10, 53, new ProtolHandler.NetMessageHandler(this.S0a35_GuildWarLogs));

		PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(10, 54, new ProtolHandler.NetMessageHandler(this.S0a36_PointSignupInfo));
		PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(10, 55, new ProtolHandler.NetMessageHandler(this.S0a37_SignupPoint));
		
		PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(10, 56, new ProtolHandler.NetMessageHandler(this.S0a38_QueryFightRecord));
		
		PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(10, 57, new ProtolHandler.NetMessageHandler(this.S0a39_SavePointTeam));
		PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(10, 63, new ProtolHandler.NetMessageHandler(this.S0a3f_QueryRecordDetail));

		PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(10, 62, new ProtolHandler.NetMessageHandler(this.S0a3e_CommitFightRecord));

		PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(10, 65, new ProtolHandler.NetMessageHandler(this.S0a41_QueryGuildWarRankList));
	}

	public void Send_QueryGuildWarInfo()
	{
		Launch.session.Send(make_C0a10_GuildWar_QueryGuildWarInfo.Make());
	}

	public void Send_QueryStrongHoldList()
	{
		Launch.session.Send(make_C0a20_GuildWar_QueryStrongHoldList.Make());
	}

	/// <summary>
	/// The reply reaches S0a24_QueryPointTeamList, which updates pointInfoList.
	/// </summary>
	public void Send_QueryPointTeam(int _id)
	{
		Launch.session.Send(make_C0a24_GuildWar_QueryPointTeamList.Make(_id));
	}

	public void Send_EnterPlunderPrepare(int _id)
	{
		Launch.session.Send(make_C0a30_GuildWar_EnterPlunderPrepare.Make(_id));
	}

	public void Send_ExitPlunderPrepare(int _id)
	{
		Launch.session.Send(make_C0a31_GuildWar_ExitPlunderPrepare.Make(_id));
	}

	/// <summary>
	/// Called from the prepare flow and also by the commit handler to chain fights.
	/// </summary>
	public void Send_BeginPlunderFight(int _id)
	{
		Launch.session.Send(make_C0a32_GuildWar_BeginPlunderFight.Make(_id));
	}

	public void Send_GuildWarRankList()
	{
		Launch.session.Send(make_C0a33_GuildWar_GuildRankList.Make());
	}

	public void Send_GuildWarSingleRankList()
	{
		Launch.session.Send(make_C0a34_GuildWar_PlayerRankList.Make());
	}

	public void Send_GuildWarLog()
	{
		Launch.session.Send(make_C0a35_GuildWar_Logs.Make());
	}

	public void Send_GuildPointSignupInfo(int _id)
	{
		Launch.session.Send(make_C0a36_GuildWar_SignupInfo.Make(_id));
	}

	public void Send_SignupGuildPoint(int _id)
	{
		Launch.session.Send(make_C0a37_GuildWar_Signup.Make(_id));
	}

	/// <summary>
	/// Replaces fightRecord only when the reply succeeds.
	/// </summary>
	public void Send_QueryFightRecord(int _id)
	{
		Launch.session.Send(make_C0a38_GuildWar_QueryFightRecord.Make(_id));
	}

	/// <summary>
	/// Takes the long fight id, and the reply opens the damage statistics window.
	/// </summary>
	public void Send_QueryRecordDetail(long _fightId)
	{
		Launch.session.Send(make_C0a3f_GuildWar_QueryRecordDetail.Make(_fightId));
	}

	/// <summary>
	/// The reply is handled by S0a39_SavePointTeam, which reports only failures.
	/// </summary>
	public void Send_SavePointTeam(int _id, List<int> _battles, List<int> _reserves, List<core.CheerCard.data> _cheers, int _order)
	{
		Launch.session.Send(make_C0a39_GuildWar_SaveTeam.Make(_id, _battles, _reserves, _cheers, _order));
	}

	public void Send_SortPointTeam(int _id, List<int> _cidList)
	{
		Launch.session.Send(make_C0a3a_GuildWar_SortTeam.Make(_id, _cidList));
	}

	public void Send_KickOutPointTeam(int _id, int _cid)
	{
		Launch.session.Send(make_C0a3b_GuildWar_KickOut.Make(_id, _cid));
	}

	/// <summary>
	/// Sends the fight id stored by S0a32_BeginPlunderFight, so it must follow a successful begin
	/// reply. The review and the card list are sent empty.
	/// </summary>
	public void Send_CommitGuildWarFight(core.ProtoEnum.FightResult _result, List<core.FightCheck.data> _checks)
	{
		Launch.session.Send(make_C0a3e_GuildWar_CommitFightRecord.Make(Singleton<ArenaCombatMgr>.Instance.fightID, _result, new core.FightReviewInfo.data(), _checks, new List<core.TDMineInfo.tdCardInfo>()));
	}

	public void Send_QueryGuildWarRankList()
	{
		Launch.session.Send(make_C0a41_GuildWar_QueryGuildWarRankList.Make());
	}
}
