/*
 * Shows another player's profile (portrait, name, guild, VIP level and team level) and offers
 * chat, view-details, add-friend and blacklist actions on that player. Open stores the player and
 * opens the window unless the player is the local one. OnOpen then fills the controls from that
 * stored data. While the window is open, the shared return event closes it. Each action button
 * reads the same stored player, so Open must run before any click.
 */
using System.Collections.Generic;
using RenreVio;
using UnityEngine;

public class ChatInfoWindow : BaseWindowWrapper<ChatInfoWindow>
{
    private UISprite icon;
    private UILabelEx guildName;
    private UILabelEx name;
    private UILabelEx teamLv;
    private UIButtonEx chatBtn;
    private UIButtonEx addFriendBtn;
    private UIButtonEx blackListBtn;
    private UIButtonEx infoBtn;
    private InteractiveObj playerData;
    /// <summary>
    /// Built with the window but only bound to its scene object in OnInitUIControlLogic, so
    /// SetVipGroup must not run before that.
    /// </summary>
    private VIPGroup vipGroup = new VIPGroup();

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        icon = uiPrefab.GetChildControl<UISprite>("Group_Info/Spt_Player");
        name = uiPrefab.GetChildControl<UILabelEx>("Group_Info/Lbl_Name");
        guildName = uiPrefab.GetChildControl<UILabelEx>("Group_Info/Lbl_Guild");
        vipGroup.InitGroup(uiPrefab.GetChildControl<Transform>("Group_Info/Spt_Vip").gameObject);
        teamLv = uiPrefab.GetChildControl<UILabelEx>("Group_Info/Lbl_Level");

        chatBtn = uiPrefab.gameObject.GetChildControl<UIButtonEx>("Group_Funcs/Btn_Chat");
        EventDelegate.Set(chatBtn.onClick, OnClickChat);
        infoBtn = uiPrefab.gameObject.GetChildControl<UIButtonEx>("Group_Funcs/Btn_Info");
        EventDelegate.Set(infoBtn.onClick, OnViewInteractiveObj);
        addFriendBtn = uiPrefab.gameObject.GetChildControl<UIButtonEx>("Group_Funcs/Btn_AddFriend");
        EventDelegate.Set(addFriendBtn.onClick, OnClickAddFiriend);
        blackListBtn = uiPrefab.gameObject.GetChildControl<UIButtonEx>("Group_Funcs/Btn_BlackList");
        EventDelegate.Set(blackListBtn.onClick, OnClickBlackList);
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        // Paired with the removal in OnPreClose so the return handler is only registered while
        // this window is open.
        EventDelegate.Add(Launch.OnClickReturn, DoClose);
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
        EventDelegate.Remove(Launch.OnClickReturn, DoClose);
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        RefreshWnd();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    public void Open(InteractiveObj _playerData)
    {
        playerData = _playerData;
        // The player is stored even for the local player, but the window is not opened.
        if (_playerData.isSelf)
        {
            return;
        }
        DoOpen();
    }

    public void RefreshWnd()
    {
        // The portrait id is resolved through card data to a model, and that model's icon id picks
        // the sprite.
        RefIcon.SetSprite(icon, RefModel.GetModel(RefCard.GetCardData(playerData.portraitId).ModelID).GetIconID());
        name.text = playerData.cName;
        guildName.text = playerData.guildName;
        vipGroup.SetVipGroup((int)playerData.vipLvl);
        vipGroup.Show(true);
        teamLv.text = playerData.teamLvl.ToString();
    }

    /// <summary>
    /// Re-reads the stored player into the controls.
    /// </summary>
    void OnChatNotify(NetworkPacket _msg)
    {
        RefreshWnd();
    }

    void OnClickChat()
    {
        // An open chat window switches to private chat at once; otherwise the switch is queued as
        // a one-shot open callback (the true argument) and runs after the window opens.
        if (BaseWindowWrapper<ChatWindow>.instance.hasOpen)
        {
            BaseWindowWrapper<ChatWindow>.instance.SwitchToPrivateChat(playerData.cName);
        }
        else
        {
            EventDelegate.Add(BaseWindowWrapper<ChatWindow>.instance.OnOpenCallBack, delegate {
                BaseWindowWrapper<ChatWindow>.instance.SwitchToPrivateChat(playerData.cName); }, true);
            DefaultOpen.OpenChatWindow();
        }
        // Runs in both branches, so this window always closes once chat is requested.
        DoClose();
    }

    void OnViewInteractiveObj()
    {
        BaseWindowWrapper<CheckOtherTeamWindow>.instance.OpenWnd(playerData);
    }

    void OnClickAddFiriend()
    {
        if(Singleton<FriendMgr>.Instance.IsFriend(playerData.cName))
        {
            GameMessage.ShowSystemNoticeEx("AlreadyIsYourFriend", MessageWindowType.FlyUp);
            return;
        }
        // The first callback does nothing; only the second sends the friend request.
        BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("SendAddFriend"), GameMessage.GetLang("Cancel"), GameMessage.GetLang("Accept"), delegate { }, delegate {
            Singleton<FriendMgr>.Instance.Send_RequestAddFriend(playerData.cName);
        });
    }

    void OnClickBlackList()
    {
        if(Singleton<FriendMgr>.Instance.InBlack(playerData.cName))
        {
            GameMessage.ShowSystemNoticeEx("AlreadyInBlackList", MessageWindowType.FlyUp);
            return;
        }
        BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("SendAddBlackList"), GameMessage.GetLang("Cancel"), GameMessage.GetLang("Accept"), delegate { }, delegate
        {
            // The limit is read when the player confirms, not when the button is clicked. With a
            // limit of 50 and 50 entries already listed, the notice shows 50 and nothing is sent.
            int MaxBlackListNum = RefGeneral.GetIntValue("FriendMaxFriendListNum");
            if (Singleton<FriendMgr>.Instance.blackList.Count >= MaxBlackListNum)
                GameMessage.ShowSystemNotice(string.Format(GameMessage.GetLang("OverMaxBlackListNum"), MaxBlackListNum), MessageWindowType.SystemPrompt);
            else
                Singleton<FriendMgr>.Instance.Send_AddToBlacklist(playerData.cName);
        });
    }
}
