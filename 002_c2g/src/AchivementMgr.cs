/*
 * Keeps the client's view of achievements: AchievementInfo entries keyed by achievement id, plus
 * prize records and prize logs keyed by sId. Init registers six packet handlers and seeds every
 * reference achievement with zero progress, and Clear unregisters the same handlers. The load
 * reply resets to that zero baseline and then overlays server data, while an update reply merges
 * one entry. Pick-up replies refresh the achievements behind the returned prize sIds. Every
 * handler except the prize-log one ends by sending UpdateTaskCount so listeners can recount, and
 * the Send methods push requests through Session.session.
 */
using System.Collections.Generic;
using core;
using UnityEngine;

public class AchivementMgr : PluginSingleton<AchivementMgr>
{
	//所有成就
    public Dictionary<int, AchievementInfo> achieves = new Dictionary<int, AchievementInfo>();

    //成就奖励
	public Dictionary<long, core.AchievementPrize.data> achievePrizes = new Dictionary<long, core.AchievementPrize.data>();
	//快乐七日奖励
	public Dictionary<long, core.AchievementPrizeLog.data> happySevenPrizes = new Dictionary<long, core.AchievementPrizeLog.data>();


    
    public void Init()
    {
        // Clear unregisters these same group, id and method pairs, so a handler added here needs a
        // matching line there.
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(2, 73, OnS0249_LoadAchieveList, true);
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(2, 74, OnS024a_UpdateAchieve, true);
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(2, 75, OnS024b_LoadAchievePrizeList, true);
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(2, 76, OnS024c_PickUpAchievePrize, true);
		PluginSingleton<ProtolHandler>.Instance.RegisterHandler(2, 77, OnS024d_PickUpAllAchievePrize, true);
		PluginSingleton<ProtolHandler>.Instance.RegisterHandler(2, 78, S024e_LoadAchievePrizeLogList, true);
        // Seeding after registration makes queries work before any server list arrives, because
        // every known achievement already has a zero-progress entry.
        InitTestData();
    }

    public void Clear()
    {
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(2, 73, OnS0249_LoadAchieveList);
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(2, 74, OnS024a_UpdateAchieve);
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(2, 75, OnS024b_LoadAchievePrizeList);
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(2, 76, OnS024c_PickUpAchievePrize);
		PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(2, 77, OnS024d_PickUpAllAchievePrize);
		PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(2, 78, S024e_LoadAchievePrizeLogList);
    }

	
	/// <summary>
	/// Only entries that pass CheckShowCondition and have an indexState of Reach are counted;
	/// C024d_PickUpAllAchievePrize uses a zero result to skip its request.
	/// </summary>
	public int GetReachCnt(TaskType _taskType)
	{
		int _cnt=0;
		foreach(AchievementInfo _data in achieves.Values)
		{
			if(_data.refData.TaskType==_taskType&&_data.CheckShowCondition()&&_data.indexState==TaskStateType.Reach)
				_cnt++;
		}
		return _cnt;
	}

	//检查快乐七日是否有可领取奖励
	public bool CheckHappySevenHasPrize(SeventDay _day)
	{
		bool _hasReachTask=false;
		// Returns on the first ActivityTask whose Days equals the day's integer value and whose
		// CheckHasPrize is true. For example, a day that casts to 3 looks only at rows with Days
		// == 3.
		foreach(AchievementInfo info in PluginSingleton<AchivementMgr>.Instance.achieves.Values)
		{
			if(info.refData.TaskType==TaskType.ActivityTask&&info.refData.Days==(int)_day)
			{
				if(info.CheckHasPrize())
				{
					_hasReachTask=true;
					break;
				}	
			}
		}
		return _hasReachTask;
	}
	
    private void InitTestData()
    {
        // Clearing first replaces every existing AchievementInfo object, so references taken
        // earlier no longer point into the dictionary.
        achieves.Clear();
        foreach (var data in RefAchievement.achivement.Values)
        {
            core.AchieveInfo.data tmpData = new core.AchieveInfo.data();
            tmpData.achieveId = data.ID;
            tmpData.completeCount = 0;
            tmpData.isCompleted = 0;
            // Going through UpdateAchievement means ids without a reference row are skipped here
            // as well.
            UpdateAchievement(tmpData);
        }
    }

    private void UpdateAchievement(core.AchieveInfo.data data)
    {
        AchievementInfo oldInfo = null;
        // A known id keeps its object and refData and only swaps data. An unknown id is added only
        // when a reference row exists, and is otherwise dropped silently.
        if (achieves.TryGetValue(data.achieveId, out oldInfo))
        {
            oldInfo.data = data;
        }
        else
        {
			RefAchievement refData = RefAchievement.GetRef(data.achieveId);
			if(refData==null)return;
			
            oldInfo = new AchievementInfo();
			oldInfo.refData=refData;
			oldInfo.data = data;
            achieves.Add(data.achieveId, oldInfo);
        }
        // Refresh runs on both paths so the entry's derived state follows the new data.
        oldInfo.Refresh();
    }

    private void RefreshByID(List<int> achieveIDs)
    {
        // Ids missing from achieves are skipped, and a repeated id is refreshed once per
        // occurrence.
        foreach (var id in achieveIDs)
        {
            AchievementInfo task = null;
            if (achieves.TryGetValue(id, out task))
            {
                task.Refresh();
            }
        }
    }

	public List<AchievementInfo> GetAchievements(TaskType _taskType)
	{
		// Builds a new list on each call, in dictionary enumeration order, with no show-condition
		// filter.
		List<AchievementInfo> _list=new List<AchievementInfo>();
		foreach(AchievementInfo _data in PluginSingleton<AchivementMgr>.Instance.achieves.Values)
		{
			if(_data.refData.TaskType==_taskType)
				_list.Add(_data);
		}
		return _list;
	}

    public bool CheckPrizeReceived(int _achieveId, int _progressIdx)
    {
        bool _received = false;

        List<core.AchievementPrizeLog.data> _receivedPrizeList = new List<core.AchievementPrizeLog.data>();
        // First gathers the log entries for this achievement, then maps _progressIdx to a prize id
        // through PrizeIDList. For example, with PrizeIDList [501, 502] and index 1, the result is
        // true only if a gathered log has prizeID 502. An unknown achievement id yields false.
        foreach (core.AchievementPrizeLog.data _data in happySevenPrizes.Values)
        {
            if (_data.achieveId == _achieveId)
            {
                _receivedPrizeList.Add(_data);
            }
        }

        RefAchievement _ra = RefAchievement.GetRef(_achieveId);

        if (_ra != null)
        {
            int _tarPrizeID = _ra.PrizeIDList[_progressIdx];

            for (int i = 0; i < _receivedPrizeList.Count; i++)
            {
                if (_tarPrizeID == _receivedPrizeList[i].prizeID)
                {
                    _received = true;
                    break;
                }
            }
        }

        return _received;
    }

    public AchievementInfo GetAchievementInfo(int _achieveId)
    {
        AchievementInfo _taskInfo = null;
        achieves.TryGetValue(_achieveId, out _taskInfo);
        return _taskInfo;
    }

    private void OnS0249_LoadAchieveList(RenreVio.NetworkPacket _msg)
    {
        c2g.S_LoadAchieveList.data _pData = _msg.GetPacketData<c2g.S_LoadAchieveList.data>();

        // Resetting to the baseline first means achievements absent from the server list fall back
        // to zero progress instead of keeping stale values.
        InitTestData();
        foreach (core.AchieveInfo.data _taskData in _pData.achieveList)
        {
            UpdateAchievement(_taskData);
        }

        WinMsg.SendMsg(WinMsgType.UpdateTaskCount);
    }

    private void OnS024a_UpdateAchieve(RenreVio.NetworkPacket _msg)
    {
        c2g.S_UpdateAchieve.data _pData = _msg.GetPacketData<c2g.S_UpdateAchieve.data>();

        bool _needShowMessage = false;

        AchievementInfo _oldData = null;
        // Old state must be read before UpdateAchievement overwrites data. The notice fires only
        // when an existing Achievement-type entry flips isCompleted from 0 to 1, so an entry seen
        // for the first time shows nothing.
        achieves.TryGetValue(_pData.achieveInfo.achieveId, out _oldData);
        if (_oldData != null && _oldData.refData.TaskType == TaskType.Achievement
            && _oldData.data.isCompleted == 0 && _pData.achieveInfo.isCompleted == 1)
        {
            _needShowMessage = true;
        }

        UpdateAchievement(_pData.achieveInfo);

        WinMsg.SendMsg(WinMsgType.UpdateTaskCount);
        if (_needShowMessage)
        {
            AchievementInfo _taskInfo = null;
            // Re-read after the update so the notice uses the refreshed entry; the title and
            // description are joined with a double-bar separator.
            achieves.TryGetValue(_pData.achieveInfo.achieveId, out _taskInfo);
            if (_taskInfo != null)
            {
                GameMessage.ShowSystemNotice(_taskInfo.refData.GetTitle() + "||" + _taskInfo.description, MessageWindowType.Achievement);
            }
        }
    }

    private void OnS024b_LoadAchievePrizeList(RenreVio.NetworkPacket _msg)
    {
        c2g.S_LoadAchievePrizeList.data _pData = _msg.GetPacketData<c2g.S_LoadAchievePrizeList.data>();

        // The list replaces the previous one; Dictionary.Add throws if the reply repeats an sId.
        achievePrizes.Clear();

        foreach (var _taskData in _pData.achievePrizeList)
        {
            achievePrizes.Add(_taskData.sId, _taskData);
        }

        // Every achievement is refreshed, not only those named in the list.
        foreach (var _ach in achieves.Values)
        {
            _ach.Refresh();
        }

        WinMsg.SendMsg(WinMsgType.UpdateTaskCount);
    }

    private void OnS024c_PickUpAchievePrize(RenreVio.NetworkPacket _msg)
    {
        c2g.S_PickUpAchievePrize.data _pData = _msg.GetPacketData<c2g.S_PickUpAchievePrize.data>();
        // A failed pick-up changes nothing and sends no UpdateTaskCount.
        if (!_pData.success)
        {
            return;
        }

        List<long> rewardSIDs = new List<long>();
        rewardSIDs.Add(_pData.prizeSId);

        RemovePrizes(rewardSIDs);

        WinMsg.SendMsg(WinMsgType.UpdateTaskCount);
    }

    private void OnS024d_PickUpAllAchievePrize(RenreVio.NetworkPacket _msg)
    {
        c2g.S_PickUpAllAchievePrize.data _pData = _msg.GetPacketData<c2g.S_PickUpAllAchievePrize.data>();
        if (!_pData.success)
        {
            return;
        }

        RemovePrizes(_pData.prizeSIds);

        WinMsg.SendMsg(WinMsgType.UpdateTaskCount);
    }

    private void S024e_LoadAchievePrizeLogList(RenreVio.NetworkPacket _msg)
    {
        var body = _msg.GetPacketData<c2g.S_LoadAchievePrizeLogList.data>();

        // The prize log is replaced as a whole; no UpdateTaskCount is sent here, and a repeated
        // sId makes Add throw.
        happySevenPrizes.Clear();

        for (int i = 0; i < body.achievePrizeLogList.Count; i++)
        {
            happySevenPrizes.Add(body.achievePrizeLogList[i].sId, body.achievePrizeLogList[i]);
        }
    }

    private void RemovePrizes(List<long> rewardSIDs)
    {
        List<int> _achieveIds = new List<int>();
        List<int> _prizeIds = new List<int>();

        // Each sId is mapped through achievePrizes to its achievement id; sIds not present there
        // are skipped, and only the collected achievement ids are refreshed.
        foreach (long _rewardSID in rewardSIDs)
        {
            core.AchievementPrize.data _pd = null;
            if (achievePrizes.TryGetValue(_rewardSID, out _pd))
            {
                _achieveIds.Add(_pd.achieveId);
                _prizeIds.Add(_pd.prizeID);
            }
        }

        RefreshByID(_achieveIds);
    }

    #region send msg
    public void Send_C0249_LoadAchieveList()
    {
        Session.session.Send(make_C0249_LoadAchieveList.Make());
    }

    public void Send_C024b_LoadAchievePrizeList()
    {
        Session.session.Send(make_C024b_LoadAchievePrizeList.Make());
    }

    public void C024c_PickUpAchievePrize(long prizeSid)
    {
        Session.session.Send(make_C024c_PickUpAchievePrize.Make(prizeSid));
    }

    public void C024d_PickUpAllAchievePrize()
    {
        // Skips the request when no visible Achievement-type entry is in the Reach state.
        if (GetReachCnt(TaskType.Achievement) <= 0)
        {
            return;
        }
        Session.session.Send(make_C024d_PickUpAllAchievePrize.Make());
    }

    public void C024a_UpdateAchieve(int achieveID)
    {
        Session.session.Send(make_C024a_UpdateAchieve.Make(achieveID));
    }

	public void Send_C024e_LoadAchievePrizeLogList()
    {
        Session.session.Send(make_C024e_LoadAchievePrizeLogList.Make());
    }
    #endregion
}
