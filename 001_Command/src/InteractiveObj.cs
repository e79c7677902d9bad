/// <summary>
/// Flattens a player's profile from chat, arena, friend or endless-ranking data, or from raw
/// values, into one common shape that other code can use regardless of where the player was seen.
/// Every constructor copies the same six fields and sets isSelf by comparing the id with the
/// logged-in player's id, so PlayerInforMgr's player info must be loaded before any instance is
/// built.
/// </summary>
public class InteractiveObj
{
    public long id;
    public string cName;
    public string guildName;
    public int teamLvl;
    public int vipLvl;
    public int portraitId;
    public bool isSelf;

    public InteractiveObj(long _id, string _cName, string _guildName, int _teamLvl, int _vipLvl, int _portraitId)
    {
        this.id = _id;
        this.cName = _cName;
        this.guildName = _guildName;
        this.teamLvl = _teamLvl;
        this.vipLvl = _vipLvl;
        this.portraitId = _portraitId;
        this.isSelf = _id == Singleton<PlayerInforMgr>.Instance.playerInfo.id;
    }

    public InteractiveObj(ChatInfo _chatInfo)
    {
        this.id = _chatInfo.data.senderCId;
        this.cName = _chatInfo.data.senderName;
        this.guildName = _chatInfo.data.senderGuildName;
        this.teamLvl = _chatInfo.data.senderLvl;
        this.vipLvl = _chatInfo.data.senderVipLvl;
        this.portraitId = _chatInfo.data.senderIcon;
        this.isSelf = this.id == Singleton<PlayerInforMgr>.Instance.playerInfo.id;
    }

    public InteractiveObj(ArenaInfo _arenaInfo)
    {
        this.id = _arenaInfo.cid;
        this.cName = _arenaInfo.name;
        this.guildName = _arenaInfo.guildName;
        this.teamLvl = _arenaInfo.teamLevel;
        this.vipLvl = _arenaInfo.vipLevel;
        this.portraitId = _arenaInfo.icon;
        this.isSelf = this.id == Singleton<PlayerInforMgr>.Instance.playerInfo.id;
    }

    public InteractiveObj(core.FriendInfo.data _info)
    {
        this.id = _info.cid;
        this.cName = _info.name;
        this.guildName = _info.guildName;
        this.teamLvl = _info.teamLevel;
        this.vipLvl = _info.vipLv;
        this.portraitId = _info.icon;
        this.isSelf = this.id == Singleton<PlayerInforMgr>.Instance.playerInfo.id;
    }

    public InteractiveObj(core.EndlessRankInfo.data _info)
    {
        this.id = _info.cid;
        this.cName = _info.name;
        this.guildName = _info.guildName;
        this.teamLvl = _info.teamLevel;
        this.vipLvl = _info.vipLv;
        this.portraitId = _info.icon;
        this.isSelf = this.id == Singleton<PlayerInforMgr>.Instance.playerInfo.id;
    }
}
