/*
 * Client-side manager for a guild mining activity. It registers handlers under one protocol type
 * and caches the server's state: the player's mines, garrisoned card ids, the current collect and
 * plunder targets, and defence records. Send_ methods build requests on Launch.session, and
 * replies come back through the S handlers, which patch the cache. Init must run before packets
 * arrive and be paired with Clear. A per-frame hook marks collecting mines as done when their
 * local end time passes. TDMineInfo turns server mine data into local DateTimes and income
 * figures, and TDDefenceTeam rebuilds each garrison team's cards.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using c2g;
using core;
using RenreVio;

public class GuildTDMgr : Singleton<GuildTDMgr>
{
	/// <summary>
	/// Every handler below is registered under this type, and the second argument selects the
	/// message within it.
	/// </summary>
	const int GUILD_PROTO_TYPE = 0x12;

	/// <summary>
	/// Raised from OnRefreshTime once for each mine at the moment it switches from Collecting to
	/// Done.
	/// </summary>
	public static Action<TDMineInfo> onMineDone;
	public static Action onAtkMineExpired;

    public int useTdActivityTimes;
    public int alreadyBuyTimes;

    public DateTime nextTime = DateTime.Now;
	public List<TDMineInfo> tdMineInfos = new List<TDMineInfo>();

    /// <summary>
    /// Read here only, when the win window opens after a successful obtain.
    /// </summary>
    public int lastRefMineId = 0;
    /// <summary>
    /// Card sids the server reports as garrisoned: replaced wholesale by S121d, merged without
    /// duplicates by S121e, reduced by S121f, and read by IsExistTDDefenceTeamBySid.
    /// </summary>
    public List<int> garrisonCards = new List<int>();
    public bool needShowRecordFlag = false;

    /// <summary>
    /// Three scratch teams with team types 4, 5 and 6, built in Init and ClearPlayerCache;
    /// LocalSaveTeam copies battle lists into them by index.
    /// </summary>
    public CardTeamData[] teamDatas_Temp = new CardTeamData[3];

	/// <summary>
	/// Search replies update these two targets in place, and GetChallengeMine hands out the same
	/// instances, so callers see later replies without asking again.
	/// </summary>
	TDMineInfo currentCollect = new TDMineInfo();
    TDMineInfo currentPlunder = new TDMineInfo();

	public List<ArenaRecordInfo> recordList = new List<ArenaRecordInfo>();

    /// <summary>
    /// Set on the first successful S1210, so the two search requests go out once per manager
    /// lifetime; ClearPlayerCache does not reset it.
    /// </summary>
    bool query = false;

	/// <summary>
	/// Registers every reply handler and subscribes OnRefreshTime to the window manager's update
	/// event; Clear removes exactly the same set.
	/// </summary>
	public void Init()
	{
		Singleton<ProtolHandler>.Instance.RegisterHandler(GUILD_PROTO_TYPE, 0x10,
        	this.S1210_GuildTDInfo,true);

		Singleton<ProtolHandler>.Instance.RegisterHandler(GUILD_PROTO_TYPE, 0x11,
        	this.S1211_GuildTD_UpdateFightTimes,true);

		Singleton<ProtolHandler>.Instance.RegisterHandler(GUILD_PROTO_TYPE, 0x12,
        	this.S1212_GuildTD_BuyFightTimes,true);

		Singleton<ProtolHandler>.Instance.RegisterHandler(GUILD_PROTO_TYPE, 0x15,
        	this.S1215_GuildTD_MineGarrsion,true);

		Singleton<ProtolHandler>.Instance.RegisterHandler(GUILD_PROTO_TYPE, 0x16,
        	this.S1216_GuildTD_SearchAtkMine,true);

		Singleton<ProtolHandler>.Instance.RegisterHandler(GUILD_PROTO_TYPE, 0x17,
        	this.S1217_GuildTD_SearchOpenMine,true);
		
		Singleton<ProtolHandler>.Instance.RegisterHandler(GUILD_PROTO_TYPE, 0x18,
        	this.S1218_GuildTD_AcceptMinePrize,true);

		Singleton<ProtolHandler>.Instance.RegisterHandler(GUILD_PROTO_TYPE, 0x19,
        	this.S1219_GuildTD_Help_AskMineInfo,true);
		
		Singleton<ProtolHandler>.Instance.RegisterHandler(GUILD_PROTO_TYPE, 0x1a,
        	this.S121a_GuildTD_AddOrUpdateMine,true);
		
		Singleton<ProtolHandler>.Instance.RegisterHandler(GUILD_PROTO_TYPE, 0x1b,
        	this.S121b_GuildTD_RemoveMine,true);

		Singleton<ProtolHandler>.Instance.RegisterHandler(GUILD_PROTO_TYPE, 0x1c,
        	this.S121C_GuildTD_Robbed,true);

		Singleton<ProtolHandler>.Instance.RegisterHandler(GUILD_PROTO_TYPE, 0x1d,
        	this.S121d_GuildTD_GarrisonCards,true);

		Singleton<ProtolHandler>.Instance.RegisterHandler(GUILD_PROTO_TYPE, 0x1e,
        	this.S121e_GuildTD_GarrisonCards_Add,true);
		
		Singleton<ProtolHandler>.Instance.RegisterHandler(GUILD_PROTO_TYPE, 0x1f,
        	this.S121f_GuildTD_GarrisonCards_Remove,true);

		Singleton<ProtolHandler>.Instance.RegisterHandler(GUILD_PROTO_TYPE, 0x20,
        	this.S1220_GuildTD_Send_HelpInfo,true);

        Singleton<ProtolHandler>.Instance.RegisterHandler(GUILD_PROTO_TYPE, 0x23,
      	  this.S1223_QueryDefenceRecordList, true);

        Singleton<ProtolHandler>.Instance.RegisterHandler(GUILD_PROTO_TYPE, 0x24,
      	  this.S1224_QueryDefenceRecordDetail, true);

		Singleton<ProtolHandler>.Instance.RegisterHandler(GUILD_PROTO_TYPE, 0x26,
        	this.S1226_GuildTD_ObtainMine,true);

        // Marks the collect target as a search result before any search reply has arrived.
        currentCollect.isSearch = true;

        for (int i = 0; i < 3; i++)
        {
        	teamDatas_Temp[i] = new CardTeamData((TeamType)(4+i));
		}
		
		EventDelegate.Add(WindowManager.Instance.onUpdate, OnRefreshTime);
	}
	
	/// <summary>
	/// Only detaches handlers and the update hook; cached data stays until ClearPlayerCache.
	/// </summary>
	public void Clear()
	{
		Singleton<ProtolHandler>.Instance.UnregisterHandler(GUILD_PROTO_TYPE, 0x10,
        	this.S1210_GuildTDInfo);
		
		Singleton<ProtolHandler>.Instance.UnregisterHandler(GUILD_PROTO_TYPE, 0x11,
        	this.S1211_GuildTD_UpdateFightTimes);
		
		Singleton<ProtolHandler>.Instance.UnregisterHandler(GUILD_PROTO_TYPE, 0x12,
        	this.S1212_GuildTD_BuyFightTimes);

		Singleton<ProtolHandler>.Instance.UnregisterHandler(GUILD_PROTO_TYPE, 0x15,
        	this.S1215_GuildTD_MineGarrsion);
		
		Singleton<ProtolHandler>.Instance.UnregisterHandler(GUILD_PROTO_TYPE, 0x16,
        	this.S1216_GuildTD_SearchAtkMine);
		
		Singleton<ProtolHandler>.Instance.UnregisterHandler(GUILD_PROTO_TYPE, 0x17,
        	this.S1217_GuildTD_SearchOpenMine);
		
		Singleton<ProtolHandler>.Instance.UnregisterHandler(GUILD_PROTO_TYPE, 0x18,
        	this.S1218_GuildTD_AcceptMinePrize);

		Singleton<ProtolHandler>.Instance.UnregisterHandler(GUILD_PROTO_TYPE, 0x19,
        	this.S1219_GuildTD_Help_AskMineInfo);
		
		Singleton<ProtolHandler>.Instance.UnregisterHandler(GUILD_PROTO_TYPE, 0x1a,
        	this.S121a_GuildTD_AddOrUpdateMine);
		
		Singleton<ProtolHandler>.Instance.UnregisterHandler(GUILD_PROTO_TYPE, 0x1b,
        	this.S121b_GuildTD_RemoveMine);
		
		Singleton<ProtolHandler>.Instance.UnregisterHandler(GUILD_PROTO_TYPE, 0x1c,
        	this.S121C_GuildTD_Robbed);

		Singleton<ProtolHandler>.Instance.UnregisterHandler(GUILD_PROTO_TYPE, 0x1d,
        	this.S121d_GuildTD_GarrisonCards);
		
		Singleton<ProtolHandler>.Instance.UnregisterHandler(GUILD_PROTO_TYPE, 0x1e,
        	this.S121e_GuildTD_GarrisonCards_Add);
		
		Singleton<ProtolHandler>.Instance.UnregisterHandler(GUILD_PROTO_TYPE, 0x1f,
        	this.S121f_GuildTD_GarrisonCards_Remove);

		Singleton<ProtolHandler>.Instance.UnregisterHandler(GUILD_PROTO_TYPE, 0x20,
        	this.S1220_GuildTD_Send_HelpInfo);
		
		Singleton<ProtolHandler>.Instance.UnregisterHandler(GUILD_PROTO_TYPE, 0x23,
      	  this.S1223_QueryDefenceRecordList);

        Singleton<ProtolHandler>.Instance.UnregisterHandler(GUILD_PROTO_TYPE, 0x24,
      	  this.S1224_QueryDefenceRecordDetail);

		Singleton<ProtolHandler>.Instance.UnregisterHandler(GUILD_PROTO_TYPE, 0x26,
        	this.S1226_GuildTD_ObtainMine);
		
		EventDelegate.Remove(WindowManager.Instance.onUpdate, OnRefreshTime);
	}

	/// <summary>
	/// Upsert by mine id. An unknown id appends a new TDMineInfo, and a known one is overwritten in
	/// place, so anyone holding that object sees the new values.
	/// </summary>
	void RefreshMineInfo(core.TDMineInfo.data _data)
	{
		var info = GetMineInfo(_data.mineID);
		if (info == null)
		{
			info = new TDMineInfo();
			tdMineInfos.Add(info);
		}
		info.SetData(_data);
	}

	/// <summary>
	/// Linear scan that returns the first entry with the id, or null; RefreshMineInfo keeps ids
	/// unique, so at most one can match.
	/// </summary>
	public TDMineInfo GetMineInfo(int _mineID)
	{
		for (int i = 0; i < tdMineInfos.Count; i++)
		{
			if (tdMineInfos[i].mineId == _mineID)
				return tdMineInfos[i];
		}
		return null;
	}

	/// <summary>
	/// Returns the shared instance rather than a copy; any view type other than Collect or Plunder
	/// gets null.
	/// </summary>
	public TDMineInfo GetChallengeMine(TDMapViewType _type)
	{
        switch (_type)
        {
            case TDMapViewType.Collect:
            	return currentCollect;
            case TDMapViewType.Plunder:
            	return currentPlunder;
            default:
                return null;
        }
	}

	public void ClearPlayerCache()
	{
        tdMineInfos.Clear();
        for (int i = 0; i < teamDatas_Temp.Length; i++)
        {
        	// The temporary teams are rebuilt with the same typed constructor Init uses, so after a
        	// clear they still carry types 4 to 6.
        	teamDatas_Temp[i] = new CardTeamData((TeamType)(4+i));
        }

        // Fresh instances replace the old targets, so references taken earlier from
        // GetChallengeMine stop receiving updates.
        currentCollect = new TDMineInfo();
        currentCollect.isSearch = true;
        currentPlunder = new TDMineInfo();

		recordList.Clear();

        garrisonCards.Clear();
	}

	/// <summary>
	/// Gathers the local player's garrisoned cards from every cached mine except the one with the
	/// given id. A card used on several mines appears once per mine, and with no other mines the
	/// list is empty.
	/// </summary>
	public List<int> GetOtherTDDefenceTeam(TDMineInfo _mineInfo, int _tower)
	{
		List<int> list = new List<int>();
		for (int i = 0; i < tdMineInfos.Count; i++)
		{
			TDMineInfo info = tdMineInfos[i];
			if (info.mineId == _mineInfo.mineId)
				continue;
			
			list.AddRange(info.GetSelfGarrisonCards());
		}
		return list;
	}

	#region S

    void S1210_GuildTDInfo(NetworkPacket _msg)
    {
        var packet_data = _msg.GetPacketData<c2g.S_GuildTDInfo.data>();

        // On failure the result name is shown and the cache is left untouched.
        if (packet_data.result != core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS)
        {
            GameMessage.ShowMessage(packet_data.result.ToString());
            return;
        }

        useTdActivityTimes = packet_data.info.times;
        
		// The list is emptied before refilling, so mines missing from the packet disappear instead
		// of lingering.
		tdMineInfos.Clear();
        for (int i = 0; i < packet_data.info.mines.Count; i++)
        {
        	RefreshMineInfo(packet_data.info.mines[i]);
        }

		if (!query)
		{
			query = true;

			Send_C1216_GuildTD_SearchAtkMine(true);
			Send_C1217_GuildTD_SearchOpenMine(true);
		}
    }
    
	/// <summary>
	/// Takes the used count without a result check; CalculateSearchCostPrice reads this value.
	/// </summary>
	void S1211_GuildTD_UpdateFightTimes(NetworkPacket _msg)
    {
        var packet_data = _msg.GetPacketData<c2g.S_GuildTD_UpdateFightTimes.data>();
        useTdActivityTimes = packet_data.usedTimes;
    }
    
	/// <summary>
	/// Only failures are acted on here; success changes no state in this class.
	/// </summary>
	void S1212_GuildTD_BuyFightTimes(NetworkPacket _msg)
    {
        var packet_data = _msg.GetPacketData<c2g.S_GuildTD_BuyFightTimes.data>();

        if (packet_data.result != core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS)
        {
            GameMessage.ShowMessage(packet_data.result.ToString());
            return;
        }
    }

    void S1215_GuildTD_MineGarrsion(NetworkPacket _msg)
    {
        var packet_data = _msg.GetPacketData<c2g.S_GuildTD_MineGarrsion.data>();

		switch (packet_data.result)
		{
		case core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS:
			break;
		default:
			GameMessage.ShowMessage(packet_data.result.ToString());
			break;
		}
    }

    void S1216_GuildTD_SearchAtkMine(NetworkPacket _msg)
    {
        var packet_data = _msg.GetPacketData<c2g.S_GuildTD_SearchAtkMine.data>();

		switch (packet_data.result)
		{
		case core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS:
			// Any result other than success leaves the previous plunder target as it was.
			currentPlunder.SetData(packet_data.info);
			break;
		default:
			GameMessage.ShowMessage(packet_data.result.ToString());
			break;
		}
    }

    void S1217_GuildTD_SearchOpenMine(NetworkPacket _msg)
    {

        var packet_data = _msg.GetPacketData<c2g.S_GuildTD_SearchOpenMine.data>();

		switch (packet_data.result)
		{
		case core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS:
			currentCollect.SetData(packet_data.info);
			// SetData never touches isSearch, so the flag is set here to keep the collect target
			// marked as a search result.
			currentCollect.isSearch = true;
			break;
		default:
			GameMessage.ShowMessage(packet_data.result.ToString());
			break;
		}
    }

    void S1218_GuildTD_AcceptMinePrize(NetworkPacket _msg)
    {
        var packet_data = _msg.GetPacketData<c2g.S_GuildTD_AcceptMinePrize.data>();

        if (packet_data.result != core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS)
        {
            GameMessage.ShowMessage(packet_data.result.ToString());
            return;
        }
    }
    
	void S1219_GuildTD_Help_AskMineInfo(NetworkPacket _msg)
    {
        var packet_data = _msg.GetPacketData<c2g.S_GuildTD_Help_AskMineInfo.data>();

        if (packet_data.result != core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS)
        {
            GameMessage.ShowMessage(packet_data.result.ToString());
            return;
        }
    }
    
	void S121a_GuildTD_AddOrUpdateMine(NetworkPacket _msg)
    {
        var packet_data = _msg.GetPacketData<c2g.S_GuildTD_AddOrUpdateMine.data>();

        // Server pushes feed the same upsert that S1210 uses, keeping the list free of duplicate
        // ids.
        RefreshMineInfo(packet_data.info);
    }
    
	void S121b_GuildTD_RemoveMine(NetworkPacket _msg)
    {
        var packet_data = _msg.GetPacketData<c2g.S_GuildTD_RemoveMine.data>();

        // An unknown id gives null from GetMineInfo, which Remove finds nowhere, so the list stays
        // unchanged.
        tdMineInfos.Remove(GetMineInfo(packet_data.mineID));
    }
    
	void S121C_GuildTD_Robbed(NetworkPacket _msg)
    {
        // Reads the packet but changes no state.
        var packet_data = _msg.GetPacketData<c2g.S_GuildTD_Robbed.data>();
    }
    
	void S121d_GuildTD_GarrisonCards(NetworkPacket _msg)
    {
        var packet_data = _msg.GetPacketData<c2g.S_GuildTD_GarrisonCards.data>();

        // Full replacement: the server list is copied as is, including any duplicates it holds.
        garrisonCards.Clear();
        garrisonCards.AddRange(packet_data.cards);
    }
    
	void S121e_GuildTD_GarrisonCards_Add(NetworkPacket _msg)
    {
        var packet_data = _msg.GetPacketData<c2g.S_GuildTD_GarrisonCards_Add.data>();

        for (int i = 0; i < packet_data.cards.Count; i++)
        {
        	// The Contains check keeps each sid at most once in the list.
        	if (!garrisonCards.Contains(packet_data.cards[i]))
        		garrisonCards.Add(packet_data.cards[i]);
		}
    }
    
	void S121f_GuildTD_GarrisonCards_Remove(NetworkPacket _msg)
    {
		var packet_data = _msg.GetPacketData<c2g.S_GuildTD_GarrisonCards_Remove.data>();

        for (int i = 0; i < packet_data.cards.Count; i++)
        {
        	if (garrisonCards.Contains(packet_data.cards[i]))
        		garrisonCards.Remove(packet_data.cards[i]);
		}
    }
    
	void S1220_GuildTD_Send_HelpInfo(NetworkPacket _msg)
    {
        var packet_data = _msg.GetPacketData<c2g.S_GuildTD_Send_HelpInfo.data>();
    }

    /// <summary>
    /// Rebuilds the defence record list and raises needShowRecordFlag if any record saved after the
    /// stored time has result 1 and fight type 1. The largest saveTime across all records, matching
    /// or not, is then stored per player id. Example: stored 100 and records at 90 (match), 150
    /// (result 0) and 120 (match): 120 &gt; 100 sets the flag and 150 is saved. The same records
    /// next time set nothing.
    /// </summary>
    void S1223_QueryDefenceRecordList(NetworkPacket _msg)
    {
        var packet = _msg.GetPacketData<c2g.S_GuildTD_QueryDefenceRecordList.data>();

        string key = Singleton<PlayerInforMgr>.Instance.playerInfo.id + "TDRecordFinalTime";

        recordList.Clear();

        needShowRecordFlag = false;

        long recordFinalTime = 0;
        if (LocalSave.HasKey(key))
        {
            // With no saved key the threshold stays 0, so any matching record with a positive
            // saveTime raises the flag. The stored string is only ever written from a long, so it
            // parses back.
            recordFinalTime = long.Parse(LocalSave.GetString(key));
        }

        long maxSaveTime = recordFinalTime;
        foreach (core.FightReviewInfo.summary v in packet.summaryList)
        {
            ArenaRecordInfo info = new ArenaRecordInfo();
            info.SetData(v);

            recordList.Add(info);

            if ((v.saveTime > recordFinalTime) && (info.result == 1) && (info.fightType == 1))
            {
                needShowRecordFlag = true;
            }

            maxSaveTime = Math.Max(maxSaveTime, v.saveTime);
        }

        // Sorting happens after the scan, so record order has no effect on the flag or the saved
        // time.
        recordList.Sort(ArenaRecordInfo.CompareRecord);

        // The time is stored only when the flag is raised, so records that do not match never move
        // the threshold forward.
        if (needShowRecordFlag)
        {
            LocalSave.SetString(key, maxSaveTime.ToString());
        }
    }

    void S1224_QueryDefenceRecordDetail(NetworkPacket _msg)
    {
        var packet = _msg.GetPacketData<c2g.S_GuildTD_QueryDefenceRecordDetail.data>();

        // Opens the statistics window straight from the reply, with no result check.
        BaseWindowWrapper<ArenaDamageStatisticsWindow>.instance.OpenRecoredInfo(packet.fightDetail);
    }

    void S1226_GuildTD_ObtainMine(NetworkPacket _msg)
    {
        var packet_data = _msg.GetPacketData<c2g.S_GuildTD_ObtainMine.data>();

        if (packet_data.result == core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS)
        {
            currentCollect.mineId = 0; // 抢到了，那就清理掉当前的
            BaseWindowWrapper<TDWinWindow>.instance.OpenWindow(packet_data.mineId, lastRefMineId, packet_data.prizeList);
        }
        else
        {
            // On failure a prompt shows the result name, and its confirm callback sends ReturnCity
            // with the action that opens TDTeamWindow.
            BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(packet_data.result.ToString(), delegate()
            {
            	Send.SendMsg(SendType.ReturnCity, new Action(WindowManager.Instance.OpenRecordAndCloseAll<TDTeamWindow>));
			}, null);
        }
    }

	#endregion

	#region C

    /// <summary>
    /// Each sender builds its packet through the matching make_ helper and sends it on the launch
    /// session; replies, where handled, arrive at the S methods above.
    /// </summary>
    public void Send_C1210_GuildTDInfo()
    {
        Launch.session.Send(make_C1210_GuildTDInfo.Make());
    }

    public void Send_C1211_GuildTD_UpdateFightTimes()
    {
        Launch.session.Send(make_C1211_GuildTD_UpdateFightTimes.Make());
    }

    public void Send_C1212_GuildTD_BuyFightTimes(int _times)
    {
        Launch.session.Send(make_C1212_GuildTD_BuyFightTimes.Make(_times));
    }

    public void Send_C1215_GuildTD_MineGarrsion(int _ownerCid, int _position, int _mineId, List<int> cards)
    {
        Launch.session.Send(make_C1215_GuildTD_MineGarrsion.Make(_ownerCid, _position, _mineId, cards));
    }

    /// <summary>
    /// S1210 passes true here on its first success.
    /// </summary>
    public void Send_C1216_GuildTD_SearchAtkMine(bool _reload)
    {
        Launch.session.Send(make_C1216_GuildTD_SearchAtkMine.Make(_reload));
    }

	public void Send_C1217_GuildTD_SearchOpenMine(bool _reload)
	{
		Launch.session.Send(make_C1217_GuildTD_SearchOpenMine.Make(_reload));
	}

	public void Send_C1218_GuildTD_AcceptMinePrize(int _ownerCid, int _mineId)
	{
		Launch.session.Send(make_C1218_GuildTD_AcceptMinePrize.Make(_ownerCid, _mineId));
	}

	public void Send_C1219_GuildTD_Help_AskMineInfo(int _mineId, int _arg)
	{
		Launch.session.Send(make_C1219_GuildTD_Help_AskMineInfo.Make(_mineId, _arg));
	}

    public void Send_C1220_GuildTD_Send_HelpInfo(int _mineId, int _tower)
    {
        Launch.session.Send(make_C1220_GuildTD_Send_HelpInfo.Make(_mineId, _tower));
    }

    public void Send_C1223_QueryDefenceRecordList()
    {
        Launch.session.Send(make_C1223_GuildTD_QueryDefenceRecordList.Make());
    }

    public void Send_C1224_QueryDefenceRecordDetail(Int64 _fightID)
    {
        Launch.session.Send(make_C1224_GuildTD_QueryDefenceRecordDetail.Make(_fightID));
    }

	public void Send_C1226_GuildTD_ObtainMine(int mineId)
	{
		Launch.session.Send(make_C1226_GuildTD_ObtainMine.Make(mineId));
	}

	public void Send_C121d_GuildTD_GarrisonCards()
	{
		Launch.session.Send(make_C121d_GuildTD_GarrisonCards.Make());
	}

	public void Send_C1227_GuildTD_BeginObtainMine(int _mineId)
	{
		Launch.session.Send(make_C1227_GuildTD_BeginObtainMine.Make(_mineId));
	}

    /// <summary>
    /// Cost grows linearly with the used count and is capped. Example: base 10, step 5, cap 50:
    /// three uses cost 25, and ten uses would cost 60, which is capped to 50. With no uses the cost
    /// is the base.
    /// </summary>
    public int CalculateSearchCostPrice()
    {
        int sum = 0;
        int baseCost = RefFactor.GetRefFactor("TD_SearchMineCost_Base").Value;
        int stepCost = RefFactor.GetRefFactor("TD_SearchMineCost_Adv").Value;
        int upperLimit = RefFactor.GetRefFactor("TD_SearchMineCost_UpLim").Value;

        // f(n) = baseCost + n*stepCost 且上限 upperLimit
        sum = baseCost + stepCost * useTdActivityTimes;
        sum = Mathf.Min(sum, upperLimit);
        return sum;
    }

	/// <summary>
	/// Runs on every window manager update. Only mines with a positive id that are still Collecting
	/// are checked against endTime, which SetData fixed from the server's time left. After a switch
	/// to Done a mine is not reported again unless SetData sets its status back.
	/// </summary>
	void OnRefreshTime()
	{
		for (int i = 0; i < tdMineInfos.Count; i++)
		{
			var info = tdMineInfos[i];
			if (info.mineId <= 0)
				continue;

			if (info.status == TDMineStatus.Collecting && DateTime.Now > info.endTime)
			{
				info.status = TDMineStatus.Done;
				if (onMineDone != null)
					onMineDone(info);
			}
		}
	}

	public bool IsExistTDDefenceTeamBySid(int _cardSid)
	{
		return garrisonCards.Contains(_cardSid);
	}

    /// <summary>
    /// Relies on all three scratch teams being non-null, which Init and ClearPlayerCache ensure.
    /// </summary>
    public bool IsExistTDTeamBySid(int _sid)
    {
		if (teamDatas_Temp[0].IsExistTeamBySid(_sid))
			return true;

		if (teamDatas_Temp[1].IsExistTeamBySid(_sid))
			return true;

		if (teamDatas_Temp[2].IsExistTeamBySid(_sid))
			return true;

        return false;
    }

    /// <summary>
    /// _teamDatas must have at least as many entries as the three scratch teams; each one copies
    /// the recordBattle of the entry at the same index.
    /// </summary>
    public void LocalSaveTeam(CardTeamData[] _teamDatas)
    {
		for (int i = 0; i < teamDatas_Temp.Length; i++)
		{
			teamDatas_Temp[i].SetBattle(_teamDatas[i].recordBattle);
		}
    }

	#endregion
}

/// <summary>
/// Local model of one mine. Server times given as seconds left are turned into absolute DateTimes
/// relative to DateTime.Now when SetData runs.
/// </summary>
public class TDMineInfo
{
	/// <summary>
	/// An id of zero or below counts as no mine: SetData skips begin time and income,
	/// GetIncomePerHour returns 0, and OnRefreshTime ignores it.
	/// </summary>
	public int mineId;
	public int leftMineTime;
	public DateTime beginTime;
	public DateTime endTime;
	public RefTDMine refTDMine;
	public float income;
	public float totalIncome;
	public float leftTotoIncome;
	public TDMineStatus status;
	public DateTime dueTime;
	public bool selfGarrison;
	public bool isSearch;
	public ArenaFightInfo ownerInfo = new ArenaFightInfo();
	/// <summary>
	/// Three garrison slots for positions 1 to 3; null means the server sent no team for that slot.
	/// </summary>
	public TDDefenceTeam[] tdDefenceTeams = new TDDefenceTeam[3];
	public List<int> useCards = new List<int>();
	public bool isAllPointEmpty = true;

	/// <summary>
	/// Overwrites every field from one server record and ends by recomputing the slot flags. The
	/// team array must be filled before leftTotoIncome and RefreshMinePointStatus, because both
	/// read it. The server list must hold at most three teams, the array's length.
	/// </summary>
	public void SetData(core.TDMineInfo.data _data)
	{
		mineId = _data.mineID;

		refTDMine = RefTDMine.GetRef(_data.refid);

        if (mineId > 0)
        {
		    // Elapsed time is the total mine time minus time left, scaled to milliseconds.
		    // Example: Time 3600 and timeleft 600 give 3000 s, so beginTime is fifty minutes
		    // before now.
		    var timeSpan = TimeSpan.FromMilliseconds((refTDMine.Time - _data.timeleft) * 1000);
		    beginTime = DateTime.Now.Subtract(timeSpan);
        
            // OutputNumber scales income over 10000. Example: income 20000 with OutputNumber 5
            // gives 10.
            income = _data.income * refTDMine.OutputNumber / 10000;
            totalIncome = _data.totalIncome;
        }

        leftMineTime = _data.timeleft;
        // endTime is set even when mineId is zero or below, from the same time left.
        endTime  = DateTime.Now.AddSeconds(_data.timeleft);
        status = (TDMineStatus)_data.status;

		// Without playerInfo the owner keeps its earlier details, but cid and name below are
		// always overwritten.
		if (_data.playerInfo != null)
		{
			ownerInfo.SetData(_data.playerInfo, _data.pvpLevel);
		}
		ownerInfo.cid = _data.ownerCid;
		ownerInfo.name = _data.ownerName;
        dueTime = DateTime.Now.AddSeconds(_data.attackTimeRemain);

        useCards.Clear();
        useCards.AddRange(_data.usedCards);

		// Teams are placed by index with positions 1 to 3. Slots beyond the count the server sends
		// are emptied.
		for (int i = 0; i < _data.teams.Count; i++)
		{
            TDDefenceTeam team = new TDDefenceTeam();
            team.SetData(_data.teams[i],_data.mineID,i+1);
            tdDefenceTeams[i] = team;
		}
		for (int i = _data.teams.Count; i < tdDefenceTeams.Length; i++)
			tdDefenceTeams[i] = null;

		// Remaining income is the hourly rate times the hours left. Example: 36 per hour with 1800
		// s left gives 18.
		leftTotoIncome = GetIncomePerHour() * _data.timeleft / 3600;

		RefreshMinePointStatus();
	}

	/// <summary>
	/// The flags are reset first and then set from the current defence teams, so an instance
	/// reused through SetData does not keep values from earlier data.
	/// </summary>
	void RefreshMinePointStatus()
	{
		isAllPointEmpty = true;
		selfGarrison = false;
        for (int i = 0; i < tdDefenceTeams.Length; i++)
        {
			TDDefenceTeam tdDefenceTeam = tdDefenceTeams[i];
			if (tdDefenceTeam == null)
				continue;

			// An ownerCid of 0 marks an empty slot; the player id is cast to long for the
			// comparison.
			if (tdDefenceTeam.ownerCid != 0)
			{
				isAllPointEmpty = false;
				if (tdDefenceTeam.ownerCid == (long)Singleton<PlayerInforMgr>.Instance.playerInfo.id)
					selfGarrison = true;
			}
		}
	}

	/// <summary>
	/// Returns null when no mine reference is set; otherwise the reward is the mine's uniform item
	/// with OutputNumber as the count.
	/// </summary>
	public RewardStruct GetOutput()
	{
		RewardStruct reward = null;
		if (refTDMine == null)
			return reward;

		reward = new RewardStruct(RefUniformItem.GetRef(refTDMine.UniformId), refTDMine.OutputNumber);

		return reward;
	}

	public bool IsGarrisonCard(int _cardSid)
	{
		for (int i = 0; i < tdDefenceTeams.Length; i++)
		{
			var team = tdDefenceTeams[i];
			// Empty defence slots are skipped here and in GetSelfGarrisonCards, as in
			// GetIncomePerHour.
			if (team == null)
				continue;
			if (team.team.IsExistTeamBySid(_cardSid))
				return true;
		}
		return false;
	}

    /// <summary>
    /// Comparison for List.Sort that orders mines by endTime, earliest first.
    /// </summary>
    public static int Sort(TDMineInfo x, TDMineInfo y)
    {
        return x.endTime.CompareTo(y.endTime);
    }

    /// <summary>
    /// Collects the battle cards of every slot the local player owns, so a player holding several
    /// slots gets all of their cards.
    /// </summary>
    public List<int> GetSelfGarrisonCards()
    {
		List<int> cards = new List<int>();
		for (int i = 0; i < tdDefenceTeams.Length; i++)
		{
			var team = tdDefenceTeams[i];
			if (team == null)
				continue;
			if (team.ownerCid == (long)Singleton<PlayerInforMgr>.Instance.playerInfo.id)
				cards.AddRange(team.team.GetBattle());
		}
		return cards;
    }

	/// <summary>
	/// Only the first slot owned by the local player counts, because the loop breaks there.
	/// Example: factor 5000 gives 0.5, and with 4 battle cards, Time 7200 and OutputNumber 10 the
	/// rate is 4 × 0.5 × 3600 / 7200 × 10 = 10.
	/// </summary>
	public float GetIncomePerHour()
	{
		if (mineId <= 0)
			return 0;

		float val = 0;
		int omineCid = (int)Singleton<PlayerInforMgr>.Instance.playerInfo.id;
        float garriFactor = Singleton<GeneralDefine>.Instance.TD_Garrison_Factor / 10000f;
        for (int i = 0; i < tdDefenceTeams.Length; i++)
        {
            if (tdDefenceTeams[i] == null)
                continue;

            if (tdDefenceTeams[i].ownerCid == omineCid)
            {
                var count = tdDefenceTeams[i].team.GetBattleNum();
                val = count * (garriFactor) * 3600 / refTDMine.Time * refTDMine.OutputNumber;
                break;
            }            
        }
		return val;
	}

	/// <summary>
	/// Empty when no mine reference is set; otherwise the name of the level record that the mine's
	/// Level points to.
	/// </summary>
	public string GetMineName()
	{
		if (refTDMine == null)
		{
			return string.Empty;

		}
		RefLevel refLevel = RefLevel.GetRefLevel(refTDMine.Level);
		return refLevel.GetName();
	}
}

/// <summary>
/// One garrison slot, rebuilt from server data into a CardTeamData with cards, equipment and camp
/// skills.
/// </summary>
public class TDDefenceTeam
{
	public int mineId;
	public int ownerCid;
	public string ownerName;
	public int owenerTeamLvl;
	// 1 2 3
	public int position; 
	public CardTeamData team = new CardTeamData();

	public void SetData(core.TDDefenceTeam.data _data, int _mineId, int _pos)
	{
		ownerCid = _data.ownerCid;
		ownerName = _data.playername;
		owenerTeamLvl = _data.teamLv;
		position = _pos;
		mineId = _mineId;

		// Every CampType gets a default entry first, so the lookup by refCampSkill.Camp below
		// always finds a key.
		Dictionary<CampType, CampSkillInfo> campSkills = new Dictionary<CampType, CampSkillInfo>();
		foreach (CampType v in Enum.GetValues(typeof(CampType)))
		{
			campSkills[v] = new CampSkillInfo();
		}

		for (int i = 0; i < _data.campSkill.Count; i++)
		{
			RefCampSkill refCampSkill = RefCampSkill.GetRef(_data.campSkill[i]);
			campSkills[refCampSkill.Camp].SetData(refCampSkill);
		}

		// Equipment is grouped by the card id it belongs to and attached to cards by matching sId.
		Dictionary<long, List<EquipInfo>> equipMap = new Dictionary<long, List<EquipInfo>>();

		foreach (core.EquipInfo.data data in _data.equips)
		{
			List<EquipInfo> list;
			if (!equipMap.TryGetValue(data.equipCardId, out list))
			{
				list = new List<EquipInfo>();
				equipMap.Add(data.equipCardId, list);
			}

			EquipInfo equipInfo = new EquipInfo();
			equipInfo.SetData(data);
			list.Add(equipInfo);
		}

		List<CardInfo> teamCards = new List<CardInfo>();

		for (int i = 0; i < _data.cards.Count; i++)
		{
			var cardInfoData = _data.cards[i];
			// A zero sId becomes a null placeholder, so the remaining cards keep their positions
			// in the team.
			if (cardInfoData.sId == 0)
			{
				teamCards.Add(null);
			}
			else
			{
				CardInfo cardInfo = new CardInfo();
				cardInfo.SetData(cardInfoData);
				if (equipMap.ContainsKey(cardInfo.sId))
					cardInfo.RefreshExtraEquips(equipMap[cardInfo.sId]);
				// Every card in the team shares this one dictionary instance.
				cardInfo.campSkillList = campSkills;
				// All four team references on the card point to this slot's team.
				cardInfo.arenaTeam = cardInfo.normalTeam = cardInfo.endlessTeam = cardInfo.guildTeam = team;
				teamCards.Add(cardInfo);
			}
		}
		
		team.SetBattle(teamCards);
	}
}

/// <summary>
/// Plain holder that copies a defence card's current HP, maximum HP and sid from server data.
/// </summary>
public class TDDfenceHp
{
	public int curHp;
	public int maxHp;
	public int sid;

	public void SetData(core.TDMineInfo.tdCardInfo _data)
	{
		curHp = _data.curHp;
		maxHp = _data.maxHp;
		sid = _data.sid;
	}
}
