/*
 * Runs a three-tab window for daily tasks, main tasks and achievements, and keeps a badge count of
 * claimable entries on each tab. Opening the window registers its network handlers and asks the
 * task and achievement managers to load their lists. Each server reply refreshes the matching list
 * proxy and the badges, and prize replies show a reward window first. Closing removes every
 * registration made on open, and curTg remembers the last tab between openings. A shared helper
 * fills reward slots, and the daily proxy reuses one row per task id.
 */
using UnityEngine;
using System.Collections.Generic;
using core;
using c2g;
using RenreVio;
#region MissionAndAchieveWindow
public class MissionAndAchieveWindow : BaseWindowWrapper<MissionAndAchieveWindow>
{
    UIPanel dailyTaskPanel;

    UIPanel achievePanel;

    UIPanel mainTaskPanel;

    UIToggle tgeDailyTask;

    UIToggle tgeAchieve;

    UIToggle tgeMainTask;

    UILabelEx lbl_daily_reachCnt;

    UILabelEx lbl_achieve_reachCnt;

    UILabelEx lbl_main_reachCnt;

    MainTaskProxy mainTaskWinProxy;

    TaskWinProxy dailyTaskWinProxy;

    AchieveWinProxy achieveWinProxy;

    UIButtonEx btn_Close;

    /// <summary>
    /// Selected tab index: 0 is daily, 1 is main task, 2 is achievement. OnTgeChange writes it and
    /// OnOpen reads it, so a reopened window returns to the last tab.
    /// </summary>
    int curTg = 0;

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        // InitMsg runs before the two load requests go out. OnClose calls ClearMsg, which undoes
        // the same registrations.
        InitMsg();
        BaseWindowWrapper<PlayerResourceBarWindow>.instance.SwitchWindow(ToggleWindow.Mission);

        Singleton<TaskMgr>.Instance.Send_C0246_LoadTaskList();
        Singleton<AchivementMgr>.Instance.Send_C0249_LoadAchieveList();
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        RefreshReachCnt();
        // When the wanted toggle is already on, setting it true again would not raise onChange, so
        // the refresh is called directly. Otherwise turning the toggle on fires its listener,
        // which calls OnTgeChange.
        if (curTg == 0)
        {
            if (tgeDailyTask.value)
                OnTgeChange(curTg);
            else
                tgeDailyTask.value = true;
        }
        else if (curTg == 1)
        {
            if (tgeMainTask.value)
                OnTgeChange(curTg);
            else
                tgeMainTask.value = true;
        }
        else
        {
            if (tgeAchieve.value)
                OnTgeChange(curTg);
            else
                tgeAchieve.value = true;
        }
    }

    /// <summary>
    /// Resets to the daily tab, opens the window together with the resource bar, then picks a tab
    /// from the claimable counts in the order daily, main, achievement. Example: daily 0, main 2,
    /// achievement 5 gives curTg 1. When all three are 0 it stays 0.
    /// </summary>
    public void DefaultOpen()
    {
        curTg = 0;
        WindowManager.Instance.OpenAndRecordAllOpen<MissionAndAchieveWindow>(BaseWindowWrapper<MissionAndAchieveWindow>.instance, BaseWindowWrapper<PlayerResourceBarWindow>.instance);

        int daily = Singleton<TaskMgr>.Instance.GetReachCnt();
        int archieve = Singleton<AchivementMgr>.Instance.GetReachCnt(TaskType.Achievement);
        int main = Singleton<AchivementMgr>.Instance.GetReachCnt(TaskType.MainTask);
        if (daily > 0)
        {
            curTg = 0;
        }
        else if (main > 0)
        {
            curTg = 1;
        }
        else if (archieve > 0)
        {
            curTg = 2;
        }
        else
        {
            curTg = 0;
        }
    }

    protected override void OnClose()
    {
        base.OnClose();
        ClearMsg();
    }

    /// <summary>
    /// Binds each (group, id) message pair to its handler. The four Facebook pairs are bound only
    /// when enFaceBook is set, and they alone pass the extra true argument. ClearMsg checks the
    /// same flag, so the two stay matched while it does not change between open and close.
    /// </summary>
    public void InitMsg()
    {
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 73, OnS0249_LoadAchieveList);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 74, OnS024a_UpdateAchieve);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 75, OnS024b_LoadAchievePrizeList);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 76, OnS024c_PickUpAchievePrize);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 77, OnS024d_PickUpAllAchievePrize);
        if (Singleton<VersionMgr>.Instance.enFaceBook)
        {
            Singleton<ProtolHandler>.Instance.RegisterHandler(19, 1, OnS1301_FacebookAccountBind, true);
            Singleton<ProtolHandler>.Instance.RegisterHandler(19, 2, OnS1302_GTAAccountBind, true);
            Singleton<ProtolHandler>.Instance.RegisterHandler(19, 3, OnS1303_FacebookOnLike, true);
            Singleton<ProtolHandler>.Instance.RegisterHandler(19, 0, OnS1300_FacebookShareDaily, true);
        }
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 70, OnS0246_LoadTaskList);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 71, OnS0247_UpdateTaskInfo);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 72, OnS0248_PickUpTaskPrize);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 37, OnTeamLevelChange);
        Singleton<ProtolHandler>.Instance.RegisterHandler(9, 113, UpdateCrystalGoodsInfo);

        EventDelegate.Add(Launch.OnClickReturn, OnReturn);
    }

    public void ClearMsg()
    {
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 73, OnS0249_LoadAchieveList);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 74, OnS024a_UpdateAchieve);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 75, OnS024b_LoadAchievePrizeList);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 76, OnS024c_PickUpAchievePrize);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 77, OnS024d_PickUpAllAchievePrize);
        if (Singleton<VersionMgr>.Instance.enFaceBook)
        {
            Singleton<ProtolHandler>.Instance.UnregisterHandler(19, 1, OnS1301_FacebookAccountBind);
            Singleton<ProtolHandler>.Instance.UnregisterHandler(19, 2, OnS1302_GTAAccountBind);
            Singleton<ProtolHandler>.Instance.UnregisterHandler(19, 3, OnS1303_FacebookOnLike);
            Singleton<ProtolHandler>.Instance.UnregisterHandler(19, 0, OnS1300_FacebookShareDaily);
        }
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 70, OnS0246_LoadTaskList);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 71, OnS0247_UpdateTaskInfo);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 72, OnS0248_PickUpTaskPrize);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 37, OnTeamLevelChange);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(9, 113, UpdateCrystalGoodsInfo);

        EventDelegate.Remove(Launch.OnClickReturn, OnReturn);
    }

    /// <summary>
    /// All three proxies find their controls under the same prefab. Each toggle's listener passes a
    /// fixed tab index to OnTgeChange.
    /// </summary>
    protected override void OnInitUIControlLogic()
    {
        dailyTaskWinProxy = new TaskWinProxy(uiPrefab);
        mainTaskWinProxy = new MainTaskProxy(uiPrefab);
        achieveWinProxy = new AchieveWinProxy(uiPrefab);

        dailyTaskPanel = uiPrefab.GetChildControl<UIPanel>("Container_Daily/UISv_DailyTask/Panel");
        subUIPanels.Add(dailyTaskPanel);
        mainTaskPanel = uiPrefab.GetChildControl<UIPanel>("Container_Mission/UISv_Mission/Panel");
        subUIPanels.Add(mainTaskPanel);
        achievePanel = uiPrefab.GetChildControl<UIPanel>("Container_Achieve/UISv_Achieve/Panel");
        subUIPanels.Add(achievePanel);

        tgeDailyTask = uiPrefab.GetChildControl<UIToggle>("Tge_Daily");
        tgeMainTask = uiPrefab.GetChildControl<UIToggle>("Tge_Mission");
        tgeAchieve = uiPrefab.GetChildControl<UIToggle>("Tge_Achieve");
        lbl_daily_reachCnt = uiPrefab.GetChildControl<UILabelEx>("Tge_Daily/Lbl_TimeTip");
        lbl_main_reachCnt = uiPrefab.GetChildControl<UILabelEx>("Tge_Mission/Lbl_TimeTip");
        lbl_achieve_reachCnt = uiPrefab.GetChildControl<UILabelEx>("Tge_Achieve/Lbl_TimeTip");

        // 起始就先不要显示
        lbl_daily_reachCnt.SetActive(false);
        lbl_main_reachCnt.SetActive(false);
        lbl_achieve_reachCnt.SetActive(false);

        EventDelegate.Add(tgeDailyTask.onChange, delegate()
        {
            OnTgeChange(0);
        });

        EventDelegate.Add(tgeMainTask.onChange, delegate()
        {
            OnTgeChange(1);
        });

        EventDelegate.Add(tgeAchieve.onChange, delegate()
        {
            OnTgeChange(2);
        });

        btn_Close = uiPrefab.GetChildControl<UIButtonEx>("Btn_Close");

        EventDelegate.Add(btn_Close.onClick, DoClose);

    }

    /// <summary>
    /// Handles a tab switch and the guide hint on the main-task tab. It does nothing before the
    /// window has opened.
    /// </summary>
    private void OnTgeChange(int index)
    {
        if (!hasOpen)
        {
            return;
        }

        // onChange also fires on a toggle that turns off, so the index must match a toggle that is
        // now on. Only the newly selected tab is recorded and refreshed.
        if (index == 0 && tgeDailyTask.value)
        {
            curTg = 0;
            dailyTaskWinProxy.Refresh();
        }
        else if (index == 1 && tgeMainTask.value)
        {
            curTg = 1;
            mainTaskWinProxy.Refresh();
        }
        else if (index == 2 && tgeAchieve.value)
        {
            curTg = 2;
            achieveWinProxy.Refresh(TaskType.Achievement);
        }

        // The guide shows only while the main tab is not selected, achievement 1008 is in the
        // Reach state, and the guide for ClickMissionTge has not yet run. The indexer requires
        // entry 1008 to be present in achieves. In every other case any running highlight effect
        // on the main tab is stopped.
        if (!tgeMainTask.value &&
            Singleton<AchivementMgr>.Instance.achieves[1008].indexState == TaskStateType.Reach &&
            !Singleton<GameGuideMgr>.Instance.AlreadyGuide((int)TriggerPointType.ClickMissionTge))
        {
            Singleton<GameGuideMgr>.Instance.FinishGuideGroup((int)TriggerPointType.ClickMissionTge, true);
            UIWidgetEffect.BeginEffect(this, "UI_GuideCircle", tgeMainTask.gameObject, true);
            BaseWindowWrapper<NpcGuideWindow>.instance.OpenNpcGuide("Guide_131103a");
        }
        else
        {
            UIWidgetEffect.StopEffect(tgeMainTask.gameObject);
        }
    }

    /// <summary>
    /// Turns a count into badge text: 0 gives an empty string, 1 to 9 give the digit, and 10 or
    /// more give "N". Example: 7 gives "7" and 12 gives "N".
    /// </summary>
    private string FormatReachCnt(int cnt)
    {
        if (cnt == 0)
        {
            return string.Empty;
        }
        else if (cnt <= 9)
        {
            return cnt.ToString();
        }
        else
        {
            return "N";
        }
    }

    /// <summary>
    /// All three badges are hidden first, so a tab whose count fell to 0 loses its badge. Only tabs
    /// with a positive count are filled and shown.
    /// </summary>
    private void RefreshReachCnt()
    {
        // 默认都不显示
        lbl_daily_reachCnt.SetActive(false);
        lbl_achieve_reachCnt.SetActive(false);
        lbl_main_reachCnt.SetActive(false);

        int daily = Singleton<TaskMgr>.Instance.GetReachCnt();
        if (daily > 0)
        {
            lbl_daily_reachCnt.text = FormatReachCnt(daily);
            lbl_daily_reachCnt.SetActive(true);
        }

        int archieve = Singleton<AchivementMgr>.Instance.GetReachCnt(TaskType.Achievement);
        if (archieve > 0)
        {
            lbl_achieve_reachCnt.text = FormatReachCnt(archieve);
            lbl_achieve_reachCnt.SetActive(true);
        }

        int main = Singleton<AchivementMgr>.Instance.GetReachCnt(TaskType.MainTask);
        if (main > 0)
        {
            lbl_main_reachCnt.text = FormatReachCnt(main);
            lbl_main_reachCnt.SetActive(true);
        }
    }
    /// <summary>
    /// These setters only pass flags to the proxies that hold them.
    /// </summary>
    public void SetFaceBookLike(bool EnFaceBookLike)
    {
        achieveWinProxy.isEnFaceBookLike = EnFaceBookLike;
    }
    public void SetFaceBookBind(bool EnFaceBookBind)
    {
        achieveWinProxy.isEnFaceBookBind = EnFaceBookBind;
    }
    public void SetTaskShare(bool isfacebookshare)
    {
        dailyTaskWinProxy.isFaceBookShare = isfacebookshare;
    }
    public bool GetTaskShare()
    {
        return dailyTaskWinProxy.isFaceBookShare;
    }
    #region net
    /// <summary>
    /// Main tasks and achievements are both read from AchivementMgr, split by TaskType. A full list
    /// load therefore redraws both proxies and the badges.
    /// </summary>
    private void OnS0249_LoadAchieveList(NetworkPacket _msg)
    {
        achieveWinProxy.Refresh(TaskType.Achievement);

        mainTaskWinProxy.Refresh();

        RefreshReachCnt();
    }

    /// <summary>
    /// Redraws one row for the updated achievement id. Ids not found in the manager, and task types
    /// other than MainTask and Achievement, are ignored.
    /// </summary>
    private void OnS024a_UpdateAchieve(NetworkPacket _msg)
    {
        c2g.S_UpdateAchieve.data packetData = _msg.GetPacketData<c2g.S_UpdateAchieve.data>();
        AchievementInfo info = null;
        Singleton<AchivementMgr>.Instance.achieves.TryGetValue(packetData.achieveInfo.achieveId, out info);
        if (info == null)
        {
            return;
        }

        if (info.refData.TaskType == TaskType.MainTask)
        {
            mainTaskWinProxy.Refresh(packetData.achieveInfo.achieveId);
        }
        else if (info.refData.TaskType == TaskType.Achievement)
        {
            achieveWinProxy.Refresh(packetData.achieveInfo.achieveId);
        }
    }

    private void OnS024b_LoadAchievePrizeList(NetworkPacket _msg)
    {
        achieveWinProxy.Refresh(TaskType.Achievement);

        mainTaskWinProxy.Refresh();

        RefreshReachCnt();
    }

    /// <summary>
    /// Ignores failed pickups, prize server ids not in achievePrizes, and prizes whose achievement
    /// has no ref data. Otherwise it opens the reward window.
    /// </summary>
    private void OnS024c_PickUpAchievePrize(NetworkPacket _msg)
    {
        var packetData = _msg.GetPacketData<c2g.S_PickUpAchievePrize.data>();
        if (!packetData.success)
        {
            return;
        }

        core.AchievementPrize.data prizeData = null;
        if (!Singleton<AchivementMgr>.Instance.achievePrizes.TryGetValue(packetData.prizeSId, out prizeData))
        {
            return;
        }

        var refachi = RefAchievement.GetRef(prizeData.achieveId);
        if (refachi == null)
        {
            return;
        }

        BaseWindowWrapper<GetRewardWindow>.Open();
        BaseWindowWrapper<GetRewardWindow>.instance.SetData(prizeData.prizeID);
        // EventDelegate.Set replaces any callbacks already on OnCloseCallBack, so only this
        // pickup's refresh runs when the reward window closes. The refresh is deferred until then,
        // since TaskWinProxy.Refresh returns early while that window is open.
        EventDelegate.Set(BaseWindowWrapper<GetRewardWindow>.instance.OnCloseCallBack, delegate()
        {
            if (refachi.TaskType == TaskType.MainTask)
            {
                mainTaskWinProxy.Refresh(prizeData.achieveId);
            }
            else if (refachi.TaskType == TaskType.Achievement)
            {
                achieveWinProxy.Refresh(TaskType.Achievement);
            }
        });

        RefreshReachCnt();

        // The prize entry is removed after the reward data has been read from it, so a repeat of
        // this reply finds no entry and returns early.
        Singleton<AchivementMgr>.Instance.achievePrizes.Remove(packetData.prizeSId);
    }

    /// <summary>
    /// Replies whose result is not GENERAL_SUCCESS change nothing. On success it refreshes the
    /// badges and the daily list, then broadcasts UpdateTaskCount.
    /// </summary>
    void OnS1300_FacebookShareDaily(NetworkPacket _msg)
    {
        c2g.S_FacebookShareDaily.data packetData = _msg.GetPacketData<c2g.S_FacebookShareDaily.data>();
        if (packetData.result != core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS)
        {
            return;
        }

        RefreshReachCnt();

        dailyTaskWinProxy.Refresh();

        WinMsg.SendMsg(WinMsgType.UpdateTaskCount);
    }

    /// <summary>
    /// Same pattern as the share reply, without a list refresh.
    /// </summary>
    void OnS1301_FacebookAccountBind(NetworkPacket _msg)
    {
        c2g.S_FacebookAccountBind.data packetData = _msg.GetPacketData<c2g.S_FacebookAccountBind.data>();
        if (packetData.result != core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS)
        {
            return;
        }
        RefreshReachCnt();

        WinMsg.SendMsg(WinMsgType.UpdateTaskCount);
    }

    void OnS1302_GTAAccountBind(NetworkPacket _msg)
    {
        c2g.S_GTAAccountBind.data packetData = _msg.GetPacketData<c2g.S_GTAAccountBind.data>();
        if (packetData.result != core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS)
        {
            return;
        }

        RefreshReachCnt();

        WinMsg.SendMsg(WinMsgType.UpdateTaskCount);
    }

    void OnS1303_FacebookOnLike(NetworkPacket _msg)
    {
        c2g.S_FacebookOnLike.data packetData = _msg.GetPacketData<c2g.S_FacebookOnLike.data>();
        if (packetData.result != core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS)
        {
            return;
        }

        RefreshReachCnt();

        WinMsg.SendMsg(WinMsgType.UpdateTaskCount);
    }

    /// <summary>
    /// Collects the prize ids of every returned server id still cached, and removes each id whether
    /// or not it was found. Example: ids a and b with only a cached show one reward and remove
    /// both. A failed reply removes nothing.
    /// </summary>
    private void OnS024d_PickUpAllAchievePrize(NetworkPacket _msg)
    {
        var packetData = _msg.GetPacketData<c2g.S_PickUpAllAchievePrize.data>();
        if (!packetData.success)
        {
            return;
        }

        List<long> idList = packetData.prizeSIds;

        List<int> allAchieveRewards = new List<int>();
        foreach (var _prizeSId in idList)
        {
            core.AchievementPrize.data prizeData = null;
            if (Singleton<AchivementMgr>.Instance.achievePrizes.TryGetValue(_prizeSId, out prizeData))
            {
                allAchieveRewards.Add(prizeData.prizeID);
            }
            // 领取完毕以后，就把这个数据删除
            Singleton<AchivementMgr>.Instance.achievePrizes.Remove(_prizeSId);
        }

        BaseWindowWrapper<GetRewardWindow>.Open();
        BaseWindowWrapper<GetRewardWindow>.instance.SetData(allAchieveRewards);
        // The close callback replaces earlier ones and redraws both achievement-based lists at
        // once.
        EventDelegate.Set(BaseWindowWrapper<GetRewardWindow>.instance.OnCloseCallBack, delegate()
        {
            mainTaskWinProxy.Refresh();
            achieveWinProxy.Refresh(TaskType.Achievement);
        });

        RefreshReachCnt();
    }

    /// <summary>
    /// The daily list is redrawn only while its tab is selected, but the badges are always updated.
    /// </summary>
    private void OnS0246_LoadTaskList(NetworkPacket _msg)
    {
        if (tgeDailyTask.value)
        {
            dailyTaskWinProxy.Refresh();
        }

        RefreshReachCnt();
    }

    /// <summary>
    /// Redraws only the row for the updated task id, and only while the daily tab is selected.
    /// </summary>
    private void OnS0247_UpdateTaskInfo(NetworkPacket _msg)
    {
        c2g.S_UpdateTaskInfo.data packetData = _msg.GetPacketData<c2g.S_UpdateTaskInfo.data>();

        if (tgeDailyTask.value)
        {
            dailyTaskWinProxy.Refresh(packetData.taskInfo.taskId);
        }

        RefreshReachCnt();
    }

    /// <summary>
    /// The reward window opens only for a successful pickup of a task still in TaskMgr, and that
    /// row is redrawn when the window closes. Badges are refreshed in every case, failure included.
    /// </summary>
    private void OnS0248_PickUpTaskPrize(NetworkPacket _msg)
    {
        c2g.S_PickUpTaskPrize.data packetData = _msg.GetPacketData<c2g.S_PickUpTaskPrize.data>();
        if (packetData.success)
        {
            Task task = null;
            if (Singleton<TaskMgr>.Instance.tasks.TryGetValue(packetData.taskId, out task))
            {
                BaseWindowWrapper<GetRewardWindow>.Open();
                BaseWindowWrapper<GetRewardWindow>.instance.SetData(task.refData.PrizeID);
                EventDelegate.Set(BaseWindowWrapper<GetRewardWindow>.instance.OnCloseCallBack, delegate()
                {
                    dailyTaskWinProxy.Refresh(packetData.taskId);
                });
            }
        }

        RefreshReachCnt();
    }

    /// <summary>
    /// Any team level message opens the level change window, whichever tab is shown.
    /// </summary>
    private void OnTeamLevelChange(NetworkPacket _msg)
    {
        BaseWindowWrapper<LevelUpWindow>.instance.OpenLevelChangeWindow(null);
    }

    void UpdateCrystalGoodsInfo(NetworkPacket _msg)
    {
        dailyTaskWinProxy.Refresh();
    }

    /// <summary>
    /// Sends the literal "1" when there is no stored Facebook bind info, otherwise the stored
    /// facebookID.
    /// </summary>
    public void C1301_FacebookAccountBind()
    {
        if (Singleton<PlayerInforMgr>.Instance.facebookBindInfo == null)
        {
            Launch.session.Send(make_C1301_FacebookAccountBind.Make("1"));
        }
        else
        {
            Launch.session.Send(make_C1301_FacebookAccountBind.Make(Singleton<PlayerInforMgr>.Instance.facebookBindInfo.facebookID));

            Debug.Log("1301 id:" + Singleton<PlayerInforMgr>.Instance.facebookBindInfo.facebookID);
        }
    }
    public void C1302_GTAAccountBind()
    {
        Launch.session.Send(make_C1302_GTAAccountBind.Make());
    }
    public void C1303_FacebookOnLike()
    {
        Launch.session.Send(make_C1303_FacebookOnLike.Make());
    }

    #endregion
}
#endregion

/// <summary>
/// Fills a table with up to three reward slots. Slots live in a caller-owned dictionary keyed by
/// reward UniformID.
/// </summary>
public class TaskRewardUtilty
{
    /// <summary>
    /// Resolves the prize id to its reward list and hands it to the list overload.
    /// </summary>
    public static void SetTaskRewardData(UITable rewardContainer, int prizeID, ref Dictionary<int, ItemGroup> rewards, bool _useTips = false)
    {
        List<RewardStruct> rewardList = RefReward.GetRewardList(prizeID);
        SetTaskRewardData(rewardContainer, rewardList, ref rewards, _useTips);
    }

    public static void SetTaskRewardData(UITable rewardContainer, List<RewardStruct> rwdList, ref Dictionary<int, ItemGroup> rewards, bool _useTips = false)
    {
        // Every cached slot is hidden first, so slots from a previous, longer list do not linger.
        foreach (var item in rewards.Values)
            item.Show(false);

        // Lists longer than three are cut to their first three entries. Example: five rewards show
        // only indexes 0 to 2.
        if (rwdList.Count > 3)
        {
            Debug.LogWarning("SetTaskRewardData, reward cnt > 2!!!! cull");
            rwdList = rwdList.GetRange(0, 3);
        }
        for (int i = 0; i < rwdList.Count; ++i)
        {
            RewardStruct rwd = rwdList[i];
            ItemGroup item2 = null;
            // A missing UniformID gets a new slot built from PrefabTaskReward and is added to the
            // cache. Tips are set up only when the slot is created, so a cached slot keeps
            // whatever tip setting it was made with. When two rewards share a UniformID they fill
            // the same slot, and the later one wins.
            if (!rewards.TryGetValue(rwd.UniformID, out item2))
            {
                GameObject newObj = NGUITools.AddChild(rewardContainer.gameObject, Singleton<CommonControlMgr>.Instance.PrefabTaskReward);
                item2 = new ItemGroup();
                item2.InitGroup(newObj);
                rewards.Add(rwd.UniformID, item2);

                if (_useTips)
                {
                    item2.parent.GetComponent<BoxCollider>().enabled = true;
                    item2.UseItemTips(UIWidget.Pivot.Top);
                }
            }
            // Team experience is scaled by the energy-to-experience rate as a percentage, using
            // integer division. Example: count 50 at rate 150 gives 75, and count 10 at rate 33
            // gives 3.
            if (rwd.ItemType == PrizeType.TeamExp)
            {
                rwd.count = rwd.count * Singleton<PlayerInforMgr>.Instance.GetEnergyToExpRate() / 100;
            }
            item2.SetGroupValue(rwd, true);
            item2.QuestHandle();
            item2.Show(true);
            // Marks the table to lay out its children again after each shown slot.
            rewardContainer.repositionNow = true;
        }
    }
}

#region task win proxy
/// <summary>
/// Keeps one row per daily task id, built once from a hidden template and then reused. A full
/// refresh hides every row and reactivates only the tasks TaskMgr still holds.
/// </summary>
public class TaskWinProxy
{
    private UITable taskTable;
    /// <summary>
    /// Maps task id to its row, for reuse across refreshes and for the focus messages.
    /// </summary>
    public Dictionary<int, TaskUIGroup> cacheTaskList = new Dictionary<int, TaskUIGroup>();
    public bool isFaceBookShare = false;

    UIScrollViewEx sv;
    GameObject taskTemp;

    public TaskWinProxy(GameObject _go)
    {
        taskTable = _go.GetChildControl<UITable>("Container_Daily/UISv_DailyTask/Panel/UIGrid");
        sv = _go.GetChildControl<UIScrollViewEx>("Container_Daily/UISv_DailyTask/Panel");

        // The template is hidden so that only clones added under the table are visible.
        taskTemp = _go.GetChildControl<Transform>("Container_Daily/Prefab_MissionTemp").gameObject;
        taskTemp.SetActive(false);

        // The table orders its rows by child name, and every layout pass calls RefreshCallBack.
        taskTable.sorting = UITable.Sorting.Alphabetic;
        taskTable.onReposition = RefreshCallBack;
    }

    /// <summary>
    /// Does nothing while the reward window is open, so callers refresh again from its close
    /// callback. An unknown task id logs an error and leaves the rows unchanged. Otherwise the row
    /// is created on first use, shown, and filled with the task.
    /// </summary>
    public void Refresh(int taskID)
    {
        if (BaseWindowWrapper<GetRewardWindow>.instance.hasOpen)
        {
            return;
        }

        Task task = null;
        if (!Singleton<TaskMgr>.Instance.tasks.TryGetValue(taskID, out task))
        {
            Debug.LogError("TaskWinProxy Refresh taskId not exist: " + taskID);
            return;
        }

        TaskUIGroup task_static = null;
        if (!cacheTaskList.TryGetValue(taskID, out task_static))
        {
            GameObject task_static_go = NGUITools.AddChild(taskTable.gameObject, taskTemp);
            task_static = new TaskUIGroup();
            task_static.InitGroup(task_static_go);
            task_static_go.ResetTween(true);
            cacheTaskList.Add(task.refData.ID, task_static);
        }

        task_static.SetActive(true);
        task_static.SetData(task);
        taskTable.repositionNow = true;
    }

    /// <summary>
    /// Rows for tasks no longer in TaskMgr stay hidden but remain cached. After all rows are filled
    /// the scroll view is reset to its start.
    /// </summary>
    public void Refresh()
    {
        if (BaseWindowWrapper<GetRewardWindow>.instance.hasOpen)
        {
            return;
        }

        foreach (var _group in cacheTaskList.Values)
        {
            _group.SetActive(false);
        }

        foreach (var _task in Singleton<TaskMgr>.Instance.tasks.Values)
        {
            Refresh(_task.refData.ID);
        }
        sv.ResetPosition();
    }

    /// <summary>
    /// After each layout pass, sends FocusDaily for every cached row, hidden ones included, with
    /// the row's task id and its get button.
    /// </summary>
    private void RefreshCallBack()
    {
        foreach (var item in cacheTaskList)
        {
            // 关注
            WinMsg.SendMsg(WinMsgType.FocusDaily, item.Key, item.Value.btn_Get.gameObject);
        }
    }
}
#endregion
