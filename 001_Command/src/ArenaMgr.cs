/*
 * Keeps the client's copy of arena state in step with the server. Init registers one handler per
 * incoming arena packet and Clear unregisters the same set, so the two calls are meant to be
 * paired. Each handler decodes its packet and rewrites public fields that other code reads: the
 * player's own arena info, the opponent list, the two rank boards and the fight records. The Send_
 * methods only build and send request packets, and the replies arrive later through those
 * handlers. The static tables and helpers map a score to a grade from 1 to 10, and a grade to its
 * label, icon and material.
 */
using System;
using System.Collections.Generic;
using c2g;
using UnityEngine;
using RenreVio;
using core;
using System.Linq;

/// <summary>
/// 竞技场管理器，处理整个游戏系统对竞技场相关的服务器消息
/// </summary>
public class ArenaMgr : Singleton<ArenaMgr>
{
	/// <summary>
	/// Refreshes still left, computed as 3 minus the count the server reports, so a reported count
	/// of 1 leaves 2.
	/// </summary>
	public int 						refreshCount;
	public PlayerArenaInfo 			playerArenaInfo = new PlayerArenaInfo();
	public List<ArenaOpponentInfo> 	opponentList = new List<ArenaOpponentInfo>();

	public List<ArenaRecordInfo> 	recordList = new List<ArenaRecordInfo>();
	/// <summary>
	/// Set by OnGetRecordList when a record newer than the locally saved time has result 1 and
	/// fight type 1.
	/// </summary>
	public bool 					needShowRecordFlag = false;

	/// <summary>
	/// Top ten of the current and backup boards from the ranking packet, each entry ranked by its
	/// position in the packet.
	/// </summary>
	public List<ArenaOpponentInfo> 	currentRank = new List<ArenaOpponentInfo>();
	public List<ArenaOpponentInfo> 	backRank = new List<ArenaOpponentInfo>();

	/// <summary>
	/// Indexed by grade, 1 to 10 as returned by GetArenaGrade; slot 0 is unused, the numerals
	/// repeat within each group of three grades, and grade 10 has no numeral.
	/// </summary>
	public static readonly string[] ArenaGradeLabel = new string[]{ string.Empty, "I", "II", "III", "I", "II", "III", "I", "II", "III", string.Empty };

	// 章纹图标
	public static readonly string[] ArenaGradeIcon = new string[]
	{
		string.Empty,
		"ArenaBronzeRank",
		"ArenaBronzeRank",
		"ArenaBronzeRank",
		"ArenaSilverRank",
		"ArenaSilverRank",
		"ArenaSilverRank",
		"ArenaGoldRank",
		"ArenaGoldRank",
		"ArenaGoldRank",
		"ArenaDiamondRank"
	};

	/// <summary>
	/// Same indexing as ArenaGradeLabel and ArenaGradeIcon: three grades share each entry, and
	/// grade 10 has its own.
	/// </summary>
	public static readonly string[] ArenaGradeMat = new string[]
	{
		string.Empty,
		"ArenaGrade_tong",
		"ArenaGrade_tong",
		"ArenaGrade_tong",
		"ArenaGrade_yin",
		"ArenaGrade_yin",
		"ArenaGrade_yin",
		"ArenaGrade_jin",
		"ArenaGrade_jin",
		"ArenaGrade_jin",
		"ArenaGrade_zuanshi"
	};

	// arena top three icons
	public static readonly string[] 	ArenaRankIcon = new string[] { string.Empty, "ArenaRankOne", "ArenaRankTwo", "ArenaRankThree" };

	/// <summary>
	/// The (6, n) pairs here must match those in Clear, or a handler stays attached after Clear.
	/// </summary>
	public void 						Init ()
	{
		Singleton<ProtolHandler>.Instance.RegisterHandler(6, 1, OnGetPlayerArenaInfo, true);
		Singleton<ProtolHandler>.Instance.RegisterHandler(6, 5, OnGetRankList, true);
		Singleton<ProtolHandler>.Instance.RegisterHandler(6, 17, OnGetRecordList, true);
		Singleton<ProtolHandler>.Instance.RegisterHandler(6, 18, OnReadArenaFightReview, true);

		Singleton<ProtolHandler>.Instance.RegisterHandler(6, 32, OnGetRefreshCount, true);
		Singleton<ProtolHandler>.Instance.RegisterHandler(6, 33, OnGetOpponentList, true);
		Singleton<ProtolHandler>.Instance.RegisterHandler(6, 49, OnGetResetFightCD, true);
		Singleton<ProtolHandler>.Instance.RegisterHandler(6, 50, OnGetResetFightCount, true);

		Singleton<ProtolHandler>.Instance.RegisterHandler(6, 96, OnGetArenaReward, true);
	}

	public void 						Clear ()
	{
		Singleton<ProtolHandler>.Instance.UnregisterHandler(6, 1, OnGetPlayerArenaInfo);
		Singleton<ProtolHandler>.Instance.UnregisterHandler(6, 5, OnGetRankList);
		Singleton<ProtolHandler>.Instance.UnregisterHandler(6, 17, OnGetRecordList);
		Singleton<ProtolHandler>.Instance.UnregisterHandler(6, 18, OnReadArenaFightReview);

		Singleton<ProtolHandler>.Instance.UnregisterHandler(6, 32, OnGetRefreshCount);
		Singleton<ProtolHandler>.Instance.UnregisterHandler(6, 33, OnGetOpponentList);
		Singleton<ProtolHandler>.Instance.UnregisterHandler(6, 49, OnGetResetFightCD);
		Singleton<ProtolHandler>.Instance.UnregisterHandler(6, 50, OnGetResetFightCount);
		
		Singleton<ProtolHandler>.Instance.UnregisterHandler(6, 96, OnGetArenaReward);
	}

	/// <summary>
	/// Ignores packets whose cId is not the local player's id; for the player's own data it adds
	/// the name, team level and VIP level held by PlayerInforMgr.
	/// </summary>
	void 								OnGetPlayerArenaInfo(NetworkPacket _msg)
	{
		var data = _msg.GetPacketData<c2g.S_QueryPlayerArenaInfo.data>();
		if(data.cId == (long)Singleton<PlayerInforMgr>.Instance.playerInfo.id)
		{
			PlayerInfo self = Singleton<PlayerInforMgr>.Instance.playerInfo;
			playerArenaInfo.SetData(data, self.name, self.teamLevel, self.vipLevel.VIPLevel);
		}
	}

	/// <summary>
	/// Keeps at most ten entries of each board and sets ranking from the position in the packet, so
	/// the server's order decides the rank and the first entry gets rank 1.
	/// </summary>
	void 								OnGetRankList(NetworkPacket _msg)
	{
		var data = _msg.GetPacketData<c2g.S_QueryArenaRankingList.data>();
		
		currentRank.Clear();
		var amount = Mathf.Min(10, data.current.Count);
		
		for (int i = 0; i < amount; i++)
		{
			var opponent = new ArenaOpponentInfo();
			opponent.SetData(data.current[i]); 
			opponent.ranking = i + 1;
			currentRank.Add(opponent);
		}

		backRank.Clear();
		amount = Mathf.Min(10, data.bak.Count);
		for (int i = 0; i < amount; i++)
		{
			var opponent = new ArenaOpponentInfo();
			opponent.SetData(data.bak[i]); 
			opponent.ranking = i + 1;
			backRank.Add(opponent);
		}
	}

	/// <summary>
	/// On success opens the damage statistics window with the review; any other result shows a
	/// failure message.
	/// </summary>
	void 								OnReadArenaFightReview (NetworkPacket _msg)
	{
		var data = _msg.GetPacketData<c2g.S_ReadArenaFightReview.data>();

		if(data.result == core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS)
		{
			BaseWindowWrapper<ArenaDamageStatisticsWindow>.instance.OpenRecoredInfo(data.fightReview);
		}
		else
			GameMessage.ShowMessage("ReadAreanRecordFail");
	}

	void 								OnGetRecordList(NetworkPacket _msg)
	{
		// The saved time is stored under a key that includes the player id, so each account on one
		// device keeps its own value.
		var key = Singleton<PlayerInforMgr>.Instance.playerInfo.id + "ArenaRecordFinalTime";
		var data = _msg.GetPacketData<c2g.S_QueryArenaFightReviewList.data>();
		
		recordList.Clear();
		needShowRecordFlag = false;

		// With no saved value 0 is used, so any qualifying record sets the flag.
		long finalTime = LocalSave.HasKey(key) ? long.Parse(LocalSave.GetString(key)) : 0;
		long finalTime2 = finalTime;
		
		foreach(var record in data.reviews)
		{
			var _record = new ArenaRecordInfo();
			_record.SetData(record);
			recordList.Add(_record);

			// Example: saved time 100, records at 90 and 120, and only the one at 120 has result 1
			// and fight type 1; the flag is set and 120 is saved, so that record does not set the
			// flag again on the next list.
			if(record.saveTime > finalTime && _record.result == 1 && _record.fightType == 1)
			{
				needShowRecordFlag = true;
			}

			// Tracks the newest saveTime across all records, not only the qualifying ones.
			finalTime2 = Math.Max(finalTime2, record.saveTime);
		}

		recordList.Sort(ArenaRecordInfo.CompareRecord);

		// Written only when the flag is set, so a list with no qualifying record leaves the saved
		// time unchanged.
		if(needShowRecordFlag)
		{
			LocalSave.SetString(key, finalTime2.ToString());
		}
	}

	void 								OnGetRefreshCount(NetworkPacket _msg)
	{
		var data = _msg.GetPacketData<c2g.S_QueryRefreshAreanDefenderCount.data>();
		refreshCount = 3 - data.count;
	}

	void 								OnGetOpponentList(NetworkPacket _msg)
	{
		var data = _msg.GetPacketData<c2g.S_RefreshArenaDefenders.data>();
		
		opponentList.Clear();

		refreshCount = 3 - data.refreshCount;

		// Sorts the packet's own defender list in place before copying, so opponentList follows
		// ArenaInfo.AscendingOrder.
		data.defenders.Sort(ArenaInfo.AscendingOrder);
		foreach(var rank in data.defenders)
		{
			var _rank = new ArenaOpponentInfo();
			_rank.SetData(rank);
			opponentList.Add(_rank);
		}
	}

	void 								OnGetResetFightCD(NetworkPacket _msg)
	{
		var data = _msg.GetPacketData<c2g.S_ResetArenaFightCooldown.data>();

		// Only LOW_VIP_LEVEL shows a message; success and any other result do nothing here.
		switch(data.res)
		{
		case core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS:
			break;
		case core.ProtoEnum.GeneralErrorResult.LOW_VIP_LEVEL:
			GameMessage.ShowMessage("LowVipLevel");
			break;
		}
	}
	
	void 								OnGetResetFightCount(NetworkPacket _msg)
	{
		var data = _msg.GetPacketData<c2g.S_ResetArenaDailyFightCount.data>();
		switch(data.res)
		{
		case core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS:
			break;
		}
	}

	void 								OnGetArenaReward(NetworkPacket _msg)
	{
		var data = _msg.GetPacketData<c2g.S_ReceivePrizes.data>();

		for (int i = 0, imax = data.prizeList.Count; i != imax; ++i)
		{
		}
	}

	/// <summary>
	/// Each Send_ method returns right after sending; the reply updates fields later through the
	/// handlers registered in Init.
	/// </summary>
	public void							Send_RequirePlayerArenaInfo()
	{
		Launch.session.Send(make_C0601_QueryPlayerArenaInfo.Make(Singleton<PlayerInforMgr>.Instance.playerInfo.id));
	}

	public void							Send_RequireRankList()
	{
		Launch.session.Send(make_C0605_QueryArenaRankingList.Make());
	}

	public void							Send_SaveFightReview(long _fightID)
	{
	}

	public void							Send_RequireRecordList()
	{
		Launch.session.Send(make_C0611_QueryArenaFightReviewList.Make(Singleton<PlayerInforMgr>.Instance.playerInfo.id));
	}

	public void							Send_RequireGetRefreshCount()
	{
		Launch.session.Send(make_C0620_QueryRefreshAreanDefenderCount.Make());
	}

	public void 						Send_RefreshOppnentList(bool _reload)
	{
		Launch.session.Send(make_C0621_RefreshArenaDefenders.Make(_reload));
	}

	public void							Send_ResetArenaFightCD()
	{
		Launch.session.Send(make_C0631_ResetArenaFightCooldown.Make());
	}

	public void							Send_ResetArenaFightCount()
	{
		Launch.session.Send(make_C0632_ResetArenaDailyFightCount.Make());
	}

	public void							Send_ReadArenaFightReview(long cid, long fightId)
	{
		Launch.session.Send(make_C0612_ReadArenaFightReview.Make(cid, fightId));
	}

	/// <summary>
	/// Returns the first grade g from 1 to 9 whose upgrade score is above the score, or 10
	/// otherwise. If grade 1 has MaxScore 999, its upgrade score is 1000: a score of 999 gives
	/// grade 1, while 1000 goes on to the grade 2 check. The checks rely on upgrade scores rising
	/// with grade.
	/// </summary>
	public static int 					GetArenaGrade(int _score)
	{
		if(_score < GetArenaUpgradeScore(1))
			return 1;
		if(_score < GetArenaUpgradeScore(2))
			return 2;
		if(_score < GetArenaUpgradeScore(3))
			return 3;
		if(_score < GetArenaUpgradeScore(4))
			return 4;
		if(_score < GetArenaUpgradeScore(5))
			return 5;
		if(_score < GetArenaUpgradeScore(6))
			return 6;
		if(_score < GetArenaUpgradeScore(7))
			return 7;
		if(_score < GetArenaUpgradeScore(8))
			return 8;
		if(_score < GetArenaUpgradeScore(9))
			return 9;
		return 10;
	}

	/// <summary>
	/// Looks up the text under the key "ArenaGradeName_" followed by the grade number, such as
	/// ArenaGradeName_3.
	/// </summary>
	public static string 				GetArenaGradeName(int _grade)
	{
		return GameMessage.GetLang("ArenaGradeName_" + _grade);
	}

	/// <summary>
	/// One above the grade's MaxScore in RefArenaScoreGrade, which is the lowest score that no
	/// longer belongs to that grade.
	/// </summary>
	public static int 					GetArenaUpgradeScore(int _grade)
	{
		return RefArenaScoreGrade.GetRef(_grade).MaxScore + 1;
	}
}
