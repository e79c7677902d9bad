/*
 * Shows the player's mailbox. Opening the window registers handlers for mail server replies and
 * asks MailMgr to load the list, and closing unregisters them. Each mail is a MailGroupView cloned
 * from a template row into a grid and tracked in mailViewList by sId. Load, add, pick-up, update
 * and pick-up-all replies create, rebind, refresh or fade out these rows. The grid sorts rows
 * alphabetically by the object names MailGroupView.SetData builds, which puts unpicked mails
 * first. Picking up a reward mail opens GetRewardWindow with its rewards, and clicking a row opens
 * a detail window.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using core.ProtoEnum;
using c2g;

/// <summary>
/// 邮件界面
/// </summary>
public class MailWindow : BaseWindowWrapper<MailWindow>
{
    UIButton getAllReward;
    UIButton back;
    UIPanel mailListPanel;
    UIGrid mailListGrid;
    GameObject mailPrefab;

    /// <summary>
    /// Maps each mail's sId to its row; DelMail drops an entry when its fade starts, so late clicks
    /// and updates no longer find it.
    /// </summary>
    Dictionary<long, MailGroupView> mailViewList = new Dictionary<long, MailGroupView>();


    protected override void OnOpen()
    {
        base.OnOpen();

        // Handlers are registered before the load request is sent, so the reply to it is handled.
        InitMsg();
        Singleton<MailMgr>.Instance.Send_LoadMailList();
    }

    protected override void OnClose()
    {
        base.OnClose();

        // Unregistering on close stops packets from updating rows of a closed window.
        ClearMsg();
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();

        EventDelegate.Add(Launch.OnClickReturn, DoClose);
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
        EventDelegate.Remove(Launch.OnClickReturn, DoClose);
    }

    public void InitMsg()
    {
        // Each handler is keyed by a pair of message codes; ClearMsg removes the same pairs with
        // the same methods, so the two lists must be changed together.
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 48, OnLoadMailList);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 49, OnAddMail);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 53, OnAddCustomMail);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 50, OnPickUpMail);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 51, OnUpdateMail);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 52, OnPickUpAllMail);
    }

    public void ClearMsg()
    {
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 48, OnLoadMailList);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 49, OnAddMail);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 53, OnAddCustomMail);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 50, OnPickUpMail);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 51, OnUpdateMail);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 52, OnPickUpAllMail);
    }

    protected override void OnInitUIControlLogic()
    {
        getAllReward = uiPrefab.GetChildControl<UIButton>("Btn_AllReceive");
        back = uiPrefab.GetChildControl<UIButton>("Btn_Return");
        mailListPanel = uiPrefab.GetChildControl<UIPanel>("UISv_MailBox/Panel");
        subUIPanels.Add(mailListPanel);

        mailPrefab = uiPrefab.GetChildControl<Transform>("UISv_MailBox/Panel/Group_Mail").gameObject;
        mailListGrid = uiPrefab.GetChildControl<UIGrid>("UISv_MailBox/Panel/UIGrid");

        EventDelegate.Set(getAllReward.onClick, OnGetAllReward);
        EventDelegate.Set(back.onClick, DoClose);
        // Alphabetic sorting works on the row object names that MailGroupView.SetData sets, which
        // is what makes the row order meaningful.
        mailListGrid.sorting = UIGrid.Sorting.Alphabetic;

        // The collect-all button starts hidden.
        getAllReward.gameObject.SetActive(false);
    }

    void OnGetAllReward()
    {
        List<long> mailSidList = new List<long>();
        bool hasCard = false;
        bool hasEquip = false;
        // Collects every unpicked Prize or Custom mail, while the card and equipment flags are
        // gathered over the whole mail list.
        foreach (var item in Singleton<MailMgr>.Instance.mailInfoList)
        {
            if (item.Value.mailType == MailType.Prize ||
                item.Value.mailType == MailType.Custom)
            {
                if (item.Value.pickUpTime == 0)
                {
                    mailSidList.Add(item.Key);
                }
            }

            if (item.Value.HasCard())
            {
                hasCard = true;
            }

            if (item.Value.HasEquip())
            {
                hasEquip = true;
            }
        }
        if (mailSidList.Count != 0)
        {
            // If a capacity check reports the limit reached, the request is not sent; passing true
            // is left to those managers.
            if (hasCard)
            {
                if (Singleton<CardListMgr>.Instance.CheckLimitCard(true))
                    return;
            }
            if (hasEquip)
            {
                if (Singleton<ItemMgr>.Instance.CheckEquipLimit(true))
                    return;
            }
            Singleton<MailMgr>.Instance.Send_PickUpAllMail();
        }
        else
        {
            // With no unpicked reward mail, only a message is shown and nothing is sent.
            GameMessage.ShowMessage("NoRewardCanGet");
        }
    }

    protected void OnLoadMailList(RenreVio.NetworkPacket _packet)
    {
        // A load reply rebinds the rows to MailMgr's current list rather than reading the packet.
        RefreshMailList();
    }

    void OnAddMail(RenreVio.NetworkPacket _packet)
    {
        c2g.S_AddMail.data _val = _packet.GetPacketData<c2g.S_AddMail.data>();
        // The row is built from MailMgr's entry for the packet's sId, so that entry must exist
        // when this handler runs.
        AddMail(Singleton<MailMgr>.Instance.mailInfoList[_val.sId]);
    }

    void OnAddCustomMail(RenreVio.NetworkPacket _packet)
    {
        c2g.S_AddCustomMail.data _val = _packet.GetPacketData<c2g.S_AddCustomMail.data>();
        AddMail(Singleton<MailMgr>.Instance.mailInfoList[_val.newMail.sId]);
    }

    void OnPickUpMail(RenreVio.NetworkPacket _packet)
    {
        c2g.S_PickUpMail.data _val = _packet.GetPacketData<c2g.S_PickUpMail.data>();
        // A failed pick-up changes no row.
        if (!_val.success)
            return;
        MailInfo mail = Singleton<MailMgr>.Instance.mailInfoList[_val.sId];
        MailGroupView mailGroupView = mailViewList[_val.sId];
        // Reward mails open the reward popup with the mail's rewards and leave the row unchanged;
        // other mails are rebound and the grid re-sorted.
        if (mail.mailType == MailType.Prize || mail.mailType == MailType.Custom)
        {
            BaseWindowWrapper<GetRewardWindow>.Open();
            BaseWindowWrapper<GetRewardWindow>.instance.SetData(mail.rewardList);
        }
        else
        {
            mailGroupView.SetData(mail);
            mailListGrid.repositionNow = true;
        }
    }

    void OnUpdateMail(RenreVio.NetworkPacket _packet)
    {
        c2g.S_UpdateMail.data _val = _packet.GetPacketData<c2g.S_UpdateMail.data>();
        // Only a delete acts, by fading out the row; update and none leave the view as it is.
        switch (_val.res)
        {
            case UpdateMailType.UPDATEMAIL_UPDATE:
                break;
            case UpdateMailType.UPDATEMAIL_DELETE:
                DelMail(_val.sId);
                break;
            case UpdateMailType.UPDATEMAIL_NONE:
            default:
                break;
        }
    }

    void OnPickUpAllMail(RenreVio.NetworkPacket _packet)
    {
        c2g.S_PickUpAllMail.data _val = _packet.GetPacketData<c2g.S_PickUpAllMail.data>();
        if (!_val.success)
            return;

        // Removes the row of every sId that the server reports as picked up.
        List<long> result = _val.sIds;
        foreach (long sid in result)
        {
            DelMail(sid);
        }
    }

    void DelMail(long _sid)
    {
        // Unknown sIds are ignored, so repeated delete replies are harmless.
        if (mailViewList.ContainsKey(_sid))
        {
            var groupView = mailViewList[_sid];
            DelMailView(groupView);
            // The entry is removed at once while the row keeps fading, so a RefreshMailList during
            // the fade will not reuse it.
            mailViewList.Remove(_sid);
        }
    }

    void DelMailView(MailGroupView mailGroupView)
    {
        // Marks the row as deleting so clicks during the fade are ignored.
        mailGroupView.isDeling = true;
        var delMailTweenAlpha = TweenAlpha.Begin(mailGroupView.parent, 0.5f, 0f);
        // The row fades to transparent over 0.5 seconds, then is destroyed and the grid re-sorts
        // to close the gap.
        EventDelegate.Add(delMailTweenAlpha.onFinished, () =>
            {
                mailGroupView.parent.Destroy();
                mailListGrid.repositionNow = true;
            });

    }

    /// <summary>
    /// 刷新邮件列表
    /// </summary>
    void RefreshMailList()
    {
        // Rebinds existing rows to mails in enumeration order instead of rebuilding them; with 3
        // rows and 5 mails, 3 are reused and 2 added, and with 5 rows and 3 mails, rows 3 and 4
        // are destroyed.
        List<MailGroupView> groupList = new List<MailGroupView>(mailViewList.Values);
        mailViewList.Clear();
        int index = 0;
        int count = groupList.Count;
        foreach (KeyValuePair<long, MailInfo> item in Singleton<MailMgr>.Instance.mailInfoList)
        {
            if (count > index)
            {
                var groupView = groupList[index];
                groupView.SetData(item.Value);
                mailViewList.Add(item.Key, groupView);
            }
            else
            {
                AddMail(item.Value);
            }
            index++;
        }
        // Rows left over after every mail is bound are destroyed; they are already out of
        // mailViewList because it was cleared above.
        for (int i = index; i < count; i++)
        {
            var delMailGroup = groupList[i];
            delMailGroup.parent.Destroy();
        }

        mailListGrid.repositionNow = true;
    }

    void AddMail(MailInfo mailInfo)
    {
        MailGroupView mailGroupView = new MailGroupView();
        // Each row is a child copy of the template row; it is activated explicitly before being
        // bound.
        GameObject newGameObj = NGUITools.AddChild(mailListGrid.gameObject, mailPrefab);
        mailGroupView.InitGroup(newGameObj);
        mailGroupView.parent.SetActive(true);
        mailGroupView.SetData(mailInfo);

        // The avatar is fetched only when both Facebook flags are on and the mail carries a
        // Facebook ID; these match the flags under which InitGroup looks up the avatar nodes.
        if (Singleton<VersionMgr>.Instance.enFaceBook && Singleton<VersionMgr>.Instance.enFacebookFriend)
        {
            Debug.Log("mailInfo.facebookID" + mailInfo.facebookID + mailInfo.senderName);
            if (mailInfo.facebookID != null)
            {
                DownLoadImage(mailGroupView);
            }
        }

        mailListGrid.repositionNow = true;

        // Adding throws if the sId already has a row, which RefreshMailList avoids by clearing the
        // map first.
        mailViewList.Add(mailInfo.sId, mailGroupView);
    }

    /// <summary>
    /// 检测头像图片是否第一次备下载，如果是，则调用携程进行下载之后进行赋值
    /// 如果不是第一次，则直接使用
    /// </summary>
    /// <param name="_mailGroupView"> 对应的 邮箱的IuiGroup</param>
    void DownLoadImage(MailGroupView _mailGroupView)
    {
        // A texture already downloaded for this row is reused without a new request.
        if (_mailGroupView.downLoadTex != null)
        {
            _mailGroupView.tex.mainTexture = _mailGroupView.downLoadTex;
        }
        else
        {
            // The download runs as a coroutine on the window, and a null result leaves the avatar
            // and the cache unchanged.
            uiWindow.StartCoroutine(_mailGroupView.Co_LoadImg(_mailGroupView.url,
                                                           (Texture txt2D) =>
                                                           {
                                                               if (txt2D != null)
                                                               {
                                                                   _mailGroupView.tex.mainTexture = txt2D;
                                                                   _mailGroupView.downLoadTex = txt2D;
                                                               }
                                                           }));
        }
    }
}

/// <summary>
/// 邮件视图
/// </summary>
public class MailGroupView : UIGroup
{
    /// <summary>
    /// Sprite names: message mails show read or unread, and every other type shows the gift icon.
    /// </summary>
    const string MailUnreadIcon = "MailUnread";
    const string MailReadIcon = "MailRead";
    const string MailGiftIcon = "MailGift";


    /// <summary>
    /// Set by MailWindow when the row starts fading out; OnRevceive ignores clicks while it is set.
    /// </summary>
    public bool isDeling;

    UIButton revceive;
    UILabelEx lblButtonDesc;
    CountDownLabel lblCountDown;
    UILabelEx explain;
    UISprite icon;

    bool isPickUp;
    bool isMessage;
    /// <summary>
    /// Remaining duration in milliseconds, taken from the mail's hour fields in RefreshExpireTime.
    /// </summary>
    long continueTime;
    MailInfo mailInfo;

    //添加脸书好友头像
    public UITexture tex;
    /// <summary>
    /// Caches the downloaded avatar so DownLoadImage can reuse it for this row.
    /// </summary>
    public Texture downLoadTex;
    public string url;
    public GameObject iconGo;
    public override void InitGroup(GameObject _parent)
    {
        base.InitGroup(_parent);

        // Adds a click trigger on the row itself, so clicking anywhere on the row acts like the
        // function button.
        groupButton = NGUITools.AddMissingComponent<UIEventTrigger>(_parent);
        revceive = _parent.GetChildControl<UIButton>("Btn_Function");
        lblCountDown = _parent.GetChildControl<CountDownLabel>("Lbl_Countdown");
        lblCountDown.useDayHour = true;
        explain = _parent.GetChildControl<UILabelEx>("Lbl_Explain");
        icon = _parent.GetChildControl<UISprite>("Spt_Icon");
        lblButtonDesc = _parent.GetChildControl<UILabelEx>("Btn_Function/Lbl_Content");

        // The avatar nodes are looked up only under these flags, so tex and iconGo remain unset
        // when they are off.
        if (Singleton<VersionMgr>.Instance.enFaceBook && Singleton<VersionMgr>.Instance.enFacebookFriend)
        {
            iconGo = _parent.GetChildControl<Transform>("FaceBookInfo").gameObject;
            tex = _parent.GetChildControl<UITexture>("FaceBookInfo/Spt_Icon");
            UISprite mask = tex.gameObject.GetChildControl<UISprite>("Spt_Mask");
            mask.gameObject.SetActive(false);
        }
 
        EventDelegate.Set(revceive.onClick, OnRevceive);
        EventDelegate.Set(groupButton.onClick, OnRevceive);




    }

    public void SetData(MailInfo _mailInfo)
    {
        mailInfo = _mailInfo;

        // A non-zero pick-up time counts as picked up or read.
        isPickUp = mailInfo.pickUpTime != 0;
        isMessage = mailInfo.mailType == MailType.Message;

        // Needs isPickUp to be set first, because it picks the start time and duration from it.
        RefreshExpireTime();


        lblButtonDesc.text = GameMessage.GetLang("$Win_CardDetail_DetailContent");

        if (isMessage)
        {
            lblCountDown.enabled = false;
            RefIcon.SetSprite(icon, isPickUp ? MailReadIcon : MailUnreadIcon);
        }
        else
        {
            // The countdown is hidden only for an unpicked mail with no time limit; it shows in
            // every other case.
            lblCountDown.enabled = !(!isPickUp && continueTime == 0);
            RefIcon.SetSprite(icon, MailGiftIcon);
        }

        explain.text = mailInfo.title;


        //fakebook好友头像
        if (Singleton<VersionMgr>.Instance.enFaceBook && Singleton<VersionMgr>.Instance.enFacebookFriend)
        {
            if (mailInfo.facebookID != null)
            {
                iconGo.SetActive(true);
                // The avatar URL comes from the player's bound friend list by Facebook ID, for
                // DownLoadImage to use later.
                Singleton<PlayerInforMgr>.Instance.facebookBindInfo.faceBookFriendIconURLDic.TryGetValue(mailInfo.facebookID, out url);
            }
        }
        //排序，未领取的优先，时间由近及远为顺序
        long sortTimeDay = (10000000000000 - _mailInfo.sendTime);
        // Builds the sort key: prefix 0 for unpicked and 1 for picked, then a number that falls as
        // sendTime rises, so among keys with the same digit count newer mails sort first; sendTime
        // 1000 unpicked gives "09999999999000".
        parent.name = (isPickUp ? "1" : "0") + sortTimeDay;
    }

    /// <summary>
    /// 刷新邮箱信息
    /// </summary>
    void RefreshExpireTime()
    {
        // Picked-up mails count down from pick-up time using readRemainTime, and others from send
        // time using pickUpTimeLimit; hours become milliseconds, so 24 adds 86,400,000.
        long time = isPickUp ? mailInfo.pickUpTime : mailInfo.sendTime;
        continueTime = isPickUp ? mailInfo.readRemainTime : mailInfo.pickUpTimeLimit;
        continueTime = continueTime * 3600000;
        time += continueTime;
        lblCountDown.SetExpiredTime(TimeUtil.FromUTC(time));
    }

    void OnRevceive()
    {
        // Clicks on a row that is fading out are ignored.
        if (isDeling)
            return;

        // Message mails open the system info window with their read state; every other type opens
        // the reward window by sId.
        if (isMessage)
        {
            BaseWindowWrapper<SystemInforWindow>.Open();
            BaseWindowWrapper<SystemInforWindow>.instance.SetData(mailInfo.sId, isPickUp);
        }
        else
        {
            BaseWindowWrapper<ActivityRewardWindow>.Open();
            BaseWindowWrapper<ActivityRewardWindow>.instance.SetData(mailInfo.sId);

        }
    }

    public IEnumerator Co_LoadImg(string _shortUrl, System.Action<Texture> _onComplete)
    {
        Debug.Log("_shortUrl    " + _shortUrl);
        WWW www = new WWW(_shortUrl);
        yield return www;

        // On a download error the callback is never called, so the caller keeps the old avatar.
        if (www.error != null)
        {
            Debug.LogError("WWW download had an error:" + www.error);
            yield break; // Stop this coroutine
        }

        // The callback runs only when a texture was produced, then the request is disposed.
        if (www.texture != null)
        {
            _onComplete(www.texture);
        }
        www.Dispose();
        yield break;

    }

}
