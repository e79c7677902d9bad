/*
 * Drives the friends window, which has four tabs: friend list, incoming requests, recommended
 * friends to add, and black list. Each tab's content is owned by a proxy object, and RefreshWnd
 * hides all four proxies and shows only the one for uiTabType. Network handlers on channel 2 and
 * window messages are registered in OnPreOpen and removed in OnPreClose. While the window is open
 * they forward each server update to the matching proxy or refresh the request marker. Energy-gift
 * results play a tween on a shared label that shows how much energy was gained.
 */
using System.Collections.Generic;
using c2g;
using RenreVio;
using UnityEngine;
using core;

public class FriendsWindow : BaseWindowWrapper<FriendsWindow> 
{
    /// <summary>
    /// RefreshWnd and SetViewTge have no case for None or Max, so with either value every proxy
    /// stays hidden and no toggle is set.
    /// </summary>
    public enum TabType
    {
        None,
        Friend,
        FriendReq,
        AddFriend,
        Black,
        Max,
    }

    /// <summary>
    /// Each proxy is bound to one content subtree in OnInitUIControlLogic, and the packet handlers
    /// below call into it even when its tab is not visible.
    /// </summary>
    private FriendListProxy friendListProxy = new FriendListProxy();
    private FriendReqListProxy friendReqListProxy = new FriendReqListProxy();
    private AddFriendListProxy addFriendListRroxy = new AddFriendListProxy();
    private BlackListProxy blackListProxy = new BlackListProxy();

    #region 控件

    private UIToggle tgeFriendsList;
    private UIToggle tgeFriendsRequest;
    private UIToggle tgeAddFriends;
    private UIToggle tgeBlackList;
    private UIButton btnInviteCode;
    private UILabelEx lblReqNum;
    private UISprite sptFlag;
    private UIButton getAllGiftButton;
    private UIButton oneKeySendButton;
    private UILabel addEnergeLabel;
    #endregion

    private TabType uiTabType;
    /// <summary>
    /// The setter refreshes only when the value changes, so clicking the tab that is already
    /// selected does not rebuild it.
    /// </summary>
    public TabType UITabTyee
    {
        set
        {
            if(uiTabType != value)
            {
                uiTabType = value;
                RefreshWnd();
            }
        }
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();

        InitMsg();

        // Switches the shared resource bar to its friend mode whenever this window is about to
        // open.
        BaseWindowWrapper<PlayerResourceBarWindow>.instance.SwitchWindow(ToggleWindow.Friend);
    }

    protected override void OnOpen()
    {
        base.OnOpen();

        // OpenWindow writes uiTabType straight to the field and skips the setter, so the toggle
        // and the visible proxy are synced to it here.
        SetViewTge(uiTabType);
        RefreshWnd();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    protected override void OnPreClose()
    {
        // Handlers are removed before the base close runs. This pairs with InitMsg in OnPreOpen,
        // so each open and close cycle adds and removes every handler once.
        ClearMsg();
        base.OnPreClose();
    }

    #region 消息相关
    public void InitMsg()
    {
        // All handlers use channel 2 with a separate message id. Each pair must match one
        // UnregisterHandler call in ClearMsg.
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 80, OnFriendList, false);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 82, OnFriendRequestList, false);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 84, OnRequestAddFriend, false);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 86, OnRefreshRecommendedFriends, false);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 96, OnAddFriendInfo, false);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 97, OnDelFriendInfo, false);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 98, OnUpdateFriendInfo, false);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 99, OnAddBlackFriendInfo, false);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 100, OnDelBlackFriendInfo, false);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 101, OnAddFriendRequstInfo, false);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 102, OnDelFriendRequestInfo, false);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 103, OnS_UpdateFriendSendGiftInfo, false);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 104, OnReceiveFriendGift, false);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 105, OnReceiveAllFriendGift, false);

        WinMsg.RegisterMsg(WinMsgType.UpdateFriendGive, OnUpdateFriendGive);
        WinMsg.RegisterMsg(WinMsgType.UpdateSendToFriend, OnUpdateSendToFriend);
        // Hooks the global return button for as long as the window is open.
        EventDelegate.Add(Launch.OnClickReturn, OnReturn);
    }

    public void ClearMsg()
    {
        // Mirrors InitMsg with the same ids and delegates. A pair missing here would keep the
        // handler after the window closes.
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 80, OnFriendList);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 82, OnFriendRequestList);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 84, OnRequestAddFriend);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 86, OnRefreshRecommendedFriends);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 96, OnAddFriendInfo);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 97, OnDelFriendInfo);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 98, OnUpdateFriendInfo);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 99, OnAddBlackFriendInfo);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 100, OnDelBlackFriendInfo);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 101, OnAddFriendRequstInfo);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 102, OnDelFriendRequestInfo);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 103, OnS_UpdateFriendSendGiftInfo);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 104, OnReceiveFriendGift);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 105, OnReceiveAllFriendGift);

        WinMsg.UnregisterMsg(WinMsgType.UpdateFriendGive, OnUpdateFriendGive);
        WinMsg.UnregisterMsg(WinMsgType.UpdateSendToFriend, OnUpdateSendToFriend);
        EventDelegate.Remove(Launch.OnClickReturn, OnReturn);
    }

    #endregion

    #region 初始化控件
    protected override void OnInitUIControlLogic()
    {
        tgeAddFriends = uiPrefab.GetChildControl<UIToggle>("Content_Friends/Tge_AddFriends");
        tgeBlackList = uiPrefab.GetChildControl<UIToggle>("Content_Friends/Tge_BlackList");
        tgeFriendsList = uiPrefab.GetChildControl<UIToggle>("Content_Friends/Tge_FriendsList");
        tgeFriendsRequest = uiPrefab.GetChildControl<UIToggle>("Content_Friends/Tge_FriendsRequest");

        // The tab objects carry both a UIToggle and a UIButton. Clicks go through the buttons,
        // which set UITabTyee. The order in the array is Friend, FriendReq, AddFriend, Black.
        UIButton[] aUIButtons = new[]{uiPrefab.GetChildControl<UIButton>("Content_Friends/Tge_FriendsList"),
            uiPrefab.GetChildControl<UIButton>("Content_Friends/Tge_FriendsRequest"), 
            uiPrefab.GetChildControl<UIButton>("Content_Friends/Tge_AddFriends"), 
            uiPrefab.GetChildControl<UIButton>("Content_Friends/Tge_BlackList")};

        EventDelegate.Add(aUIButtons[0].onClick, () =>
        {
            UITabTyee = TabType.Friend;
        });

        EventDelegate.Add(aUIButtons[1].onClick, () =>
        {
            UITabTyee = TabType.FriendReq;
        });

        EventDelegate.Add(aUIButtons[2].onClick, () =>
        {
            UITabTyee = TabType.AddFriend;
        });

        EventDelegate.Add(aUIButtons[3].onClick, () =>
        {
            UITabTyee = TabType.Black;
        });

        btnInviteCode = uiPrefab.GetChildControl<UIButton>("Content_Friends/Tge_InviteCode");
        lblReqNum = uiPrefab.GetChildControl<UILabelEx>("Content_Friends/Tge_FriendsRequest/Lbl_RequestNum");
        sptFlag = uiPrefab.GetChildControl<UISprite>("Content_Friends/Tge_FriendsList/Spt_Flag");
        addEnergeLabel = uiPrefab.GetChildControl<UILabel>("Content_Friends/Content_FriendsList/Spt_Enargy/Lbl_AddEffect");
        // The energy gain label stays hidden until a gift result turns it on.
        NGUITools.SetActive(addEnergeLabel.gameObject, false);
        getAllGiftButton = uiPrefab.GetChildControl<UIButton>("Content_Friends/Content_FriendsList/Btn_ReceiveAll");
        oneKeySendButton = uiPrefab.GetChildControl<UIButton>("Content_Friends/Content_FriendsList/Btn_OneKeySend");

        EventDelegate.Set(btnInviteCode.onClick, OnInviteCodeClick);
        EventDelegate.Set(getAllGiftButton.onClick, () =>
        {
            Singleton<FriendMgr>.Instance.Sned_ReceiveAllActivity();
        });

        EventDelegate.Set(oneKeySendButton.onClick, () =>
        {
            friendListProxy.RefreshSendToFriend();
        });

        friendListProxy.OnInitUI(uiPrefab.GetChildControl<Transform>("Content_Friends/Content_FriendsList").gameObject, this);
        friendReqListProxy.OnInitUI(uiPrefab.GetChildControl<Transform>("Content_Friends/Content_FriendsRequest").gameObject, this);
        addFriendListRroxy.OnInitUI(uiPrefab.GetChildControl<Transform>("Content_Friends/Content_AddFriends").gameObject, this);
        blackListProxy.OnInitUI(uiPrefab.GetChildControl<Transform>("Content_Friends/Content_BlackList").gameObject, this);

        // Each proxy's rewardPanel is read only after that proxy's OnInitUI call above.
        subUIPanels.Add(friendListProxy.rewardPanel);
        subUIPanels.Add(friendReqListProxy.rewardPanel);
        subUIPanels.Add(addFriendListRroxy.rewardPanel);
        subUIPanels.Add(blackListProxy.rewardPanel);

    }
    #endregion

    #region 外部接口
    /// <summary>
    /// Only stores the tab. The tab is applied in OnOpen once WindowManager opens this window
    /// together with the resource bar.
    /// </summary>
    public void OpenWindow(TabType _type)
    {
        uiTabType = _type;
        WindowManager.Instance.OpenAndRecordAllOpen<FriendsWindow>(instance, BaseWindowWrapper<PlayerResourceBarWindow>.instance);
    }

    #endregion

    #region private

    private void RefreshWnd()
    {
        // Hides all proxies first, so at most one is shown. For example, Black shows only
        // blackListProxy. The friend flag and request marker are then refreshed whatever the tab
        // is.
        HideAll();
        switch (uiTabType)
        {
            case TabType.Friend:
                friendListProxy.Show(true);
                break;
            case TabType.FriendReq:
                friendReqListProxy.Show(true);
                break;
            case TabType.AddFriend:
                addFriendListRroxy.Show(true);
                break;
            case TabType.Black:
                blackListProxy.Show(true);
                break;
        }

        RefreshFriendGive();
        RefreshReqNum();
    }

    private void HideAll()
    {
        friendListProxy.Hide();
        addFriendListRroxy.Hide();
        friendReqListProxy.Hide();
        blackListProxy.Hide();
    }

    /// <summary>
    /// Turns on only the toggle for the given tab. The toggle group is expected to clear the
    /// others.
    /// </summary>
    private void SetViewTge(TabType _uiTabType)
    {
        switch (_uiTabType)
        {
            case TabType.Friend:
                tgeFriendsList.value = true;
                break;
            case TabType.FriendReq:
                tgeFriendsRequest.value = true;
                break;
            case TabType.AddFriend:
                tgeAddFriends.value = true;
                break;
            case TabType.Black:
                tgeBlackList.value = true;
                break;
        }
    }

    void OnInviteCodeClick()
    {
        // The invite code button only shows the "notopen" message.
        GameMessage.ShowMessage("notopen");
    }

    #region 刷新相关
    private void RefreshReqNum()
    {
        // The marker is shown only when FriendMgr holds at least one request, and its text is set
        // empty. For example, 3 requests show the label with no number, and 0 requests hide it.
        var reqNum = Singleton<FriendMgr>.Instance.friendReqList.Count;
        lblReqNum.gameObject.SetActive(reqNum != 0);
        lblReqNum.text = string.Empty;
    }
    #endregion

    #region 消息处理

    void OnFriendList(NetworkPacket _packet)
    {
        // A full friend list packet refreshes both the friend and black lists.
        friendListProxy.Refresh();
        blackListProxy.Refresh();
    }

    void OnAddFriendInfo(NetworkPacket _packet)
    {
        // A new friend only updates the request marker here.
        var msg = _packet.GetPacketData<c2g.S_AddFriendInfo.data>();
        RefreshReqNum();
    }

    void OnDelFriendInfo(NetworkPacket _packet)
    {
        var msg = _packet.GetPacketData<c2g.S_DelFriendInfo.data>();
        friendListProxy.DelFriendInfo(msg.name);
    }

    void OnUpdateFriendInfo(NetworkPacket _packet)
    {
        var msg = _packet.GetPacketData<c2g.S_UpdateFriendInfo.data>();
        friendListProxy.UpdateFriendInfo(msg.info);
    }

    void OnAddBlackFriendInfo(NetworkPacket _packet)
    {
        var msg = _packet.GetPacketData<c2g.S_AddBlackFriendInfo.data>();
        blackListProxy.AddBlack(msg.info);
    }

    void OnDelBlackFriendInfo(NetworkPacket _packet)
    {
        var msg = _packet.GetPacketData<c2g.S_DelBlackFriendInfo.data>();
        blackListProxy.DelBlack(msg.name);
    }

    void OnFriendRequestList(NetworkPacket _packet)
    {
        RefreshReqNum();
    }

    void OnRequestAddFriend(NetworkPacket _packet)
    {
        var msg = _packet.GetPacketData<c2g.S_RequestAddFriend.data>();
        // After a request is sent, that name is removed from the recommended list.
        addFriendListRroxy.DelRecommended(msg.name);
    }

    void OnAddFriendRequstInfo(NetworkPacket _packet)
    {
        var msg = _packet.GetPacketData<c2g.S_AddFriendRequstInfo.data>();
        // The marker is read from FriendMgr before the proxy receives the new entry.
        RefreshReqNum();
        friendReqListProxy.AddReqInfo(msg.info);
    }

    void OnDelFriendRequestInfo(NetworkPacket _packet)
    {
        var msg = _packet.GetPacketData<c2g.S_DelFriendRequestInfo.data>();
        RefreshReqNum();
        friendReqListProxy.DelReqInfo(msg.name);
    }

    void OnRefreshRecommendedFriends(NetworkPacket _packet)
    {
        addFriendListRroxy.Refresh();
    }

    void OnS_UpdateFriendSendGiftInfo(NetworkPacket _msg)
    {
        // Gift send info only updates the give count shown on the friend list.
        friendListProxy.RefreshGivePhysicalNum();
    }

    void OnUpdateFriendGive(object[] _obj)
    {
        RefreshFriendGive();
    }

    void OnUpdateSendToFriend(object[] _obj)
    {
        friendListProxy.RefreshOneKeySend();
    }

    void OnReceiveFriendGift(NetworkPacket _msg)
    {
        c2g.S_ReceiveFriendGift.data result = _msg.GetPacketData<c2g.S_ReceiveFriendGift.data>();
        // Only a successful result shows the label. It shows the configured
        // DailyFriendSendActivityAmount. Every tweener on the label is reset and played forward,
        // so repeated gifts restart the effect. Failure changes nothing.
        if (result.success)
        {
            NGUITools.SetActive(addEnergeLabel.gameObject, true);
            addEnergeLabel.text = string.Format("{0}", RefFactor.GetRefFactor("DailyFriendSendActivityAmount").Value);
            UITweener[] btns = addEnergeLabel.GetComponents<UITweener>();
            foreach (UITweener b in btns)
            {
                b.ResetToBeginning();
                b.PlayForward();
            }
            friendListProxy.RefreshReceiveAll();
        }
    }

    void OnReceiveAllFriendGift(NetworkPacket _msg)
    {
        c2g.S_ReceiveAllFriendGift.data result = _msg.GetPacketData<c2g.S_ReceiveAllFriendGift.data>();
        // Same effect as a single gift, but the amount shown is the receiveActivity total sent by
        // the server.
        if (result.success)
        {
            NGUITools.SetActive(addEnergeLabel.gameObject, true);
            addEnergeLabel.text = string.Format("{0}", result.receiveActivity);
            UITweener[] btns = addEnergeLabel.GetComponents<UITweener>();
            foreach (UITweener b in btns)
            {
                b.ResetToBeginning();
                b.PlayForward();
            }
            friendListProxy.RefreshReceiveAll();
        }
    }

    #endregion


    #region 刷新
    void RefreshFriendGive()
    {
        // The flag sprite is enabled only when FriendMgr reports a friend who can be sent a gift.
        // It is updated on UpdateFriendGive and on every RefreshWnd.
        sptFlag.enabled = Singleton<FriendMgr>.Instance.HasCanSend();
    }
    #endregion

    #endregion
}
