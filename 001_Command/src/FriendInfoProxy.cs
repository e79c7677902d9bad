/*
 * Binds one friend row. SetData fills the icon, the level and name, and the last-login text. It
 * toggles the give button and its cooldown label from sendEnable and the get button from
 * recvEnable, and it writes a rank number into the row's GameObject name. The buttons then act on
 * the stored name: they claim or give friendship points within the VIP daily limits, open a
 * private chat, show player info, or delete the friend after a confirmation prompt. ShowDel trades
 * background width for the delete button.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using core;

public class FriendInfoProxy : UIGroup {
    private string friendName;
    /// <summary>
    /// Background width as laid out in the prefab, kept once so ShowDel can restore it.
    /// </summary>
    private int sptBgWidth;
    private UISprite sptHeadIcon;
    private UISprite sptBg;
    private UIButton btnGet;
    private UIButton btnChat;
    private UIButton btnCheck;
    private UIButton btnGive;
    private UILabel leftTimeLabel;
    private UIButton btnDelete;
    private UILabelEx lblInfo;
    private UILabelEx lblLogin;
    private core.FriendInfo.data info;
    static EventDelegate.Callback ue;

    public override void InitGroup(GameObject _parent) {
        base.InitGroup(_parent);
        sptHeadIcon = _parent.GetChildControl<UISprite>("Spt_LederHead");
        sptBg = _parent.GetChildControl<UISprite>("Spt_Bg");
        btnGet = _parent.GetChildControl<UIButton>("Btn_Get");
        btnChat = _parent.GetChildControl<UIButton>("Btn_Chat");
        btnCheck = _parent.GetChildControl<UIButton>("Btn_Check");
        btnGive = _parent.GetChildControl<UIButton>("Btn_Give");
        leftTimeLabel = _parent.GetChildControl<UILabel>("Btn_Give/Lbl_Time");
        btnDelete = _parent.GetChildControl<UIButton>("Btn_Delete");
        lblInfo = _parent.GetChildControl<UILabelEx>("Lbl_info");
        lblLogin = _parent.GetChildControl<UILabelEx>("Lbl_Login");
        sptBgWidth = sptBg.width;

        EventDelegate.Set(btnGet.onClick, OnGet);
        EventDelegate.Set(btnChat.onClick, OnChat);
        EventDelegate.Set(btnCheck.onClick, OnCheck);
        EventDelegate.Set(btnGive.onClick, OnGive);
        EventDelegate.Set(btnDelete.onClick, OnDelete);
        // The get button starts hidden. SetData shows it only when the entry has recvEnable.
        NGUITools.SetActive(btnGet.gameObject, false);
    }

    public void SetData(core.FriendInfo.data _info, bool _showDel = false) {
        info = _info;
        RefIcon.SetSprite(sptHeadIcon, _info.icon);
        lblInfo.text = string.Format("Lv.{0} {1}", _info.teamLevel, _info.name);
        lblLogin.text = string.Format(GameMessage.GetLang("LastLoginTime"), TimeUtil.TimeStampToMaxDesc((long)_info.addTime));
        friendName = _info.name;
        bool giveEnable = _info.sendEnable;
        btnGive.isEnabled = giveEnable;
        NGUITools.SetActive(leftTimeLabel.gameObject, !giveEnable);
        // Works out the time until the next reset, which falls refreshTimeOffset seconds after
        // local midnight.
        if (!giveEnable) {
            int refreshOffset = _info.refreshTimeOffset;
            int leftTime = 0;
            int nowTime = TimeUtil.ToUTC(System.DateTime.Now);
            TimeSpan span = System.DateTime.Now.TimeOfDay;
            // With an offset of 18000 at 20:00 (72000 s), the reset is tomorrow: the 14400 s until
            // midnight plus 18000 gives 32400. At 03:00 (10800 s) it is still today: 18000 - 10800
            // = 7200.
            if (span.TotalSeconds > refreshOffset) {
                int tommorowZeroTimeStamp = TimeUtil.ToUTC(System.DateTime.Today.AddDays(1));
                leftTime = tommorowZeroTimeStamp - nowTime + refreshOffset;
            } else {
                leftTime = refreshOffset - (int)span.TotalSeconds;
            }
            leftTimeLabel.text = TimeUtil.SecondsToTime_HourMin(leftTime);
        }
        bool getEnable = _info.recvEnable;
        NGUITools.SetActive(btnGet.gameObject,getEnable);
        // The name encodes a rank. It is the base 10000000000 - addTime, plus 10000000000 when
        // receiving is off, plus another 10000000000 when giving is on. For addTime 100: recv on
        // and give off gives 9999999900, while recv off and give on gives 29999999900.
        parent.name = ((10000000000 - _info.addTime) + (getEnable?0:10000000000) + (giveEnable?10000000000:0)).ToString();
        ShowDel(_showDel);
    }

    public void ShowDel(bool isShow) {
        btnDelete.gameObject.SetActive(isShow);
        if (isShow) {
            // Narrows the background by the head icon width to make room for the delete button.
            sptBg.width = sptBgWidth - sptHeadIcon.width;
        } else {
            sptBg.width = sptBgWidth;
        }
    }

    private void OnGet() {
        int max = Singleton<PlayerInforMgr>.Instance.GetVipInfo().DailyReceiveActivityLimit;
        // Compares against the VIP daily receive limit. Reaching it shows a tip instead of
        // sending.
        if (Singleton<FriendMgr>.Instance.todayActivity == max) {
            BaseWindowWrapper<CenterTipsWindow>.instance.AddFadeTips(Color.green, GameMessage.GetLang("TodayPhysicalUpLimit"));
        } else {
            Singleton<FriendMgr>.Instance.Send_ReceiveActivity(friendName);
        }
    }

    private void OnChat() {
        BaseWindowWrapper<ChatWindow>.instance.SwitchToPrivateChat(friendName);
        DefaultOpen.OpenChatWindow();
    }

    private void OnCheck() {
        if (info == null) {
            return;
        }
        BaseWindowWrapper<ChatInfoWindow>.instance.Open(new InteractiveObj(info));
    }

    private void OnGive() {
        List<string> names = new List<string>();
        names.Add(friendName);
        // The daily give limit also comes from VIP info. Which message is shown depends on
        // VersionMgr.openVipView.
        if (Singleton<FriendMgr>.Instance.todayTotalSend >= Singleton<PlayerInforMgr>.Instance.GetVipInfo().DailyGiveGiftTimesLimit) {
            if (Singleton<VersionMgr>.Instance.openVipView) {
                GameMessage.ShowMessage("GiveFriendFull");
            } else {
                GameMessage.ShowMessage("GiveFriendFull1");
            }
            return;
        }
        Singleton<FriendMgr>.Instance.Send_GiveFriendshipTo(names);
    }

    private void OnDelete() {
        string promptTxt = string.Format(GameMessage.GetLang("IsConfirmDelete"), friendName);
        // Confirming sends the delete request for this row's name. Cancelling does nothing.
        BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(promptTxt, () => {
            Singleton<FriendMgr>.Instance.Send_DelFriend(friendName);
        }, () => { });
    }
}
