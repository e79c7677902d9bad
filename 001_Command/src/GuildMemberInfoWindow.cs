/*
 * Shows another guild member's profile and offers worship and private chat. OpenGuildMemberInfo
 * fills every label from the given member and must run before either button acts, since both
 * handlers read viewMember.
 */
using UnityEngine;
using RenreVio;
using c2g;

public class GuildMemberInfoWindow : BaseWindowWrapper<GuildMemberInfoWindow>
{
    private UIButton buttonClose;

    private UISprite playerIcon;
    private UILabelEx level;
    private UILabelEx name;
    private UILabelEx job;
    private UILabelEx donate;
    private UILabelEx onlineTime;

    private UIButton worship;
    private UIButton chat;

    private GuildMemberInfo viewMember;

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        buttonClose = uiPrefab.GetChildControl<UIButton>("Btn_Close");
        EventDelegate.Add(buttonClose.onClick, DoClose);

        playerIcon = uiPrefab.GetChildControl<UISprite>("Spt_Icon");
        level = uiPrefab.GetChildControl<UILabelEx>("Lbl_Lv");
        name = uiPrefab.GetChildControl<UILabelEx>("Lbl_Name");
        job = uiPrefab.GetChildControl<UILabelEx>("Lbl_Job");
        donate = uiPrefab.GetChildControl<UILabelEx>("Lbl_Donate");
        onlineTime = uiPrefab.GetChildControl<UILabelEx>("Lbl_Time");

        worship = uiPrefab.GetChildControl<UIButton>("Btn_Worship");
        chat = uiPrefab.GetChildControl<UIButton>("Btn_Chat");
        EventDelegate.Add(worship.onClick, WorshipPlayer);
        EventDelegate.Add(chat.onClick, ChatWithPlayer);
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
    }

    protected override void OnOpen()
    {
        base.OnOpen();
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    private void WorshipPlayer()
    {
        // Worship is allowed only toward a member whose level is above the player's team level.
        // The button is already disabled otherwise, and the click checks again.
        if (viewMember.lv > Singleton<PlayerInforMgr>.Instance.playerInfo.teamLevel)
            BaseWindowWrapper<GuildWorshipWindow>.instance.OpenWorshipPlayer(viewMember.cid);
        else
            GameMessage.ShowMessage("WorshipLowLevel");
    }

    private void ChatWithPlayer()
    {
        // The chat window is switched to the member's private channel before it is opened.
        BaseWindowWrapper<ChatWindow>.instance.SwitchToPrivateChat(viewMember.name);
        DefaultOpen.OpenChatWindow();
    }

    public void OpenGuildMemberInfo(GuildMemberInfo _member)
    {
        // Members no longer in GuildMgr's member list are ignored, and the window stays closed.
        if (!Singleton<GuildMgr>.Instance.memberList.ContainsValue(_member))
            return;

        viewMember = _member;
        RefIcon.SetSprite(playerIcon, viewMember.icon);
        level.text = viewMember.lv.ToString();
        name.text = viewMember.name;
        job.text = viewMember.jobInfo.JobName;
        // JobName is used as a language key, and the second assignment replaces it with the
        // localized text.
        job.text = GameMessage.GetLang(job.text);
        // Uses the same level rule as WorshipPlayer, so the button state matches the click check.
        worship.isEnabled = _member.lv > Singleton<PlayerInforMgr>.Instance.playerInfo.teamLevel;
        donate.text = viewMember.recentDonate.ToString();
        // Turns the last-online timestamp into display text through TimeUtil.
        onlineTime.text = TimeUtil.TimeStampToMaxDesc(viewMember.lastOnlineTime);

        DoOpen();
    }
}
