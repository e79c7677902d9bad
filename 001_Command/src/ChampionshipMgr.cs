/*
 * Keeps the client's championship state in step with the server. Init ties each incoming opcode-21
 * message to a handler here; the Send_ methods send the requests built by the make_ classes, and
 * the replies and server pushes fill activtyInfo, playerInfo, roomInfo and rewardIds, which the
 * query methods then read. A fight start waits, if needed, for the opponent's arena team before
 * handing off to ArenaCombatMgr. Clear removes the same handlers and replaces the state with empty
 * objects, so nothing from a previous session stays behind.
 */
using System.Collections.Generic;
using Championship;
using RenreVio;

/// <summary>
/// The championship (an eight-player knockout in rooms): the activity times and rewards, the
/// player's sign-up and room, the room's groups and events, and the rewards won but not yet
/// shown. A group fight runs as a tournament dungeon through ArenaCombatMgr.
/// </summary>
public class ChampionshipMgr : Singleton<ChampionshipMgr>
{
    /// <summary>
    /// Filled by the activity reply (S1502) and replaced by a fresh object in Clear;
    /// IsChampionshipStart and the remaining-time query read it.
    /// </summary>
    public Championship.ActivityInfo activtyInfo = new Championship.ActivityInfo();
    /// <summary>
    /// Filled by S1503, then changed piece by piece by the join, reward, quit and group-number
    /// messages.
    /// </summary>
    public PlayerChampionInfo playerInfo = new PlayerChampionInfo();
    public RoomInfo roomInfo = new RoomInfo();
    /// <summary>
    /// Reward ids from both the reward notice and the fetch reply are appended here; within this
    /// class only Clear empties the list.
    /// </summary>
    public List<int> rewardIds = new List<int>();
    public int openLevel;

    /// <summary>
    /// Set only by the activity reply, so it stays 0 until that reply has come in.
    /// </summary>
    private int signupCost;

    /// <summary>
    /// Every handler sits on opcode 21. The subcode of each request-reply pair is the same number
    /// the matching make_ class writes, so a reply lands on the handler of the same name.
    /// </summary>
    public void Init()
    {
        Singleton<ProtolHandler>.Instance.RegisterHandler(21, 2, S1502_UpdateJinBiaoSaiActivity, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(21, 3, S1503_UpdateJinBiaoSaiPlayer, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(21, 4, S1504_JinBiaoSaiRoomInfo, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(21, 5, S1505_JinBiaoSaiApplyJoin, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(21, 7, S1507_JinBiaoSaiBeginFight, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(21, 9, S1509_JinBiaoSaiNotifyGroupStatus, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(21, 17, S1511_JinBiaoSaiNotifyReward, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(21, 19, S1513_JinBiaoSaiNotifyNewRound, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(21, 20, S1514_JinBiaoSaiFetchReward, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(21, 21, S1515_JinBiaoSaiNotifyRoomEvent, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(21, 22, S1516_JinBiaoSaiQuitRoom, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(21, 24, S1518_JinBiaoSaiUpdateGroupNo, true);
    }

    /// <summary>
    /// Unregisters exactly the delegates Init added, then swaps in new, empty state objects.
    /// </summary>
    public void Clear()
    {
        Singleton<ProtolHandler>.Instance.UnregisterHandler(21, 2, S1502_UpdateJinBiaoSaiActivity);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(21, 3, S1503_UpdateJinBiaoSaiPlayer);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(21, 4, S1504_JinBiaoSaiRoomInfo);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(21, 5, S1505_JinBiaoSaiApplyJoin);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(21, 7, S1507_JinBiaoSaiBeginFight);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(21, 9, S1509_JinBiaoSaiNotifyGroupStatus);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(21, 17, S1511_JinBiaoSaiNotifyReward);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(21, 19, S1513_JinBiaoSaiNotifyNewRound);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(21, 20, S1514_JinBiaoSaiFetchReward);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(21, 21, S1515_JinBiaoSaiNotifyRoomEvent);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(21, 22, S1516_JinBiaoSaiQuitRoom);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(21, 24, S1518_JinBiaoSaiUpdateGroupNo);
        activtyInfo = new Championship.ActivityInfo();
        playerInfo = new PlayerChampionInfo();
        roomInfo = new RoomInfo();
        rewardIds.Clear();
    }

    #region 查询
    public bool IsChampionshipStart()
    {
        return activtyInfo.IsStart();
    }

    public bool IsExistReward()
    {
        // Set to true by the reward notice and back to false by a successful fetch.
        return playerInfo.rewardStatus;
    }

    public int CalcSignupCost()
    {
        return signupCost;
    }

    /// <summary>
    /// The group the player fights in now, or null outside a room.
    /// </summary>
    public GroupInfo GetCurrentGroupInfo()
    {
        // groupNo comes from S1518 and is reset to None when the player quits the room.
        return roomInfo.GetGroupInfo(playerInfo.groupNo);
    }

    /// <summary>
    /// Seconds until the room moves on to its next state.
    /// </summary>
    public int GetStatusChangedRemainTime()
    {
        // Both times come from the activity data. The value goes negative once refreshTime has
        // passed and is cut toward zero, e.g. 90.7 s ahead gives 90 and 2.5 s past gives -2.
        return (int)activtyInfo.refreshTime.Subtract(activtyInfo.ServerTime).TotalSeconds;
    }

    /// <summary>
    /// The rewards for finishing in place group _round (1: champion, 2: runner-up, 3: 3rd-4th,
    /// 5th-8th): the rank reward and the join reward of that place.
    /// </summary>
    public List<RewardStruct> GetRoundRewards(int _round, List<RewardItem> _rewards)
    {
        // An empty _rewards list gives an empty result, and a matching item's rewards are appended
        // however often they appear.
        List<RewardStruct> result = new List<RewardStruct>();
        foreach (RewardItem item in _rewards)
        {
            // An item matches on its own place or on that place shifted by the value of
            // RankReward_5_8; if that value is k, round 2 takes grades 2 and 2 + k.
            if ((int)item.grade == _round || (int)item.grade == _round + (int)JBSRewardType.RankReward_5_8)
                result.AddRange(RefReward.GetRewardList(item.rewardId));
        }
        return result;
    }
    #endregion

    #region 发送
    public void Send_C1502_UpdateJinBiaoSaiActivity()
    {
        // Each send builds a new packet; the reply, if any, comes back through a handler
        // registered in Init.
        Launch.session.Send(make_C1502_UpdateJinBiaoSaiActivity.Make());
    }

    public void Send_C1503_UpdateJinBiaoSaiPlayer()
    {
        Launch.session.Send(make_C1503_UpdateJinBiaoSaiPlayer.Make());
    }

    public void Send_C1504_JinBiaoSaiRoomInfo()
    {
        Launch.session.Send(make_C1504_JinBiaoSaiRoomInfo.Make());
    }

    public void Send_C1505_JinBiaoSaiApplyJoin()
    {
        // The outcome arrives in S1505_JinBiaoSaiApplyJoin, which sets applyStatus or shows the
        // error.
        Launch.session.Send(make_C1505_JinBiaoSaiApplyJoin.Make());
    }

    public void Send_C1507_JinBiaoSaiBeginFight()
    {
        Launch.session.Send(make_C1507_JinBiaoSaiBeginFight.Make());
    }

    public void Send_C1514_JinBiaoSaiFetchReward()
    {
        Launch.session.Send(make_C1514_JinBiaoSaiFetchReward.Make());
    }

    public void Send_C1516_JinBiaoSaiQuitRoom()
    {
        Launch.session.Send(make_C1516_JinBiaoSaiQuitRoom.Make());
    }

    public void Send_C1517_JinBiaoSaiFightDetail(int _groupNo)
    {
        // The group number is the only field carried by any of these requests.
        Launch.session.Send(make_C1517_JinBiaoSaiFightDetail.Make(_groupNo));
    }
    #endregion

    #region 接收
    void S1502_UpdateJinBiaoSaiActivity(NetworkPacket _msg)
    {
        c2g.S_UpdateJinBiaoSaiActivity.data data = _msg.GetPacketData<c2g.S_UpdateJinBiaoSaiActivity.data>();
        // openLevel and signupCost come only from this message.
        activtyInfo.SetData(data.activity);
        openLevel = data.openLevel;
        signupCost = data.signupCost;
    }

    void S1503_UpdateJinBiaoSaiPlayer(NetworkPacket _msg)
    {
        c2g.S_UpdateJinBiaoSaiPlayer.data data = _msg.GetPacketData<c2g.S_UpdateJinBiaoSaiPlayer.data>();
        playerInfo.SetData(data.player);
    }

    void S1504_JinBiaoSaiRoomInfo(NetworkPacket _msg)
    {
        c2g.S_JinBiaoSaiRoomInfo.data data = _msg.GetPacketData<c2g.S_JinBiaoSaiRoomInfo.data>();
        // A failed reply leaves the room data as it was.
        if (data.result == core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS)
            roomInfo.SetData(data.room);
    }

    void S1505_JinBiaoSaiApplyJoin(NetworkPacket _msg)
    {
        c2g.S_JinBiaoSaiApplyJoin.data data = _msg.GetPacketData<c2g.S_JinBiaoSaiApplyJoin.data>();
        // On failure the message text shown is the name of the result value.
        if (data.result == core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS)
            playerInfo.applyStatus = true;
        else
            GameMessage.ShowMessage(data.result.ToString());
    }

    /// <summary>
    /// The fight is against the other player of the current group, with his arena team; it
    /// starts once that team is known.
    /// </summary>
    void S1507_JinBiaoSaiBeginFight(NetworkPacket _msg)
    {
        c2g.S_JinBiaoSaiBeginFight.data data = _msg.GetPacketData<c2g.S_JinBiaoSaiBeginFight.data>();
        // The room data must already hold the player's group; without it, or on a failed result,
        // the fight does not start.
        GroupInfo group = GetCurrentGroupInfo();
        if (data.result != core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS || group == null)
            return;
        // GetDefenderCid picks out the other player, whose arena team is looked up in
        // OtherPlayerMgr's cache.
        long defenderCid = group.GetDefenderCid();
        CardTeamData otherTeam = Singleton<OtherPlayerMgr>.Instance.GetCardTeamData(defenderCid, TeamType.Arena);
        // When the team is not cached, it is queried and this same handler runs again with the
        // same packet once GetPlayerInfoCall fires, by which time the team is expected to be
        // present.
        if (otherTeam == null)
        {
            Singleton<OtherPlayerMgr>.Instance.Send_QueryOtherPlayerInfo(defenderCid, TeamType.Arena);
            EventDelegate.Add(Singleton<OtherPlayerMgr>.Instance.GetPlayerInfoCall, () => { S1507_JinBiaoSaiBeginFight(_msg); }, true);
            return;
        }
        ArenaFightInfo otherInfo = Singleton<OtherPlayerMgr>.Instance.GetArenaInfo(defenderCid);
        // Without a room entry for the player's id, the player's own arena info from ArenaMgr is
        // used in its place.
        ArenaInfo selfInfo = roomInfo.GetArenaInfo(Singleton<PlayerInforMgr>.Instance.playerInfo.id);
        Singleton<ArenaCombatMgr>.Instance.RecordArenaOpponent(data.fightId, selfInfo ?? Singleton<ArenaMgr>.Instance.playerArenaInfo,
            Singleton<CardTeamMgr>.Instance.arenaTeam, Singleton<GuildDonateMgr>.Instance.GetPVPAdditionSkillID(),
            otherInfo, otherTeam, otherInfo.pvpBuilding);
        Singleton<ArenaCombatMgr>.Instance.IntoTournamentDungeon();
    }

    void S1509_JinBiaoSaiNotifyGroupStatus(NetworkPacket _msg)
    {
        c2g.S_JinBiaoSaiNotifyGroupStatus.data data = _msg.GetPacketData<c2g.S_JinBiaoSaiNotifyGroupStatus.data>();
        // A group number the room does not know is ignored.
        GroupInfo group = roomInfo.GetGroupInfo((JBSGroupNo)data.groupNo);
        if (group != null)
            group.status = (JBSGroupStatus)data.newStatus;
    }

    void S1511_JinBiaoSaiNotifyReward(NetworkPacket _msg)
    {
        c2g.S_JinBiaoSaiNotifyReward.data data = _msg.GetPacketData<c2g.S_JinBiaoSaiNotifyReward.data>();
        // Marks that rewards wait to be fetched; the ids are kept for display.
        playerInfo.rewardStatus = true;
        rewardIds.AddRange(data.rewardIds);
    }

    void S1513_JinBiaoSaiNotifyNewRound(NetworkPacket _msg)
    {
        // A new round only triggers a fresh room request, whose reply is applied in S1504.
        Send_C1504_JinBiaoSaiRoomInfo();
    }

    void S1514_JinBiaoSaiFetchReward(NetworkPacket _msg)
    {
        c2g.S_JinBiaoSaiFetchReward.data data = _msg.GetPacketData<c2g.S_JinBiaoSaiFetchReward.data>();
        if (data.result != core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS)
            return;
        // Only a successful fetch clears the pending flag; its ids are added to the same list the
        // notice fills.
        playerInfo.rewardStatus = false;
        rewardIds.AddRange(data.rewardIds);
    }

    void S1515_JinBiaoSaiNotifyRoomEvent(NetworkPacket _msg)
    {
        c2g.S_JinBiaoSaiNotifyRoomEvent.data data = _msg.GetPacketData<c2g.S_JinBiaoSaiNotifyRoomEvent.data>();
        // Events are only appended, in arrival order; this class never removes them.
        roomInfo.eventList.Add(new RoomEvent(data.roomEvent));
    }

    void S1516_JinBiaoSaiQuitRoom(NetworkPacket _msg)
    {
        // The reply's content is not read: the room is reset and the player's room and group are
        // cleared, so GetCurrentGroupInfo finds no group afterwards.
        roomInfo.SetData(null);
        playerInfo.roomNo = 0;
        playerInfo.groupNo = JBSGroupNo.None;
    }

    void S1518_JinBiaoSaiUpdateGroupNo(NetworkPacket _msg)
    {
        c2g.S_JinBiaoSaiUpdateGroupNo.data data = _msg.GetPacketData<c2g.S_JinBiaoSaiUpdateGroupNo.data>();
        // The server moves the player between groups with this message.
        playerInfo.groupNo = (JBSGroupNo)data.groupNo;
    }
    #endregion
}
