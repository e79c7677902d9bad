/*
 * Holds the client-side state of guild war strongholds. GuildPointInfo.SetData rebuilds one
 * point's defender list from the server's team list. It fills unoccupied positions up to the
 * quality's DefenderCount with placeholders, sorts the list by position and records whether the
 * local player has signed up there. PointTeamInfo holds one defender team; only the local player's
 * own team also gets its owned cards placed into a GuildWarTeamData. GuildWarTeamData sends edits
 * back to the server. GuildWarCardInfo is a card snapshot with HP, and GuildRankInfo copies one
 * guild ranking entry.
 */
#region Using directives

using System;
using System.Collections.Generic;
using UnityEngine;
#endregion

public class GuildPointInfo : PointInfo
{
    /// <summary>
    /// 是否报名
    /// </summary>
    public bool selfSignup = false;
    /// <summary>
    /// 报名的队伍数据
    /// </summary>
    public PointTeamInfo selfPointTeam = null;
    /// <summary>
    /// 复活次数
    /// </summary>
    public int reviveAmount = 0;
    /// <summary>
    /// 所有报名的队伍数据
    /// </summary>
    public List<PointTeamInfo> defenderList = new List<PointTeamInfo>();

    public void SetData(core.GuildPointTeam.data _data)
    {
        // The inherited setup from the point id runs first; id and strongHoldQuality used below
        // are inherited members.
        SetData(_data.id);

        selfSignup = false;
        selfPointTeam = null;
        // The owning guild is always set to the local player's own guild, whatever the data
        // contains.
        guildID = Singleton<GuildMgr>.Instance.guildInfo.sid;
        ownerGuildName = Singleton<GuildMgr>.Instance.guildInfo.name;

        // Keyed by position. A duplicate position in teamList would make Dictionary.Add throw
        // ArgumentException.
        Dictionary<int, PointTeamInfo> dicDefenderList = new Dictionary<int, PointTeamInfo>();
        for (int i = 0; i < _data.teamList.Count; i++)
        {
            PointTeamInfo teamInfo = new PointTeamInfo();
            teamInfo.SetData(id, _data.teamList[i]);

            if (_data.teamList[i].ownerCid == (long)Singleton<PlayerInforMgr>.Instance.playerInfo.id)
            {
                selfSignup = true;
                selfPointTeam = teamInfo;
            }
            dicDefenderList.Add(_data.teamList[i].position, teamInfo);
        }
        // 不可占领的据点没有队伍发过来做显示用
        for (int i = 0; i < strongHoldQuality.DefenderCount; i++)
        {
            if (!dicDefenderList.ContainsKey(i))
            {
                PointTeamInfo teamInfo = new PointTeamInfo();
                teamInfo.SetData(id, i);

                dicDefenderList.Add(i, teamInfo);
            }
        }
        // Clear empties the old list object, so any holder of that reference sees it emptied. The
        // field then points to a new list.
        defenderList.Clear();
        defenderList = new List<PointTeamInfo>(dicDefenderList.Values);
        // Dictionary value order is not guaranteed, so the list is sorted ascending by position.
        defenderList.Sort(PointTeamInfo.Sort);

        reviveAmount = _data.reviveAmount;
    }

    /// <summary>
    /// Placeholder teams keep cid 0, so they match only a query for 0.
    /// </summary>
    public bool IsSignupPointDefend(int _cid)
    {
        for (int i = 0; i < defenderList.Count; i++)
        {
            if (defenderList[i].cid == _cid)
                return true;
        }
        return false;
    }
    public List<int> GetPosList()
    {
        List<int> list = new List<int>();
        for (int i = 0; i < defenderList.Count; i++)
        {
            list.Add(defenderList[i].position);
        }
        return list;
    }
    public List<int> GetCidList()
    {
        List<int> list = new List<int>();
        for (int i = 0; i < defenderList.Count; i++)
        {
            list.Add(defenderList[i].cid);
        }
        return list;
    }
}

/// <summary>
/// 据点队伍信息
/// </summary>
public class PointTeamInfo
{
    /// <summary>
    /// 据点id
    /// </summary>
    public int id;
    /// <summary>
    /// 队伍位置
    /// </summary>
    public int position;
    /// <summary>
    /// 玩家cid
    /// </summary>
    public int cid;
    /// <summary>
    /// 报名者名字
    /// </summary>
    public String name = string.Empty;
    /// <summary>
    /// 战斗阵容
    /// </summary>
    public List<GuildWarCardInfo> defenderBattle = new List<GuildWarCardInfo>(new GuildWarCardInfo[4]);
    /// <summary>
    /// 替补阵容
    /// </summary>
    public List<GuildWarCardInfo> defenderReserve = new List<GuildWarCardInfo>(new GuildWarCardInfo[3]);
    /// <summary>
    /// 玩家头像
    /// </summary>
    public int icon;
    /// <summary>
    /// 等级
    /// </summary>
    public int ownerLevel = 0;
    /// <summary>
    /// 战力
    /// </summary>
    public int power;
    /// <summary>
    /// 敌方队伍数据
    /// </summary>
    public GuildWarTeamData teamData = null;

    /// <summary>
    /// Reads exactly 4 battle and 3 reserve entries from the server data. Only the local player's
    /// team gets its owned cards placed into teamData; cheers are set for every team.
    /// </summary>
    public void SetData(int _id, core.GuildPointTeam.teamInfo _teamInfo)
    {
        id = _id;
        position = _teamInfo.position;
        cid = _teamInfo.ownerCid;
        name = _teamInfo.playername;
        ownerLevel = _teamInfo.teamLv;
        icon = _teamInfo.playerIcon;
        power = _teamInfo.teamPower;
        teamData = new GuildWarTeamData(id, position);
        for (int i = 0; i < 4; i++)
        {
            // Empty slots, with a null entry or cardSid 0, become null here.
            GuildWarCardInfo card = GuildWarCardInfo.GetCardInfo(_teamInfo.battles[i]);
            defenderBattle[i] = card;

            if (cid == Singleton<PlayerInforMgr>.Instance.playerInfo.id)
            {
                CardInfo cardInfo = Singleton<CardListMgr>.Instance.GetPlayerCardInfo(_teamInfo.battles[i].cardSid);
                teamData.SetBattle(i, cardInfo);
            }
        }

        for (int j = 0; j < 3; j++)
        {
            GuildWarCardInfo card = GuildWarCardInfo.GetCardInfo(_teamInfo.reserves[j]);
            defenderReserve[j] = card;

            if (cid == Singleton<PlayerInforMgr>.Instance.playerInfo.id)
            {
                CardInfo cardInfo = Singleton<CardListMgr>.Instance.GetPlayerCardInfo(_teamInfo.reserves[j].cardSid);
                teamData.SetReserve(j, cardInfo);
            }
        }

        teamData.SetCheer(_teamInfo.cheers);
    }

    /// <summary>
    /// Builds an empty placeholder for a free position. cid, name and the other fields keep their
    /// current values, which are the defaults on a new object.
    /// </summary>
    public void SetData(int _id, int _position)
    {
        id = _id;
        position = _position;
        teamData = new GuildWarTeamData(id, _position);
        for (int i = 0; i < 4; i++)
        {
            defenderBattle[i] = null;
        }

        for (int j = 0; j < 3; j++)
        {
            defenderReserve[j] = null;
        }
    }

    public static int Sort(PointTeamInfo p1, PointTeamInfo p2)
    {
        return p1.position.CompareTo(p2.position);
    }

    /// <returns>true 已在其他队伍中</returns>
    public bool PredicateOther(CardInfo _card)
    {
        for (int i = 0, cnt = Singleton<GuildWarMgr>.Instance.pointInfoList.Count; i < cnt; i++)
        {
            GuildPointInfo pointInfo = Singleton<GuildWarMgr>.Instance.pointInfoList[i];
            if (pointInfo.selfPointTeam == this || !pointInfo.selfSignup)
                continue;
            if (pointInfo.selfPointTeam.teamData.IsExistTeamBySid(_card.sId))
            {
                return true;
            }
        }
        return false;
    }
}

public class GuildWarCardInfo : CardInfo
{
    public int curHp = 0;
    public int maxHp = 0;
    public void SetData(core.GuildPointTeam.cardInfo _data)
    {
        sId = _data.cardSid;
        cardData = RefCard.GetCardData(_data.refId);
        starLevel = _data.starLevel;
        quality = _data.quality;
        level = _data.level;
        curHp = _data.curHp;
        maxHp = _data.maxHp;
    }

    /// <summary>
    /// Returns null for a missing entry or cardSid 0, which marks an empty slot.
    /// </summary>
    public static GuildWarCardInfo GetCardInfo(core.GuildPointTeam.cardInfo _card)
    {
        if (_card == null || _card.cardSid == 0)
            return null;
        
        GuildWarCardInfo battleCard = new GuildWarCardInfo();
        battleCard.SetData(_card);
        return battleCard;
    }
}
/// <summary>
/// 联盟战荣耀域前三名数据 
/// </summary>
public class GuildRankInfo : Guild                                      // 公会对象继承自联盟
{
    /// <summary>
    /// 总积分
    /// </summary>
    public int score = 0;
    /// <summary>
    /// 各品质据点获取数
    /// qualityCounts[0] 获取的白色据点数 (未用到)
    /// qualityCounts[1] 获取的绿色据点数 (未用到)
    /// qualityCounts[2] 获取的蓝色据点数 (未用到)
    /// qualityCounts[3] 获取的紫色据点数
    /// qualityCounts[4] 获取的橙色据点数
    /// qualityCounts[5] 获取的红色据点数
    /// </summary>
    public List<core.GWGuildWarInfo.OccupPoints> qualityCounts = new List<core.GWGuildWarInfo.OccupPoints>();            // points 总数量6

    public void SetData(core.GWGuildRankInfo.data _data)
    {
        sid = _data.guildId;
        rank = _data.rank;
        icon = _data.icon;
        name = _data.guildName;
        // Stores the list reference from the packet rather than a copy.
        qualityCounts = _data.points;
        score = _data.score;
    }
}
public class GuildWarTeamData : CardTeamData
{
    private int position = 0;
    private int id = 0;
    public GuildWarTeamData(int _id, int _position)
    {
        id = _id;
        position = _position;
        teamType = TeamType.GuildWar;
    }
    /// <summary>
    /// Discarding an edit restores the recorded team and notifies listeners, without contacting the
    /// server.
    /// </summary>
    protected override void CancelTeamMembers()
    {
        ResetTeamRecord();
        EventDelegate.Execute(ChangeTeamFinish);
    }
    protected override void ConfirmTeamMembers()
    {
        // Saving reaches the server only while the war is in the Garrison (layout) state;
        // listeners are notified either way.
        if (Singleton<GuildWarMgr>.Instance.guildWarInfo.state == GuildWarState.Garrison)
            Singleton<GuildWarMgr>.Instance.Send_SavePointTeam(id, GetBattle(), GetReserve(), GetCheer(), position);
        EventDelegate.Execute(ChangeTeamFinish);
    }
}
