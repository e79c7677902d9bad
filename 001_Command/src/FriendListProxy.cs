/*
 * Drives the friend-list tab. It builds one row per entry in FriendMgr's friendList from a
 * template row, keyed by friend name, and keeps the header widgets (friend count, receive-all and
 * one-key-send buttons, daily activity counter) in step with that list. OnInitUI must run first
 * because it binds every widget and handler used later. Refresh rebuilds the whole list while
 * reusing existing rows, and AddFriendInfo, DelFriendInfo and UpdateFriendInfo patch single rows
 * by name. The shared inEdit flag decides whether rows show their delete controls.
 */
using System.Collections.Generic;
using core;
using UnityEngine;

/// <summary>
/// 好友列表Controller
/// </summary>
public class FriendListProxy : SubWindow
{
    /// <summary>
    /// Template row that AddFriendInfo clones under the table, activating each copy.
    /// </summary>
    private GameObject friendInfoTemp;                      //好友列表的好友条

    private UILabelEx lblNoFriendTip;                       //未发现的好友提示信息
    private UILabelEx lblFriendsNum;                        //好友数量上限显示
    private UIButton btnEdit;                               //编辑好友列表

    private UILabelEx lblGivePhysicalNum;                   //赠送体力显示
    private UISprite sptGivePhysicalNum;                    //赠送体力tip显示
    private UIEventTrigger btnGivePhysicalTip;              //赠送体力tip按钮

    /// <summary>
    /// Edit mode flag. OnEdit toggles it, each Refresh resets it to false, and UpdateFriendInfo
    /// passes it to updated rows so they match the current mode.
    /// </summary>
    private bool inEdit;                                    //是否在编辑状态

    /// <summary>
    /// Enabled only while at least one friend has recvEnable set. Refresh and RefreshReceiveAll
    /// recompute it.
    /// </summary>
    private UIButton getAllGiftButton;						
    /// <summary>
    /// Enabled only while at least one friend has sendEnable set. RefreshOneKeySend recomputes it.
    /// </summary>
    private UIButton oneKeySendButton;
    /// <summary>
    /// 好友条信息对象
    /// </summary>
    private Dictionary<string, FriendInfoProxy> friendInfoProxyList = new Dictionary<string, FriendInfoProxy>();

    public override void OnInitUI(GameObject _parent, BaseWindow _window)
    {
        base.OnInitUI(_parent, _window);

        getAllGiftButton = _parent.GetChildControl<UIButton>("Btn_ReceiveAll");
        oneKeySendButton = _parent.GetChildControl<UIButton>("Btn_OneKeySend");
        friendInfoTemp = _parent.GetChildControl<Transform>("UIElsSv_FriendsList/Panel/FriendInfoTemp").gameObject;

        lblNoFriendTip = _parent.GetChildControl<UILabelEx>("Lbl_NoFriendTip");
        lblFriendsNum = _parent.GetChildControl<UILabelEx>("Lbl_FriendsNum");
        btnEdit = _parent.GetChildControl<UIButton>("Btn_Edit");

        lblGivePhysicalNum = _parent.GetChildControl<UILabelEx>("Spt_Enargy/Lbl_Num");
        sptGivePhysicalNum = _parent.GetChildControl<UISprite>("Spt_Enargy/Spt_bg");
        // Adds a UIEventTrigger to the sprite if it lacks one, so press and release on it can
        // drive the activity tooltip.
        btnGivePhysicalTip = sptGivePhysicalNum.AddMissingComponent<UIEventTrigger>();
        rewardTable = _parent.GetChildControl<UITable>("UIElsSv_FriendsList/Panel/UIGrid");
        // NGUI's alphabetic sorting orders the rows by their GameObject names.
        rewardTable.sorting = UITable.Sorting.Alphabetic;
        rewardScroll = _parent.GetChildControl<UIScrollView>("UIElsSv_FriendsList/Panel");
        rewardPanel = this.parent.GetChildControl<UIPanel>("UIElsSv_FriendsList/Panel");
        EventDelegate.Set(btnEdit.onClick, OnEdit);
        EventDelegate.Set(btnGivePhysicalTip.onPress, ShowGivePhysicalTip);
        EventDelegate.Set(btnGivePhysicalTip.onRelease, CloseGivePhysicalTip);
    }
    /// <summary>
    /// 刷新好友列表
    /// </summary>
    public override void Refresh()
    {
        // Leaving edit mode here matches the rows below, which are all set with SetData(info,
        // false).
        inEdit = false;

        Dictionary<string, FriendInfoProxy>.ValueCollection friendInfos = friendInfoProxyList.Values;
        // Existing rows are copied out before the map is cleared so they can be refilled in list
        // order rather than recreated. Example: with 5 rows and 3 friends, rows 0-2 get new data
        // and rows 3-4 are destroyed; with 3 rows and 5 friends, two new rows are cloned.
        List<FriendInfoProxy> friendInfoProxys = new List<FriendInfoProxy>(friendInfos);
        friendInfoProxyList.Clear();

        int index = 0;
        int count = friendInfoProxys.Count;
        getAllGiftButton.isEnabled = false;
        // Dictionary.Add throws on a repeated key, so friend names must be unique within
        // friendList.
        foreach (core.FriendInfo.data info in Singleton<FriendMgr>.Instance.friendList)
        {
            if (info.recvEnable)
            {
                getAllGiftButton.isEnabled = true;
            }
            if (count > index)
            {
                FriendInfoProxy proxy = friendInfoProxys[index];
                proxy.SetData(info, false);
                friendInfoProxyList.Add(info.name, proxy);
            }
            else
            {
                AddFriendInfo(info);
            }

            index++;
        }

        // Destroys surplus rows from the previous build that received no friend data.
        for (int i = index; i < count; i++)
        {
            FriendInfoProxy proxy = friendInfoProxys[i];
            proxy.parent.Destroy();
        }

        // Asks the table to lay the rows out again after additions and removals.
        rewardTable.repositionNow = true;

        int num = Singleton<FriendMgr>.Instance.friendList.Count;
        lblNoFriendTip.SetActive(num == 0);

        RefreshFriendNum();
        RefreshGivePhysicalNum();
        RefreshOneKeySend();

        rewardScroll.UpdateScrollbars(true);
    }
    /// <summary>
    /// 刷新好友数量
    /// </summary>
    private void RefreshFriendNum()
    {
        // Shows the friend count over a fixed 50. For example, 12 friends gives "12/50".
        lblFriendsNum.text = Singleton<FriendMgr>.Instance.friendList.Count + "/" + 50;
    }

    public void RefreshReceiveAll()
    {
        getAllGiftButton.isEnabled = false;
        foreach (core.FriendInfo.data info in Singleton<FriendMgr>.Instance.friendList)
        {
            if (info.recvEnable)
            {
                getAllGiftButton.isEnabled = true;
            }
        }
    }

    public void RefreshOneKeySend()
    {
        // Starts disabled and turns on at the first friend with sendEnable. An empty list leaves
        // it disabled.
        oneKeySendButton.isEnabled = false;
        foreach (core.FriendInfo.data info in Singleton<FriendMgr>.Instance.friendList)
        {
            if (info.sendEnable)
            {
                oneKeySendButton.isEnabled = true;
            }
        }
    }

    /// <summary>
    /// Collects every friend with sendEnable and sends them all in one request. If there is at
    /// least one such friend while todayTotalSend has already reached the VIP
    /// DailyGiveGiftTimesLimit, it shows a message and returns without sending.
    /// VersionMgr.openVipView picks which message appears. With no such friend, an empty list is
    /// sent.
    /// </summary>
    public void RefreshSendToFriend()
    {
        List<string> frinedName = new List<string>();
        foreach (core.FriendInfo.data info in Singleton<FriendMgr>.Instance.friendList)
        {
            if (info.sendEnable)
            {
                frinedName.Add(info.name);
                if (Singleton<FriendMgr>.Instance.todayTotalSend >= Singleton<PlayerInforMgr>.Instance.GetVipInfo().DailyGiveGiftTimesLimit)
                {
                    if (Singleton<VersionMgr>.Instance.openVipView)
                    {
                        GameMessage.ShowMessage("GiveFriendFull");
                    }
                    else
                    {
                        GameMessage.ShowMessage("GiveFriendFull1");
                    }
                    return;
                }
            }
        }
        Singleton<FriendMgr>.Instance.Send_GiveFriendshipTo(frinedName);
    }

    /// <summary>
    /// 刷新赠送体力数量
    /// </summary>
    public void RefreshGivePhysicalNum()
    {
        var curActivity = Singleton<FriendMgr>.Instance.todayActivity;
        var limitActivity = Singleton<PlayerInforMgr>.Instance.GetVipInfo().DailyReceiveActivityLimit;
        // For example, 20 received today against a limit of 60 shows "20/60".
        lblGivePhysicalNum.text = curActivity + "/" + limitActivity;
    }
    /// <summary>
    /// 添加新的好友条
    /// </summary>
    /// <param name="info">好友数据</param>
    public void AddFriendInfo(core.FriendInfo.data info)
    {
        // NGUI's AddChild clones the template under the table, and the copy is then activated
        // explicitly.
        GameObject go = NGUITools.AddChild(this.rewardTable.gameObject, friendInfoTemp);
        FriendInfoProxy proxy = new FriendInfoProxy();
        proxy.InitGroup(go);
        proxy.parent.SetActive(true);
        proxy.SetData(info, false);
        rewardTable.repositionNow = true;
        // Uses the friend name as the key, the same key that DelFriendInfo and UpdateFriendInfo
        // look up.
        friendInfoProxyList.Add(info.name, proxy);
    }
    /// <summary>
    /// 删除某个好友
    /// </summary>
    /// <param name="_name">好友名</param>
    public void DelFriendInfo(string _name)
    {
        // An unknown name only logs an error. The count label is refreshed either way.
        if (friendInfoProxyList.ContainsKey(_name))
        {
            FriendInfoProxy proxy = friendInfoProxyList[_name];
            proxy.parent.Destroy();
            friendInfoProxyList.Remove(_name);
            rewardTable.repositionNow = true;
        }
        else
        {
            Debug.LogError("无效的好友名：" + _name);
        }

        RefreshFriendNum();
    }
    /// <summary>
    /// 更新好友数据
    /// </summary>
    /// <param name="info"></param>
    public void UpdateFriendInfo(core.FriendInfo.data info)
    {
        if (friendInfoProxyList.ContainsKey(info.name))
        {
            FriendInfoProxy proxy = friendInfoProxyList[info.name];
            // Passes the current edit mode so the updated row shows or hides its delete control
            // like the others.
            proxy.SetData(info, inEdit);
        }
        else
        {
            Debug.LogError("无效的好友名：" + info.name);
        }
    }
    /// <summary>
    /// 编辑状态响应
    /// </summary>
    private void OnEdit()
    {
        // Flips edit mode and applies it to every row at once.
        inEdit = !inEdit;

        foreach (FriendInfoProxy friendInfo in friendInfoProxyList.Values)
        {
            friendInfo.ShowDel(inEdit);
        }
    }
    private void ShowGivePhysicalTip()
    {
        var toolTips = new string[3];
        var curActivity = Singleton<PlayerInforMgr>.Instance.playerInfo.activity;
        var maxActivity = Singleton<PlayerInforMgr>.Instance.GetMaxActivity();
        // Each tooltip line is built from a localized prefix, an optional color tag from
        // GetLabelColor, the current value, "[-]" to end the color, and then the limit. Line one
        // is the player's activity against its maximum, line two is today's received activity
        // against the daily receive limit, and line three is today's gifts sent against the daily
        // give limit.
        toolTips[0] = string.Format(GameMessage.GetLang("Current") + GetLabelColor(curActivity, maxActivity) + "{0}[-]/{1}", curActivity, maxActivity);
        var todayReceiveCount = Singleton<FriendMgr>.Instance.todayActivity;
        var limitReceiveCount = Singleton<PlayerInforMgr>.Instance.GetVipInfo().DailyReceiveActivityLimit;
        toolTips[1] = string.Format(GameMessage.GetLang("Today") + GetLabelColor(todayReceiveCount, limitReceiveCount) + "{0}[-]/{1}", todayReceiveCount, limitReceiveCount);
        var todayGiveCount = Singleton<FriendMgr>.Instance.todayTotalSend;
        var limitGiveCount = Singleton<PlayerInforMgr>.Instance.GetVipInfo().DailyGiveGiftTimesLimit;
        toolTips[2] = string.Format(GameMessage.GetLang("HadPresendFriend") + GetLabelColor(todayGiveCount, limitGiveCount) + "{0}[-]/{1}", todayGiveCount, limitGiveCount);
        Singleton<FontToolTips>.Instance.ShowTips(sptGivePhysicalNum.gameObject, UIWidget.Pivot.Bottom, toolTips);
    }
    private void CloseGivePhysicalTip()
    {
        // Runs on release and passes a null anchor and no lines to the tooltip.
        Singleton<FontToolTips>.Instance.ShowTips(null, UIWidget.Pivot.Bottom, new string[0]);
    }

    public string GetLabelColor(int cur ,int max)
    {
        // Only an exact match gets a color. For example, 60/60 returns the NGUI tag "[FF0000]",
        // while 59/60 or 61/60 return an empty string and keep the default text color.
        if (cur == max)
        {
            return "[FF0000]";
        }
        return string.Empty;
    }

    public void Hide()
    {
        parent.SetActive(false);
    }
}
