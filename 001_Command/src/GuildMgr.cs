/*
 * Keeps the client's copy of guild state and exchanges it with the server. GuildMgr.Init registers
 * a packet handler on the ProtolHandler singleton for each sub id under main id 16. Each handler
 * decodes its packet and then either rebuilds or patches the shared collections: the join and rank
 * lists, the member and request dictionaries keyed by character id, and the log list. The Send_
 * methods build request packets and send them through Launch.session. Replies to create, leave,
 * dissolve and removal of the local player call Send_RequireGuildInfo, whose reply runs
 * GuildProtoCallBack through GetInfoCallback; the small classes at the end turn each server record
 * into a display object.
 */
using c2g;
using core;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reached as Singleton&lt;GuildMgr&gt;.Instance, and some handlers below read their own fields
/// back through that instance. Init must run before guild packets arrive, or they find no handler
/// here.
/// </summary>
public class GuildMgr : Singleton<GuildMgr>
{
    /// <summary>
    /// Guilds offered for joining. OnGetJoinList replaces the whole list, and OnRequireJoinGuild
    /// later sets hasRequest on matching rows in place.
    /// </summary>
    public List<GuildJoinInfo> guildList = new List<GuildJoinInfo>();
    /// <summary>
    /// Rebuilt by OnQueryGuildRankList and kept in ascending rank order by GuildInfo.Sort.
    /// </summary>
    public List<GuildInfo> guildRankList = new List<GuildInfo>();
    /// <summary>
    /// Result of the last search by name. It is null before any search and after a reply whose
    /// success flag is false.
    /// </summary>
    public GuildJoinInfo queryGuildInfo = null;
    /// <summary>
    /// The player's own guild. SetData overwrites this same object instead of replacing it, and
    /// GuildProtoCallBack treats sid 0 as having no guild.
    /// </summary>
    public GuildInfo guildInfo = new GuildInfo();
    /// <summary>
    /// Points at the local player's entry inside memberList, so both references share one object.
    /// After OnGetMemberList clears the dictionary, it keeps the old object until the player's
    /// record arrives again.
    /// </summary>
    public GuildMemberInfo memberInfo = new GuildMemberInfo();
    /// <summary>
    /// Keyed by character id (cid), so a second record for the same cid updates the first instead
    /// of adding a duplicate.
    /// </summary>
    public Dictionary<int, GuildMemberInfo> memberList = new Dictionary<int, GuildMemberInfo>();
    /// <summary>
    /// Appended in arrival order; GuildLogInfo.Sort can reorder it newest first.
    /// </summary>
    public List<GuildLogInfo> logList = new List<GuildLogInfo>();
    /// <summary>
    /// Pending join requests keyed by the applicant's cid.
    /// </summary>
    public Dictionary<int, GuildRequestInfo> requestList = new Dictionary<int, GuildRequestInfo>();
    /// <summary>
    /// Static table from job enum to table id, filled by Init from reference data. If two entries
    /// share a GuildJob, the later one wins.
    /// </summary>
    public static Dictionary<GuildJob, int> jobListId = new Dictionary<GuildJob, int>();

    /// <summary>
    /// Delegates run by OnGetGuildInfo after the guild data is stored. Send_RequireGuildInfo adds
    /// GuildProtoCallBack here before each request.
    /// </summary>
    public List<EventDelegate> GetInfoCallback = new List<EventDelegate>();
    /// <summary>
    /// Join cooldown copied from each guild info reply.
    /// </summary>
    public int surplusTime	;
    
    /// <summary>
    /// Scans every member on each read, so the cost grows with the member count. ElderCount and
    /// MemberCount work the same way, and members whose job is none of the three are counted by
    /// none of them.
    /// </summary>
    public int PresidentCount
    {
        get
        {
            int cnt = 0;

            foreach (GuildMemberInfo info in memberList.Values)
            {
                if (info.jobInfo.GuildJob == GuildJob.President)
                {
                    cnt++;
                }
            }

            return cnt;
        }
    }

    public int ElderCount
    {
        get
        {
            int cnt = 0;

            foreach (GuildMemberInfo info in memberList.Values)
            {
                if (info.jobInfo.GuildJob == GuildJob.Elder)
                {
                    cnt++;
                }
            }

            return cnt;
        }
    }

    public int MemberCount
    {
        get
        {
            int cnt = 0;

            foreach (GuildMemberInfo info in memberList.Values)
            {
                if (info.jobInfo.GuildJob == GuildJob.Member)
                {
                    cnt++;
                }
            }

            return cnt;
        }
    }

    /// <summary>
    /// Every handler is registered with a final flag of true except the rank-list handler at sub id
    /// 59, which passes false.
    /// </summary>
    public void Init()
    {
        ProtolHandler handle = Singleton<ProtolHandler>.Instance;
        // Each pair is main id 16 plus the sub id of the server reply; Clear must use the same
        // pairs to undo these registrations.
        handle.RegisterHandler(16, 1,
            new ProtolHandler.NetMessageHandler(OnGetJoinList), true);
        handle.RegisterHandler(16, 2,
            new ProtolHandler.NetMessageHandler(OnGetGuildShortInfo), true);
        handle.RegisterHandler(16, 17,
            new ProtolHandler.NetMessageHandler(OnCreateGuild), true);
        handle.RegisterHandler(16, 18,
            new ProtolHandler.NetMessageHandler(OnRequireJoinGuild), true);
        handle.RegisterHandler(16, 19,
            new ProtolHandler.NetMessageHandler(OnGetGuildInfo), true);
        handle.RegisterHandler(16, 20,
            new ProtolHandler.NetMessageHandler(OnAddGuildLog), true);
        handle.RegisterHandler(16, 21,
            new ProtolHandler.NetMessageHandler(OnRefreshMember), true);
        handle.RegisterHandler(16, 22,
            new ProtolHandler.NetMessageHandler(OnGetRequestInfo), true);
        handle.RegisterHandler(16, 58,
            new ProtolHandler.NetMessageHandler(OnDelRequest), true);
        handle.RegisterHandler(16, 23,
            new ProtolHandler.NetMessageHandler(OnDelMember), true);
        handle.RegisterHandler(16, 24,
            new ProtolHandler.NetMessageHandler(OnGetMemberList), true);
        handle.RegisterHandler(16, 25,
            new ProtolHandler.NetMessageHandler(OnGetLogList), true);
        handle.RegisterHandler(16, 33,
            new ProtolHandler.NetMessageHandler(OnAcceptRequest), true);
        handle.RegisterHandler(16, 34,
            new ProtolHandler.NetMessageHandler(OnChangeMenberJob), true);
        handle.RegisterHandler(16, 35,
            new ProtolHandler.NetMessageHandler(OnLeaveGuild), true);
        handle.RegisterHandler(16, 36,
            new ProtolHandler.NetMessageHandler(OnDissoveGuild), true);
        handle.RegisterHandler(16, 37,
            new ProtolHandler.NetMessageHandler(OnGuildLvUp), true);
        handle.RegisterHandler(16, 38,
            new ProtolHandler.NetMessageHandler(OnChangeGuildDesc), true);
        handle.RegisterHandler(16, 39,
            new ProtolHandler.NetMessageHandler(OnChangeGuildIcon), true);
        handle.RegisterHandler(16, 40,
            new ProtolHandler.NetMessageHandler(OnWorshipPlayer), true);
        handle.RegisterHandler(16, 41,
            new ProtolHandler.NetMessageHandler(OnGetWorshipInfo), true);
        handle.RegisterHandler(16, 48,
            new ProtolHandler.NetMessageHandler(OnReceiveWorship), true);
        handle.RegisterHandler(16, 59,
            new ProtolHandler.NetMessageHandler(OnQueryGuildRankList), false);

        // Builds jobListId from the reference job table, so that table must be loaded before Init
        // runs.
        foreach (RefGuildJobInfo item in Singleton<RefDataMgr>.Instance.guildJobInfo.Values)
        {
            jobListId[item.GuildJob] = item.GuildJobID;
        }
    }

    /// <summary>
    /// Each unregister builds a fresh delegate, which .NET compares equal to the registered one
    /// when the method and target match. The cached guild data is left as it is.
    /// </summary>
    public void Clear()
    {
        ProtolHandler handle = Singleton<ProtolHandler>.Instance;
        handle.UnregisterHandler(16, 1,
            new ProtolHandler.NetMessageHandler(OnGetJoinList));
        handle.UnregisterHandler(16, 2,
            new ProtolHandler.NetMessageHandler(OnGetGuildShortInfo));
        handle.UnregisterHandler(16, 17,
            new ProtolHandler.NetMessageHandler(OnCreateGuild));
        handle.UnregisterHandler(16, 18,
            new ProtolHandler.NetMessageHandler(OnRequireJoinGuild));
        handle.UnregisterHandler(16, 19,
            new ProtolHandler.NetMessageHandler(OnGetGuildInfo));
        handle.UnregisterHandler(16, 20,
            new ProtolHandler.NetMessageHandler(OnAddGuildLog));
        handle.UnregisterHandler(16, 21,
            new ProtolHandler.NetMessageHandler(OnRefreshMember));
        handle.UnregisterHandler(16, 22,
            new ProtolHandler.NetMessageHandler(OnGetRequestInfo));
        handle.UnregisterHandler(16, 58,
            new ProtolHandler.NetMessageHandler(OnDelRequest));
        handle.UnregisterHandler(16, 23,
            new ProtolHandler.NetMessageHandler(OnDelMember));
        handle.UnregisterHandler(16, 24,
            new ProtolHandler.NetMessageHandler(OnGetMemberList));
        handle.UnregisterHandler(16, 25,
            new ProtolHandler.NetMessageHandler(OnGetLogList));
        handle.UnregisterHandler(16, 33,
            new ProtolHandler.NetMessageHandler(OnAcceptRequest));
        handle.UnregisterHandler(16, 34,
            new ProtolHandler.NetMessageHandler(OnChangeMenberJob));
        handle.UnregisterHandler(16, 35,
            new ProtolHandler.NetMessageHandler(OnLeaveGuild));
        handle.UnregisterHandler(16, 36,
            new ProtolHandler.NetMessageHandler(OnDissoveGuild));
        handle.UnregisterHandler(16, 37,
            new ProtolHandler.NetMessageHandler(OnGuildLvUp));
        handle.UnregisterHandler(16, 38,
            new ProtolHandler.NetMessageHandler(OnChangeGuildDesc));
        handle.UnregisterHandler(16, 39,
            new ProtolHandler.NetMessageHandler(OnChangeGuildIcon));
        handle.UnregisterHandler(16, 40,
            new ProtolHandler.NetMessageHandler(OnWorshipPlayer));
        handle.UnregisterHandler(16, 41,
            new ProtolHandler.NetMessageHandler(OnGetWorshipInfo));
        handle.UnregisterHandler(16, 48,
            new ProtolHandler.NetMessageHandler(OnReceiveWorship));
        handle.UnregisterHandler(16, 59,
            new ProtolHandler.NetMessageHandler(OnQueryGuildRankList));
    }

    /// <summary>
    /// Upserts one member. An existing object is updated in place, so memberInfo and other holders
    /// of it see the change; a new cid gets a new object added first.
    /// </summary>
    void RefreshMemberInfo(core.GuildMemberInfo.data _data)
    {
        GuildMemberInfo info = null;

        if (!memberList.TryGetValue(_data.cid, out info))
        {
            info = new GuildMemberInfo();
            memberList.Add(_data.cid, info);
        }

        info.SetData(_data);

        // When the record is the local player's own, memberInfo is re-pointed at it, which keeps
        // GetPlayerGuildMemberInfo and memberInfo in agreement.
        if (_data.cid == Singleton<PlayerInforMgr>.Instance.playerInfo.id)
        {
            memberInfo = info;
        }
    }

    /// <summary>
    /// Always appends a new entry; nothing checks for a log that has already been added.
    /// </summary>
    void AddGuildLog(core.GuildLogInfo.data _data)
    {
        GuildLogInfo info = new GuildLogInfo();
        info.SetData(_data);

        logList.Add(info);
    }

    /// <summary>
    /// _icon must be a valid position or key in GeneralDefine's GuildIconList, since it is used
    /// directly as the indexer.
    /// </summary>
    public static void SetGuildIcon(UISprite _sprite, int _icon)
    {
        RefIcon.SetSprite(_sprite, Singleton<GeneralDefine>.Instance.GuildIconList[_icon]);
    }

    /// <summary>
    /// Looks up the player's id, cast to int, in memberList. Returns null if the member list has
    /// not arrived or the player is not in it.
    /// </summary>
    public GuildMemberInfo GetPlayerGuildMemberInfo()
    {
        GuildMemberInfo info = null;

        if (memberList.TryGetValue((int)Singleton<PlayerInforMgr>.Instance.playerInfo.id, out info))
        {
            return info;
        }

        return null;
    }

    /// <summary>
    /// Falls back to 0 when the player has no member record, so callers cannot tell "no record"
    /// from "nothing left".
    /// </summary>
    public int GetPlayerGuildDonateValue()
    {
        GuildMemberInfo info = GetPlayerGuildMemberInfo();

        if (info != null)
        {
            return info.leftDonate;
        }

        return 0;
    }

    /// <summary>
    /// Replaces the join list wholesale. A reply with three entries leaves exactly three
    /// GuildJoinInfo objects, whatever was there before.
    /// </summary>
    void OnGetJoinList(RenreVio.NetworkPacket _msg)
    {
        c2g.S_QueryAllGuildShortInfo.data data = _msg.GetPacketData<c2g.S_QueryAllGuildShortInfo.data>();
        guildList.Clear();

        for (int i = 0; i < data.infos.Count; i++)
        {
            GuildJoinInfo info = new GuildJoinInfo();

            info.SetData(data.infos[i]);
            guildList.Add(info);
        }
    }

    /// <summary>
    /// A failed search clears queryGuildInfo, so a stale result from an earlier search is not
    /// shown.
    /// </summary>
    void OnGetGuildShortInfo(RenreVio.NetworkPacket _msg)
    {
        c2g.S_QueryGuildShortInfo.data data = _msg.GetPacketData<c2g.S_QueryGuildShortInfo.data>();

        if (data.success)
        {
            queryGuildInfo = new GuildJoinInfo();

            queryGuildInfo.SetData(data.info);
        }
        else
        {
            queryGuildInfo = null;
        }
    }

    /// <summary>
    /// Only reason 0 triggers a guild info refresh, which then runs GuildProtoCallBack for the new
    /// guild; any other reason leaves state untouched.
    /// </summary>
    void OnCreateGuild(RenreVio.NetworkPacket _msg)
    {
        c2g.S_CreateGuild.data data = _msg.GetPacketData<c2g.S_CreateGuild.data>();

        if (data.reason == 0)
        {
            Send_RequireGuildInfo();
        }
    }

    /// <summary>
    /// Only GuildJoinResult.Success changes state. It marks the search result and every guildList
    /// row with the same guild id, so both views show the pending request; other results do
    /// nothing.
    /// </summary>
    void OnRequireJoinGuild(RenreVio.NetworkPacket _msg)
    {
        c2g.S_RequestJoinGuild.data data = _msg.GetPacketData<c2g.S_RequestJoinGuild.data>();

        switch (data.result)
        {
            case core.ProtoEnum.GuildJoinResult.Success:
                {

                    if (queryGuildInfo != null && queryGuildInfo.sid == data.guildID)
                    {
                        queryGuildInfo.hasRequest = true;
                    }

                    for (int i = 0; i < guildList.Count; i++)
                    {
                        if (guildList[i].sid == data.guildID)
                        {
                            guildList[i].hasRequest = true;
                        }
                    }

                    break;
                }
            default:
                {
                    break;
                }
        }
    }

    /// <summary>
    /// Stores the cooldown and guild data before running GetInfoCallback, so GuildProtoCallBack
    /// sees the new sid. Swapping these steps would make it act on the previous guild.
    /// </summary>
    void OnGetGuildInfo(RenreVio.NetworkPacket _msg)
    {
        c2g.S_QueryGuildInfo.data data = _msg.GetPacketData<c2g.S_QueryGuildInfo.data>();
        surplusTime = data.joinGuildCoolDown;
        
        guildInfo.SetData(data.guildInfo);
        
        EventDelegate.Execute(GetInfoCallback);
    }

    /// <summary>
    /// With a guild (sid not 0) it asks the dungeon, mercenary and donate managers for fresh data.
    /// Without one it empties their cached lists, so data from a guild the player has left is not
    /// shown.
    /// </summary>
    public void GuildProtoCallBack()
    {
        if (guildInfo.sid != 0)
        {
            Singleton<GuildDungeonMgr>.Instance.Send_QueryGuildDungeonList();
            Singleton<GuildMercenaryMgr>.Instance.Send_QueryGuildMercenaryList();
            Singleton<GuildDonateMgr>.Instance.Send_QueryBuldingInfo();
            Singleton<GuildDonateMgr>.Instance.Send_QueryDonateTimes();
        }
        else
        {
            Singleton<GuildDungeonMgr>.Instance.dungeonList.Clear();
            Singleton<GuildDungeonMgr>.Instance.dungeonLevelList.Clear();
            Singleton<GuildMercenaryMgr>.Instance.selfMercenaryList.Clear();
            Singleton<GuildMercenaryMgr>.Instance.mercenaryList.Clear();
            Singleton<GuildDonateMgr>.Instance.buildingList.Clear();
            Singleton<GuildDonateMgr>.Instance.donateTimesList.Clear();
        }
    }

    void OnAddGuildLog(RenreVio.NetworkPacket _msg)
    {
        c2g.S_AddGuildLog.data data = _msg.GetPacketData<c2g.S_AddGuildLog.data>();

        AddGuildLog(data.log);
    }

    /// <summary>
    /// Upserts the member, then posts the new member count and the current level's MaxMemberAmount
    /// to the UI.
    /// </summary>
    void OnRefreshMember(RenreVio.NetworkPacket _msg)
    {
        c2g.S_RefreshMemberInfo.data data = _msg.GetPacketData<c2g.S_RefreshMemberInfo.data>();

        RefreshMemberInfo(data.member);

        WinMsg.SendMsg(WinMsgType.UpdateGuildMemberCount, new object[] { Singleton<GuildMgr>.Instance.memberList.Count, Singleton<GuildMgr>.Instance.guildInfo.guildLevel.MaxMemberAmount });
    }

    /// <summary>
    /// Rebuilds requests from scratch. When the reply holds two requests with the same cid, the
    /// first is kept and the later one is skipped.
    /// </summary>
    void OnGetRequestInfo(RenreVio.NetworkPacket _msg)
    {
        c2g.S_QueryRequestInfo.data data = _msg.GetPacketData<c2g.S_QueryRequestInfo.data>();

        requestList.Clear();

        for (int i = 0; i < data.requests.Count; i++)
        {
            if (!requestList.ContainsKey(data.requests[i].cid))
            {
                GuildRequestInfo info = new GuildRequestInfo();

                info.SetData(data.requests[i]);

                requestList.Add(data.requests[i].cid, info);
            }
        }
    }

    /// <summary>
    /// Removing a cid that is not present does nothing.
    /// </summary>
    void OnDelRequest(RenreVio.NetworkPacket _msg)
    {
        c2g.S_DelJoinRequest.data data = _msg.GetPacketData<c2g.S_DelJoinRequest.data>();

        requestList.Remove(data.cid);
    }

    /// <summary>
    /// If the removed cid is the local player, guild info is requested again so the UI and the
    /// other managers update; the count message is posted either way.
    /// </summary>
    void OnDelMember(RenreVio.NetworkPacket _msg)
    {
        c2g.S_DelMember.data data = _msg.GetPacketData<c2g.S_DelMember.data>();

        memberList.Remove(data.cid);

        if (data.cid == Singleton<PlayerInforMgr>.Instance.playerInfo.id)
        {
            Send_RequireGuildInfo();
        }

        WinMsg.SendMsg(WinMsgType.UpdateGuildMemberCount, new object[] { Singleton<GuildMgr>.Instance.memberList.Count, Singleton<GuildMgr>.Instance.guildInfo.guildLevel.MaxMemberAmount });
    }

    /// <summary>
    /// Clears and refills members through RefreshMemberInfo, which also resets memberInfo when the
    /// player's own record is among them.
    /// </summary>
    void OnGetMemberList(RenreVio.NetworkPacket _msg)
    {
        c2g.S_QueryGuildMemberList.data data = _msg.GetPacketData<c2g.S_QueryGuildMemberList.data>();

        memberList.Clear();

        for (int i = 0; i < data.members.Count; i++)
        {
            RefreshMemberInfo(data.members[i]);
        }
    }

    /// <summary>
    /// Clears and refills the log in the order the server sent it.
    /// </summary>
    void OnGetLogList(RenreVio.NetworkPacket _msg)
    {
        c2g.S_QueryGuildLogList.data data = _msg.GetPacketData<c2g.S_QueryGuildLogList.data>();

        logList.Clear();

        for (int i = 0; i < data.logs.Count; i++)
        {
            AddGuildLog(data.logs[i]);
        }
    }

    void OnAcceptRequest(RenreVio.NetworkPacket _msg)
    {

    }

    void OnChangeMenberJob(RenreVio.NetworkPacket _msg)
    {

    }

    /// <summary>
    /// Only a successful leave refreshes guild info; after that, GuildProtoCallBack clears the
    /// other managers' data if the reply's sid is 0.
    /// </summary>
    void OnLeaveGuild(RenreVio.NetworkPacket _msg)
    {
        c2g.S_LeaveGuild.data data = _msg.GetPacketData<c2g.S_LeaveGuild.data>();

        if (data.success)
        {
            Send_RequireGuildInfo();
        }
    }

    /// <summary>
    /// Same flow as leaving: success triggers a guild info refresh and the follow-up callback.
    /// </summary>
    void OnDissoveGuild(RenreVio.NetworkPacket _msg)
    {
        c2g.S_DissoveGuild.data data = _msg.GetPacketData<c2g.S_DissoveGuild.data>();

        if (data.success)
        {
            Send_RequireGuildInfo();
        }
    }

    void OnGuildLvUp(RenreVio.NetworkPacket _msg)
    {

    }

    void OnChangeGuildDesc(RenreVio.NetworkPacket _msg)
    {

    }

    void OnChangeGuildIcon(RenreVio.NetworkPacket _msg)
    {

    }

    void OnWorshipPlayer(RenreVio.NetworkPacket _msg)
    {

    }

    void OnGetWorshipInfo(RenreVio.NetworkPacket _msg)
    {

    }

    void OnReceiveWorship(RenreVio.NetworkPacket _msg)
    {

    }
        
    /// <summary>
    /// Rebuilds the rank list and sorts it by ascending rank. List.Sort is not stable, so guilds
    /// with equal ranks may come out in any order.
    /// </summary>
    void OnQueryGuildRankList(RenreVio.NetworkPacket _msg)
    {
        c2g.S_QueryGuildRankList.data data = _msg.GetPacketData<c2g.S_QueryGuildRankList.data>();

        guildRankList.Clear();

        for (int i = 0, cnt = data.guilds.Count; i < cnt; i++)
        {
            GuildInfo info = new GuildInfo();

            info.SetData(data.guilds[i]);
            guildRankList.Add(info);
        }

        guildRankList.Sort(GuildInfo.Sort);
    }

    /// <summary>
    /// Each Send_ method below only builds and sends a request; state changes wait for the matching
    /// reply handler.
    /// </summary>
    public void Send_RequireJoinList()
    {
        Launch.session.Send(make_C1001_QueryAllGuildShortInfo.Make());
    }

    public void Send_RequireGuildByName(string _name)
    {
        Launch.session.Send(make_C1002_QueryGuildShortInfo.Make(_name));
    }

    public void Send_CreateGuild(string _name, int _icon)
    {
        Launch.session.Send(make_C1011_CreateGuild.Make(_name, _icon));
    }

    public void Send_RequireJoinGuild(int _sid)
    {
        Launch.session.Send(make_C1012_RequestJoinGuild.Make(_sid));
    }

    /// <summary>
    /// The callback is added as one-shot before the send, so it is in place when the reply runs
    /// GetInfoCallback and is removed after it runs once.
    /// </summary>
    public void Send_RequireGuildInfo()
    {
        EventDelegate.Add(GetInfoCallback, GuildProtoCallBack, true);

        Launch.session.Send(make_C1013_QueryGuildInfo.Make());
    }

    public void Send_ReuireRequestInfo()
    {
        Launch.session.Send(make_C1016_QueryRequestInfo.Make());
    }

    public void Send_ReuireMemberList()
    {
        Launch.session.Send(make_C1018_QueryGuildMemberList.Make());
    }

    public void Send_ReuireLogList()
    {
        Launch.session.Send(make_C1019_QueryGuildLogList.Make());
    }

    public void Send_AcceptRequest(int _playerId, bool _pass)
    {
        Launch.session.Send(make_C1021_AcceptRequest.Make(_playerId, _pass));
    }

    public void Send_ChangeJob(int _playerId, int _targetJob)
    {
        Launch.session.Send(make_C1022_ChgMemberJob.Make(_playerId, _targetJob));
    }

    public void Send_LeaveGuild()
    {
        Launch.session.Send(make_C1023_LeaveGuild.Make());
    }

    public void Send_DissoveGuild()
    {
        Launch.session.Send(make_C1024_DissoveGuild.Make());
    }

    public void Send_UpgradeGuild()
    {
        Launch.session.Send(make_C1025_GuildLvUp.Make());
    }

    public void Send_ChangeGuildDesc(string _content)
    {
        Launch.session.Send(make_C1026_ChgGuildDesc.Make(_content));
    }

    public void Send_ChangeGuildIcon(int _icon)
    {
        Launch.session.Send(make_C1027_ChgGuildIcon.Make(_icon));
    }

    public void Send_WorshipPlayer(int _cid, int _type)
    {
        Launch.session.Send(make_C1028_GuildWorship.Make(_cid, _type));
    }

    public void Send_RequireWorshipReward()
    {
        Launch.session.Send(make_C1029_GuildWorshipRewardInfo.Make());
    }

    public void Send_ReceiveWorshipReward()
    {
        Launch.session.Send(make_C1030_ReceiveGuildWorshipReward.Make());
    }

    public void Send_QueryGuildRankList()
    {
        Launch.session.Send(make_C103B_QueryGuildRankList.Make());
    }
}

/// <summary>
/// Display form of a joinable guild. The level is resolved from the table, and an empty description
/// becomes a localized placeholder.
/// </summary>
public class GuildJoinInfo
{
    public int sid = 0;
    public RefGuildLevel guildLevel = null;
    public string name = null;
    public string desc = null;
    public int icon = 0;
    public int memberCnt = 0;
    public bool hasRequest = false;
    public int rank = 0;
    public string masterName = null;

    /// <summary>
    /// Overwrites every field from the record, including hasRequest, so a fresh join list drops any
    /// local marks set by OnRequireJoinGuild.
    /// </summary>
    public void SetData(core.GuildJoinInfo.data _data)
    {
        sid = _data.sid;
        guildLevel = RefGuildLevel.GetGuildLevelInfo(_data.lv);
        name = _data.name;

        if (string.IsNullOrEmpty(_data.desc))
            desc = GameMessage.GetLang("$Win_GuildInfo_IfnoTip");
        else
            desc = _data.desc;

        icon = _data.icon;
        memberCnt = _data.memberCnt;
        hasRequest = _data.hasRequest;
        rank = _data.rank;
        masterName = _data.masterName;
    }
}

/// <summary>
/// Display form of a full guild, also used for rank list rows. Its fields start at empty values so
/// that readers work before the first reply.
/// </summary>
public class GuildInfo
{
    public int sid = 0;
    public RefGuildLevel guildLevel = new RefGuildLevel();
    public string name = string.Empty;
    public string desc = string.Empty;
    public int icon = 0;
    public int donate = 0;
    public long createTime = 0;
    public int rank = 0;
    public string masterName = string.Empty;
    public int memberCnt = 0;
    public int historyDonate = 0;

    public void SetData(core.GuildInfo.data _data)
    {
        sid = _data.sid;

        // A level of 0 leaves guildLevel as it was, which at first is the default RefGuildLevel.
        // OnRefreshMember reads MaxMemberAmount from that object.
        if (_data.lv != 0)
        {
            guildLevel = RefGuildLevel.GetGuildLevelInfo(_data.lv);
        }
        
        name = _data.name;

        if (string.IsNullOrEmpty(_data.desc))
            desc = GameMessage.GetLang("$Win_GuildInfo_IfnoTip");
        else
            desc = _data.desc;
        
        icon = _data.icon;
        donate = _data.donate;
        createTime = _data.createTime;
        rank = _data.rank;
        masterName = _data.masterName;
        memberCnt = _data.memberCnt;
        historyDonate = _data.historiDonate;
    }

    /// <summary>
    /// Orders by ascending rank, so rank 1 comes before rank 3.
    /// </summary>
    public static int Sort(GuildInfo c1, GuildInfo c2)
    {
        return c1.rank.CompareTo(c2.rank);
    }
}

/// <summary>
/// Display form of one guild member. jobInfo comes from the job table through the record's job
/// value and is what the role counters in GuildMgr read.
/// </summary>
public class GuildMemberInfo
{
    public int cid = 0;
    public string name = string.Empty;
    public RefGuildJobInfo jobInfo = new RefGuildJobInfo();
    public int lv = 0;
    public int icon = 0;
    public int buyPowerTimes = 0;
    public int lastOnlineTime = 0;
    public int leftDonate = 0;
    public int recentDonate = 0;

    public void SetData(core.GuildMemberInfo.data _data)
    {
        cid = _data.cid;
        lv = _data.lv;
        jobInfo = RefGuildJobInfo.GetGuildJobInfo(_data.job);
        name = _data.name;
        icon = _data.icon;
        buyPowerTimes = _data.buyPowerTimes;
        lastOnlineTime = _data.lastOnlineTime;
        leftDonate = _data.leftDonate;
        recentDonate = _data.recentDonate;
    }
}

/// <summary>
/// Display form of one log entry; time is the server value in seconds.
/// </summary>
public class GuildLogInfo
{
    public int time = 0;
    public DateTime dateTime = DateTime.Now;
    public string log = string.Empty;

    /// <summary>
    /// Newest first.
    /// </summary>
    public static int Sort(GuildLogInfo _a, GuildLogInfo _b)
    {
        // Compares the arguments in reverse, so an entry with time 200 sorts before one with time
        // 100.
        return _b.time.CompareTo(_a.time);
    }

    public void SetData(core.GuildLogInfo.data _data)
    {
        time = _data.time;

        // Seconds are turned into milliseconds for FromUTC. The cast to long comes before the
        // multiply because 2,147,484 seconds times 1000 would overflow int.
        dateTime = TimeUtil.FromUTC(((long)_data.time) * 1000L);

        // Each known log type picks a message key and passes all three parameters whether or not
        // the message uses them. Unknown types get a fixed literal text instead.
        switch (_data.type)
        {
            case core.ProtoEnum.GuildLogType.Down3:
                {
                    log = GameMessage.GetSystemMessage("ChengeToMemberLog", _data.param1, _data.param2, _data.param3);
                    break;
                }
            case core.ProtoEnum.GuildLogType.EditDes:
                {
                    log = GameMessage.GetSystemMessage("ChangeGuildDescLog", _data.param1, _data.param2, _data.param3);
                    break;
                }
            case core.ProtoEnum.GuildLogType.EditIcon:
                {
                    log = GameMessage.GetSystemMessage("ChangeGuildIconLog", _data.param1, _data.param2, _data.param3);
                    break;
                }
            case core.ProtoEnum.GuildLogType.Fire:
                {
                    log = GameMessage.GetSystemMessage("FireMemberLog", _data.param1, _data.param2, _data.param3);
                    break;
                }
            case core.ProtoEnum.GuildLogType.Job1Change:
                {
                    log = GameMessage.GetSystemMessage("ResetPresidentLog", _data.param1, _data.param2, _data.param3);
                    break;
                }
            case core.ProtoEnum.GuildLogType.PermmitJoin:
                {
                    log = GameMessage.GetSystemMessage("ApplyJoinGuildLog", _data.param1, _data.param2, _data.param3);
                    break;
                }
            case core.ProtoEnum.GuildLogType.UpGrade1:
                {
                    log = GameMessage.GetSystemMessage("ChengeToPresidentLog", _data.param1, _data.param2, _data.param3);
                    break;
                }
            case core.ProtoEnum.GuildLogType.UpGrade2:
                {
                    log = GameMessage.GetSystemMessage("ChengeToElderLog", _data.param1, _data.param2, _data.param3);
                    break;
                }
            case core.ProtoEnum.GuildLogType.ExitGuild:
                {
                    log = GameMessage.GetSystemMessage("ExitGuildLog", _data.param1, _data.param2, _data.param3);
                    break;
                }
            default:
                {
                    log = "空白日志";
                    break;
                }
        }
    }
}

/// <summary>
/// Display form of one pending join request, keyed in requestList by cid.
/// </summary>
public class GuildRequestInfo
{
    public int cid = 0;
    public string name = string.Empty;
    public int icon = 0;
    public int lv = 0;

    public void SetData(core.GuildRequestInfo.data _data)
    {
        cid = _data.cid;
        icon = _data.icon;
        lv = _data.lv;
        name = _data.name;
    }
}
