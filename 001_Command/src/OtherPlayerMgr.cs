/*
 * Caches other players' card teams, keyed by player cId and then by TeamType, along with their
 * arena rank data, all built from team-query replies. Send_QueryOtherPlayerInfo issues the query.
 * OnGetOtherPlayerInfo turns a successful reply into CardTeamData, CardInfo and equipment objects,
 * then runs the GetPlayerInfoCall delegates so waiting UI can read the cache through
 * GetCardTeamData and GetArenaInfo. Both caches are emptied on the ReturnCity message and on three
 * further packets.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using RenreVio;
using c2g;
using core.ProtoEnum;
using core;

public class OtherPlayerMgr : Singleton<OtherPlayerMgr>
{
    Dictionary<long, Dictionary<TeamType, CardTeamData>> otherPlayerCardTeam = new Dictionary<long, Dictionary<TeamType, CardTeamData>>();
    Dictionary<long, ArenaFightInfo> otherArenaInfo = new Dictionary<long, ArenaFightInfo>();
    /// <summary>
    /// Run only when a reply gets through to the end of OnGetOtherPlayerInfo. Failed replies, and
    /// replies that fall back to the Normal team, do not run them.
    /// </summary>
    public List<EventDelegate> GetPlayerInfoCall = new List<EventDelegate>();

    public void Init()
    {
        Send.RegisterMsg(SendType.ReturnCity, OnReturnCity);
        Singleton<ProtolHandler>.Instance.RegisterHandler(6, 52, OnGetOtherPlayerInfo, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(6, 5, NeedClearOtherPlayerList, false);
        Singleton<ProtolHandler>.Instance.RegisterHandler(6, 17, NeedClearOtherPlayerList, false);
        Singleton<ProtolHandler>.Instance.RegisterHandler(6, 33, NeedClearOtherPlayerList, false);
    }

    public void Clear()
    {
        Send.UnregisterMsg(SendType.ReturnCity, OnReturnCity);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(6, 52, OnGetOtherPlayerInfo);

        Singleton<ProtolHandler>.Instance.UnregisterHandler(6, 5, NeedClearOtherPlayerList);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(6, 17, NeedClearOtherPlayerList);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(6, 33, NeedClearOtherPlayerList);
    }

    /// <summary>
    /// After this, GetCardTeamData and GetArenaInfo return null until a new reply is cached.
    /// </summary>
    void OnReturnCity(System.Object[] _objs)
    {
        otherPlayerCardTeam.Clear();
        otherArenaInfo.Clear();
    }

    /// <summary>
    /// Returns null when the player is not cached. If the requested team is missing and
    /// _ignoreEmpty is false, it falls back to whichever of that player's teams the dictionary
    /// enumerates first. With _ignoreEmpty true it returns null instead.
    /// </summary>
    public CardTeamData GetCardTeamData(long _cid, TeamType _teamType, bool _ignoreEmpty = false)
    {
        Dictionary<TeamType, CardTeamData> teamDic = null;
        if (otherPlayerCardTeam.TryGetValue(_cid, out teamDic))
        {
            CardTeamData teamData = null;
            teamDic.TryGetValue(_teamType, out teamData);
            if (!_ignoreEmpty && teamData == null)
            {
                foreach (CardTeamData item in teamDic.Values)
                {
                    return item;
                }
            }
            return teamData;
        }
        return null;
    }

    public ArenaFightInfo GetArenaInfo(long _cid)
    {
        ArenaFightInfo info = null;
        otherArenaInfo.TryGetValue(_cid, out info);
        return info;
    }

    void OnGetOtherPlayerInfo(NetworkPacket _msg)
    {
        c2g.S_QueryArenaTeamInfo.data data = _msg.GetPacketData<c2g.S_QueryArenaTeamInfo.data>();
        if (!data.success)
        {
            return;
        }
        // Pads to seven slots, four battle and three reserve, so the fixed indexing below stays
        // inside the list. For example, a reply with five cards gets two nulls, which leaves
        // reserve slots 1 and 2 empty.
        while (data.cards.Count < 7)
		{
            data.cards.Add(null);
		}
        // An empty first slot means the asked-for team has no cards, so the Normal team is
        // requested instead (unless it was the one asked for) and nothing is cached.
        if (data.cards[0] == null || data.cards[0].sId == 0)
        {
            if ((TeamType)data.teamIndex != TeamType.Normal)
            {
                Send_QueryOtherPlayerInfo(data.cId, TeamType.Normal);
            }
            return;
        }
        //处理阵营
        Dictionary<CampType, CampSkillInfo> campState = new Dictionary<CampType, CampSkillInfo>();
        // Every CampType starts with a default CampSkillInfo, and each campList entry then fills
        // in its own camp. This one dictionary is shared by all cards of the reply.
        foreach (CampType camp in Enum.GetValues(typeof(CampType)))
	    {
            campState[camp] = new CampSkillInfo();
	    }
        for (int i = 0; i < data.campList.Count; ++i)
	    {
            RefCampSkill refData = RefCampSkill.GetRef(data.campList[i]);
            campState[refData.Camp].SetData(refData);
	    }
        //CardTeamData management
        Dictionary<TeamType, CardTeamData> teamDic = null;
        // Existing containers are reused, so a repeated query updates the same CardTeamData object
        // in place instead of replacing it.
        if (!otherPlayerCardTeam.TryGetValue(data.cId, out teamDic))
        {
            teamDic = new Dictionary<TeamType, CardTeamData>();
            otherPlayerCardTeam.Add(data.cId, teamDic);
        }
        CardTeamData teamData = null;
        TeamType teamType = (TeamType)data.teamIndex;
        if (!teamDic.TryGetValue(teamType, out teamData))
        {
            teamData = new CardTeamData(teamType);
            teamDic.Add(teamType, teamData);
        }
        //关联多队伍的卡片
        List<CardInfo> tmpList = new List<CardInfo>();
        List<CardInfo> tmpList2 = new List<CardInfo>();
        List<CardInfo> tmpList3 = new List<CardInfo>();
        int battleCount = 4;
        int reserveCount = 3;
        for (int i = 0; i < battleCount; ++i)
        {
            var cardInfo = CardListMgr.AddCard(tmpList, data.cards[i]);
            if (cardInfo != null)
            {
                cardInfo.campSkillList = campState;
                // Battle and reserve cards point all four team references at this team, so every
                // team view of such a card resolves to the queried team.
                cardInfo.arenaTeam = cardInfo.normalTeam = cardInfo.endlessTeam = cardInfo.guildTeam = teamData;
            }
            teamData.SetBattle(i, cardInfo);
        }
        //关联卡片
        for (int i = 0; i < reserveCount; ++i)
        {
            var cardInfo = CardListMgr.AddCard(tmpList2, data.cards[battleCount + i]);
            if (cardInfo != null)
            {
                cardInfo.campSkillList = campState;
                cardInfo.arenaTeam = cardInfo.normalTeam = cardInfo.endlessTeam = cardInfo.guildTeam = teamData;
            }
            teamData.SetReserve(i, cardInfo);
        }

        // Cheer cards come after the seven fixed slots, at index 7 + i. They are placed by each
        // cheer's No rather than by i, and link only the normal and arena team references.
        for (int i = 0; i < data.cheers.Count; ++i)
        {
            var cardInfo = CardListMgr.AddCard(tmpList3, data.cards[battleCount + reserveCount + i]);
            if (cardInfo != null)
            {
                cardInfo.campSkillList = campState;
                cardInfo.normalTeam = teamData;
                cardInfo.arenaTeam = teamData;
            }
            teamData.SetCheer(data.cheers[i].No, cardInfo);
        }

        //set rank data
        ArenaFightInfo arenaInfo = null;
        if (!otherArenaInfo.TryGetValue(data.cId, out arenaInfo))
        {
            arenaInfo = new ArenaFightInfo();
            otherArenaInfo.Add(data.cId, arenaInfo);
        }
        // Only the first arenaInfo entry is used.
        arenaInfo.SetData(data.arenaInfo[0], data.guildPVPLv);
        //wear equip
        Dictionary<long, List<EquipInfo>> equipDic = new Dictionary<long, List<EquipInfo>>();
        // Equipment is grouped by equipCardId and then attached by sId to battle and reserve
        // cards. Cheer cards get none.
        foreach (core.EquipInfo.data equipData in data.equipList)
        {
            List<EquipInfo> equips;
            if (!equipDic.TryGetValue(equipData.equipCardId, out equips))
            {
                equips = new List<EquipInfo>();
                equipDic.Add(equipData.equipCardId, equips);
            }
            EquipInfo cEquip = new EquipInfo();
            cEquip.SetData(equipData);
            equips.Add(cEquip);
        }
        for (int i = 0; i != battleCount; ++i)
        {
            CardInfo card = teamData.recordBattle[i];
            if (card != null && equipDic.ContainsKey(card.sId))
            {
                card.RefreshExtraEquips(equipDic[card.sId]);
            }
        }

        for (int i = 0; i != reserveCount; ++i)
        {
            CardInfo card = teamData.recordReserve[i];
            if (card != null && equipDic.ContainsKey(card.sId))
            {
                card.RefreshExtraEquips(equipDic[card.sId]);
            }
        }
        EventDelegate.Execute(GetPlayerInfoCall);
    }

    /// <summary>
    /// Same effect as OnReturnCity, triggered by any of the three packets registered in Init.
    /// </summary>
    private void NeedClearOtherPlayerList(NetworkPacket _msg)
    {
        otherPlayerCardTeam.Clear();
        otherArenaInfo.Clear();
    }

    public void Send_QueryOtherPlayerInfo(long _cid, TeamType _teamType)
    {
        Launch.session.Send(make_C0634_QueryArenaTeamInfo.Make(_cid, (int)_teamType));
    }
}

public class ArenaFightInfo : ArenaOpponentInfo
{
    public RefGuildBuildingLevel pvpBuilding;
    public ArenaFightInfo()
    {

    }

    /// <summary>
    /// A negative building level leaves pvpBuilding null. Any other level looks up the arena-school
    /// building data for that level.
    /// </summary>
    public void SetData(core.PlayerRankInfo.data rank, int _buildingLevel)
    {
        SetData(rank);
        if (_buildingLevel < 0)
        {
            pvpBuilding = null;
        }
        else
        {
            pvpBuilding = RefGuildBuildingLevel.GetBuildingLevelData(GuildBuildingType.GBType_ArenaSchool, _buildingLevel);
        }
    }
}
