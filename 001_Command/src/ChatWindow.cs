/*
 * Shows one chat channel at a time in a single shared message table. Each channel page is built by
 * AddChannel and selected with its tab toggle. ShowChannel destroys the table's rows and rebuilds
 * them from ChatMgr's list for the chosen channel. While the window is open, OnAddChatContent
 * appends messages that arrive for the channel on show, and the world-chat remaining-times reply
 * refreshes the world page. The handlers are added in OnPreOpen and removed in OnPreClose.
 */
using System.Collections.Generic;
using core.ProtoEnum;
using RenreVio;
using UnityEngine;

/// <summary>
/// The chat screen: world, guild and private channels on tabs, each channel's recent messages
/// (ChatMgr keeps them) and a new one added as it arrives; reading a channel clears its unread
/// count.
/// </summary>
public class ChatWindow : BaseWindowWrapper<ChatWindow>
{
    /// <summary>
    /// The channel on show; OpenChat and SwitchToPrivateChat set it so it applies when the window
    /// opens.
    /// </summary>
    public ChatType chatType = ChatType.CHATTYPE_WORLD;
    /// <summary>The partner of the private channel.</summary>
    public string privateName = string.Empty;

    /// <summary>
    /// Both dictionaries are keyed by the same channel types and filled together by AddChannel.
    /// </summary>
    private Dictionary<ChatType, ChatChannel> channels = new Dictionary<ChatType, ChatChannel>();
    private Dictionary<ChatType, UIToggle> toggles = new Dictionary<ChatType, UIToggle>();
    private UILabelEx lblPrivateName;
    private UITable chatTable;
    private UIScrollView chatScroll;
    private GameObject chatTemp;
    /// <summary>
    /// The rows on show now, kept so ShowChannel can destroy them before it rebuilds.
    /// </summary>
    private List<ChatRowGroup> rows = new List<ChatRowGroup>();

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        // The name picks the controls, e.g. "World" finds "Container_World" and "Tge_World".
        AddChannel(new WorldChatChannel(), ChatType.CHATTYPE_WORLD, "World");
        AddChannel(new GuildChatChannel(), ChatType.CHATTYPE_GUILD, "Guild");
        // The private channel uses the base page, with no extra behaviour.
        AddChannel(new ChatChannel(), ChatType.CHATTYPE_COMPANY, "Private");
        lblPrivateName = uiPrefab.GetChildControl<UILabelEx>("Container_Private/Lbl_Name");
        chatTable = uiPrefab.GetChildControl<UITable>("UISv_Chat/Panel/UITable");
        chatScroll = uiPrefab.GetChildControl<UIScrollView>("UISv_Chat/Panel");
        chatTemp = uiPrefab.GetChildControl<Transform>("UISv_Chat/ChatTemp").gameObject;
        // The template stays hidden; AddRow clones it and activates each clone.
        chatTemp.SetActive(false);
        subUIPanels.Add(uiPrefab.GetChildControl<UIPanel>("UISv_Chat/Panel"));
    }

    private void AddChannel(ChatChannel _channel, ChatType _type, string _name)
    {
        _channel.Init(this, uiPrefab.GetChildControl<Transform>("Container_" + _name).gameObject, _type);
        channels[_type] = _channel;
        UIToggle toggle = uiPrefab.GetChildControl<UIToggle>("Tge_" + _name);
        toggles[_type] = toggle;
        EventDelegate.Set(toggle.onChange, () =>
        {
            // ShowChannel sets the toggles itself, which fires onChange again; by then chatType
            // already equals _type, so this check keeps the page from being rebuilt a second time.
            if (toggle.value && chatType != _type)
            {
                ShowChannel(_type);
            }
        });
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        BaseWindowWrapper<PlayerResourceBarWindow>.instance.SwitchWindow(ToggleWindow.ChatWin);
        // The world-chat times reply is handled only while the window is open.
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 20, OnRemainWorldChatTimes, false);
        Singleton<ChatMgr>.Instance.OnAddChatContent += OnAddChatContent;
        EventDelegate.Add(Launch.OnClickReturn, OnReturn);
        // Asks for the latest chat info, then shows at once what ChatMgr holds now.
        Singleton<ChatMgr>.Instance.Send_ChatInfo();
        ShowChannel(chatType);
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 20, OnRemainWorldChatTimes);
        Singleton<ChatMgr>.Instance.OnAddChatContent -= OnAddChatContent;
        EventDelegate.Remove(Launch.OnClickReturn, OnReturn);
    }

    /// <summary>
    /// Opens the chat on channel _type; _name, when given, is the private-chat partner.
    /// </summary>
    public void OpenChat(ChatType _type, string _name)
    {
        chatType = _type;
        if (!string.IsNullOrEmpty(_name))
        {
            privateName = _name;
        }
        // When the window is closed, it opens through DefaultOpen, and OnPreOpen then shows the
        // chatType set above.
        if (hasOpen)
        {
            ShowChannel(chatType);
        }
        else
        {
            DefaultOpen.OpenChatWindow();
        }
    }

    /// <summary>
    /// Unlike OpenChat, this does not open a closed window; the choice takes effect on the next
    /// open.
    /// </summary>
    public void SwitchToPrivateChat(string _name)
    {
        privateName = _name;
        chatType = ChatType.CHATTYPE_COMPANY;
        if (hasOpen)
        {
            ShowChannel(chatType);
        }
    }

    private void ShowChannel(ChatType _type)
    {
        chatType = _type;
        foreach (KeyValuePair<ChatType, ChatChannel> item in channels)
        {
            item.Value.Show(item.Key == _type);
            toggles[item.Key].value = item.Key == _type;
        }
        lblPrivateName.text = privateName;
        // Clears the unread count of the channel being shown.
        Singleton<ChatMgr>.Instance.DelTag(_type);
        foreach (ChatRowGroup row in rows)
        {
            row.parent.Destroy();
        }
        rows.Clear();
        // The rebuild numbers rows from zero again, because rows was just emptied.
        foreach (ChatInfo info in Singleton<ChatMgr>.Instance.GetChatInfoList(_type))
        {
            AddRow(info);
        }
        RefreshWorldChatTimes();
    }

    private void AddRow(ChatInfo _info)
    {
        ChatRowGroup row = new ChatRowGroup();
        // Each row is a child of the table, made from the hidden template.
        row.InitGroup(NGUITools.AddChild(chatTable.gameObject, chatTemp));
        row.parent.SetActive(true);
        // Names in time order keep the table's alphabetic order the order of arrival.
        row.parent.name = rows.Count.ToString("D4");
        // The sort name set above counts up from 0000 in this channel, e.g. the 13th row gets
        // 0012.
        row.SetGroupValue(_info);
        rows.Add(row);
        // Asks the table to lay out its rows again, so the new one takes its place.
        chatTable.repositionNow = true;
    }

    private void OnAddChatContent(ChatInfo _info)
    {
        // Messages for other channels stay in ChatMgr and show up the next time ShowChannel runs
        // for that channel.
        if ((ChatType)_info.data.chatType == chatType)
        {
            AddRow(_info);
            // The message was seen as it arrived, so the unread count is cleared again.
            Singleton<ChatMgr>.Instance.DelTag(chatType);
        }
    }

    private void OnRemainWorldChatTimes(NetworkPacket _msg)
    {
        RefreshWorldChatTimes();
    }

    private void RefreshWorldChatTimes()
    {
        ((WorldChatChannel)channels[ChatType.CHATTYPE_WORLD]).RefreshWorldChatTimes();
    }

    /// <summary>
    /// One message: the sender (a click shows the sender's card) and the text.
    /// </summary>
    public class ChatRowGroup : UIGroup
    {
        private UILabelEx lblName;
        private UILabelEx lblContent;
        private ChatInfo info;

        public override void InitGroup(GameObject _parent)
        {
            base.InitGroup(_parent);
            lblName = _parent.GetChildControl<UILabelEx>("Lbl_Name");
            lblContent = _parent.GetChildControl<UILabelEx>("Lbl_Content");
            // Only the name label takes clicks; the button is added to it if it lacks one.
            groupButton = NGUITools.AddMissingComponent<UIEventTrigger>(_parent.GetChildControl<Transform>("Lbl_Name").gameObject);
            EventDelegate.Set(groupButton.onClick, OnClickSender);
        }

        public void SetGroupValue(ChatInfo _info)
        {
            info = _info;
            lblName.text = _info.data.senderName;
            lblContent.text = _info.data.message;
        }

        private void OnClickSender()
        {
            // Clicking one's own name, or a message with no sender name, does nothing.
            if (!info.isCurPlayer && !string.IsNullOrEmpty(info.data.senderName))
            {
                BaseWindowWrapper<ChatInfoWindow>.instance.Open(new InteractiveObj(info));
            }
        }
    }
}
