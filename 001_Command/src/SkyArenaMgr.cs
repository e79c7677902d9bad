/*
 * Tracks the client side of the sky arena: it sends the requests and stores or acts on the server
 * replies. Init registers one handler per reply, and Clear removes the same pairs. Replies replace
 * the panel data, the defender list, the win-count prizes and the gift list, and gift updates are
 * merged into that list. A fight runs in order: SendBeginSkyArenaFight, then OnBeginSkyArenaFight
 * stores the fight and defender ids and opens combat. Next, SendCommitSkyArenaFightResult sends
 * that fight id, and OnCommitSkyArenaFightResult shows the result and resets the defender id.
 */
using System.Collections.Generic;
using UnityEngine;
using RenreVio;
using core;
using c2g;

public class SkyArenaMgr : Singleton<SkyArenaMgr>
{
    /// <summary>
    /// Set only by a successful begin reply and sent back with the commit, so a commit before any
    /// begin sends 0.
    /// </summary>
    private long curFightId;
    /// <summary>
    /// Defender of the fight in progress; 0 after a commit reply, and name lookups then return an
    /// empty string.
    /// </summary>
    public long curDefenderId;
    
    /// <summary>
    /// Last result the client sent, or a loss after a successful give-up reply.
    /// </summary>
    public core.ProtoEnum.TJArenaFightResult result;

    /// <summary>
    /// Replaced whole by each panel refresh reply, so earlier fields are not kept.
    /// </summary>
    public core.TJArenaInfo.data skyArenaData = new core.TJArenaInfo.data();
    public List<core.TJArenaGift.data> skyArenaRwdList = new List<core.TJArenaGift.data>(); // 天界竞技场请求到的奖励
    public List<core.TJArenaDefender.data> skyArenaDefenders = new List<core.TJArenaDefender.data>(); //玩家可挑战玩家列表

    public List<core.FightPrize.data> winCountPrize = new List<core.FightPrize.data>(); // 连胜奖励

    /// <summary>
    /// Per-fight rewards of a sky arena sweep, read by the sweep window. No request or reply of
    /// either client part sweeps the sky arena, so nothing fills it and the lists stay empty.
    /// </summary>
    public SkyArenaSweepReward sweepReward = new SkyArenaSweepReward();

    public void Init()
    {
        // Each handler is keyed by the pair of numbers; Clear must pass the same pair and method
        // for it to be removed.
        Singleton<ProtolHandler>.Instance.RegisterHandler(6, 112, OnRefreshSkyArenaPanel, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(6, 113, OnGetSkyArenaDefenders, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(6, 114, OnBeginSkyArenaFight, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(6, 115, OnCommitSkyArenaFightResult, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(6, 116, OnGiveSkyArenaWinCountPrize, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(6, 117, OnSkyAreneGiftList, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(6, 118, OnUpdateSkyArenaList, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(6, 119, OnFetchSkyArenaGift, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(6, 120, OnGiveUpTJArenaFight, true);
    }

    public void Clear()
    {
        Singleton<ProtolHandler>.Instance.UnregisterHandler(6, 112, OnRefreshSkyArenaPanel);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(6, 113, OnGetSkyArenaDefenders);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(6, 114, OnBeginSkyArenaFight);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(6, 115, OnCommitSkyArenaFightResult);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(6, 116, OnGiveSkyArenaWinCountPrize);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(6, 117, OnSkyAreneGiftList);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(6, 118, OnUpdateSkyArenaList);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(6, 119, OnFetchSkyArenaGift);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(6, 120, OnGiveUpTJArenaFight);
    }

    /// <summary>
    /// Returns true as soon as any gift has status 2, and false for an empty list.
    /// </summary>
    public bool IsHaveRwdToFetch()
    {
        foreach(core.TJArenaGift.data _rwd in skyArenaRwdList)
        {
            if (_rwd.status == 2)
            {
                return true;
            }
        }
        return false;
    }

    void IntoSkyArenaDungeon()
    {
        // Both teams must already be cached; the caller only comes here once the defender's arena
        // team is known.
        CardTeamData myTeam = Singleton<CardTeamMgr>.Instance.normalTeam;
        CardTeamData otherTeam = Singleton<OtherPlayerMgr>.Instance.GetCardTeamData(curDefenderId, TeamType.Arena);
        if(otherTeam == null)
        {
            Debug.LogError("SkyArena -> OnBeginSkyArenaFight no defender id: " + curDefenderId);
            return;
        }

        // The combat window opens before the arena is created, so it is in place when the battle
        // starts.
        WindowManager.Instance.OpenAndRecordAllOpen<CombatWindow>();
        // Builds the manual fight from both sides' battle and reserve records, this player's PVP
        // skill id and the defender's pvpBuilding, all looked up by curDefenderId.
        Send.SendMsg(SendType.CreatManualArena, myTeam.recordBattle, myTeam.recordReserve, Singleton<GuildDonateMgr>.Instance.GetPVPAdditionSkillID(),
                                                otherTeam.recordBattle, otherTeam.recordReserve, Singleton<OtherPlayerMgr>.Instance.GetArenaInfo(curDefenderId).pvpBuilding); 
    }

    public void SendGetSkyArenaDefenders()
    {
        Launch.session.Send(make_C0671_GetTJArenaDefenders.Make());
    }

    public void SendBeginSkyArenaFight(long _defenderCId)
    {
        Launch.session.Send(make_C0672_BeginTJArenaFight.Make(_defenderCId));
    }

    public void SendCommitSkyArenaFightResult(core.ProtoEnum.TJArenaFightResult _result, List<core.FightCheck.data> checks)
    {
        // The result window gets 0 for a win and 1 for any other result, set before the reply
        // arrives so it is ready when OnCommitSkyArenaFightResult opens it.
        BaseWindowWrapper<ArenaResultWindow>.instance.result = _result == core.ProtoEnum.TJArenaFightResult.TJARENA_FIGHT_WIN ? 0 : 1;
        result = _result;
        Launch.session.Send(make_C0673_CommitTJArenaFightResult.Make(curFightId, _result, checks));
    }

    public void SendFetchSkyArenaReward(int _rwdId)
    {
        Launch.session.Send(make_C0677_FetchTJArenaGift.Make(_rwdId));
    }
    
    public void SendGiveUp()
    {
        Launch.session.Send(make_C0678_GiveUpTJArenaFight.Make());
    }

    /// <summary>
    /// Linear search of the defender list by cid; an empty string when curDefenderId is not in it.
    /// </summary>
    public string GetCurDefenderTeamName()
    {
      for (int i = 0; i < skyArenaDefenders.Count; i++)
      {
          if (skyArenaDefenders[i].cid == curDefenderId)
              return skyArenaDefenders[i].name;
      }
      return string.Empty;
    }

	// C2G
	void OnRefreshSkyArenaPanel(NetworkPacket _msg)
	{
	    c2g.S_RefreshTJArenaPanel.data serverData = _msg.GetPacketData<c2g.S_RefreshTJArenaPanel.data>();
	    // Keeps the reply's arena object itself, not a copy of its fields.
	    skyArenaData = serverData.arena;
	}

	void OnGetSkyArenaDefenders(NetworkPacket _msg)
	{
        c2g.S_GetTJArenaDefenders.data serverData = _msg.GetPacketData<c2g.S_GetTJArenaDefenders.data>(); 

        if (serverData.ret == core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS)
        {
		    // On failure the previous defender list stays, so the panel keeps showing old
		    // opponents.
		    skyArenaDefenders = serverData.defenders;
        }
	}

    void OnBeginSkyArenaFight(NetworkPacket _msg)
	{
        c2g.S_BeginTJArenaFight.data serverData = _msg.GetPacketData<c2g.S_BeginTJArenaFight.data>();

	    if(serverData.ret == core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS)
        {
            curFightId = serverData.fightId;

            curDefenderId = serverData.defenderCid;

            // The defender's arena team must be cached before the fight can be built.
            CardTeamData teamData = Singleton<OtherPlayerMgr>.Instance.GetCardTeamData(curDefenderId, TeamType.Arena);

            if (teamData != null)
            {
                IntoSkyArenaDungeon();
            }
            else
            {       
                // When the team is unknown, the client asks for the defender's info first.
                Singleton<OtherPlayerMgr>.Instance.Send_QueryOtherPlayerInfo(serverData.defenderCid, TeamType.Arena); 
                // The callback re-runs this handler with the same packet once the info arrives, so
                // the cached team is found and the fight opens.
                EventDelegate.Add(Singleton<OtherPlayerMgr>.Instance.GetPlayerInfoCall, () => { OnBeginSkyArenaFight(_msg); }, true);                    
            }
            
        }
	}

	void OnCommitSkyArenaFightResult(NetworkPacket _msg)
	{
        c2g.S_CommitTJArenaFightResult.data serverData = _msg.GetPacketData<c2g.S_CommitTJArenaFightResult.data>(); 


	    if (serverData.ret == core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS)
	    {
            // The window receives the whole reply, and its result was already set by
            // SendCommitSkyArenaFightResult.
            BaseWindowWrapper<ArenaResultWindow>.instance.OpenSkyArenaResultWindow(serverData);
	    }
        else
        {
            // On any error, closing the prompt returns to the city main window.
            BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("CombatError"), new EventDelegate.Callback(BaseWindowWrapper<MainWindow>.instance.ReturnCityMainWindow));
        }

        // Runs after both branches, so the finished fight's defender is never reused.
        curDefenderId = 0;
	}

	void OnGiveSkyArenaWinCountPrize(NetworkPacket _msg)
	{
        c2g.S_GiveTJAreanWinCountPrize.data serverData = _msg.GetPacketData<c2g.S_GiveTJAreanWinCountPrize.data>(); 

	    // Replaces the list rather than adding to it.
	    winCountPrize = serverData.prizeList;
	}

	void OnSkyAreneGiftList(NetworkPacket _msg)
	{
        c2g.S_TJArenaGiftList.data serverData = _msg.GetPacketData<c2g.S_TJArenaGiftList.data>(); 

	    skyArenaRwdList = serverData.giftList;
	}

	void OnUpdateSkyArenaList(NetworkPacket _msg)
	{
        c2g.S_UpdateTJArenaGift.data serverData = _msg.GetPacketData<c2g.S_UpdateTJArenaGift.data>(); 

        bool isUpdate = false;

	    // Merges by gift id. For example, with gifts 3 and 5 held, an update for 5 replaces that
	    // entry in place, while one for 7 is appended as a third entry.
	    for(int i=0; i<skyArenaRwdList.Count; i++)
	    {
            if(skyArenaRwdList[i].id == serverData.gift.id)
            {
                skyArenaRwdList[i] = serverData.gift;
                isUpdate = true;
                break;
            }

	    }

        if(!isUpdate)
            skyArenaRwdList.Add(serverData.gift);
	}

	void OnFetchSkyArenaGift(NetworkPacket _msg)
	{
	}

	void OnGiveUpTJArenaFight(NetworkPacket _msg)
	{
        c2g.S_GiveUpTJArenaFight.data serverData = _msg.GetPacketData<c2g.S_GiveUpTJArenaFight.data>();
        // On failure only the raw return code is shown, and result keeps its earlier value.
        if (serverData.ret != core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS)
            GameMessage.ShowMessage("" + serverData.ret);
        else
            result = core.ProtoEnum.TJArenaFightResult.TJARENA_FIGHT_LOSE;


	}

    /// <summary>
    /// Same lookup as GetCurDefenderTeamName, by cid over the defender list; returns an empty
    /// string if there is no match.
    /// </summary>
    public string GetDefenderName()
    {
        int length = skyArenaDefenders.Count;

        for (int i = 0; i < length; ++i)
        {
            core.TJArenaDefender.data temp = skyArenaDefenders[i];

            if (temp.cid == curDefenderId)
                return temp.name;
        }

        return string.Empty;
    }
}

/// <summary>
/// A sky arena sweep's rewards, one entry per fight: its gold and one item with its count.
/// </summary>
public class SkyArenaSweepReward
{
    public List<int> golds = new List<int>();
    public List<int> itemIds = new List<int>();
    public List<int> itemCounts = new List<int>();
}
