using UnityEngine;
using System.Collections.Generic;

using c2g;
using RenreVio;

/// <summary>
/// 聊天管理
/// </summary>
public class ChatMgr : Singleton<ChatMgr>
{
    const int MAX_SHOW_CHAT_NUM = 30;                                           // 聊天窗口最大显示条数
    public string privateChatObj;                                               // 私聊的对象名字
    public int remainWorldChatTimes;                                            // 世界频道剩余的聊天频次

    /// <summary>
    /// Each list holds at most MAX_SHOW_CHAT_NUM entries, oldest first.
    /// </summary>
    Dictionary<core.ProtoEnum.ChatType, List<ChatInfo>> chatChannelsDict = new Dictionary<core.ProtoEnum.ChatType, List<ChatInfo>>();          // 聊天内容
    Dictionary<core.ProtoEnum.ChatType, int> newChatCount = new Dictionary<core.ProtoEnum.ChatType, int>();        // 每个频道新消息数

    bool queryChatInfo = false;

    /// <summary>
    /// 发送对聊天窗口进行添加内容
    /// </summary>
    public System.Action<ChatInfo> OnAddChatContent;

    /// <summary>
    /// Rebuilds every channel list and zeroes every unread count; the per-channel lookups below
    /// index the dictionaries directly, so this must run before any chat arrives or they throw
    /// KeyNotFoundException.
    /// </summary>
    public void ClearChatData()
    {
        foreach(core.ProtoEnum.ChatType type in System.Enum.GetValues(typeof(core.ProtoEnum.ChatType)))
        {
            // The enum's default value is skipped and never gets a list, so a packet carrying that
            // type fails on lookup.
            if(type != default(core.ProtoEnum.ChatType))
            {
                chatChannelsDict[type] = new List<ChatInfo>();
                newChatCount[type] = 0;
            }
        }
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        // Handlers are registered by (2, n) and (1, 5) pairs; Clear must use the same pairs and
        // methods to remove them.
        ProtolHandler.Instance.RegisterHandler(2, 19, new ProtolHandler.NetMessageHandler(OnResetWorldChatFreeTimes), true);
        ProtolHandler.Instance.RegisterHandler(2, 20, new ProtolHandler.NetMessageHandler(OnQueryRemainWorldChatFreeTimes), true);
        ProtolHandler.Instance.RegisterHandler(2, 21, new ProtolHandler.NetMessageHandler(OnChat), true);
        ProtolHandler.Instance.RegisterHandler(2, 22, new ProtolHandler.NetMessageHandler(OnChatNotify), true);
        ProtolHandler.Instance.RegisterHandler(2, 23, new ProtolHandler.NetMessageHandler(OnLoadRecentChatRecords), true);

        // 宇宙消息
        ProtolHandler.Instance.RegisterHandler(1, 5, new ProtolHandler.NetMessageHandler(OnUniverseMessage), true);
    }

    /// <summary>
    /// 清除聊天管理类
    /// </summary>
    public void Clear()
    {
        // Removal passes a fresh delegate, which matches by target and method, so these pair with
        // the registrations in Init.
        ProtolHandler.Instance.UnregisterHandler(2, 19, new ProtolHandler.NetMessageHandler(OnResetWorldChatFreeTimes));
        ProtolHandler.Instance.UnregisterHandler(2, 20, new ProtolHandler.NetMessageHandler(OnQueryRemainWorldChatFreeTimes));
        ProtolHandler.Instance.UnregisterHandler(2, 21, new ProtolHandler.NetMessageHandler(OnChat));
        ProtolHandler.Instance.UnregisterHandler(2, 22, new ProtolHandler.NetMessageHandler(OnChatNotify));
        ProtolHandler.Instance.UnregisterHandler(2, 23, new ProtolHandler.NetMessageHandler(OnLoadRecentChatRecords));

        // 宇宙消息
        ProtolHandler.Instance.UnregisterHandler(1, 5, new ProtolHandler.NetMessageHandler(OnUniverseMessage));
    }

    /// <summary>
    /// 总共有多少条新消息
    /// </summary>
    public int GetNewChatCount()
    {
        // Sums every channel, including ones whose flag is off; those stay at zero because AddTag
        // never increments them.
        int num = 0;
        foreach(int n in newChatCount.Values)
        {
            num += n;
        }
        return num;
    }

    /// <summary>
    /// 某频道的新消息数
    /// </summary>
    public int GetNewChatCount(core.ProtoEnum.ChatType _type)
    {
        return newChatCount[_type];
    }

    /// <summary>
    /// 增加标记
    /// </summary>
    public void AddTag(core.ProtoEnum.ChatType _type)
    {
        // A message arriving on the channel currently open in the chat window counts as read, so
        // its count is reset instead of raised.
        if(BaseWindowWrapper<ChatWindow>.instance.hasOpen && BaseWindowWrapper<ChatWindow>.instance.chatType == _type)
        {
            DelTag(_type);
        }
        else
        {
            // Only the three listed channels can gain unread counts, and only while their version
            // flag is on; any other type leaves the count untouched.
            bool flag = false;
            switch(_type)
            {
            case core.ProtoEnum.ChatType.CHATTYPE_COMPANY:      flag = Singleton<VersionMgr>.Instance.openPrivateChatFlag;      break;
            case core.ProtoEnum.ChatType.CHATTYPE_WORLD:        flag = Singleton<VersionMgr>.Instance.openWorldChatFlag;        break;
            case core.ProtoEnum.ChatType.CHATTYPE_GUILD:        flag = Singleton<VersionMgr>.Instance.openGuildChatFlag;        break;
            }
            if(flag)
            {
                newChatCount[_type]++;
            }
        }
    }

    /// <summary>
    /// 刪除标记
    /// </summary>
    public void DelTag(core.ProtoEnum.ChatType _type)
    {
        newChatCount[_type] = 0;
    }

    /// <summary>
    /// 发送重置世界聊天次数
    /// </summary>
    void OnResetWorldChatFreeTimes(NetworkPacket _msg)
    {
        c2g.S_ResetWorldChatFreeTimes.data data = _msg.GetPacketData<c2g.S_ResetWorldChatFreeTimes.data>();
        if(data.success)
        {
            // On success the remaining count is queried again rather than updated locally.
            Launch.session.Send( make_C0214_QueryRemainWorldChatFreeTimes.Make());
        }
        else
        {
            BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("NoEnough_Crystal"), null, null);
        }
    }

    /// <summary>
    /// 发送查询剩余次数
    /// </summary>
    void OnQueryRemainWorldChatFreeTimes(NetworkPacket _msg)
    {
        c2g.S_QueryRemainWorldChatFreeTimes.data data = _msg.GetPacketData<c2g.S_QueryRemainWorldChatFreeTimes.data>();
        remainWorldChatTimes = data.times;
        // Set here and after loading recent records.
        queryChatInfo = true;
    }

    /// <summary>
    /// 发送聊天
    /// </summary>
    void OnChat(NetworkPacket _msg)
    {
    }

    /// <summary>
    /// 聊天通知
    /// </summary>
    void OnChatNotify(NetworkPacket _msg)
    {
        c2g.S_ChatNotify.data data = _msg.GetPacketData<c2g.S_ChatNotify.data>();
        ChatInfo chatInfo = ChatInfo.CreateChatInfo(data.chatInfo);

        core.ProtoEnum.ChatType chatType = (core.ProtoEnum.ChatType)data.chatInfo.chatType;
        AddChatContent(chatType, chatInfo);
        // Stored first, then tagged; the window callback inside AddChatContent already sees the
        // new entry.
        AddTag(chatType);

        // 公屏显示记录
        if(chatType == core.ProtoEnum.ChatType.CHATTYPE_WORLD || chatType == core.ProtoEnum.ChatType.CHATTYPE_COMPANY)
        {
            BaseWindowWrapper<WallpaperInfoWindow>.instance.AddChatInfo(chatInfo.data.message, chatInfo.data.senderName, chatInfo.data.senderVipLvl, chatType);
        }
    }

    /// <summary>
    /// 发送读取最近的聊天记录
    /// </summary>
    void OnLoadRecentChatRecords (NetworkPacket _msg)
    {
        c2g.S_LoadRecentChatRecords.data data = _msg.GetPacketData<c2g.S_LoadRecentChatRecords.data>();
        // History is added without AddTag, so loading records raises no unread counts.
        foreach(var _info in data.chatInfoList)
        {
            ChatInfo chatInfo = ChatInfo.CreateChatInfo(_info);

            // 聊天内容
            AddChatContent((core.ProtoEnum.ChatType)_info.chatType, chatInfo);
        }
        queryChatInfo = true;
    }

    /// <summary>
    /// 宇宙广播
    /// </summary>
    void OnUniverseMessage(NetworkPacket _msg)
    {
        c2g.S_SendUniverse.data sendUniverse = _msg.GetPacketData<c2g.S_SendUniverse.data>();

        core.ChatInfo.data _info = new core.ChatInfo.data();

        // Only message type 2 is handled; other universe messages are dropped.
        if (sendUniverse.messageType == 2)
        {
            // 广播消息
            _info.chatType = 1;

            if (sendUniverse == null || sendUniverse.messages == null)
            {
                return;
            }

            bool needParseTime = true;
            // Case-insensitive match on the key. Web announcements skip clients of type 2, take
            // the first message as-is with "&nbsp;" turned to spaces, and bypass the word filter.
            if (0 == string.Compare("webGmAnnouncement", sendUniverse.key, true))
            {
                if (sendUniverse.clientType == 2)
                {
                    return;
                }

                string str = sendUniverse.messages[0].Replace("&nbsp;", " ");
                _info.message = str;
                needParseTime = false;
            }
            else
            {
                // Other keys are formatted from the key and its arguments, then word-filtered.
                _info.message = GameMessage.GetSystemMessage(sendUniverse.key, sendUniverse.messages.ToArray());
            }

            // 系统时间
            _info.sendTime = TimeUtil.ToUTC(System.DateTime.Now.ToLocalTime());
            _info.senderName = string.Empty;

            // Broadcasts go to channel 1 with an empty sender and the local time; AddTag is not
            // called.
            AddChatContent((core.ProtoEnum.ChatType)_info.chatType, ChatInfo.CreateChatInfo(false, _info), needParseTime);
        }
    }

    /// <summary>
    /// 聊天请求
    /// </summary>
    public void Send_Chat(core.ProtoEnum.ChatType chatType, string content, long toCId = 0, string tagName = "", int channel = 0)
    {
        if(chatType == core.ProtoEnum.ChatType.CHATTYPE_COMPANY)
        {
            // Remembers the last private chat target name.
            privateChatObj = tagName;
        }

        Launch.session.Send( make_C0215_Chat.Make(chatType, content, toCId, tagName, channel));
    }

    /// <summary>
    /// 发送请求聊天信息
    /// </summary>
    public void Send_ChatInfo()
    {
        Launch.session.Send( make_C0214_QueryRemainWorldChatFreeTimes.Make());
    }

    /// <summary>
    /// 获取聊天信息列表
    /// </summary>
    public List<ChatInfo> GetChatInfoList(core.ProtoEnum.ChatType _type)
    {
        // Returns a copy so callers cannot change the stored history.
        return new List<ChatInfo>(chatChannelsDict[_type]);
    }

    /// <summary>
    /// 增加聊天内容
    /// </summary>
    public void AddChatContent(core.ProtoEnum.ChatType chatType, ChatInfo _chatInfo, bool _filterWord = true)
    {
        // Replaces filtered words with '*' in place on the ChatInfo passed in.
        if(_filterWord)
        {
            _chatInfo.data.message = FilterWord.Instance.FilterContent(_chatInfo.data.message, '*');
        }

        // Keeps the cap: at 30 entries the oldest is dropped before appending, so the list stays
        // at 30.
        if(chatChannelsDict[chatType].Count >= MAX_SHOW_CHAT_NUM)
        {
            chatChannelsDict[chatType].RemoveAt(0);
        }

        chatChannelsDict[chatType].Add(_chatInfo);

        if(null != OnAddChatContent)
        {
            OnAddChatContent(_chatInfo);
        }
    }
}
