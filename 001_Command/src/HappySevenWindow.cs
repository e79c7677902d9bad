/*
 * Runs a seven-day activity window with three parts: day buttons, a tab list of the tasks for the
 * chosen day, and a detail table with one row per progress tier of the chosen task. OpenWindow
 * takes the viewed day from the activity manager. Open then goes through OnPreOpen, which
 * registers four packet handlers and may request panel data, and OnOpen, which loads the activity
 * tasks and calls Refresh. Setting ViewDay re-runs Refresh to rebuild the tabs, and setting
 * ViewTask rebuilds the tier rows through RefreshViewTaskDetail. Tab and tier rows are pooled:
 * they are cloned from hidden templates when needed, reused, and hidden when there are more than
 * needed. Server packets for list loads, task updates and prize pickups refresh the parts they
 * affect.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using c2g;
using core;

public class HappySevenWindow : BaseWindowWrapper<HappySevenWindow> {
    #region Var

    /// <summary>
    /// Index i holds the control for the day whose number is i + 1. The click bindings subtract one
    /// from the enum value to reach that index.
    /// </summary>
    private UIButtonEx[] btnDays = new UIButtonEx[7];
    private UIToggle[] tgeDays = new UIToggle[7];

    /// <summary>
    /// Hidden templates that NGUITools.AddChild clones to create new tab rows and tier rows.
    /// </summary>
    private GameObject tabGroupTmp;
    private GameObject taskGroupTmp;

    private UIPanel tabPanel;
    private UITable tabTable;
    private UIScrollView tabScroll;

    private GameObject evilEffect;

    private UIPanel taskPanel;
    private UITable taskTable;
    private UIScrollView taskScroll;

    /// <summary>
    /// Pooled rows whose list only grows. Refresh and RefreshViewTaskDetail deactivate the entries
    /// beyond the current count instead of destroying them.
    /// </summary>
    private List<TabGroup> everyDayTabs = new List<TabGroup>();
    private List<TaskUIGroup> taskUIList = new List<TaskUIGroup>();
    /// <summary>
    /// Assigned in OnOpen. Refresh filters it by refData.Days to get the tasks for the viewed day.
    /// </summary>
    private List<AchievementInfo> activityTasks = new List<AchievementInfo>();

    private SeventDay viewDay;
    private AchievementInfo viewTask;

    /// <summary>
    /// Keyed by every nonzero SeventDay value. RefreshDayRedTags indexes these dictionaries with
    /// each such value, so a missing key throws KeyNotFoundException.
    /// </summary>
    Dictionary<SeventDay, UILabelEx> dayRedTags = new Dictionary<SeventDay, UILabelEx>();
    Dictionary<SeventDay, UISprite> dayLockTags = new Dictionary<SeventDay, UISprite>();
    private GameObject[] dayEffectGo = new GameObject[7];

    #endregion

    #region PublicMethod

    /// <summary>
    /// Write-only. Changing the day clears the selected task, so Refresh then selects the first
    /// task of the new day. Assigning the current day does nothing.
    /// </summary>
    public SeventDay ViewDay {
        set {
            if (viewDay != value) {
                viewDay = value;
                viewTask = null;
                Refresh();
            }
        }
    }

    /// <summary>
    /// Compares by reference, so reassigning the same instance skips the refresh. A new task
    /// updates the tab toggles and then rebuilds the tier rows.
    /// </summary>
    public AchievementInfo ViewTask {
        set {
            if (!ReferenceEquals(viewTask, value)) {
                viewTask = value;
                SetTaskTgeState(viewTask);
                RefreshViewTaskDetail();
            }
        }
    }

    #endregion

    #region Override

    protected override void OnInitUIControlLogic() {
        base.OnInitUIControlLogic();

        var btnClose = uiPrefab.GetChildControl<UIButtonEx>("Btn_Close");
        EventDelegate.Set(btnClose.onClick, Close);

        for (int i = 0; i < btnDays.Length; i++) {
            // One path serves both the button and the toggle of day slot i. The effect nodes are
            // numbered from one, so slot 0 uses "Table/Effect/1".
            var path = string.Format("Table/Container_Toggle{0}", i);
            btnDays[i] = uiPrefab.GetChildControl<UIButtonEx>(path);
            tgeDays[i] = uiPrefab.GetChildControl<UIToggle>(path);

            path = string.Format("Table/Effect/{0}", i + 1);
            dayEffectGo[i] = uiPrefab.GetChildControl<Transform>(path).gameObject;
        }

        // Each lambda writes the ViewDay property rather than the field, so that a click triggers
        // Refresh.
        EventDelegate.Set(btnDays[(int)(SeventDay.First_Day - 1)].onClick, () => { ViewDay = SeventDay.First_Day; });
        EventDelegate.Set(btnDays[(int)(SeventDay.Senond_Day - 1)].onClick, () => { ViewDay = SeventDay.Senond_Day; });
        EventDelegate.Set(btnDays[(int)(SeventDay.Third_Day - 1)].onClick, () => { ViewDay = SeventDay.Third_Day; });
        EventDelegate.Set(btnDays[(int)(SeventDay.Fourth_Day - 1)].onClick, () => { ViewDay = SeventDay.Fourth_Day; });
        EventDelegate.Set(btnDays[(int)(SeventDay.Fifth_Day - 1)].onClick, () => { ViewDay = SeventDay.Fifth_Day; });
        EventDelegate.Set(btnDays[(int)(SeventDay.Sixth_Day - 1)].onClick, () => { ViewDay = SeventDay.Sixth_Day; });
        EventDelegate.Set(btnDays[(int)(SeventDay.Seventh_Day - 1)].onClick, () => { ViewDay = SeventDay.Seventh_Day; });

        // The template is deactivated so it never shows as a row itself. Clones are activated when
        // Refresh or RefreshViewTaskDetail uses them.
        this.tabGroupTmp = uiPrefab.GetChildControl<Transform>("UISv_MissionType/Prefab_Temp").gameObject;
        this.tabGroupTmp.gameObject.SetActive(false);

        this.taskGroupTmp = uiPrefab.GetChildControl<Transform>("Container_Mission/Prefab_MissionTemp").gameObject;
        this.taskGroupTmp.gameObject.SetActive(false);

        this.tabPanel = uiPrefab.GetChildControl<UIPanel>("UISv_MissionType/Panel");
        this.tabTable = tabPanel.gameObject.GetComponentInChildrenFast<UITable>();
        this.tabScroll = tabPanel.gameObject.GetComponentInChildrenFast<UIScrollView>();
        if (tabTable != null) {
            // Alphabetic sorting orders child objects by name. Refresh and
            // TaskUIGroup.SetGroupValue therefore set row names so that this order gives the
            // intended display order.
            tabTable.sorting = UITable.Sorting.Alphabetic;
            // After each reposition, the scroll view's ResetPosition is called.
            tabTable.onReposition = tabScroll.ResetPosition;
        }

        this.taskPanel = uiPrefab.GetChildControl<UIPanel>("Container_Mission/UISv_Mission/Panel");
        this.taskTable = taskPanel.gameObject.GetComponentInChildrenFast<UITable>();
        this.taskScroll = taskPanel.gameObject.GetComponentInChildrenFast<UIScrollView>();
        if (taskTable != null) {
            taskTable.sorting = UITable.Sorting.Alphabetic;
            taskTable.onReposition = taskScroll.ResetPosition;
        }

        subUIPanels.Add(tabPanel);
        subUIPanels.Add(taskPanel);

        // The red tag for day N sits under Container_Toggle(N-1), which matches the index mapping
        // used for btnDays.
        this.dayRedTags[SeventDay.First_Day] = uiPrefab.GetChildControl<UILabelEx>("Table/Container_Toggle0/Lbl_Tag");
        this.dayRedTags[SeventDay.Senond_Day] = uiPrefab.GetChildControl<UILabelEx>("Table/Container_Toggle1/Lbl_Tag");
        this.dayRedTags[SeventDay.Third_Day] = uiPrefab.GetChildControl<UILabelEx>("Table/Container_Toggle2/Lbl_Tag");
        this.dayRedTags[SeventDay.Fourth_Day] = uiPrefab.GetChildControl<UILabelEx>("Table/Container_Toggle3/Lbl_Tag");
        this.dayRedTags[SeventDay.Fifth_Day] = uiPrefab.GetChildControl<UILabelEx>("Table/Container_Toggle4/Lbl_Tag");
        this.dayRedTags[SeventDay.Sixth_Day] = uiPrefab.GetChildControl<UILabelEx>("Table/Container_Toggle5/Lbl_Tag");
        this.dayRedTags[SeventDay.Seventh_Day] = uiPrefab.GetChildControl<UILabelEx>("Table/Container_Toggle6/Lbl_Tag");
        // Red tags and lock icons start hidden, and RefreshDayRedTags decides which ones to show.
        foreach (var item in dayRedTags.Values) {
            item.gameObject.SetActive(false);
        }

        this.dayLockTags[SeventDay.First_Day] = uiPrefab.GetChildControl<UISprite>("Table/Container_Toggle0/Spt_Lock");
        this.dayLockTags[SeventDay.Senond_Day] = uiPrefab.GetChildControl<UISprite>("Table/Container_Toggle1/Spt_Lock");
        this.dayLockTags[SeventDay.Third_Day] = uiPrefab.GetChildControl<UISprite>("Table/Container_Toggle2/Spt_Lock");
        this.dayLockTags[SeventDay.Fourth_Day] = uiPrefab.GetChildControl<UISprite>("Table/Container_Toggle3/Spt_Lock");
        this.dayLockTags[SeventDay.Fifth_Day] = uiPrefab.GetChildControl<UISprite>("Table/Container_Toggle4/Spt_Lock");
        this.dayLockTags[SeventDay.Sixth_Day] = uiPrefab.GetChildControl<UISprite>("Table/Container_Toggle5/Spt_Lock");
        this.dayLockTags[SeventDay.Seventh_Day] = uiPrefab.GetChildControl<UISprite>("Table/Container_Toggle6/Spt_Lock");
        foreach (var item in dayLockTags.Values) {
            item.gameObject.SetActive(false);
        }

        evilEffect = uiPrefab.GetChildControl<Transform>("Evil_Effect").gameObject;
    }

    protected override void OnPreOpen() {
        base.OnPreOpen();

        // The same method groups are unregistered in OnPreClose, so each open/close cycle adds and
        // removes exactly these four handlers.
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 73, OnS0249_LoadAchieveList);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 74, OnS024a_UpdateAchieve);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 75, OnS024b_LoadAchievePrizeList);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 76, OnS024c_PickUpAchievePrize);

        // The panel request is sent only when the activity manager reports pending work for the
        // happy-seven activity type.
        if (Singleton<ActivityMgr>.Instance.CheckHasActivityTODO(eActivityType.eAT_HappySevenDay)) {
            Singleton<ActivityMgr>.Instance.Send_OpenActivityPanel(2002);
        }
    }

    protected override void OnOpen() {
        base.OnOpen();

        // Loads every ActivityTask achievement. Refresh narrows this list down to the viewed day.
        activityTasks = Singleton<AchivementMgr>.Instance.GetAchievements(TaskType.ActivityTask);

        // OpenWindow wrote viewDay directly, bypassing the ViewDay setter, so the day toggle is
        // checked here and Refresh is called explicitly.
        SetDaysTge(viewDay);
        Refresh();

        // Started on evilEffect here and stopped in OnClose.
        UIWidgetEffect.BeginEffect(this, "UI_HappySeven_01", evilEffect, true);
    }

    protected override void OnPreClose() {
        base.OnPreClose();

        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 73, OnS0249_LoadAchieveList);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 74, OnS024a_UpdateAchieve);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 75, OnS024b_LoadAchievePrizeList);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 76, OnS024c_PickUpAchievePrize);
    }

    #endregion

    protected override void OnClose() {
        base.OnClose();

        // Every day toggle is cleared and every pooled tab is hidden, so the next SetDaysTge and
        // Refresh start from a blank state.
        for (int i = 0; i < tgeDays.Length; i++) {
            tgeDays[i].value = false;
        }
        for (int i = 0; i < everyDayTabs.Count; i++) {
            everyDayTabs[i].parent.SetActive(false);
        }

        UIWidgetEffect.StopEffect(evilEffect);
    }

    #region PublicMethod

    /// <summary>
    /// Refuses to open when the activity manager's day is above 7, and only logs an error. Writing
    /// the fields directly avoids the ViewDay setter, which would run Refresh before OnOpen has
    /// loaded activityTasks.
    /// </summary>
    public void OpenWindow() {
        if (Singleton<ActivityMgr>.Instance.sevenDayInfo.day > 7) {
            Debug.LogError("出错了,开服已过时间: " + Singleton<ActivityMgr>.Instance.sevenDayInfo.day);
            return;
        }
        this.viewDay = (SeventDay)Singleton<ActivityMgr>.Instance.sevenDayInfo.day;
        this.viewTask = null;

        Open();
    }

    #endregion

    #region PrivateMethod

    /// <summary>
    /// Rebuilds the day markers, then the task tabs for viewDay, then the selection. For example,
    /// with 5 tasks on the day and 8 pooled tabs, tabs 0 to 4 are filled and shown and tabs 5 to 7
    /// are hidden.
    /// </summary>
    private void Refresh() {
        RefreshDayRedTags();
        RefreshDayToggleEffect();

        var ary = GetEveryDayTask(activityTasks, (int)viewDay);

        for (int i = 0; i < ary.Count; i++) {
            if (i >= everyDayTabs.Count) {
                TabGroup group = new TabGroup();
                group.InitGroup(NGUITools.AddChild(tabTable.gameObject, tabGroupTmp));
                everyDayTabs.Add(group);
            }

            // Copying the entry to a local means each closure captures its own task. Capturing
            // ary[i] directly would read i after the loop has finished.
            AchievementInfo info = ary[i];
            everyDayTabs[i].parent.SetActive(true);
            everyDayTabs[i].SetGroupValue(ary[i], () => {
                this.ViewTask = info;
            });
            // Zero-padded names such as "00000003" make the table's alphabetic sort match list
            // order, even past index 9.
            everyDayTabs[i].parent.name = i.ToString("D8");
        }
        for (int i = ary.Count; i < everyDayTabs.Count; i++) {
            everyDayTabs[i].parent.SetActive(false);
        }

        tabTable.repositionNow = true;
        // When nothing is selected, as after a day change or on first open, the first task is
        // selected through the ViewTask setter and its tab is checked. Otherwise the current
        // selection is applied again; both calls return at once if viewTask is null.
        if (viewTask == null && ary.Count > 0) {
            this.ViewTask = ary[0];
            everyDayTabs[0].tge.value = true;
        } else {
            SetTaskTgeState(viewTask);
            RefreshViewTaskDetail();
        }
    }

    /// <summary>
    /// Shows the effect only on the button of the viewed day, and only if that day has been
    /// reached. For example, with the current day 4 and viewDay 6, every day effect is stopped.
    /// </summary>
    private void RefreshDayToggleEffect() {
        for (int i = 0; i < btnDays.Length; i++) {
            var d = i + 1;
            if (d == (int)viewDay && d <= Singleton<ActivityMgr>.Instance.sevenDayInfo.day) {
                UIWidgetEffect.BeginEffect(this, "UI_HappySeven_02", dayEffectGo[i], true);
            } else {
                UIWidgetEffect.StopEffect(dayEffectGo[i]);
            }
        }
    }

    private void RefreshViewTaskDetail() {
        if (viewTask == null) return;

        // Fetches the task again by ID, so the tier rows use the manager's latest instance rather
        // than the one stored at selection.
        viewTask = Singleton<AchivementMgr>.Instance.GetAchievementInfo(viewTask.refData.ID);

        // Builds one row per entry in refData.Process, each a tier threshold, using the same
        // grow-and-hide pooling as the tabs.
        for (int i = 0; i < viewTask.refData.Process.Count; i++) {
            if (i >= taskUIList.Count) {
                TaskUIGroup group = new TaskUIGroup();
                group.InitGroup(NGUITools.AddChild(taskTable.gameObject, taskGroupTmp));
                taskUIList.Add(group);
            }

            taskUIList[i].parent.gameObject.SetActive(true);
            taskUIList[i].SetGroupValue(viewTask, i);
        }
        for (int i = viewTask.refData.Process.Count; i < taskUIList.Count; i++) {
            taskUIList[i].parent.SetActive(false);
        }

        taskTable.repositionNow = true;
    }

    private void RefreshDayRedTags() {
        // Enum value 0 is skipped. Each day shows a red tag when the achievement manager reports
        // an unclaimed prize for it, and a lock when it is later than the current day; with the
        // current day 3, days 4 to 7 are locked.
        foreach (SeventDay item in Enum.GetValues(typeof(SeventDay))) {
            if ((int)item == 0) continue;

            var hasPrize = Singleton<AchivementMgr>.Instance.CheckHappySevenHasPrize(item);
            dayRedTags[item].gameObject.SetActive(hasPrize);

            dayLockTags[item].gameObject.SetActive((int)item > Singleton<ActivityMgr>.Instance.sevenDayInfo.day);
        }
    }

    /// <summary>
    /// Checks only the toggle that matches _days and never unchecks the others; OnClose does that.
    /// Values outside the seven days do nothing.
    /// </summary>
    private void SetDaysTge(SeventDay _days) {
        switch (_days) {
            case SeventDay.First_Day:
                tgeDays[0].value = true; break;
            case SeventDay.Senond_Day:
                tgeDays[1].value = true; break;
            case SeventDay.Third_Day:
                tgeDays[2].value = true; break;
            case SeventDay.Fourth_Day:
                tgeDays[3].value = true; break;
            case SeventDay.Fifth_Day:
                tgeDays[4].value = true; break;
            case SeventDay.Sixth_Day:
                tgeDays[5].value = true; break;
            case SeventDay.Seventh_Day:
                tgeDays[6].value = true; break;
            default:
                break;
        }
    }

    /// <summary>
    /// A linear filter that keeps input order. An empty input list gives an empty result.
    /// </summary>
    private List<AchievementInfo> GetEveryDayTask(List<AchievementInfo> _allTask, int _days) {
        var result = new List<AchievementInfo>();
        for (int i = 0; i < _allTask.Count; i++) {
            AchievementInfo _task = _allTask[i];

            if (_task.refData.Days == _days) {
                result.Add(_task);
            }
        }

        return result;
    }

    /// <summary>
    /// A null task leaves all toggles as they are. Otherwise only the tab whose info is the same
    /// instance is checked, because SetGroupValue sets each tab's group to 0 and no NGUI radio
    /// group does this.
    /// </summary>
    private void SetTaskTgeState(AchievementInfo _task) {
        if (_task == null) return;

        for (int i = 0; i < everyDayTabs.Count; i++) {
            everyDayTabs[i].tge.value = ReferenceEquals(_task, everyDayTabs[i].info);
        }
    }

    #endregion

    #region NetworkEventHandler

    /// <summary>
    /// A reloaded achievement list triggers a full Refresh of the day markers, tabs and detail.
    /// </summary>
    private void OnS0249_LoadAchieveList(RenreVio.NetworkPacket _msg) {
        Refresh();
    }

    private void OnS024a_UpdateAchieve(RenreVio.NetworkPacket _msg) {
        // Ignores unknown IDs and non-activity tasks. Only the detail rows are rebuilt, and only
        // when the update matches the displayed task's achieveId, since instances are compared by
        // ID here and not by reference.
        var msg = _msg.GetPacketData<c2g.S_UpdateAchieve.data>();
        AchievementInfo achieveInfo = null;
        if (Singleton<AchivementMgr>.Instance.achieves.TryGetValue(msg.achieveInfo.achieveId, out achieveInfo)) {
            if (achieveInfo.refData.TaskType != TaskType.ActivityTask) return;

            if (viewTask != null && viewTask.data.achieveId == achieveInfo.data.achieveId) {
                viewTask = achieveInfo;
                RefreshViewTaskDetail();
            }
        }
    }

    /// <summary>
    /// A reloaded prize list changes red tags and row states, so everything is refreshed.
    /// </summary>
    private void OnS024b_LoadAchievePrizeList(RenreVio.NetworkPacket _msg) {
        Refresh();
    }

    /// <summary>
    /// Acts only when the pickup succeeded, the prize sId is still known, its achievement reference
    /// exists and that reference is an activity task. It then shows the reward window and rebuilds
    /// the detail when that window closes.
    /// </summary>
    private void OnS024c_PickUpAchievePrize(RenreVio.NetworkPacket _msg) {
        c2g.S_PickUpAchievePrize.data msg = _msg.GetPacketData<c2g.S_PickUpAchievePrize.data>();
        if (!msg.success) return;

        core.AchievementPrize.data achievementPrize = null;

        if (!Singleton<AchivementMgr>.Instance.achievePrizes.TryGetValue(msg.prizeSId, out achievementPrize)) return;

        RefAchievement achievement = RefAchievement.GetRef(achievementPrize.achieveId);
        if (achievement == null) return;

        if (achievement.TaskType != TaskType.ActivityTask) return;

        BaseWindowWrapper<GetRewardWindow>.Open();
        GetRewardWindow.instance.SetData(achievementPrize.prizeID);
        EventDelegate.Set(GetRewardWindow.instance.OnCloseCallBack, RefreshViewTaskDetail);
        // Removing the prize means that, when the reward window closes and RefreshViewTaskDetail
        // runs, SetGroupValue no longer finds a pending prize for the tier and moves the row out
        // of the Reach state.
        Singleton<AchivementMgr>.Instance.achievePrizes.Remove(msg.prizeSId);
    }

    #endregion

    #region Inner

    /// <summary>
    /// One tab in the task list. info holds the task it shows, so SetTaskTgeState can find the tab
    /// by reference.
    /// </summary>
    public class TabGroup : UIGroup {
        public UIToggle tge;
        public UIButton btn;
        private UILabelEx lblTimes;
        private UILabelEx lblName;
        private UILabelEx lblBgName;

        public AchievementInfo info;

        public override void InitGroup(GameObject _parent) {
            base.InitGroup(_parent);

            this.lblName = _parent.GetChildControl<UILabelEx>("Checkmark/Lbl_Name");
            this.lblBgName = _parent.GetChildControl<UILabelEx>("Background/Lbl_Name");

            this.lblTimes = _parent.GetChildControl<UILabelEx>("Lbl_TimeTip");

            this.tge = _parent.GetComponent<UIToggle>();
            this.btn = _parent.GetComponent<UIButton>();
        }

        /// <summary>
        /// Setting tge.group to 0 takes the toggle out of any NGUI radio group, and its value is
        /// cleared. EventDelegate.Set replaces the earlier click handler, so reused tabs don't pile
        /// up callbacks. The time tip shows when the task has an unclaimed prize.
        /// </summary>
        public void SetGroupValue(AchievementInfo _info, EventDelegate.Callback _call) {
            info = _info;

            lblTimes.gameObject.SetActive(_info.CheckHasPrize());
            lblName.text = _info.title;

            lblBgName.text = _info.title;

            tge.group = 0;
            tge.value = false;

            EventDelegate.Set(btn.onClick, _call);
        }
    }

    /// <summary>
    /// One row per progress tier of the selected task, showing description, reward items, progress
    /// and a claim or go-to button.
    /// </summary>
    public class TaskUIGroup : UIGroup {
        private UILabelEx lbl_Name;
        private UISprite spt_Icon;
        private UILabelEx lbl_Content;
        private UILabelEx lbl_Now;
        private UIButtonEx btn_Go;
        private UIButtonEx btn_Get;
        private UILabelEx lblNoTime;
        private UISprite sptGetDone;

        /// <summary>
        /// The prize ID last used to build the reward items. The items are rebuilt only when the
        /// tier's prize differs; the field starts at 0.
        /// </summary>
        private int curPrizeID;
        private UITable uiTable;
        private Dictionary<int, ItemGroup> rewards = new Dictionary<int, ItemGroup>();

        public override void InitGroup(GameObject _parent) {
            base.InitGroup(_parent);

            this.lbl_Name = _parent.GetChildControl<UILabelEx>("Lbl_Name");
            this.spt_Icon = _parent.GetChildControl<UISprite>("Spt_Icon");
            this.lbl_Content = _parent.GetChildControl<UILabelEx>("Lbl_Content");
            this.lbl_Now = _parent.GetChildControl<UILabelEx>("Lbl_Now");
            this.btn_Go = _parent.GetChildControl<UIButtonEx>("Btn_Go");
            this.btn_Get = _parent.GetChildControl<UIButtonEx>("Btn_Get");
            this.btn_Go.gameObject.SetActive(false);
            this.btn_Get.gameObject.SetActive(false);

            this.lblNoTime = _parent.GetChildControl<UILabelEx>("Lbl_NoTime");
            this.sptGetDone = _parent.GetChildControl<UISprite>("Btn_GetDone");
            this.uiTable = _parent.GetChildControl<UITable>("Reward");
        }

        /// <summary>
        /// Fills the description template with the tier's FirstArgsList entry. For the arena
        /// achievement, that entry is first turned into a grade name by ArenaMgr.
        /// </summary>
        private void SetDescription(RefAchievement _refData, int _progressIdx) {
            string description = string.Empty;
            // If formatting fails, for example because the tier index falls outside FirstArgsList,
            // the raw description is shown. The logging line reports the tier index rather than
            // the list entry.
            try {
                if (_refData.AchieveName == Achievement.ActivityAthletic) {        // 竞技场
                    var arg = ArenaMgr.GetArenaGradeName(_refData.FirstArgsList[_progressIdx]);
                    description = string.Format(_refData.GetDescription(), arg);
                } else {
                    description = string.Format(_refData.GetDescription(), _refData.FirstArgsList[_progressIdx]);
                }
            } catch (Exception ex) {
                description = _refData.GetDescription();
                Debug.LogError("出错了~~~~~" + _progressIdx + "\nex:  " + ex);
            }

            lbl_Content.text = description;
        }

        /// <summary>
        /// Rejects a null task or a tier index beyond either Process or PrizeIDList. It then sets
        /// the description, icon, reward, state, buttons, progress and sort name.
        /// </summary>
        public void SetGroupValue(AchievementInfo _achievementInfo, int _progressIdx) {
            if (_achievementInfo == null) {
                Debug.LogError("出错了～");
                return;
            }

            RefAchievement refData = _achievementInfo.refData;
            core.AchieveInfo.data data = _achievementInfo.data;

            if (_progressIdx >= refData.Process.Count) {
                Debug.LogError("出错了～_progressIdx >= Process.Count,  achieveid:  " + refData.ID);
                return;
            }

            if (_progressIdx >= refData.PrizeIDList.Count) {
                Debug.LogError("出错了～_progressIdx >= PrizeIDList.Count,  achieveid:  " + refData.ID);
                return;
            }

            int prizeID = refData.PrizeIDList[_progressIdx];

            // True once the task's day has come. For example, with Days 5 and current day 3 it is
            // false, so only the not-yet-open label shows and every button is hidden.
            var timesEnd = refData.Days <= Singleton<ActivityMgr>.Instance.sevenDayInfo.day;

            // icon & description 
            SetDescription(_achievementInfo.refData, _progressIdx);
            RefIcon.SetSprite(spt_Icon, refData.Icon);

            // reward
            if (this.curPrizeID != prizeID) {
                curPrizeID = prizeID;
                TaskRewardUtilty.SetTaskRewardData(uiTable, curPrizeID, ref rewards, true);
            }

            // state
            TaskStateType taskStateType = TaskStateType.UnReach;

            core.AchievementPrize.data prize = null;

            // Single: any pending prize for this achievement means Reach (the last match wins);
            // otherwise isCompleted == 1 means Recieved. Serial: a prize counts for this tier only
            // when achieveCount - 1 equals the tier index, so achieveCount 2 matches tier 1.
            switch (refData.AchieveType) {
                case AchieveType.Single:
                    foreach (var p in Singleton<AchivementMgr>.Instance.achievePrizes.Values) {
                        if (p.achieveId != data.achieveId) continue;
                        prize = p;
                    }

                    if (prize != null) {
                        taskStateType = TaskStateType.Reach;
                    } else {
                        if (data.isCompleted == 1) {
                            taskStateType = TaskStateType.Recieved;
                        }
                    }
                    break;
                case AchieveType.Serial:
                    foreach (var p in Singleton<AchivementMgr>.Instance.achievePrizes.Values) {
                        if (p.achieveId != data.achieveId) continue;

                        if (p.achieveCount - 1 == _progressIdx) {
                            prize = p;
                            taskStateType = TaskStateType.Reach;
                            break;
                        }
                    }

                    var prizeReceived = Singleton<AchivementMgr>.Instance.CheckPrizeReceived(refData.ID, _progressIdx);

                    // A serial tier is Recieved only if it has no pending prize, its threshold is
                    // met, and the manager reports the tier's prize as received. Otherwise it
                    // stays UnReach.
                    if (prize == null && data.completeCount >= refData.Process[_progressIdx] && prizeReceived) {
                        taskStateType = TaskStateType.Recieved;
                    }
                    break;
            }

            // The state prefix sets the sort order: Reach is 0, UnReach is 1 and Recieved is 2, so
            // claimable tiers sort first. For example, a claimable tier 2 is named "0_0000000002".
            int idx = 0;
            switch (taskStateType) {
                case TaskStateType.UnReach:
                    idx = 1;
                    EventDelegate.Set(btn_Go.onClick, () => { OnGoto(refData.ID); });
                    break;
                case TaskStateType.Reach:
                    idx = 0;
                    if (prize != null) {
                        EventDelegate.Set(btn_Get.onClick, () => { OnGetPrize(refData.ID, prize.sId); });
                    }
                    break;
                case TaskStateType.Recieved:
                    idx = 2;
                    break;
                default:
                    break;
            }

            // The claim button, go-to button, progress label and done mark each show only in their
            // matching state, and only once the day has come.
            btn_Get.gameObject.SetActive(timesEnd && taskStateType == TaskStateType.Reach);
            btn_Go.gameObject.SetActive(timesEnd && taskStateType == TaskStateType.UnReach);
            this.lbl_Now.gameObject.SetActive(timesEnd && taskStateType == TaskStateType.UnReach);
            sptGetDone.gameObject.SetActive(timesEnd && taskStateType == TaskStateType.Recieved);

            this.lblNoTime.gameObject.SetActive(!timesEnd);

            // With a pending prize, progress uses the prize's completeCount; otherwise it uses the
            // task data's. Both are capped at the threshold, so a threshold of 10 with count 14
            // shows "10/10".
            int now = 0;
            int need = 1;
            if (prize != null) {
                now = Mathf.Min(refData.Process[_progressIdx], prize.completeCount);
            } else {
                need = refData.Process[_progressIdx];
                now = Mathf.Min(need, data.completeCount);
            }
            lbl_Now.text = string.Format("{0}/{1}", now, refData.Process[_progressIdx]);

            parent.name = string.Format("{0}_{1:D10}", idx, _progressIdx);
            lbl_Name.text = _achievementInfo.title;
        }

        /// <summary>
        /// Checks that the achievement exists and that the prize sId is nonzero before sending the
        /// pickup request. The result arrives in OnS024c_PickUpAchievePrize.
        /// </summary>
        void OnGetPrize(int achieveID, long prizeSid) {
            AchievementInfo achievementInfo = null;
            if (!Singleton<AchivementMgr>.Instance.achieves.TryGetValue(achieveID, out achievementInfo)) {
                Debug.LogError("OnGetPrize not exist achieveID: " + achieveID);
                return;
            }

            if (prizeSid == 0) {
                Debug.LogError("OnGetPrize not prizeSid = 0, achieveID: " + achieveID);
                return;
            }
            Singleton<AchivementMgr>.Instance.C024c_PickUpAchievePrize(prizeSid);
        }

        /// <summary>
        /// Maps the achievement name to the window or action where it can be progressed. Names with
        /// no case do nothing, and several names lead to the same window.
        /// </summary>
        private void OnGoto(int achieveId) {
            AchievementInfo achievementInfo = null;
            if (!Singleton<AchivementMgr>.Instance.achieves.TryGetValue(achieveId, out achievementInfo)) {
                Debug.LogError("OnGoto not exist achieveId:" + achieveId);
                return;
            }
            switch (achievementInfo.refData.AchieveName) {
                case Achievement.ActivityTerminator:                // 困难副本
                    DefaultOpen.OpenRiskLevelWindow(AdventureType.Normal);
                    break;
                case Achievement.ActivityFriend:                    // 添加好友
                    DefaultOpen.OpenAddFriendWindow();
                    break;
                case Achievement.ActivityApprentice:                // 习练术法
                    DefaultOpen.OpenDivinationWindow();
                    break;
                case Achievement.ActivityAthletic:                  // 竞技场
                    DefaultOpen.OpenPvpWindow();
                    break;
                case Achievement.ActivityPhysical:                  // 购买体力
                    Singleton<PlayerInforMgr>.Instance.PopToBuyActivity();
                    break;
                case Achievement.ActivityGuard:                     // 讨伐魔物
                    DefaultOpen.OpenWorldBossWindow();
                    break;
                case Achievement.ActivityBoss:                      // 挑战神兽
                    DefaultOpen.OpenBossLevelWindow();
                    break;
                case Achievement.ActivityDivination:                // 抽灵
                    DefaultOpen.OpenDivinationWindow();
                    break;
                case Achievement.ActivityForging:                   // 炼器
                    DefaultOpen.OpenEquipWindow();
                    break;
                case Achievement.ActivityTrial:                     // 试炼祠堂
                    DefaultOpen.OpenTrialWindow();
                    break;
                case Achievement.ActivitySpending:                   // 灵符商店
                    DefaultOpen.OpenMarketShopWindow(MarketTab.Secret);
                    break;
                case Achievement.ActivityGold:
                    BaseWindowWrapper<BuyGoldWindow>.Open();
                    break;
                case Achievement.ActivityDream:
                    DefaultOpen.OpenClimbTowerWindow();
                    break;
                case Achievement.ActivityCall:
                    DefaultOpen.OpenChatWindow();
                    break;
                case Achievement.ActivityUpgrade:
                    DefaultOpen.OpenGuildWindow();
                    break;
                case Achievement.ActivityElements:
                    DefaultOpen.OpenElementLevel();
                    break;
                case Achievement.ActivityHonor:
                    DefaultOpen.OpenGuildWindow();
                    break;
                case Achievement.ActivityWrestling:
                    DefaultOpen.OpenSkyArenaWindow();
                    break;
                case Achievement.ActivitySeal:
                    DefaultOpen.OpenGuildWindow();
                    break;
                case Achievement.ActivityPersonal:
                    BaseWindowWrapper<PlayerChangeHeadPicWindow>.Open();
                    break;
                case Achievement.ActivityPurple:
                    DefaultOpen.OpenEquipWindow();
                    break;
                default:
                    break;
            }
        }
    }

    #endregion
}
