/*
 * Wraps a chat message record with a flag saying whether the local player sent it. Private
 * constructors either keep a received data object or build one field by field. The static
 * factories set the flag by comparing the sender id with PlayerInforMgr's player id, or force it
 * true for the player's own messages.
 */
using UnityEngine;
using RenreVio;
using core;
using core.ProtoEnum;
using c2g;

public class ChatInfo
{
    public bool isCurPlayer;
    public core.ChatInfo.data data;

    private ChatInfo(bool _isCurPlayer, core.ChatInfo.data _data)
    {
        isCurPlayer = _isCurPlayer;
        data = _data;
    }

    /// <summary>
    /// Builds a fresh data object from separate fields, storing the chat type as its int value.
    /// </summary>
    private ChatInfo(bool _isCurPlayer, ChatType _type, uint _id, string _name, int _cardId, int _teamLv, int _vipLv, string _guildName, string _content, int _time)
    {
        isCurPlayer = _isCurPlayer;
        data = new core.ChatInfo.data();
        data.chatType = (int)_type;
        data.senderCId = _id;
        data.senderName = _name;
        data.senderGuildName = _guildName;
        data.senderIcon = _cardId;
        data.senderLvl = _teamLv;
        data.senderVipLvl = _vipLv;
        data.message = _content;
        data.sendTime = _time;
    }

    public static ChatInfo CreateChatInfo(bool _isCurPlayer, core.ChatInfo.data _data)
    {
        return new ChatInfo(_isCurPlayer, _data);
    }

    public static ChatInfo CreateChatInfo(core.ChatInfo.data _data)
    {
        // Widens the player id to long for the comparison, so a message is the player's own only
        // when senderCId equals playerInfo.id.
        return new ChatInfo(_data.senderCId == (long)Singleton<PlayerInforMgr>.Instance.playerInfo.id, _data);
    }

    public static ChatInfo CreateChatInfo(ChatType _type, uint _id, string _name, int _cardId, int _teamLv, int _vipLv, string _guildName, string _content, int _time)
    {
        return new ChatInfo(_id == Singleton<PlayerInforMgr>.Instance.playerInfo.id, _type, _id, _name, _cardId, _teamLv, _vipLv, _guildName, _content, _time);
    }

    public static ChatInfo CreateMyChatInfo(ChatType _type, string _content, int _time)
    {
        PlayerInfo player = Singleton<PlayerInforMgr>.Instance.playerInfo;
        // Sender fields come from the current player info, and the guild name is always empty.
        return new ChatInfo(true, _type, player.id, player.name, player.iconId, player.teamLevel, player.vipLevel.VIPLevel, string.Empty, _content, _time);
    }
}
