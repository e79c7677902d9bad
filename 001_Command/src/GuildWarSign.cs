/*
 * Shows the signup screen for one stronghold. OpenSignupWindow looks up the stronghold by ID and
 * opens the window, which renders its score, signup slots, owner and reward, along with the
 * guild's remaining signups and donation. Network handlers are registered in OnPreOpen and removed
 * in OnPreClose, so replies update the view only while it is open. Signing up sends a request, and
 * a successful reply re-requests the stronghold's signup info, whose reply redraws the view; a
 * stronghold update for the same ID triggers that re-request too. A war-state notice that leaves
 * the war NotOpen closes the window.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 公会战 报名界面
/// </summary>
public class GuildWarSignWindow : BaseWindowWrapper<GuildWarSignWindow>
{
    // ----------UI-----------
    UIButton btnClose;
    UIButton fightRecord;
    UILabelEx title;
    UILabelEx signupCount;
    UILabelEx guildName;
    UILabelEx errorTips;
    UISprite rewardIcon;
    UILabelEx rewardCount;
    UILabelEx surplusSign;
    UILabelEx guildDonate;
    UIButton signup;
    UILabelEx singupCost;

    UIPanel rankPanel;
    UITable rankTable;
    UIScrollView rankScroll;
    GameObject rankPrefab;
    
    /// <summary>
    /// Holds the stronghold being shown; it is set by OpenSignupWindow and read by every refresh,
    /// button and handler below.
    /// </summary>
    private StrongHoldInfo strongHoldInfo;
    /// <summary>
    /// Pool of guild rows that only grows; surplus rows are hidden rather than destroyed.
    /// </summary>
    List<SignupGuildGroup> signupGuildList = new List<SignupGuildGroup>();

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        btnClose = uiPrefab.GetChildControl<UIButton>("Btn_Close");
        EventDelegate.Add(btnClose.onClick, OnReturn);
        fightRecord = uiPrefab.GetChildControl<UIButton>("Btn_Record");
        EventDelegate.Add(fightRecord.onClick, delegate 
        {
            // Queries records for the stronghold bound at click time; the reply is handled by
            // S0a38_QueryFightRecord, which opens the log window.
            Singleton<GuildWarMgr>.Instance.Send_QueryFightRecord(strongHoldInfo.id); 
        });

        title = uiPrefab.GetChildControl<UILabelEx>("Lbl_Title");
        signupCount = uiPrefab.GetChildControl<UILabelEx>("Lbl_SignNum");
        guildName = uiPrefab.GetChildControl<UILabelEx>("Lbl_MasterGuild");
        errorTips = uiPrefab.GetChildControl<UILabelEx>("Lbl_ErrorTips");
        rewardIcon = uiPrefab.GetChildControl<UISprite>("Lbl_Reward/Spt_Icon");
        rewardCount = uiPrefab.GetChildControl<UILabelEx>("Lbl_Reward");
        surplusSign = uiPrefab.GetChildControl<UILabelEx>("Lbl_CanSignNum");
        guildDonate = uiPrefab.GetChildControl<UILabelEx>("Lbl_Donate");
        signup = uiPrefab.GetChildControl<UIButton>("Btn_Sign");
        EventDelegate.Add(signup.onClick, SignupPoint);
        singupCost = uiPrefab.GetChildControl<UILabelEx>("Btn_Sign/Lbl_Cost");

        // Empties the row pool when the controls are built, so rows are created fresh from
        // rankPrefab.
        signupGuildList.Clear();
        rankPanel = uiPrefab.GetChildControl<UIPanel>("UISv_SignGuild/Panel");
        rankTable = uiPrefab.GetChildControl<UITable>("UISv_SignGuild/Panel/UIGrid");
        rankScroll = uiPrefab.GetChildControl<UIScrollView>("UISv_SignGuild/Panel");
        rankPrefab = uiPrefab.GetChildControl<Transform>("UISv_SignGuild/Prefab_Temp").gameObject;
        rankPrefab.SetActive(false);
        subUIPanels.Add(rankPanel);
    }
    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        // Each handler registered here is removed in OnPreClose with the same type, subtype and
        // method.
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(10, 16, RefreshWarState, false);
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(10, 17, RefreshWarState, false);
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(10, 35, S0a23_UpdateStrongHold, false);
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(10, 54, S0a36_PointSignupInfo, false);
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(10, 55, S0a37_SignupPoint, false);
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(10, 56, S0a38_QueryFightRecord, false);
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // RefreshSignupView reads strongHoldInfo, so the window has to be opened through
        // OpenSignupWindow, which sets it first.
        RefreshSignupView();
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(10, 16, RefreshWarState);
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(10, 17, RefreshWarState);
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(10, 35, S0a23_UpdateStrongHold);
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(10, 54, S0a36_PointSignupInfo);
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(10, 55, S0a37_SignupPoint);
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(10, 56, S0a38_QueryFightRecord);
    }


    protected override void OnClose()
    {
        base.OnClose();
    }

    private void RefreshSignupView()
    {
        title.text = strongHoldInfo.strongHold.GetName() + string.Format("({0})", strongHoldInfo.strongHoldQuality.Score + GameMessage.GetLang("$Win_Act_Divination_Score"));
        singupCost.text = strongHoldInfo.strongHoldQuality.SignupCostDonate.ToString();
        // Free slots at this stronghold; for example, SignupCount 8 with 5 guilds signed leaves 3,
        // and zero or less blocks signing.
        int surplusSignCount = strongHoldInfo.strongHoldQuality.SignupCount - strongHoldInfo.signGuildList.Count;
        signupCount.text = GameMessage.GetLang("Point_SignupCount", string.Empty, strongHoldInfo.signGuildList.Count, strongHoldInfo.strongHoldQuality.SignupCount);
        guildName.text = GameMessage.GetLang("$GuildWarSign_Master", strongHoldInfo.ownerGuildName);
        // Signups left for the player's guild across the war; for example, a limit of 3 with 3
        // used leaves 0.
        int surplus = PluginSingleton<GeneralDefine>.Instance.GuildSignupLimitCount - Singleton<GuildWarMgr>.Instance.guildWarInfo.signupCount;
        surplusSign.text = GameMessage.GetLang("GuildWar_SurplusSignup", surplus, PluginSingleton<GeneralDefine>.Instance.GuildSignupLimitCount);
        guildDonate.text = GameMessage.GetLang("$GuildWarSign_DonateNum", Singleton<GuildMgr>.Instance.guildInfo.donate);
        // The sign button is visible only when the member's job has a SignGuildWar value above 0.
        signup.gameObject.SetActive(Singleton<GuildMgr>.Instance.memberInfo.jobInfo.SignGuildWar > 0);

        // Rows come from the manager's signup list. With 6 pooled rows and 4 entries, rows 0 to 3
        // are filled and rows 4 and 5 are hidden.
        int count = Singleton<GuildWarMgr>.Instance.signupGuildList.Count;
        for (int i = 0; i < count; i++)
        {
            if (signupGuildList.Count <= i)
            {
                SignupGuildGroup group = new SignupGuildGroup();
                group.InitGroup(NGUITools.AddChild(rankTable.gameObject, rankPrefab));
                signupGuildList.Add(group);
            }
            signupGuildList[i].SetGroupValue(Singleton<GuildWarMgr>.Instance.signupGuildList[i]);
        }
        for (int i = count; i < signupGuildList.Count; i++)
        {
            signupGuildList[i].parent.SetActive(false);
        }
        // Repositioning runs after the rows are shown or hidden so the table lays out only the
        // active rows.
        rankTable.Reposition();
        rankScroll.ResetPosition();
        // Tips are checked in priority order: already signed, stronghold full, guild quota used,
        // then donation short. Only the first match is shown, and the text is cleared when none
        // applies.
        if (strongHoldInfo.signGuildList.Contains(Singleton<GuildMgr>.Instance.guildInfo.sid))
        {
            errorTips.text = GameMessage.GetLang("JINBIAOSAI_JOINALREADY");
        }
        else if (surplusSignCount <= 0)
        {
            errorTips.text = "$GuildWarSign_MaxNumTip";
        }
        else if (surplus <= 0)
        {
            errorTips.text = "$GuildWarSign_MaxGuildTip"; ;
        }
        else if (Singleton<GuildMgr>.Instance.guildInfo.donate < strongHoldInfo.strongHoldQuality.SignupCostDonate)
        {
            errorTips.text = "$GuildWarSign_DonateUnenoughTip"; ;
        }
        else
        {
            errorTips.text = string.Empty;
        }
        List<RewardStruct> rewdList = RefReward.GetRewardList(strongHoldInfo.strongHoldQuality.RewardID);
        // The loop breaks after the first entry, so only the first reward is displayed; an empty
        // list leaves the icon and count as they were.
        for (int i = 0; i < rewdList.Count; i++)
        {
            RewardStruct reward = rewdList[i];
            RefIcon.SetSprite(rewardIcon, RefUniformItem.GetItemIconID(reward.ItemType, reward.ItemID));
            rewardCount.text = GameMessage.GetLang("$GuildWar_OwnReward", reward.count);
            break;
        }
        // Uses the same four conditions as the tip chain above, so the button is enabled exactly
        // when errorTips ends up empty.
        signup.isEnabled = !strongHoldInfo.signGuildList.Contains(Singleton<GuildMgr>.Instance.guildInfo.sid) && surplusSignCount > 0 && surplus > 0 && Singleton<GuildMgr>.Instance.guildInfo.donate >= strongHoldInfo.strongHoldQuality.SignupCostDonate;
    }

    /// <summary>
    /// 公会报名
    /// </summary>
    void SignupPoint()
    {
        // Skips sending when the guild is already on this stronghold's list; the server's answer
        // arrives in S0a37_SignupPoint.
        if (strongHoldInfo.signGuildList.Contains(Singleton<GuildMgr>.Instance.guildInfo.sid))
        {
            return;
        }
        Singleton<GuildWarMgr>.Instance.Send_SignupGuildPoint(strongHoldInfo.id);
    }


    /// <summary>
    /// Closes the window when a war start or end notice leaves the state at NotOpen.
    /// </summary>
    private void RefreshWarState(RenreVio.NetworkPacket _msg)
    {
        if (Singleton<GuildWarMgr>.Instance.guildWarInfo.state == GuildWarState.NotOpen)
        {
            OnReturn();
        }
    }
    private void S0a23_UpdateStrongHold(RenreVio.NetworkPacket _msg)
    {
        c2g.S_GuildWar_UpdateStrongHoldInfo.data data = _msg.GetPacketData<c2g.S_GuildWar_UpdateStrongHoldInfo.data>();
        // Only updates for the stronghold on screen trigger a fresh signup-info request.
        if (data.holdInfo.id == strongHoldInfo.strongHold.ID)
        {
            Singleton<GuildWarMgr>.Instance.Send_GuildPointSignupInfo(strongHoldInfo.strongHold.ID);
        }
    }
    private void S0a36_PointSignupInfo(RenreVio.NetworkPacket _msg)
    {
        c2g.S_GuildWar_SignupInfo.data data = _msg.GetPacketData<c2g.S_GuildWar_SignupInfo.data>();
        // On success the view is redrawn from current manager and stronghold state; otherwise the
        // result code's name is shown as a message.
        if (data.ret == core.ProtoEnum.GeneralErrorResult.SUCCESSED)
        {
            RefreshSignupView();
        }
        else
        {
            GameMessage.ShowMessage(data.ret.ToString());
        }
    }
    private void S0a37_SignupPoint(RenreVio.NetworkPacket _msg)
    {
        c2g.S_GuildWar_Signup.data data = _msg.GetPacketData<c2g.S_GuildWar_Signup.data>();
        if (data.ret == core.ProtoEnum.GeneralErrorResult.SUCCESSED)
        {
            // The re-request uses the stronghold ID carried in the reply.
            Singleton<GuildWarMgr>.Instance.Send_GuildPointSignupInfo(data.id);
        }
        else
        {
            GameMessage.ShowMessage(data.ret.ToString());
        }
    }

    private void S0a38_QueryFightRecord(RenreVio.NetworkPacket _msg)
    {
        c2g.S_GuildWar_QueryFightRecord.data data = _msg.GetPacketData<c2g.S_GuildWar_QueryFightRecord.data>();
        if (data.ret == core.ProtoEnum.GeneralErrorResult.SUCCESSED)
        {
            BaseWindowWrapper<GuildWarPointLogWindow>.Open();
        }
        else
        {
            GameMessage.ShowMessage(data.ret.ToString());
        }
    }

    public void OpenSignupWindow(int _id)
    {
        // Stored before DoOpen because opening redraws the view from this info.
        strongHoldInfo = Singleton<GuildWarMgr>.Instance.GetStrongHoldInfo(_id);
        DoOpen();
    }
}
public class SignupGuildGroup : UIGroup
{
    public UISprite guildIcon;
    public UILabelEx guildName;
    public UILabelEx score;

    public override void InitGroup(GameObject _parent)
    {
        base.InitGroup(_parent);
        guildIcon = _parent.GetChildControl<UISprite>("Spt_Icon");
        guildName = _parent.GetChildControl<UILabelEx>("Lbl_PlayerName");
        score = _parent.GetChildControl<UILabelEx>("Lbl_Score");
    }
    public void SetGroupValue(GuildRankInfo _guildInfo)
    {
        // A null entry sets sid to 0, hides the row, clears it and returns.
        sid = _guildInfo != null ? _guildInfo.sid : 0;
        parent.SetActive(_guildInfo != null);
        if (_guildInfo == null)
        {
            ClearGroup();
            return;
        }
        GuildMgr.SetGuildIcon(guildIcon, _guildInfo.icon);
        guildName.text = _guildInfo.name;
        score.text = _guildInfo.score.ToString();
        // Rank padded to 8 digits, for example 12 becomes "00000012", so a name-sorted table
        // orders rows by rank up to 99999999.
        parent.name = _guildInfo.rank.ToString("D8");
    }
}
