/*
 * Caches guild dungeons, their levels and a per-level damage ranking, and sends the related
 * requests. The dungeon-list reply sorts records by refId, merges each into dungeonList, asks for
 * that dungeon's levels, then runs the DungeonListCall delegates. Each level-list reply merges
 * into dungeonLevelList and runs DungeonLevelCall, so its listeners may run once per dungeon.
 * Single-record update replies merge without running any delegates. The unlock and fighting checks
 * read only this cache, so they depend on earlier replies having arrived.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using c2g;
using core;
using RenreVio;

public class GuildDungeonMgr : Singleton<GuildDungeonMgr>
{
    //副本列表
    public List<GuildDungeonInfo> dungeonList = new List<GuildDungeonInfo>();

    //副本关卡列表
    public List<GuildLevelInfo> dungeonLevelList = new List<GuildLevelInfo>();

    //关卡 伤害排名
    public List<ArenaOpponentInfo> damageRank = new List<ArenaOpponentInfo>();

    /// <summary>
    /// Run after every dungeon-list reply, once that cache is refreshed. At that point the level
    /// queries have been sent but not yet answered.
    /// </summary>
    public List<EventDelegate> DungeonListCall = new List<EventDelegate>();

    /// <summary>
    /// Run after each level-list reply, which covers the levels of one dungeon.
    /// </summary>
    public List<EventDelegate> DungeonLevelCall = new List<EventDelegate>();

    #region event

    public void Init()
    {
        Singleton<ProtolHandler>.Instance.RegisterHandler(16, 160, S10a0_QueryGuildDungeonList, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(16, 161, S10a1_UpdateGuildDungeon, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(16, 165, S10a5_QueryGuildLevelList, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(16, 166, S10a6_UpdateGuildLevel, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(16, 170, S10a6_QueryDamageRank, true);


        Singleton<ProtolHandler>.Instance.RegisterHandler(16, 176, S10b0_RestartGuildDungeon, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(16, 177, S10b1_EnterGuildLevel, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(16, 178, S10b2_PrepareTimeout, true);
    }

    public void Clear()
    {
        Singleton<ProtolHandler>.Instance.UnregisterHandler(16, 160, S10a0_QueryGuildDungeonList);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(16, 161, S10a1_UpdateGuildDungeon);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(16, 165, S10a5_QueryGuildLevelList);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(16, 166, S10a6_UpdateGuildLevel);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(16, 170, S10a6_QueryDamageRank);

        Singleton<ProtolHandler>.Instance.UnregisterHandler(16, 176, S10b0_RestartGuildDungeon);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(16, 177, S10b1_EnterGuildLevel);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(16, 178, S10b2_PrepareTimeout);
    }

    /// <summary>
    /// Finds the entry whose resolved dungeon ID equals refId, or appends a new one, then
    /// overwrites it from the record.
    /// </summary>
    private void RefreshGungeon(core.GuildDungeon.data _dungeonData)
    {
        GuildDungeonInfo _find = null;
        for (int i = 0; i < dungeonList.Count; i++)
        {
            if (dungeonList[i].dungeonData.ID == _dungeonData.refId)
            {
                _find = dungeonList[i];
                break;
            }
        }

        if (_find == null)
        {
            _find = new GuildDungeonInfo();
            dungeonList.Add(_find);
        }
        _find.SetData(_dungeonData);
    }

    public GuildDungeonInfo GetDungeonInfo(int _refId)
    {
        for (int i = 0; i < dungeonList.Count; i++)
        {
            if (dungeonList[i].dungeonData.ID == _refId)
            {
                return dungeonList[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Uses the same find-or-add merge for levels, keyed by the level record ID.
    /// </summary>
    private void RefreshGungeonLevel(core.GuildLevelInfo.data _dungeonLevel)
    {
        GuildLevelInfo _find = null;
        for (int i = 0; i < dungeonLevelList.Count; i++)
        {
            if (dungeonLevelList[i].dungeonLevelData.ID == _dungeonLevel.refId)
            {
                _find = dungeonLevelList[i];
                break;
            }
        }

        if (_find == null)
        {
            _find = new GuildLevelInfo();
            dungeonLevelList.Add(_find);
        }
        _find.SetData(_dungeonLevel);
    }

    public GuildLevelInfo GetDungeonLevelInfo(int _levelID)
    {
        for (int i = 0; i < dungeonLevelList.Count; i++)
        {
            if (dungeonLevelList[i].dungeonLevelData.ID == _levelID)
            {
                return dungeonLevelList[i];
            }
        }

        return null;
    }
    #endregion
    #region  本地操作

    /// <summary>
    /// Fails on a null dungeon or when PlayerInforMgr's level check fails; that check may show its
    /// own message when _pop is true. A prerequisite blocks only if it is cached and its boss has
    /// not been killed. For example, a cached prerequisite with killBossTimes 0 locks the dungeon,
    /// while a prerequisite that is not cached lets it pass.
    /// </summary>
    public bool CheckDungeonUnlock(GuildDungeonInfo dungeon, bool _pop = true)
    {
        if (dungeon == null)
        {
            return false;
        }

        if (false == Singleton<PlayerInforMgr>.Instance.ChcekConsumeLevel(dungeon.dungeonData.NeedLevel, _pop))
        {
            return false;
        }
        GuildDungeonInfo _info = Singleton<GuildDungeonMgr>.Instance.GetDungeonInfo(dungeon.dungeonData.PreDungeonID);
        if (_info != null)
        {
            if (_info.killBossTimes <= 0)
            {
                if (_pop)
                {
                    //需要将第一关消亡 才能开启第二关
                    GameMessage.ShowMessage("LockedGuildDungeon", _info.dungeonData.GetName());
                }
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Expects a non-null dungeon. Checks the boss level first, and the normal levels only if the
    /// boss is idle. Any level in Prepare or Fighting makes the result true, and the first match
    /// stops the scan.
    /// </summary>
    public bool CheckDungeonFighting(GuildDungeonInfo dungeon, bool _pop = true)
    {
        // 本地检查当前副本中的boss 时候正在被打 
        GuildLevelInfo _find = Singleton<GuildDungeonMgr>.Instance.GetDungeonLevelInfo(dungeon.dungeonData.BossLevelID);
        bool _bossFighting = false;
        // Missing boss level info counts as not fighting, like the normal-level lookups below.
        if (_find != null && (_find.state == GuildLevelState.Prepare || _find.state == GuildLevelState.Fighting))
        {
            _bossFighting = true;
        }
        //没有正在打boss 就检查小怪
        if (_bossFighting == false)
        {
            for (int i = 0; i < dungeon.dungeonData.NormalLevelIDList.Count; i++)
            {
                _find = Singleton<GuildDungeonMgr>.Instance.GetDungeonLevelInfo(dungeon.dungeonData.NormalLevelIDList[i]);
                if (_find != null && (_find.state == GuildLevelState.Prepare || _find.state == GuildLevelState.Fighting))
                {
                    _bossFighting = true;
                    break;
                }
            }
        }

        // The message shows only when something is in progress and _pop is true.
        if (_bossFighting && _pop)
        {
            GameMessage.ShowMessage("DungeonLevelFighting");
        }

        return _bossFighting;
    }
    #endregion
    #region 服务端回复

    private void S10a0_QueryGuildDungeonList(NetworkPacket _msg)
    {
        c2g.S_QueryGuildDungeonList.data _data = _msg.GetPacketData<c2g.S_QueryGuildDungeonList.data>();
        // Sorting in place by ascending refId makes new entries append and level queries go out in
        // ID order. For example, refIds 3, 1, 2 become 1, 2, 3.
        _data.dungeonList.Sort(new System.Comparison<core.GuildDungeon.data>(SortDungeonList));
        for (int i = 0; i < _data.dungeonList.Count; i++)
        {
            RefreshGungeon(_data.dungeonList[i]);  
            Send_QueryGuildLevelList(_data.dungeonList[i].refId);     //去查询每个副本level列表
        }
        EventDelegate.Execute(DungeonListCall);
    }

    int SortDungeonList(core.GuildDungeon.data c1, core.GuildDungeon.data c2)
    {

        return c1.refId.CompareTo(c2.refId);
    }

    private void S10a1_UpdateGuildDungeon(NetworkPacket _msg)
    {
        c2g.S_UpdateGuildDungeon.data _data = _msg.GetPacketData<c2g.S_UpdateGuildDungeon.data>();
        RefreshGungeon(_data.guildDungeon);
    }

    private void S10a5_QueryGuildLevelList(NetworkPacket _msg)
    {

        c2g.S_QueryGuildLevelList.data _data = _msg.GetPacketData<c2g.S_QueryGuildLevelList.data>();
        for (int i = 0; i < _data.levelList.Count; i++)
        {
            RefreshGungeonLevel(_data.levelList[i]);
        }
        EventDelegate.Execute(DungeonLevelCall);
    }

    private void S10a6_UpdateGuildLevel(NetworkPacket _msg)
    {
        c2g.S_UpdateGuildLevel.data _data = _msg.GetPacketData<c2g.S_UpdateGuildLevel.data>();
        RefreshGungeonLevel(_data.level);
    }

    private void S10a6_QueryDamageRank(NetworkPacket _msg)
    {
        c2g.S_QueryDungeonDamageRank.data _data = _msg.GetPacketData<c2g.S_QueryDungeonDamageRank.data>();

        // The ranking is rebuilt from scratch on every reply.
        damageRank.Clear();

        // After sorting with ArenaInfo.DescendingOrder, each rank is the position plus one, so
        // three players get ranks 1, 2 and 3 in sorted order.
        _data.playerList.Sort(new System.Comparison<core.PlayerRankInfo.data>(ArenaInfo.DescendingOrder));

        for (int i = 0; i < _data.playerList.Count; i++)
        {
            ArenaOpponentInfo _add = new ArenaOpponentInfo();
            _add.SetData(_data.playerList[i]);
            _add.ranking = i + 1;
            damageRank.Add(_add);
        }

    }


    private void S10b0_RestartGuildDungeon(NetworkPacket _msg)
    {
        // Only re-queries the restarted dungeon's level list. The refreshed levels arrive through
        // S10a5_QueryGuildLevelList.
        c2g.S_RestartGuildDungeon.data _data = _msg.GetPacketData<c2g.S_RestartGuildDungeon.data>();
        //刷新关卡
        Singleton<GuildDungeonMgr>.Instance.Send_QueryGuildLevelList(_data.dungeonId);
    }
    private void S10b1_EnterGuildLevel(NetworkPacket _msg)
    {
        c2g.S_EnterGuildLevel.data _data = _msg.GetPacketData<c2g.S_EnterGuildLevel.data>();
    }
    private void S10b2_PrepareTimeout(NetworkPacket _msg)
    {
        c2g.S_PrepareTimeout.data _data = _msg.GetPacketData<c2g.S_PrepareTimeout.data>();
    }

    #endregion
    #region 客户端 发送
    public void Send_QueryGuildDungeonList()
    {
        Launch.session.Send(make_C10a0_QueryGuildDungeonList.Make());
    }

    public void Send_QueryGuildLevelList(int _dungeonId)
    {
        Launch.session.Send(make_C10a5_QueryGuildLevelList.Make(_dungeonId));
    }

    public void Send_QueryGuildLevelInfo(int _levelId)
    {
        Launch.session.Send(make_C10a6_UpdateGuildLevel.Make(_levelId));
    }

    public void Send_QueryDungeonLevelRank(int _levelId)
    {
        Launch.session.Send(make_C10aa_QueryDungeonDamageRank.Make(_levelId));
    }

    public void Send_RestartGuildDungeo(int _dungeonId)
    {
        Launch.session.Send(make_C10b0_RestartGuildDungeon.Make(_dungeonId));
    }

    public void Send_EnterGuildLevel(int _levelId)
    {
        Launch.session.Send(make_C10b1_EnterGuildLevel.Make(_levelId));
    }

    public void Send_ExitGuildLevel(int _levelId)
    {
        Launch.session.Send(make_C10b3_ExitGuildLevel.Make(_levelId));
    }

    #endregion
}

/// <summary>
/// Client view of one guild dungeon, filled from a server record by SetData.
/// </summary>
public class GuildDungeonInfo
{
    public RefGuildDungeon dungeonData;
    public GuildDungeonState state;
    public DateTime expireTime;


    //resource
    public int attempts;
    public int progress;
    public int killBossTimes;
    public int todayRefreshTimes;

    public GuildDungeonInfo()

    {
    }
    public void SetData(core.GuildDungeon.data _data)
    {
        // Resolves the static dungeon record from refId. The merge in GuildDungeonMgr matches on
        // this record's ID.
        dungeonData = RefGuildDungeon.GetGuildDungeon(_data.refId);
        state = (GuildDungeonState)_data.state;
        // Converts the remaining seconds into an absolute local time at receipt. For example,
        // remainTime 3600 received at 12:00 gives an expireTime of 13:00.
        expireTime = DateTime.Now.AddSeconds(_data.remainTime);
        attempts = _data.attempts;
        progress = _data.progress; ;
        killBossTimes = _data.killBossTimes;
        todayRefreshTimes = _data.todayRefreshTimes;

    }



    
}
