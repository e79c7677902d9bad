/*
 * Lists the difficulty levels of one element challenge and opens the prepare screen for the level
 * the player picks. OpenWindow stores the element before DoOpen, and OnOpen then refreshes the
 * remaining-count label, the cost label and a pooled list of level rows. Rows are created from a
 * template only when the pool is too small, so later refreshes reuse them. While the window is
 * open it listens for a level-info reply, daily-count changes and activity icon updates, which
 * refresh the counts or close the window.
 */
using UnityEngine;
using RenreVio;
using System.Collections.Generic;
using c2g;

public class ElementSelectDiffcultWindow : BaseWindowWrapper<ElementSelectDiffcultWindow>
{
    private UIButton btnClose;
    private UILabelEx lblLeftTime;
    private UILabelEx lblCost;
    private GameObject template;
    private UIPanel uipanel;
    private UITable uiTable;

    /// <summary>
    /// Pool of level rows. It only grows, and rows past the current level count are hidden rather
    /// than destroyed.
    /// </summary>
    private List<UILevelDiffGroup> levelDiffUIList = new List<UILevelDiffGroup>();
    private ElementType element;

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();

        // 清理上一轮的缓存
        levelDiffUIList.Clear();

        // 关闭菜单界面
        btnClose = uiPrefab.GetChildControl<UIButton>("Btn_Return");
        EventDelegate.Set(btnClose.onClick, Close);

        // 活动剩余次数
        lblLeftTime = uiPrefab.GetChildControl<UILabelEx>("Lbl_TodayTimeValue");
        lblCost = uiPrefab.GetChildControl<UILabelEx>("Lbl_Cost");

        // 关卡难度模板
        template = uiPrefab.GetChildControl<Transform>("Level_Diff_Group_Template").gameObject;

        // 关卡列表
        uipanel = uiPrefab.GetChildControl<UIPanel>("UISv_Diffcult/Panel");
        uiTable = uipanel.gameObject.GetComponentInChildrenFast<UITable>();
        if (uiTable != null)
        {
            // Alphabetic sorting works with the zero-padded row names set in RefreshDiffList. With
            // eight digits, "00000010" sorts after "00000002", while the plain strings "10" and
            // "2" would not.
            uiTable.sorting = UITable.Sorting.Alphabetic;
        }
        subUIPanels.Add(uipanel);
    }

    #region BaseWindow

    protected override void OnPreOpen()
    {
        base.OnPreOpen();

        // 协议侦听
        Singleton<ProtolHandler>.Instance.RegisterHandler(5, 96, S0560_QueryElemLevelInfo);
        // Activity icon updates matter here because the double-challenge activity changes the
        // remaining count.
        Singleton<ProtolHandler>.Instance.RegisterHandler(12, 17, OnUpdateActivityIcon);
        WinMsg.RegisterMsg(WinMsgType.DailyRefreshValueChanged, OnDailyChalengeCountUpdate);

        EventDelegate.Add(Launch.OnClickReturn, DoClose);
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();

        // 注销协议
        Singleton<ProtolHandler>.Instance.UnregisterHandler(5, 96, S0560_QueryElemLevelInfo);
        WinMsg.UnregisterMsg(WinMsgType.DailyRefreshValueChanged, OnDailyChalengeCountUpdate);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(12, 17, OnUpdateActivityIcon);

        EventDelegate.Remove(Launch.OnClickReturn, DoClose);
    }

    protected override void OnOpen()
    {
        base.OnOpen();

        // The element used here is the one stored by OpenWindow, which runs before DoOpen.
        RefreshWnd();
    }

    protected override void OnClose()
    {
        base.OnClose();

        // All pooled rows are hidden on close. RefreshDiffList shows again only the rows it fills.
        foreach (var ui in levelDiffUIList)
        {
            ui.parent.SetActive(false);
        }
    }

    #endregion

    public void OpenWindow(ElementType _type)
    {
        element = _type;
        DoOpen();
    }

    private void RefreshWnd()
    {
        RefreshLeftTimes();
        lblCost.text = Singleton<ElementLevelMgr>.Instance.ActivityCost.ToString();
        RefreshDiffList();
    }

    private void RefreshLeftTimes()
    {
        // Shows the remaining count over the daily total, for example "[b]2/5" when two of five
        // challenges are left.
        lblLeftTime.text = string.Format("[b]{0}/{1}", Singleton<ElementLevelMgr>.Instance.GetLeftCount(element), (Singleton<ElementLevelMgr>.Instance.DailyChallengeTimes));
    }

    private void RefreshDiffList()
    {
        List<RefElementLevel> levelList = Singleton<ElementLevelMgr>.Instance.GetElementLevelList(element);

        // With no levels the rows hidden by OnClose stay hidden, and the table is not
        // repositioned.
        if (levelList.Count == 0)
        {
            return;
        }

        levelList.Sort(RefElementLevel.ComparerLevel);
        for (int i = 0; i < levelList.Count; i++)
        {
            // A new row is cloned from the template under the table only when the list is longer
            // than the pool.
            if (i >= levelDiffUIList.Count)
            {
                UILevelDiffGroup item = new UILevelDiffGroup();
                GameObject obj = NGUITools.AddChild(uiTable.gameObject, template);
                item.InitGroup(obj);
                levelDiffUIList.Add(item);
            }

            levelDiffUIList[i].SetGroupValue(levelList[i]);
            // 设置名字 控制排序
            levelDiffUIList[i].parent.name = i.ToString("D8");            
        }

        // Rows left over from a longer earlier list are cleared and hidden by passing null.
        for (int i = levelList.Count; i < levelDiffUIList.Count; i++)
        {
            levelDiffUIList[i].SetGroupValue(null);
        }

        // Asks the table to lay out again so that new, renamed or hidden rows take their sorted
        // positions.
        uiTable.repositionNow = true;
    }

    private void S0560_QueryElemLevelInfo(NetworkPacket _packet)
    {
        c2g.S_QueryElemLevelInfo.data packet = _packet.GetPacketData<c2g.S_QueryElemLevelInfo.data>();

        // A reply for a different group than the manager's current one closes this window.
        if (Singleton<ElementLevelMgr>.Instance.groupID != packet.group)
        {
            BaseWindowWrapper<ElementSelectDiffcultWindow>.Close();
        }
    }

    //监听不同类型的活动次数变化
    private void OnDailyChalengeCountUpdate(object[] _objs)
    {
        // The first message argument is unboxed as int before the cast, so the sender must pass an
        // int.
        DailyRefresh_ValueType type = (DailyRefresh_ValueType)(int)_objs[0];

        if (Singleton<DailyRefreshValueMgr>.Instance.CheckElementChallengeValue(type))
        {
            RefreshLeftTimes();
        }
    }

    //双倍挑战活动变化时刷新剩余次数
    void OnUpdateActivityIcon(NetworkPacket _msg)
    {
        var packet = _msg.GetPacketData<c2g.S_UpdateActivityIcon.data>();
        var activity = RefActivity.GetRef(packet.activity);
        // Activity ids with no reference data are ignored.
        if (activity == null)
            return;
        if (activity.Type == ActivityType.DoubleChallenge)
        {
            RefreshLeftTimes();
        }
    }

    #region UI辅助类

    /// <summary>
    /// One row per difficulty level. It holds the row's label, icon, lock sprite and click
    /// behaviour, and SetGroupValue(null) clears and hides it.
    /// </summary>
    public class UILevelDiffGroup : UIGroup
    {
        private UISprite sptDiffTag;
        private UIButton btn;
        private UILabelEx lblDiff;
        private UISprite sptLock;
        private RefElementLevel refElementLevel;
        public bool unlock;
        public override void InitGroup(GameObject _parent)
        {
            base.InitGroup(_parent);
            // 点击体
            groupButton = NGUITools.AddMissingComponent<UIEventTrigger>(_parent);
            sptDiffTag = _parent.GetComponent<UISprite>();
            btn = _parent.GetComponent<UIButton>();
            lblDiff = _parent.GetChildControl<UILabelEx>("Lbl_Content");
            sptLock = _parent.GetChildControl<UISprite>("Spt_No");
        }

        protected override void ClearGroup()
        {
            base.ClearGroup();
            lblDiff.text = string.Empty;
            RefIcon.SetSprite(sptDiffTag, string.Empty);
            btn.normalSprite = string.Empty;
            SetLockState(false);
        }

        public void SetGroupValue(RefElementLevel _refElementLevel)
        {
            if (_refElementLevel == null)
            {
                ClearGroup();
                parent.SetActive(false);
                return;
            }

            parent.SetActive(true);

            refElementLevel = _refElementLevel;
            // A level is unlocked once team level reaches LvLimit. At team level 30 and limit 30
            // it is open; at 29 it is locked.
            unlock = Singleton<PlayerInforMgr>.Instance.playerInfo.teamLevel >= refElementLevel.LvLimit;

            SetLockState(unlock);

            RefElementDiff refDiff = RefElementDiff.GetRef(refElementLevel.Diff);
            if (refDiff != null)
            {
                // Wraps the name in an NGUI colour tag, so the label reads "[color]name[-]" with
                // the colour taken from the difficulty data.
                lblDiff.text = string.Format("[{0}]{1}[-]", refDiff.Color, refDiff.GetName());

                RefIcon.SetSprite(sptDiffTag, refDiff.Icon);

                RefIcon icon = null;
                // The button's normal sprite changes only when the icon id exists in the icon
                // table. Otherwise it keeps its previous value.
                if (Singleton<RefDataMgr>.Instance.icon.TryGetValue(refDiff.Icon, out icon))
                {
                    btn.normalSprite = icon.SpriteName;
                }
            }

            // The handler reads the unlock field when clicked, but the level it opens is the one
            // captured in this call.
            SetOnClickCall(() =>
            {
                if (unlock)
                {
                    BaseWindowWrapper<ElementSelectDiffcultWindow>.Close();
                    BaseWindowWrapper<ElementWindow>.instance.OpenElementPrepareWindow(_refElementLevel);
                }
                else
                {

                    // A locked level shows a fading tip with its required team level instead of
                    // opening anything.
                    BaseWindowWrapper<CenterTipsWindow>.instance.AddFadeTips(Color.white, new string[] { string.Format(GameMessage.GetLang("OpenWhileTeamLevelReach"), _refElementLevel.LvLimit) });
                }
            }, false);
        }

        private void SetLockState(bool _unlock)
        {
            sptLock.gameObject.SetActive(!_unlock);
        }
    }

    #endregion
}
