/*
 * Keeps client-side achievement state: one AchievementInfo per reference achievement, the pending
 * prize records, and the claimed-prize log. Server packets arrive through the handlers registered
 * in Init. A list load rebuilds zeroed defaults and then applies server records. A single update
 * merges one record. A prize-list load replaces achievePrizes and refreshes every entry. A
 * successful claim reply refreshes the affected achievements. The handlers that change
 * achievements or pending prizes then broadcast UpdateTaskCount so windows recount. The request
 * methods only send; local state changes wait for the replies.
 */
using c2g;
using core;
using RenreVio;
using System.Collections.Generic;
 
/// <summary>
/// 成就管理器
/// </summary>
public class AchivementMgr : Singleton<AchivementMgr>
{
    private AchieveWinProxy achieveWinProxy = null;

    /// <summary>
    ///  key 为 achieveId
    /// </summary>
    public Dictionary<int, AchievementInfo> achieves = new Dictionary<int, AchievementInfo>();

    /// <summary>
    /// 未领取奖励    
    /// </summary>
    public Dictionary<long, core.AchievementPrize.data> achievePrizes = new Dictionary<long, core.AchievementPrize.data>();

    /// <summary>
    /// Claimed-prize log keyed by record sId, replaced wholesale by the log-list handler and read
    /// by CheckPrizeReceived.
    /// </summary>
    public Dictionary<long, core.AchievementPrizeLog.data> happySevenPrizes = new Dictionary<long, core.AchievementPrizeLog.data>();

    public void Init()
    {
        Singleton<ProtolHandler>.Instance.RegisterHandler(
           2,
           73, OnS0249_LoadAchieveList, true);

        Singleton<ProtolHandler>.Instance.RegisterHandler(
            2,
           74, OnS024a_UpdateAchieve, true);

        Singleton<ProtolHandler>.Instance.RegisterHandler(
           2,
            75, OnS024b_LoadAchievePrizeList, true);

        Singleton<ProtolHandler>.Instance.RegisterHandler(
          2,
           76, OnS024c_PickUpAchievePrize, true);

        Singleton<ProtolHandler>.Instance.RegisterHandler(
          2,
           77, OnS024d_PickUpAllAchievePrize, true);

        Singleton<ProtolHandler>.Instance.RegisterHandler(
         2,
          78, S024e_LoadAchievePrizeLogList, true);

        // Seeds achieves with one zeroed entry per reference achievement before any server data
        // arrives.
        InitTestData();
    }

    /// <summary>
    /// Only unregisters the handlers; achieves, achievePrizes and happySevenPrizes keep their
    /// contents.
    /// </summary>
    public void Clear()
    {
        Singleton<ProtolHandler>.Instance.UnregisterHandler(
            2,
            73, OnS0249_LoadAchieveList);

        Singleton<ProtolHandler>.Instance.UnregisterHandler(
        2,
        74, OnS024a_UpdateAchieve);

        Singleton<ProtolHandler>.Instance.UnregisterHandler(
        2,
        75, OnS024b_LoadAchievePrizeList);

        Singleton<ProtolHandler>.Instance.UnregisterHandler(
        2,
        76, OnS024c_PickUpAchievePrize);

        Singleton<ProtolHandler>.Instance.UnregisterHandler(
        2,
        77, OnS024d_PickUpAllAchievePrize);

        Singleton<ProtolHandler>.Instance.UnregisterHandler(
        2,
        78, S024e_LoadAchievePrizeLogList);
    }
    
    /// <summary>
    /// Counts entries of the given type that are both visible and in Reach state;
    /// C024d_PickUpAllAchievePrize uses this count to skip an empty claim-all request.
    /// </summary>
    public int GetReachCnt(TaskType _taskType)
    {
        int count = 0;
        foreach (var taskItem in achieves.Values)
        {
            AchievementInfo task = taskItem as AchievementInfo;
            if (task.refData.TaskType == _taskType && task.CheckShowCondition() && task.indexState == TaskStateType.Reach)
            {
                count = count + 1;
            }
        }
        
        return count;
    }

    /// <summary>
    /// The reference Days value is cast to SeventDay for the comparison; the loop stops at the
    /// first claimable activity entry for that day.
    /// </summary>
    public bool CheckHappySevenHasPrize(SeventDay _day)
    {
        bool hasPrize = false;
        foreach (var _achievement in Singleton<AchivementMgr>.Instance.achieves.Values)
        {
            if (_day == (SeventDay)_achievement.refData.Days &&
                _achievement.refData.TaskType == TaskType.ActivityTask && _achievement.CheckHasPrize())
            {
                hasPrize = true;
                break;
            }
        }
        return hasPrize;
    }
    private void InitTestData()
    {
        // Each zeroed record goes through UpdateAchievement and therefore through Refresh, which
        // already reads achievePrizes, so a default entry can show Reach when pending prizes are
        // loaded.
        achieves.Clear();
        foreach (var refTask in Singleton<RefDataMgr>.Instance.achivement.Values)
        {
            core.AchieveInfo.data data = new core.AchieveInfo.data();
            data.achieveId = refTask.ID;
            data.completeCount = 0;
            data.isCompleted = 0;

            // 创建数据
            UpdateAchievement(data);
        }
    }
    
    private void UpdateAchievement(core.AchieveInfo.data data)
    {
        AchievementInfo task = null;
        // An existing entry keeps its AchievementInfo object and only swaps data. New entries are
        // created only when a reference definition exists; otherwise the record is dropped without
        // a log. Every stored entry is refreshed.
        if (achieves.TryGetValue(data.achieveId, out task))
        {
            task.data = data;
        }
        else
        {
            RefAchievement refTask = RefAchievement.GetRef(data.achieveId);
            if (refTask == null)
                return;

            task = new AchievementInfo();
            task.refData = refTask;
            task.data = data;
            achieves.Add(data.achieveId, task);
        }
        task.Refresh();
    }

   private void RefreshByID(List<int> achieveIDs)
    {
        foreach (var id in achieveIDs)
        {
            AchievementInfo task = null;
            // Ids missing from achieves are skipped.
            if (achieves.TryGetValue(id, out task))
            {
                task.Refresh();
            }
        }
    }


    
    public List<AchievementInfo> GetAchievements(TaskType _taskType)
    {
        List<AchievementInfo> _achieves = new List<AchievementInfo>();
        foreach (var _achievement in Singleton<AchivementMgr>.Instance.achieves.Values)
        {
            if (_achievement.refData.TaskType == _taskType) _achieves.Add(_achievement);
        }
        return _achieves;
    }
    

    
    
    /// <summary>
    /// Matching is by prize id: the reference prize id for tier _progressIdx is compared with every
    /// logged claim for this achievement. Returns false when the reference definition is missing.
    /// </summary>
    public bool CheckPrizeReceived(int _achieveId, int _progressIdx)
    {
        bool hasReceived = false;
        List<core.AchievementPrizeLog.data> _prizeLogList = new List<core.AchievementPrizeLog.data>();
        foreach (var _prize in happySevenPrizes.Values)
        {
            if( _prize.achieveId == _achieveId)
            {
                _prizeLogList.Add(_prize);
            }
        }
        RefAchievement _refAch = RefAchievement.GetRef(_achieveId);
        if (_refAch != null)
        {
            var _prizeId = _refAch.PrizeIDList[_progressIdx];
            for (int i = 0; i < _prizeLogList.Count; i++)
            {
                if( _prizeId == _prizeLogList[i].prizeID)
                {
                    hasReceived = true;
                    break;    
                }
            }
        }

        return hasReceived;
    }


    public AchievementInfo GetAchievementInfo(int _achieveId)
    {
        AchievementInfo achInfo = null;
        // Leaves achInfo null when the id is not loaded.
        achieves.TryGetValue(_achieveId, out achInfo);
        return achInfo;
    }
    #region 处理命令
    /// <summary>
    /// 成就列表
    /// </summary>
    /// <param name="_msg"></param>
    private void OnS0249_LoadAchieveList(NetworkPacket _msg)
    {
        c2g.S_LoadAchieveList.data data = _msg.GetPacketData<c2g.S_LoadAchieveList.data>();
        // Rebuilding defaults first means achievements absent from the packet revert to zeroed
        // records rather than keeping older data.
        InitTestData();
        foreach (var item in data.achieveList)
        {
            UpdateAchievement(item);
        }

        WinMsg.SendMsg(WinMsgType.UpdateTaskCount);
    }

    private void OnS024a_UpdateAchieve(NetworkPacket _msg)
    {
        c2g.S_UpdateAchieve.data data = _msg.GetPacketData<c2g.S_UpdateAchieve.data>();
        bool isNewCompleted = false;
        AchievementInfo orgData = null;
        achieves.TryGetValue(data.achieveInfo.achieveId, out orgData);
        // This is checked before UpdateAchievement replaces orgData.data; only Achievement-type
        // entries going from isCompleted 0 to 1 raise a tip.
        if(orgData != null && orgData.refData.TaskType == TaskType.Achievement && orgData.data.isCompleted == 0 && data.achieveInfo.isCompleted == 1)
        {
            isNewCompleted = true;
        }
        
        UpdateAchievement(data.achieveInfo);
        WinMsg.SendMsg(WinMsgType.UpdateTaskCount);

        if(isNewCompleted)
        {
            AchievementInfo achieveInfo = null;
            achieves.TryGetValue(data.achieveInfo.achieveId, out achieveInfo);
            if (achieveInfo != null)
            {
                // The description used here was rebuilt by the Refresh inside UpdateAchievement
                // just above.
                BaseWindowWrapper<AchieveReachTipsWindow>.instance.AddLabelTips(
                    new AchieveReachTipsWindow.Tip(achieveInfo.refData.GetTitle(), achieveInfo.description));
            }
            
        }
    }

    private void OnS024b_LoadAchievePrizeList(NetworkPacket _msg)
    {
        c2g.S_LoadAchievePrizeList.data data = _msg.GetPacketData<c2g.S_LoadAchievePrizeList.data>();
        // The pending set is replaced wholesale, and every entry is refreshed because any
        // achievement may have gained or lost a claimable prize.
        achievePrizes.Clear();
        foreach (var item in data.achievePrizeList)
            achievePrizes.Add(item.sId, item);
        foreach (AchievementInfo task in achieves.Values)
        {
            task.Refresh();
        }
        WinMsg.SendMsg(WinMsgType.UpdateTaskCount);
    }

    private void OnS024c_PickUpAchievePrize(NetworkPacket _msg)
    {
        c2g.S_PickUpAchievePrize.data data = _msg.GetPacketData<c2g.S_PickUpAchievePrize.data>();
        if (!data.success)
            return;
        List<long> list = new List<long>();
        // The single sid is wrapped in a list so RemovePrizes can handle it the same way as a
        // claim-all reply.
        list.Add(data.prizeSId);

        RemovePrizes(list);
        WinMsg.SendMsg(WinMsgType.UpdateTaskCount);
    }

    private void OnS024d_PickUpAllAchievePrize(NetworkPacket _msg)
    {
        c2g.S_PickUpAllAchievePrize.data data = _msg.GetPacketData<c2g.S_PickUpAllAchievePrize.data>();
        // On failure, neither a refresh nor a broadcast happens.
        if (!data.success) return;

        RemovePrizes(data.prizeSIds);

        WinMsg.SendMsg(WinMsgType.UpdateTaskCount);
    }

    /// <summary>
    /// 奖励领取记录
    /// </summary>
    /// <param name="_msg"></param>
    private void S024e_LoadAchievePrizeLogList(NetworkPacket _msg)
    {
        c2g.S_LoadAchievePrizeLogList.data data = _msg.GetPacketData<c2g.S_LoadAchievePrizeLogList.data>();
        // The log is replaced wholesale; this handler sends no window broadcast.
        happySevenPrizes.Clear();
        for (int i = 0; i < data.achievePrizeLogList.Count; i++)
        {
            happySevenPrizes.Add(data.achievePrizeLogList[i].sId, data.achievePrizeLogList[i]);
        }
    }
    #endregion

    /// <summary>
    /// 刷新已领取奖励对应的成就
    /// </summary>
    /// <param name="rewardSIDs"></param>
    private void RemovePrizes(List<long> rewardSIDs)
    {
        List<int> removedIDs = new List<int>();
        List<int> removedPrizes = new List<int>();
        // Only sids still present in achievePrizes contribute an achievement id; unknown sids are
        // skipped.
        foreach (var item in rewardSIDs)
        {
            core.AchievementPrize.data prize = null;
            if (achievePrizes.TryGetValue(item, out prize))
            {
                removedIDs.Add(prize.achieveId);
                removedPrizes.Add(prize.prizeID);
            }
        }

        // The claimed records stay in achievePrizes here: the window that sent the claim reads
        // them for its reward popup, then removes them.
        RefreshByID(removedIDs);
    }
    #region 请求
    /// <summary>
    /// 请求 成就列表
    /// </summary>
    public void Send_C0249_LoadAchieveList()
    {
        // The reply is handled by OnS0249_LoadAchieveList.
        Launch.session.Send(make_C0249_LoadAchieveList.Make());
    }

    /// <summary>
    /// 请求 可领取奖励列表
    /// </summary>
    public void Send_C024b_LoadAchievePrizeList()
    {
        Launch.session.Send(make_C024b_LoadAchievePrizeList.Make());
    }

    /// <summary>
    /// 向服务器请求领取成就奖励
    /// </summary>
    public void C024c_PickUpAchievePrize(long prizeSid)
    {
        Launch.session.Send(make_C024c_PickUpAchievePrize.Make(prizeSid));
    }

    /// <summary>
    ///  请求领取全部可达成成就奖励
    /// </summary>
    public void C024d_PickUpAllAchievePrize()
    {
        // The claim-all request is skipped when no visible Achievement-type entry is in Reach
        // state.
        if (GetReachCnt(TaskType.Achievement) <= 0)
        {
            return; //没有可以领取的奖励， 就取消请求
        }
        Launch.session.Send(make_C024d_PickUpAllAchievePrize.Make());
    }

    /// <summary>
    /// 请求更新成就（客户端不再更新成就，将更新成就功能迁移到了服务端）
    /// </summary>
    /// <param name="achieveID"></param>
    public void C024a_UpdateAchieve(int achieveID)
    {
        // Only sends the id; any change arrives through OnS024a_UpdateAchieve.
        Launch.session.Send(make_C024a_UpdateAchieve.Make(achieveID));
    }

    /// <summary>
    /// 奖励领取记录
    /// </summary>
    public void Send_C024e_LoadAchievePrizeLogList()
    {
        Launch.session.Send(make_C024e_LoadAchievePrizeLogList.Make());
    }
    #endregion
}
