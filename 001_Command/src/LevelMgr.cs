/*
 * Keeps the client's copy of per-level progress and per-scene star rewards, filled from server
 * packets of group 5 and read by UI code. Init registers the packet handlers and builds sceneList
 * sorted by SceneID, and Clear unregisters them. Level progress arrives either as a full list or
 * as single updates into levelProgress. After each, every SceneRewardInfo recomputes its stars and
 * an UpdateLevelInfo window message goes out. sceneProgress is built only when the star reward
 * list arrives, so queries that walk it return 0 or false until then. The request methods send the
 * matching client packets through Launch.session.
 */
using System.Collections.Generic;
using c2g;
using core;
using UnityEngine;

public class LevelMgr : Singleton<LevelMgr>
{
    /// <summary>
    /// Keyed by level ref id. An entry exists only for levels the server has reported, and
    /// IsOpenLevelByProgress counts such an entry as a met prerequisite.
    /// </summary>
    Dictionary<int, LevelProgressInfo> levelProgress = new Dictionary<int, LevelProgressInfo>();
    /// <summary>
    /// Holds one entry per sceneList scene in the same order, so an index here is also an index
    /// into sceneList. It is rebuilt by OnGetStarRewardList.
    /// </summary>
    List<SceneRewardInfo> sceneProgress = new List<SceneRewardInfo>();
    public List<RefScene> sceneList;

    /// <summary>
    /// Sums sweepAttempts over every reported level and recomputes the total on each read.
    /// </summary>
    public int SweepAmount
    {
        get
        {
            int sweepAmount = 0;
            foreach(var progress in levelProgress.Values)
            {
                sweepAmount += progress.sweepAttempts;
            }
            return sweepAmount;
        }
    }

    public int FreeSweepAmount
    {
        get
        {
            // Adds the daily VIP allowance to the sweeps the player has bought.
            return Singleton<PlayerInforMgr>.Instance.GetVipInfo().DailyFreeLevelSweep + Singleton<PlayerInforMgr>.Instance.playerInfo.buySweepAttempts;
        }
    }

    public bool UnlimitedSweep
    {
        get
        {
            // A DailyFreeLevelSweep of -1 marks the VIP tier as having no sweep limit.
            return Singleton<PlayerInforMgr>.Instance.GetVipInfo().DailyFreeLevelSweep == -1;
        }
    }

    public void Init()
    {
        Singleton<ProtolHandler>.Instance.RegisterHandler(5, 1, OnGetLevelProgressList, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(5, 2, OnLevelProgressUpdate, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(5, 17, OnGetStarRewardResult, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(5, 18, OnCleanSweeping, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(5, 19, OnGetStarRewardList, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(5, 20, OnGetStarRewardInfo, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(5, 21, OnBuySweepTimes, true);

        // Copies the scene records so that sorting leaves RefDataMgr's collection alone.
        // sceneProgress and the next-level lookups all follow this SceneID order.
        sceneList = new List<RefScene>(Singleton<RefDataMgr>.Instance.scene.Values);
        sceneList.Sort(SortScene);
    }

    public void Clear()
    {
        Singleton<ProtolHandler>.Instance.UnregisterHandler(5, 1, OnGetLevelProgressList);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(5, 2, OnLevelProgressUpdate);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(5, 17, OnGetStarRewardResult);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(5, 18, OnCleanSweeping);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(5, 19, OnGetStarRewardList);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(5, 20, OnGetStarRewardInfo);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(5, 21, OnBuySweepTimes);
    }

    int SortScene(RefScene s1, RefScene s2)
    {
        return s1.SceneID.CompareTo(s2.SceneID);
    }

    /// <summary>
    /// Creates the entry the first time a level is seen and then merges the packet into it, so
    /// later updates for that level reuse the same LevelProgressInfo.
    /// </summary>
    void RefreshLevelProgress(core.LevelInfo.data _levelProgress)
    {
        LevelProgressInfo levelInfo = null;
        if (!levelProgress.TryGetValue(_levelProgress.refId, out levelInfo))
        {
            levelInfo = new LevelProgressInfo();
            levelProgress.Add(_levelProgress.refId, levelInfo);
        }
        levelInfo.SetData(_levelProgress);
    }

    /// <summary>
    /// Returns null for a level the server has not reported.
    /// </summary>
    public LevelProgressInfo GetLevelProgress(int _refId)
    {
        LevelProgressInfo levelInfo = null;
        levelProgress.TryGetValue(_refId, out levelInfo);
        return levelInfo;
    }

    /// <summary>
    /// Sends a reward packet to the scene whose SceneID equals the packet's refId. A packet for an
    /// unknown scene, or one that arrives before sceneProgress is built, changes nothing.
    /// </summary>
    void RefreshSceneProgress(core.TripleStarAwardInfo.data _sceneReward)
    {
        for (int i = 0, max = sceneProgress.Count; i < max; i++)
        {
            if (sceneProgress[i].scene.SceneID == _sceneReward.refId)
            {
                sceneProgress[i].RefreshReward(_sceneReward);
            }
        }
    }

    /// <summary>
    /// The index follows sceneList order. It throws when out of range, which includes any call
    /// before the star reward list has arrived.
    /// </summary>
    public SceneRewardInfo GetSceneProgress(int _index)
    {
        return sceneProgress[_index];
    }

    public bool IsOpenLevel(RefLevel _level, bool _pop = false)
    {
        // && short-circuits, so the progress check runs only when the player-level check passes,
        // and at most one of the two checks gets to show a message.
        return IsOpenLevelByLevel(_level, _pop) && IsOpenLevelByProgress(_level, _pop);
    }

    public bool IsOpenLevelByLevel(RefLevel _level, bool _pop = false)
    {
        if (!Singleton<PlayerInforMgr>.Instance.ChcekConsumeLevel(_level.OpenLevel, _pop))
        {
            return false;
        }

        return true;
    }

    public bool IsOpenLevelByProgress(RefLevel _level, bool _pop = false)
    {
        // Every nonzero PreLevelID must have an entry in levelProgress, and zeros are skipped. An
        // empty list leaves the level open.
        for (int i = 0; i != _level.PreLevelID.Count; ++i)
        {
            if (_level.PreLevelID[i] != 0)
            {
                if (!levelProgress.ContainsKey(_level.PreLevelID[i]))
                {
                    if (_pop)
                        GameMessage.ShowMessage("WaringOpenLevel");

                    return false;
                }
            }
        }

        return true;
    }

    /// <summary>
    /// A level counts as Elite when its scene lists it in DifficultLevelList. An unknown scene
    /// falls back to Normal.
    /// </summary>
    public AdventureType GetLevelType(RefLevel _level)
    {
        RefScene scene = RefScene.GetScene(_level.SceneID);
        if (scene == null)
        {
            return AdventureType.Normal;
        }

        return scene.DifficultLevelList.Contains(_level.LevelID) ? AdventureType.Elite : AdventureType.Normal;
    }

    /// <summary>
    /// A scene is open when the first level of the requested list is open, with _index taken as a
    /// sceneList position.
    /// </summary>
    public bool IsOpenScene(int _index, AdventureType _type, bool _pop = false)
    {
        bool ret = true;
        int levelId = 0;
        switch (_type)
        {
            case AdventureType.Normal:
                levelId = sceneList[_index].NormalLevelList[0];
                break;
            case AdventureType.Elite:
                levelId = sceneList[_index].DifficultLevelList[0];
                break;
        }

        if (!IsOpenLevel(RefLevel.GetRefLevel(levelId), _pop))
        {
            ret = false;
        }

        return ret;
    }

    /// <summary>
    /// Walks the scenes in order, stops at the first closed one and returns the index of the last
    /// open scene before it. With scenes 0 and 1 open and scene 2 closed it returns 1. It returns 0
    /// both when only scene 0 is open and when none is.
    /// </summary>
    public int SceneProgress(AdventureType _type)
    {
        int ret = 0;
        for (int i = 0; i < sceneProgress.Count; ++i)
        {
            if (!IsOpenScene(i, _type))
            {
                break;
            }
            ret = i;
        }
        return ret;
    }

    /// <summary>
    /// Joins the chosen level list of every scene in sceneProgress order, finds srcId and returns
    /// the id after it, which can belong to the next scene. It returns 0 when srcId is last or
    /// absent, or when the type is neither NORMAL nor BOSS.
    /// </summary>
    public int GetNextLevelId(int srcId, LevelType _type)
    {
        int ret = 0;
        List<int> list = new List<int>();

        switch (_type)
        {
            case LevelType.NORMAL:
                for (int i = 0; i < sceneProgress.Count; ++i)
                {
                    list.AddRange(sceneProgress[i].scene.NormalLevelList);
                }

                break;
            case LevelType.BOSS:
                for (int i = 0; i < sceneProgress.Count; ++i)
                {
                    list.AddRange(sceneProgress[i].scene.DifficultLevelList);
                }
                break;
            default:
                break;
        }

        for (int i = 0; i < list.Count; i++)
        {
            if (RefLevel.GetRefLevel(list[i]).LevelID == srcId)
            {
                if (i + 1 >= list.Count)
                {
                    return ret;
                }
                return RefLevel.GetRefLevel(list[i + 1]).LevelID;
            }
        }
            
        return ret;
    }


    /// <summary>
    /// Walks the joined list for the type and returns the last id before the first closed level.
    /// The result is 0 if the first level is closed or sceneProgress is empty. With ids 101, 102
    /// and 103, where 103 is closed, it returns 102.
    /// </summary>
    public int GetCurrentOpenLevel(AdventureType _type)
    {
        int ret = 0;
        List<int> list = new List<int>();
        switch (_type)
        {
            case AdventureType.Normal:
                for (int i = 0; i < sceneProgress.Count; ++i)
                {
                    list.AddRange(sceneProgress[i].scene.NormalLevelList);
                }

                break;
            case AdventureType.Elite:
                for (int i = 0; i < sceneProgress.Count; ++i)
                {
                    list.AddRange(sceneProgress[i].scene.DifficultLevelList);
                }

                break;
        }

        for (int i = 0; i < list.Count; ++i)
        {
            if (!IsOpenLevel(RefLevel.GetRefLevel(list[i]), false))
            {
                return ret;
            }
            ret = list[i];
        }

        return ret;
    }

    public bool IsEliteLevelAvailable()
    {
        // Checks only the first Elite level of the first scene. An empty sceneProgress logs an
        // error and reports false.
        if(sceneProgress.Count > 0 && sceneProgress[0].scene.DifficultLevelList.Count > 0)
        {
            return IsOpenLevel(RefLevel.GetRefLevel(sceneProgress[0].scene.DifficultLevelList[0]), false);
        }
        else
        {
            Debug.LogError("Invalid Scene data");
        }

        return false;
    }

#region c2g
    protected void OnGetLevelProgressList(RenreVio.NetworkPacket _packet)
    {
        var msg = _packet.GetPacketData<c2g.S_LevelProgressList.data>();
        // A full list replaces the whole map, so the max/min merging in SetData starts over from
        // the server's values. The scene star totals are recomputed only after all entries are in,
        // because RereshState reads levelProgress.
        levelProgress.Clear();
        for (int i = 0, max = msg.infos.Count; i != max; ++i)
        {
            RefreshLevelProgress(msg.infos[i]);
        }

        for (int i = 0; i < sceneProgress.Count; i++)
        {
            sceneProgress[i].RereshState();
        }
        WinMsg.SendMsg(WinMsgType.UpdateLevelInfo, 0);
    }

    protected void OnLevelProgressUpdate(RenreVio.NetworkPacket _packet)
    {
        var msg = _packet.GetPacketData<c2g.S_LevelProgressUpdate.data>();

        // A single-level update merges into the existing entry, and then every scene recomputes
        // its stars because the level could belong to any of them.
        RefreshLevelProgress(msg.info);
        for (int i = 0; i < sceneProgress.Count; i++)
        {
            sceneProgress[i].RereshState();
        }
        
        WinMsg.SendMsg(WinMsgType.UpdateLevelInfo, 0);
    }

    public void OnCleanSweeping(RenreVio.NetworkPacket _packet)
    {
    }

    public void OnGetStarRewardResult(RenreVio.NetworkPacket _packet)
    {
    }

    public void OnGetStarRewardList(RenreVio.NetworkPacket _packet)
    {
        var msg = _packet.GetPacketData<c2g.S_TripleStarAwardList.data>();
        // Rebuilds one SceneRewardInfo per sceneList scene, with star totals taken from the
        // current levelProgress. It then marks the rewards the server lists as received.
        sceneProgress.Clear();
        for (int i = 0, max = sceneList.Count; i < max; ++i)
        {
            SceneRewardInfo reward = new SceneRewardInfo(sceneList[i]);
            reward.RereshState();
            sceneProgress.Add(reward);
        }
        for (int i = 0; i != msg.info.Count; ++i)
        {
            RefreshSceneProgress(msg.info[i]);
        }
    }

    public void OnGetStarRewardInfo(RenreVio.NetworkPacket _packet)
    {
        var msg = _packet.GetPacketData<c2g.S_TripleStarAwardUpdate.data>();
        RefreshSceneProgress(msg.info);
    }

    void OnBuySweepTimes(RenreVio.NetworkPacket _msg)
    {
    }

#endregion

#region Request

    public void Send_LevelProgressList()
    {
        Launch.session.Send(make_C0501_LevelProgressList.Make());
    }

    public void ResetLevelChallengeCount(int _levelID)
    {
        Launch.session.Send(make_C0520_ResetLevelChallengeCount.Make(_levelID));
    }

    public void Send_CleanSweeping(int _level, int _count = 1)
    {
        // Skips sending when CheckLimitCard(true) reports true.
        if (Singleton<CardListMgr>.Instance.CheckLimitCard(true))
        {
            return;
        }
        Launch.session.Send(make_C0512_CleanSweeping.Make(_level, _count));
    }

    public void Send_ReceiveStarReward(int _sceneID, int _star)
    {
        // The middle argument is always sent as 0.
        Launch.session.Send(make_C0511_ReceiveTripleStarAward.Make(_sceneID, 0, _star));
    }

    public void Send_ReceiveStarRewardList()
    {
        Launch.session.Send(make_C0513_TripleStarAwardList.Make());
    }

    public void Send_BuySweepTimes(int _times)
    {
        Launch.session.Send(make_C0515_BuySweepTimes.Make(_times));
    }

#endregion
}
