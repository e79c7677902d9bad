/*
 * Keeps the client's copy of guild mercenary cards and guild dungeon levels current from server
 * packets. GuildMercenaryMgr registers its packet handlers in Init and removes them in Clear. The
 * list handler rebuilds both card lists, add/update and remove packets patch single cards, and the
 * equipment query reply refreshes one card's fields and extra equipment. Cards whose cid matches
 * the local player's id go to selfMercenaryList and all others go to mercenaryList, and lookups
 * search both lists. GuildLevelInfo turns a level packet into table data, a max-HP total and mobs
 * grouped by refresh group, using GuildLevelMobInfo.SortMob for order.
 */
using System;
using System.Collections.Generic;
using c2g;
using core;
using RenreVio;

public class GuildLevelInfo
{
    public RefGuildDungeonLevel dungeonLevelData;
    public RefLevel levelData;
    public GuildLevelState state;
    public int progress;
    public DateTime dueTime;
    public core.PlayerRankInfo.data challenger;
    public int totalHp;
    /// <summary>
    /// mobList，根据Group进行分组
    /// </summary>
    public Dictionary<int, List<GuildLevelMobInfo>> mobList = new Dictionary<int, List<GuildLevelMobInfo>>();

    public bool isBossLevel;

    /// <summary>
    /// Rebuilds every field from the packet. mobList and totalHp are reset first so that repeated
    /// calls don't pile up. Mobs are sorted before grouping, so each group's list keeps SortMob
    /// order. For example, mobs with max HP 500 and 300 give a totalHp of 800 whatever their
    /// current HP.
    /// </summary>
    public void SetData(core.GuildLevelInfo.data _data)
    {
        dungeonLevelData = RefGuildDungeonLevel.GetGuildDungeonLevel(_data.refId);
        // Both tables are looked up with the same refId.
        levelData = RefLevel.GetRefLevel(_data.refId);
        state = (GuildLevelState)_data.state;
        progress = _data.progress;
        mobList.Clear();
        totalHp = 0;
        List<GuildLevelMobInfo> tmpList = new List<GuildLevelMobInfo>();
        for (int i = 0; i < _data.mobList.Count; ++i)
        {
            GuildLevelMobInfo tmpInfo = new GuildLevelMobInfo();
            tmpInfo.SetData(_data.mobList[i]);
            // Sums maxHp, not curHp, so totalHp is the level's full HP pool rather than what
            // remains.
            totalHp += _data.mobList[i].maxHp;
            tmpList.Add(tmpInfo);
        }
        tmpList.Sort(GuildLevelMobInfo.SortMob);
        for (int i = 0; i < tmpList.Count; ++i)
        {
            List<GuildLevelMobInfo> tmpMobInfo = null;
            // The group key comes from the refresh table row that the mob's own SetData looked up.
            if (!mobList.TryGetValue(tmpList[i].refreshData.Group, out tmpMobInfo))
            {
                tmpMobInfo = new List<GuildLevelMobInfo>();
                mobList.Add(tmpList[i].refreshData.Group, tmpMobInfo);
            }
            tmpMobInfo.Add(tmpList[i]);
        }
        challenger = _data.challenger;
        // The relative leftSec becomes an absolute local time at receipt, so remaining time can
        // later be measured against the local clock.
        dueTime = DateTime.Now.AddSeconds(_data.leftSec);
    }
}

public class GuildLevelMobInfo
{
    public RefRefreshMob refreshData;
    public RefCard mobData;
    public int curHp;
    public int maxHp;

    /// <summary>
    /// The displayed card is the first entry of the refresh row's MobID, so a row listing several
    /// mob IDs shows only its first.
    /// </summary>
    public void SetData(core.GuildLevelInfo.mobInfo _mobInfo)
    {
        refreshData = RefRefreshMob.GetRefreshMob(_mobInfo.refreshId);
        mobData = RefCard.GetCardData(refreshData.MobID[0]);
        curHp = _mobInfo.curHp;
        maxHp = _mobInfo.maxHp;
    }

    /// <summary>
    /// Comparison for List.Sort: by Group ascending, then by current-HP ratio ascending, so more
    /// damaged mobs come first, then by refresh ID. For example, in the same group 20/100 (0.2)
    /// sorts before 50/100 (0.5), and equal ratios fall back to ID.
    /// </summary>
    public static int SortMob(GuildLevelMobInfo c1, GuildLevelMobInfo c2)
    {
        int result = c1.refreshData.Group.CompareTo(c2.refreshData.Group);
        // The cast forces float division, so 20/100 gives 0.2 instead of integer 0.
        float c1Percent = c1.curHp / (float)c1.maxHp;
        float c2Percent = c2.curHp / (float)c2.maxHp;
        if (result == 0)
            result = c1Percent.CompareTo(c2Percent);
        if (result == 0)
            result = c1.refreshData.ID.CompareTo(c2.refreshData.ID);
        return result;
    }
}

public class GuildMercenaryMgr : Singleton<GuildMercenaryMgr>
{
    /// <summary>
    /// 公会雇佣兵列表
    /// </summary>
    public List<CardInfo> mercenaryList = new List<CardInfo>();
    /// <summary>
    /// 自己的公会雇佣兵列表
    /// </summary>
    public List<CardInfo> selfMercenaryList = new List<CardInfo>();
    /// <summary>
    /// Clear must unregister these same delegates to stop handling; until Init runs, none of the
    /// server replies below update the lists.
    /// </summary>
    public void Init()
    {
        Singleton<ProtolHandler>.Instance.RegisterHandler(17, 48, S1130_GuildMercenaryList, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(17, 49, S1131_GuildMercenaryGarrison, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(17, 50, S1132_GuildMercenaryGarrisonReturn, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(17, 51, S1133_GuildMercenaryCardAddOrUpdate, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(17, 52, S1134_GuildMercenaryCardRemove, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(17, 53, S1135_QueryGuildMercenaryCardEquipInfo, true);
    }

    public void Clear()
    {
        Singleton<ProtolHandler>.Instance.UnregisterHandler(17, 48, S1130_GuildMercenaryList);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(17, 49, S1131_GuildMercenaryGarrison);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(17, 50, S1132_GuildMercenaryGarrisonReturn);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(17, 51, S1133_GuildMercenaryCardAddOrUpdate);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(17, 52, S1134_GuildMercenaryCardRemove);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(17, 53, S1135_QueryGuildMercenaryCardEquipInfo);
    }

    /// <summary>
    /// Upserts one card. The owner check picks a list, the list is searched by sId, a new
    /// MercenaryCard is appended if none matches, and then SetData overwrites all its fields. Only
    /// the chosen list is searched.
    /// </summary>
    public void RefreshMercenaryCardInfo(core.MercenaryCardInfo.data _card)
    {
        MercenaryCard tmpCard = null;
        // The player id is cast through ulong to long so it compares with the packet's cid as a
        // signed 64-bit value.
        if (_card.cid != (long)(ulong)PlayerInforMgr.Instance.playerInfo.id)
        {
            for (int i = 0, max = mercenaryList.Count; i < max; ++i)
            {
                if (mercenaryList[i].sId == _card.cardSid)
                {
                    tmpCard = mercenaryList[i] as MercenaryCard;
                    break;
                }
            }
            if (tmpCard == null)
            {
                tmpCard = new MercenaryCard();
                mercenaryList.Add(tmpCard);
            }
        }
        else
        {
            for (int i = 0, max = selfMercenaryList.Count; i < max; ++i)
            {
                if (selfMercenaryList[i].sId == _card.cardSid)
                {
                    tmpCard = selfMercenaryList[i] as MercenaryCard;
                    break;
                }
            }
            if (tmpCard == null)
            {
                tmpCard = new MercenaryCard();
                selfMercenaryList.Add(tmpCard);
            }
        }
        tmpCard.SetData(_card);
    }

    /// <summary>
    /// Searches others' cards before the player's own and returns the first sId match, or null.
    /// </summary>
    public MercenaryCard GetMercenaryCardInfo(int _sid)
    {
        for (int i = 0, max = mercenaryList.Count; i < max; ++i)
        {
            if (mercenaryList[i].sId == _sid)
            {
                return mercenaryList[i] as MercenaryCard;
            }
        }
        for (int i = 0, max = selfMercenaryList.Count; i < max; ++i)
        {
            if (selfMercenaryList[i].sId == _sid)
            {
                return selfMercenaryList[i] as MercenaryCard;
            }
        }
        return null;
    }

    /// <summary>
    /// 删除雇佣卡牌
    /// </summary>
    public void DeleteCard(int _sid)
    {
        // Removing from both lists needs no check of which list holds the card, since List.Remove
        // just returns false where it is absent.
        MercenaryCard tmpCard = GetMercenaryCardInfo(_sid);
        if (tmpCard != null)
        {
            mercenaryList.Remove(tmpCard);
            selfMercenaryList.Remove(tmpCard);
        }
    }

    /// <summary>
    /// 检测当前卡牌是否已经雇佣，不允许同时雇佣同名卡牌
    /// </summary>
    /// <param name="_card"></param>
    /// <returns></returns>
    public bool CheckCardMercenary(CardInfo _card)
    {
        // True when an owned mercenary's ID or ConnectionID equals _card's ID. _card's own
        // ConnectionID is not compared.
        for (int i = 0; i < selfMercenaryList.Count; ++i)
        {
            if (selfMercenaryList[i].cardData.ID == _card.cardData.ID
                || selfMercenaryList[i].cardData.ConnectionID == _card.cardData.ID)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 查询公会雇佣兵列表
    /// </summary>
    void S1130_GuildMercenaryList(RenreVio.NetworkPacket _msg)
    {
        c2g.S_GuildMercenaryList.data packet = _msg.GetPacketData<c2g.S_GuildMercenaryList.data>();
        // A full list replaces all state: both lists are emptied, then each card is routed by
        // owner through RefreshMercenaryCardInfo.
        mercenaryList.Clear();
        selfMercenaryList.Clear();
        for (int i = 0; i < packet.cards.Count; ++i)
        {
            RefreshMercenaryCardInfo(packet.cards[i]);
        }
    }

    /// <summary>
    /// 雇佣、租借卡牌
    /// </summary>
    void S1131_GuildMercenaryGarrison(RenreVio.NetworkPacket _msg)
    {
        c2g.S_GuildMercenaryGarrison.data packet = _msg.GetPacketData<c2g.S_GuildMercenaryGarrison.data>();
    }

    /// <summary>
    /// 取消雇佣、取消租借卡牌
    /// </summary>
    void S1132_GuildMercenaryGarrisonReturn(RenreVio.NetworkPacket _msg)
    {
        c2g.S_GuildMercenaryGarrisonReturn.data packet = _msg.GetPacketData<c2g.S_GuildMercenaryGarrisonReturn.data>();
    }

    /// <summary>
    /// 雇佣信息更新
    /// </summary>
    void S1133_GuildMercenaryCardAddOrUpdate(RenreVio.NetworkPacket _msg)
    {
        c2g.S_GuildMercenaryCardAddOrUpdate.data packet = _msg.GetPacketData<c2g.S_GuildMercenaryCardAddOrUpdate.data>();
        // Single-card upsert with the same owner routing as the full list.
        RefreshMercenaryCardInfo(packet.card);
    }

    /// <summary>
    /// 雇佣信息删除
    /// </summary>
    void S1134_GuildMercenaryCardRemove(RenreVio.NetworkPacket _msg)
    {
        c2g.S_GuildMercenaryCardRemove.data packet = _msg.GetPacketData<c2g.S_GuildMercenaryCardRemove.data>();
        // cardSid is narrowed to int to match the sId field it is compared with.
        DeleteCard((int)packet.cardSid);
    }

    /// <summary>
    /// 查询雇佣卡牌装备信息
    /// </summary>
    void S1135_QueryGuildMercenaryCardEquipInfo(RenreVio.NetworkPacket _msg)
    {
        c2g.S_QueryGuildMercenaryCardEquipInfo.data packet = _msg.GetPacketData<c2g.S_QueryGuildMercenaryCardEquipInfo.data>();
        // The reply is dropped if the card is no longer in either list, for example after a remove
        // packet.
        MercenaryCard targetCard = GetMercenaryCardInfo((int)packet.cardSid);
        if (targetCard != null)
        {
            // The base fields are reset from the packet first. A new EquipInfo list built from the
            // packet is then handed to RefreshExtraEquips.
            targetCard.SetData(packet.card);
            List<EquipInfo> equipList = new List<EquipInfo>();
            foreach (var equipSID in packet.equipList)
            {
                var cardEquip = new EquipInfo();
                cardEquip.SetData(equipSID);
                equipList.Add(cardEquip);
            }
            targetCard.RefreshExtraEquips(equipList);
        }
    }

    /// <summary>
    /// 查询公会雇佣兵列表
    /// </summary>
    public void Send_QueryGuildMercenaryList()
    {
        // The reply arrives in S1130_GuildMercenaryList, which rebuilds both lists.
        Launch.session.Send(make_C1130_GuildMercenaryList.Make());
    }

    /// <summary>
    /// 雇佣卡牌
    /// </summary>
    public void Send_GuildMercenaryGarrison(long _sid)
    {
        Launch.session.Send(make_C1131_GuildMercenaryGarrison.Make(_sid));
    }

    /// <summary>
    /// 取消雇佣卡牌
    /// </summary>
    public void Send_GuildMercenaryGarrisonReturn(long _sid)
    {
        Launch.session.Send(make_C1132_GuildMercenaryGarrisonReturn.Make(_sid));
    }

    /// <summary>
    /// 查询雇佣卡牌装备信息
    /// </summary>
    public void Send_QueryGuildMercenaryCardEquipInfo(long _sid, long _onwerId)
    {
        // The reply is matched back to a card by cardSid in
        // S1135_QueryGuildMercenaryCardEquipInfo.
        Launch.session.Send(make_C1135_QueryGuildMercenaryCardEquipInfo.Make(_sid, _onwerId));
    }
}

/// <summary>
/// Card built from a mercenary summary packet, with extra hiring fields.
/// </summary>
public class MercenaryCard : CardInfo
{
    /// <summary>
    /// 雇佣持续时间
    /// </summary>
    public int garrPastTime;
    /// <summary>
    /// 收益
    /// </summary>
    public int income;
    /// <summary>
    /// 雇佣上限
    /// </summary>
    public int hired;
    /// <summary>
    /// 雇佣价格
    /// </summary>
    public int price;
    /// <summary>
    /// Fields the summary lacks are set to fixed values: exp 0, all four skill levels 1 and all
    /// five rune slots 0. Quality is clamped to at least 1, so a 0 becomes 1. RefreshPassive and
    /// RefreshRune are called only after cardData, level, quality and the rune slots are assigned.
    /// </summary>
    public void SetData(core.MercenaryCardInfo.data _data)
    {
        sId = (int)_data.cardSid;
        cid = (int)_data.cid;
        playerName = _data.playerName;
        exp = 0;
        level = _data.level;
        power = _data.power;
        skillLevel[0] = 1;
        skillLevel[1] = 1;
        skillLevel[2] = 1;
        skillLevel[3] = 1;
        equipRuneId[0] = 0;
        equipRuneId[1] = 0;
        equipRuneId[2] = 0;
        equipRuneId[3] = 0;
        equipRuneId[4] = 0;
        quality = UnityEngine.Mathf.Max(1, _data.quality);
        starLevel = _data.starLevel;
        cardData = RefCard.GetCardData(_data.refId);
        RefreshPassive();
        RefreshRune();

        isChipData = false;

        // Hiring fields are copied straight from the packet.
        garrPastTime = _data.garrPastTime;
        income = _data.income;
        hired = _data.hired;
        price = _data.price;
    }
}
