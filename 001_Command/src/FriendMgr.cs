/*
 * Keeps the client's copies of the friend, request, blacklist and recommended lists plus the day's
 * stamina gift counters, all filled from server packets under opcode 2. Init has to run before any
 * reply arrives, since it registers one handler per subcode; Clear unregisters the same fourteen,
 * empties the lists and zeroes the counters. Full-list replies replace a list with a new copy,
 * while single-entry packets go through Find, Remove and AddOrUpdate, which key every entry by
 * name. The Send_ methods only send and change no list themselves; Send_ReceiveActivity also
 * records the name that OnReceiveFriendGift needs later.
 */
using System.Collections.Generic;
using RenreVio;

/// <summary>
/// The friend lists (friends, requests, blacklist, recommended players) and today's stamina gift
/// counters. The lists are loaded at login and kept current by the server's add/delete/update
/// pushes; the windows read them from here.
/// </summary>
public class FriendMgr : Singleton<FriendMgr>
{
    /// <summary>
    /// Full replies copy the server's list as sent; entries that come through AddOrUpdate stay one
    /// per name.
    /// </summary>
    public List<core.FriendInfo.data> friendList = new List<core.FriendInfo.data>();
    public List<core.FriendInfo.data> friendReqList = new List<core.FriendInfo.data>();
    public List<core.FriendInfo.data> blackList = new List<core.FriendInfo.data>();
    public List<core.FriendInfo.data> recommendedFriendList = new List<core.FriendInfo.data>();

    /// <summary>
    /// Raised locally by each successful claim and reset from the server by the full friend list
    /// reply.
    /// </summary>
    public int todayActivity;   // 今日已领取的体力
    /// <summary>
    /// Never incremented locally: OnFriendList and OnUpdateFriendSendGiftInfo both copy the
    /// server's count.
    /// </summary>
    public int todayTotalSend;  // 今日已赠送的次数

    /// <summary>
    /// Name of the friend whose single gift claim is in flight; a second claim sent before the
    /// first reply overwrites it.
    /// </summary>
    private string receivingName = string.Empty;

    public void Init()
    {
        // Subcodes 80 to 86 answer this class's list requests, 96 to 102 change one entry of a
        // list, and 103 to 105 answer the gift requests.
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 80, OnFriendList, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 82, OnFriendRequestList, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 84, OnRequestAddFriend, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 86, OnRecommendedFriends, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 96, OnAddFriendInfo, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 97, OnDelFriendInfo, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 98, OnUpdateFriendInfo, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 99, OnAddBlackFriendInfo, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 100, OnDelBlackFriendInfo, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 101, OnAddFriendRequstInfo, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 102, OnDelFriendRequestInfo, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 103, OnUpdateFriendSendGiftInfo, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 104, OnReceiveFriendGift, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 105, OnReceiveAllFriendGift, true);
    }

    public void Clear()
    {
        // Handlers are removed with the same delegates used in Init, so both subcode lists have to
        // stay in step.
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 80, OnFriendList);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 82, OnFriendRequestList);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 84, OnRequestAddFriend);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 86, OnRecommendedFriends);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 96, OnAddFriendInfo);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 97, OnDelFriendInfo);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 98, OnUpdateFriendInfo);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 99, OnAddBlackFriendInfo);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 100, OnDelBlackFriendInfo);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 101, OnAddFriendRequstInfo);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 102, OnDelFriendRequestInfo);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 103, OnUpdateFriendSendGiftInfo);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 104, OnReceiveFriendGift);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 105, OnReceiveAllFriendGift);
        friendList.Clear();
        friendReqList.Clear();
        blackList.Clear();
        recommendedFriendList.Clear();
        todayActivity = 0;
        todayTotalSend = 0;
    }

    #region 查询
    /// <summary>
    /// Names are compared with ==, an ordinal case-sensitive match, so "Bob" and "bob" are
    /// different players.
    /// </summary>
    public bool IsFriend(string _name)
    {
        return Find(friendList, _name) >= 0;
    }

    public bool InBlack(string _name)
    {
        return Find(blackList, _name) >= 0;
    }

    /// <summary>
    /// True while at least one friend can still be sent stamina today.
    /// </summary>
    public bool HasCanSend()
    {
        foreach (core.FriendInfo.data info in friendList)
        {
            if (info.sendEnable)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Returns the index of the first entry with that name, or -1 when none matches; every lookup,
    /// removal and update below goes through it.
    /// </summary>
    private static int Find(List<core.FriendInfo.data> _list, string _name)
    {
        return _list.FindIndex(info => info.name == _name);
    }

    private static void Remove(List<core.FriendInfo.data> _list, string _name)
    {
        int index = Find(_list, _name);
        if (index >= 0)
            _list.RemoveAt(index);
    }

    /// <summary>
    /// Replaces a present entry at its own position, else appends, so a repeated add does not
    /// duplicate a name.
    /// </summary>
    private static void AddOrUpdate(List<core.FriendInfo.data> _list, core.FriendInfo.data _info)
    {
        int index = Find(_list, _info.name);
        if (index >= 0)
            _list[index] = _info;
        else
            _list.Add(_info);
    }
    #endregion

    #region 发送
    public void Send_FriendList()
    {
        Launch.session.Send(make_C0250_FriendList.Make());
    }

    public void Send_FriendRequestList()
    {
        Launch.session.Send(make_C0252_FriendRequestList.Make());
    }

    public void Send_DelFriendRequest(string _name)
    {
        Launch.session.Send(make_C0253_DelFriendRequest.Make(_name));
    }

    public void Send_RequestAddFriend(string _name)
    {
        Launch.session.Send(make_C0254_RequestAddFriend.Make(_name));
    }

    /// <summary>
    /// _response 0 accepts the request; any other value refuses it.
    /// </summary>
    public void Send_ResponseAddFriend(string _name, int _response)
    {
        Launch.session.Send(make_C0255_ResponseAddFriend.Make(_name, _response));
    }

    public void Send_RequireRecommendedList()
    {
        Launch.session.Send(make_C0256_RecommendedFriends.Make());
    }

    public void Send_DelFriend(string _name)
    {
        Launch.session.Send(make_C0257_DelFriend.Make(_name));
    }

    public void Send_AddToBlacklist(string _name)
    {
        Launch.session.Send(make_C0258_AddToBlacklist.Make(_name));
    }

    public void SendDelFromBlacklist(string _name)
    {
        Launch.session.Send(make_C0259_DelFromBlacklist.Make(_name));
    }

    /// <summary>
    /// The reply on subcode 103 marks those friends as no longer sendable.
    /// </summary>
    public void Send_GiveFriendshipTo(List<string> _names)
    {
        Launch.session.Send(make_C0267_GiveFriendshipTo.Make(_names));
    }

    public void Send_ReceiveActivity(string _name)
    {
        // Stored before sending so the name is ready when the reply is handled.
        receivingName = _name;
        Launch.session.Send(make_C0268_ReceiveFriendGift.Make(_name));
    }

    /// <summary>
    /// Sends no names; on success OnReceiveAllFriendGift clears recvEnable on every friend.
    /// </summary>
    public void Sned_ReceiveAllActivity()
    {
        Launch.session.Send(make_C0269_ReceiveAllFriendGift.Make());
    }
    #endregion

    #region 接收
    void OnFriendList(NetworkPacket _msg)
    {
        c2g.S_FriendList.data data = _msg.GetPacketData<c2g.S_FriendList.data>();
        // New lists are built from the reply so later edits go to lists this class owns; both
        // counters are reset from the same reply.
        friendList = new List<core.FriendInfo.data>(data.friends);
        blackList = new List<core.FriendInfo.data>(data.blacks);
        todayActivity = data.todayActivity;
        todayTotalSend = data.todayTotalSend;
    }

    void OnFriendRequestList(NetworkPacket _msg)
    {
        c2g.S_FriendRequestList.data data = _msg.GetPacketData<c2g.S_FriendRequestList.data>();
        friendReqList = new List<core.FriendInfo.data>(data.requests);
    }

    void OnRequestAddFriend(NetworkPacket _msg)
    {
        c2g.S_RequestAddFriend.data data = _msg.GetPacketData<c2g.S_RequestAddFriend.data>();
        // The name leaves the recommended list whatever the reply says, and an unknown name is
        // ignored.
        Remove(recommendedFriendList, data.name);
    }

    void OnRecommendedFriends(NetworkPacket _msg)
    {
        c2g.S_RecommendedFriends.data data = _msg.GetPacketData<c2g.S_RecommendedFriends.data>();
        recommendedFriendList = new List<core.FriendInfo.data>(data.friends);
    }

    void OnAddFriendInfo(NetworkPacket _msg)
    {
        c2g.S_AddFriendInfo.data data = _msg.GetPacketData<c2g.S_AddFriendInfo.data>();
        // Adds and updates are handled alike, so an add for a name already present just replaces
        // its entry.
        AddOrUpdate(friendList, data.info);
    }

    void OnDelFriendInfo(NetworkPacket _msg)
    {
        c2g.S_DelFriendInfo.data data = _msg.GetPacketData<c2g.S_DelFriendInfo.data>();
        // A name not in the list is ignored.
        Remove(friendList, data.name);
    }

    void OnUpdateFriendInfo(NetworkPacket _msg)
    {
        c2g.S_UpdateFriendInfo.data data = _msg.GetPacketData<c2g.S_UpdateFriendInfo.data>();
        AddOrUpdate(friendList, data.info);
    }

    void OnAddBlackFriendInfo(NetworkPacket _msg)
    {
        c2g.S_AddBlackFriendInfo.data data = _msg.GetPacketData<c2g.S_AddBlackFriendInfo.data>();
        AddOrUpdate(blackList, data.info);
    }

    void OnDelBlackFriendInfo(NetworkPacket _msg)
    {
        c2g.S_DelBlackFriendInfo.data data = _msg.GetPacketData<c2g.S_DelBlackFriendInfo.data>();
        Remove(blackList, data.name);
    }

    void OnAddFriendRequstInfo(NetworkPacket _msg)
    {
        c2g.S_AddFriendRequstInfo.data data = _msg.GetPacketData<c2g.S_AddFriendRequstInfo.data>();
        AddOrUpdate(friendReqList, data.info);
    }

    void OnDelFriendRequestInfo(NetworkPacket _msg)
    {
        c2g.S_DelFriendRequestInfo.data data = _msg.GetPacketData<c2g.S_DelFriendRequestInfo.data>();
        Remove(friendReqList, data.name);
    }

    /// <summary>
    /// The reply to a gift: the friends sent to can take no more today.
    /// </summary>
    void OnUpdateFriendSendGiftInfo(NetworkPacket _msg)
    {
        c2g.S_UpdateFriendSendGiftInfo.data data = _msg.GetPacketData<c2g.S_UpdateFriendSendGiftInfo.data>();
        // Example: if the server reports 5 gifts sent today, the counter becomes 5 whatever it
        // held before.
        todayTotalSend = data.todayTotalSend;
        foreach (string name in data.names)
        {
            int index = Find(friendList, name);
            // Names not found in friendList are skipped.
            if (index >= 0)
                friendList[index].sendEnable = false;
        }
        // Sent after the flags are cleared, so anything reading friendList on this message sees
        // the new state.
        WinMsg.SendMsg(WinMsgType.UpdateFriendGive);
    }

    void OnReceiveFriendGift(NetworkPacket _msg)
    {
        c2g.S_ReceiveFriendGift.data data = _msg.GetPacketData<c2g.S_ReceiveFriendGift.data>();
        if (data.success)
        {
            // Each single claim adds the configured DailyFriendSendActivityAmount factor rather
            // than an amount from the reply; with a factor of 5 and todayActivity at 10, it
            // becomes 15.
            todayActivity += RefFactor.GetRefFactor("DailyFriendSendActivityAmount").Value;
            int index = Find(friendList, receivingName);
            if (index >= 0)
                friendList[index].recvEnable = false;
        }
        // Cleared whether or not the claim succeeded, so a later reply cannot act on a stale name.
        receivingName = string.Empty;
    }

    void OnReceiveAllFriendGift(NetworkPacket _msg)
    {
        c2g.S_ReceiveAllFriendGift.data data = _msg.GetPacketData<c2g.S_ReceiveAllFriendGift.data>();
        if (data.success)
        {
            // The total comes from the reply and is added as given; recvEnable is then cleared on
            // every friend, including those who had nothing to claim.
            todayActivity += data.receiveActivity;
            foreach (core.FriendInfo.data info in friendList)
                info.recvEnable = false;
        }
    }
    #endregion
}
