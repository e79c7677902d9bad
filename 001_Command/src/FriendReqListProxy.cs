/*
 * Shows incoming friend requests. FriendReqListProxy builds one FriendReqInfoProxy row per entry
 * in FriendMgr's friendReqList, keyed by requester name, and keeps the request count, the empty
 * tip and the delete-all button in step with that list. Each row binds its own accept, view and
 * delete buttons. Those buttons, like delete-all, only send requests through FriendMgr; the rows
 * on screen change only through Refresh, AddReqInfo and DelReqInfo. OnInitUI must run before any
 * of these.
 */
using System.Collections.Generic;
using core;
using UnityEngine;

/// <summary>
/// 好友请求条Controller
/// </summary>
public class FriendReqInfoProxy : UIGroup
{
    string                      friendName;                 //好友名
    private UISprite sptHeadIcon;                           //好友头像
    private UIButton btnAccept;                             //接受按钮
    private UIButton btnCheck;                              //查看按钮
    private UIButton btnDel;                                //删除按钮
    private UILabelEx lblInfo;                              //好友显示信息
    /// <summary>
    /// Kept for OnCheck and null until SetData runs.
    /// </summary>
    core.FriendInfo.data info;
    public override void InitGroup(GameObject _parent)
    {
        base.InitGroup(_parent);
        sptHeadIcon = _parent.GetChildControl<UISprite>("Spt_LederHead");
        btnAccept = _parent.GetChildControl<UIButton>("Btn_Accept");
        btnCheck = _parent.GetChildControl<UIButton>("Btn_Check");
        btnDel = _parent.GetChildControl<UIButton>("Btn_Delete");
        lblInfo = _parent.GetChildControl<UILabelEx>("Lbl_Info");

        EventDelegate.Set(btnAccept.onClick, OnAccept);
        EventDelegate.Set(btnCheck.onClick, OnCheck);
        EventDelegate.Set(btnDel.onClick, OnDelete);
    }
    /// <summary>
    /// 更新好友条数据
    /// </summary>
    /// <param name="_info"></param>
    public void SetData(core.FriendInfo.data _info)
    {
        info = _info;
        RefIcon.SetSprite(sptHeadIcon, _info.icon);
        lblInfo.text = string.Format("Lv.{0} {1}", _info.teamLevel, _info.name);
        this.friendName = _info.name;
        // The row's GameObject name drives the table's alphabetic order. Subtracting addTime from
        // a fixed large number gives later requests smaller names, so when the results have equal
        // length the later requests sort first. For example, addTime 2000 gives 9999998000, which
        // sorts before 9999998500 from addTime 1500.
        this.parent.name = (10000000000 - _info.addTime ).ToString();
    }

    void OnAccept()
    {
        // Sends the stored requester name with 0 as the second argument.
        Singleton<FriendMgr>.Instance.Send_ResponseAddFriend(friendName, 0);
    }

    void OnCheck()
    {
        // Guards a row whose SetData has not run yet.
        if (info == null)
        {
            return;
        }
        BaseWindowWrapper<ChatInfoWindow>.instance.Open(new InteractiveObj(info));
    }

    void OnDelete()
    {
        // Only sends the delete request. This method does not remove the row.
        Singleton<FriendMgr>.Instance.Send_DelFriendRequest(friendName);
    }
}
/// <summary>
/// 好友请求列表
/// </summary>
public class FriendReqListProxy : SubWindow
{
    private GameObject reqTemp;                                 //请求的模板
    private UILabelEx lblNoReq;                                 //没有请求的提示
    private UILabelEx lblReqNum;                                //请求数量显示
    private UIButton btnAllDelete;                              //一键删除按钮

    /// <summary>
    /// 请求条表
    /// </summary>
    private Dictionary<string, FriendReqInfoProxy> reqInfoProxyList = new Dictionary<string, FriendReqInfoProxy>();

    public override void OnInitUI(GameObject _parent, BaseWindow _widnow)
    {
        base.OnInitUI(_parent, _widnow);

        lblNoReq = this.parent.GetChildControl<UILabelEx>("Lbl_NoRequest");
        lblReqNum = this.parent.GetChildControl<UILabelEx>("Lbl_RequestNum");
        btnAllDelete = this.parent.GetChildControl<UIButton>("Btn_AllDelete");
        // Template row that AddReqInfo clones.
        reqTemp = parent.GetChildControl<Transform>("UIElsSv_FriendsRequest/Panel/FriendReqTemp").gameObject;

        rewardTable = this.parent.GetChildControl<UITable>("UIElsSv_FriendsRequest/Panel/UIGrid");
        // Alphabetic sorting relies on the row names set in FriendReqInfoProxy.SetData.
        rewardTable.sorting = UITable.Sorting.Alphabetic;
        rewardScroll = this.parent.GetChildControl<UIScrollView>("UIElsSv_FriendsRequest/Panel");
        rewardPanel = this.parent.GetChildControl<UIPanel>("UIElsSv_FriendsRequest/Panel");
        EventDelegate.Set(btnAllDelete.onClick, OnAllDelete);
    }

    /// <summary>
    /// 刷新请求列表
    /// </summary>
    public override void Refresh()
    {
        Dictionary<string, FriendReqInfoProxy>.ValueCollection friendInfos = reqInfoProxyList.Values;
        // Uses the same reuse scheme as the friend list: old rows are refilled in order, extra
        // rows are created and surplus rows are destroyed. Unlike that list, there is no edit mode
        // to reset.
        List<FriendReqInfoProxy> friendInfoProxys = new List<FriendReqInfoProxy>(friendInfos);
        reqInfoProxyList.Clear();

        int index = 0;
        int count = friendInfoProxys.Count;
        foreach (core.FriendInfo.data info in Singleton<FriendMgr>.Instance.friendReqList)
        {
            if (count > index)
            {
                FriendReqInfoProxy proxy = friendInfoProxys[index];
                proxy.SetData(info);
                // Dictionary.Add throws if two requests share a requester name.
                reqInfoProxyList.Add(info.name, proxy);
            }
            else
            {
                AddReqInfo(info);
            }

            index++;
        }

        for (int i = index; i < count; i++)
        {
            FriendReqInfoProxy proxy = friendInfoProxys[i];
            proxy.parent.Destroy();
        }

        rewardTable.repositionNow = true;

        RefreshReqNum();
    }
    /// <summary>
    /// 刷新请求数量
    /// </summary>
    private void RefreshReqNum()
    {
        int num = Singleton<FriendMgr>.Instance.friendReqList.Count;
        // The empty tip shows and delete-all is disabled only when there are no requests.
        lblNoReq.enabled = (num == 0);
        btnAllDelete.isEnabled = num != 0;

        // The label is the localized prefix followed by the raw count, so 3 requests appends "3".
        lblReqNum.text = GameMessage.GetLang("ReceiveRequest") + num;
    }
    /// <summary>
    /// 添加请求条
    /// </summary>
    /// <param name="info"></param>
    public void AddReqInfo(core.FriendInfo.data info)
    {
        GameObject go = NGUITools.AddChild(this.rewardTable.gameObject, reqTemp);
        FriendReqInfoProxy proxy = new FriendReqInfoProxy();
        proxy.InitGroup(go);
        proxy.parent.SetActive(true);
        proxy.SetData(info);
        rewardTable.repositionNow = true;

        reqInfoProxyList.Add(info.name, proxy);

        // Updates the count for each added row, so Refresh triggers it once per new row as well as
        // once at its end.
        RefreshReqNum();
    }
    /// <summary>
    /// 删除请求条
    /// </summary>
    /// <param name="_name"></param>
    public void DelReqInfo(string _name)
    {
        // An unknown name only logs an error. The count label is refreshed either way.
        if (reqInfoProxyList.ContainsKey(_name))
        {
            FriendReqInfoProxy proxy = reqInfoProxyList[_name];
            proxy.parent.Destroy();
            reqInfoProxyList.Remove(_name);
            rewardTable.repositionNow = true;
        }
        else
        {
            Debug.LogError("无效的好友名：" + _name);
        }

        RefreshReqNum();
    }

    void OnAllDelete()
    {
        // Sends one delete request per pending request. No rows are removed here.
        foreach (var item in Singleton<FriendMgr>.Instance.friendReqList)
        {
            Singleton<FriendMgr>.Instance.Send_DelFriendRequest(item.name);
        }
    }
    public void Hide()
    {
        parent.SetActive(false);
    }
}
