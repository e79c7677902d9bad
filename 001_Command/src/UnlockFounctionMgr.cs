/*
 * Tracks which game features are open at the player's team level. Init builds the feature table
 * from configuration, sorts it by level, and marks everything at or below the current level as
 * unlocked. Level-up broadcasts then queue newly reached features in readyUnlock until
 * FinishUnlock moves them into unlockList.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class UnlockFounctionMgr : Singleton<UnlockFounctionMgr>
{

    /// <summary>
    /// allUnlockData holds every feature with its level, unlockList holds finished unlocks, and
    /// readyUnlock holds reached but unfinished ones, newest first.
    /// </summary>
    private List<UnlockData> allUnlockData = new List<UnlockData>();
    private List<UnlockData> unlockList = new List<UnlockData>();
    private List<UnlockData> readyUnlock = new List<UnlockData>();


    public class UnlockData
    {
        public int unlockLevel;
        public UnlockType unlockType;
        public UnlockData(UnlockType _type, int _level)
        {
            unlockType = _type;
            unlockLevel = _level;
        }
    }

    public UnlockFounctionMgr()
    {
    }

    public void Init(int _level)
    {
        unlockList.Clear();
        readyUnlock.Clear();
        allUnlockData.Clear();
        allUnlockData.Add(new UnlockData(UnlockType.PVP, RefGeneral.GetIntValue("PvpOpenLevel", 0)));
        allUnlockData.Add(new UnlockData(UnlockType.Challenge, RefGeneral.GetIntValue("ChallengeOpenLevel", 0)));
        allUnlockData.Add(new UnlockData(UnlockType.Equip, RefGeneral.GetIntValue("EquipOpenLevel", 0)));
        allUnlockData.Add(new UnlockData(UnlockType.OpenBattle3, RefTeamexp.GetOpenBattleLevel(3)));
        allUnlockData.Add(new UnlockData(UnlockType.OpenBattle4, RefTeamexp.GetOpenBattleLevel(4)));
        allUnlockData.Add(new UnlockData(UnlockType.OpenReserve, RefTeamexp.GetOpenLittleFriendLevel(1)));
        allUnlockData.Add(new UnlockData(UnlockType.Trial, RefGeneral.GetIntValue("TrialOpenLevel", 0)));
        allUnlockData.Add(new UnlockData(UnlockType.Endless, RefGeneral.GetIntValue("EndlessOpenLevel", 0)));
        allUnlockData.Add(new UnlockData(UnlockType.WorldBoss, RefGeneral.GetIntValue("WorldBossOpenLevel", 0)));
        allUnlockData.Add(new UnlockData(UnlockType.Element, RefGeneral.GetIntValue("ElementLevelOpenLevel", 0)));
        allUnlockData.Add(new UnlockData(UnlockType.SkyArena, RefGeneral.GetIntValue("TJArenaOpenLevel", 0)));
        // Guild and FriendLeader entries exist only when their version flags are on, so otherwise
        // CheckUnlock is always false for them.
        if (Singleton<VersionMgr>.Instance.openGuild)
        {
            allUnlockData.Add(new UnlockData(UnlockType.Guild, RefGeneral.GetIntValue("GuildOpenLevel", 0)));
        }
        allUnlockData.Add(new UnlockData(UnlockType.Rebirth, RefGeneral.GetIntValue("RebirthOpenLevel", 0)));
        allUnlockData.Add(new UnlockData(UnlockType.Merge, RefGeneral.GetIntValue("SynthesisOpenLevel", 0)));
        allUnlockData.Add(new UnlockData(UnlockType.TD, RefGeneral.GetIntValue("TDOpenLevel", 0)));
        allUnlockData.Add(new UnlockData(UnlockType.HappySevenDay, RefGeneral.GetIntValue("HappySevenDay", 0)));
        if (Singleton<VersionMgr>.Instance.openFriendLeader)
        {
            allUnlockData.Add(new UnlockData(UnlockType.FriendLeader, RefGeneral.GetIntValue("FriendLeaderLevel", 0)));
        }
        // Sorted by ascending level; List.Sort is not stable, so features with equal levels may
        // change order.
        allUnlockData.Sort(SortUnlock);
        for (int i = 0; i < allUnlockData.Count; i++)
        {
            if (_level >= allUnlockData[i].unlockLevel)
            {
                unlockList.Add(allUnlockData[i]);
            }
        }
        // The ReachLevel callback is taken off first, so calling Init again registers it only once.
        WinMsg.UnregisterMsg (WinMsgType.ReachLevel ,new BroadcastCallBack (OnReachLevel));
        WinMsg.RegisterMsg (WinMsgType.ReachLevel ,new BroadcastCallBack (OnReachLevel));
    }

    //由小到大排序
    static int SortUnlock(UnlockData s1, UnlockData s2)
    {
        return s1.unlockLevel.CompareTo(s2.unlockLevel);
    }

    private void OnReachLevel(object[] _objs)
    {
        // The new level is read from the second broadcast argument.
        int _level = (int)_objs[1];
       for (int i = 0; i < allUnlockData.Count; i++)
        {
            if (_level >= allUnlockData[i].unlockLevel && !readyUnlock.Contains(allUnlockData[i]) && !unlockList.Contains(allUnlockData[i]))
            {
                // Inserting at the front while scanning in ascending order puts the highest level
                // first: reaching level 10 with PVP at 8 and Equip at 10 pending gives [Equip,
                // PVP].
                readyUnlock.Insert(0,allUnlockData[i]);
            }
        }
    }

    /// <summary>
    /// Returns the front queued feature unless it is HappySevenDay, in which case it returns the
    /// second one. An empty queue, or one holding only HappySevenDay, gives None.
    /// </summary>
    public UnlockType GetUnlockType()
    {
        if (readyUnlock.Count > 0 && readyUnlock[0].unlockType!=UnlockType.HappySevenDay)
        {
            return readyUnlock[0].unlockType;
        }
        if (readyUnlock.Count >= 2)
        {
            return readyUnlock[1].unlockType;
        }
        return UnlockType.None;
    }

    public bool CheckUnlock(UnlockType _type)
    {
        for (int i = 0; i < unlockList.Count; i++)
        {
            if (unlockList[i].unlockType == _type)
            {
                return true;
            }
        }
        return false;
    }


    public bool IsReadyOrUnlock(UnlockType _type ,bool _pop = false)
    {
        // True when the feature is either queued or already finished.
        return IsReadyUnlock(_type) || CheckUnlock(_type);
    }


    public bool IsReadyUnlock(UnlockType _type)
    {
        for (int i = 0; i < readyUnlock.Count; i++)
        {
            if (readyUnlock[i].unlockType == _type)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Scans from the back of the queue, so the oldest matching queued feature is returned. It is
    /// left in the queue.
    /// </summary>
    public UnlockType PullReadyUnlock(List<UnlockType> _checkList)
    {
        if (readyUnlock.Count == 0)
        {
            return UnlockType.None;
        }
        for (int i = readyUnlock.Count - 1; i >= 0; i--)
        {
            if (_checkList.Contains(readyUnlock[i].unlockType))
            {
                return readyUnlock[i].unlockType;
            }
        }
        return UnlockType.None;
    }

    /// <summary>
    /// Moves every table entry of this type into unlockList and out of the queue.
    /// </summary>
    public void FinishUnlock(UnlockType _type)
    {
        for (int i = 0; i < allUnlockData.Count; i++)
        {
            if (allUnlockData[i].unlockType == _type)
            {
                unlockList.Add(allUnlockData[i]);
                readyUnlock.Remove(allUnlockData[i]);
            }
        }
    }


}
