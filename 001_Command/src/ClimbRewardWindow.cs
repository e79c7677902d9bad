/*
 * Shows a reward window with two tabs, one listing the rewards for the five endless-climb levels
 * around the current level and one listing weekly-rank prize tiers. OpenWnd stores the level and
 * opens the window, and OnOpen selects the Dream tab through the ViewType setter. That setter
 * calls RefreshWnd only when the tab changes, and RefreshWnd dispatches to the matching refresh
 * method. Each refresh reuses a pooled list of row groups cloned from a hidden template, fills one
 * row per entry, hides leftover rows and asks the table to re-lay itself out.
 */
using System.Collections.Generic;
using UnityEngine;

public class ClimbRewardWindow : BaseWindowWrapper<ClimbRewardWindow>
{
    UIButtonEx btnClost;

    GameObject rwdGroup_Template_Dream;
    UIPanel uiPanel_1;
    UITable uiTable_1;
    UIScrollViewEx scroll_1;


    GameObject rwdGroup_Template_Week;
    UIPanel uiPanel_2;
    UITable uiTable_2;
    UIScrollViewEx scroll_2;

    /// <summary>
    /// Row pools for the two tabs: rows are only ever added, and rows beyond the current entry
    /// count are hidden rather than destroyed, so reopening or switching tabs reuses the same
    /// clones.
    /// </summary>
    List<DreamRwdGroup> dreamRwdGroupList = new List<DreamRwdGroup>();
    List<WeekRwdGroup> weekRwdGroupList = new List<WeekRwdGroup>();
    /// <summary>
    /// None means no tab is shown; RefreshWnd does nothing for it.
    /// </summary>
    RewardVieyType viewType = RewardVieyType.None;
    /// <summary>
    /// Set by OpenWnd before the window opens, because RefreshDreamReward reads it during OnOpen.
    /// </summary>
    int curLevel = 0;
    public RewardVieyType ViewType
    {
        // Refreshing only on change means that selecting the tab that is already shown does not
        // rebuild its rows.
        set
        {
            if (viewType != value)
            {
                viewType = value;
                RefreshWnd();
            }
        }
    }
    UIToggle[] tgeViewType = new UIToggle[2];

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        dreamRwdGroupList.Clear();
        weekRwdGroupList.Clear();

        //关闭按钮
        btnClost = uiPrefab.GetChildControl<UIButtonEx>("Btn_Out");
        btnClost.onClick.Set(Close);

        // 每周排名和梦境獎勵
        UIButton[] uiBtnViewType = new UIButton[2];
        uiBtnViewType[0] = uiPrefab.GetChildControl<UIButton>("Btn_Dream");
        uiBtnViewType[0].onClick.Set(SelectDreamView);

        uiBtnViewType[1] = uiPrefab.GetChildControl<UIButton>("Btn_Week");
        uiBtnViewType[1].onClick.Set(SelectWeekView);

        tgeViewType[0] = uiPrefab.GetChildControl<UIToggle>("Btn_Dream");
        tgeViewType[1] = uiPrefab.GetChildControl<UIToggle>("Btn_Week");

        // The template stays inactive and is cloned per row; the clones inherit the inactive
        // state, so each refresh activates the rows it uses.
        rwdGroup_Template_Dream = uiPrefab.GetChildControl<Transform>("UISv_Dream/Container_Reward").gameObject;
        rwdGroup_Template_Dream.SetActive(false);
        string pPath = "UISv_Dream/Panel";
        uiPanel_1 = uiPrefab.GetChildControl<UIPanel>(pPath);
        uiTable_1 = uiPrefab.GetChildControl<UITable>(pPath + "/UIGrid");
        scroll_1 = uiPrefab.GetChildControl<UIScrollViewEx>(pPath);
        if (uiTable_1 != null)
        {
            // Alphabetic sorting relies on the zero-padded row names set during refresh so that
            // the visual order matches the list order.
            uiTable_1.sorting = UITable.Sorting.Alphabetic;
            // After each re-layout the scroll view snaps back to its start.
            uiTable_1.onReposition = scroll_1.ResetPosition;
        }

        subUIPanels.Add(uiPanel_1);

        rwdGroup_Template_Week = uiPrefab.GetChildControl<Transform>("UISv_Week/Container_Rank").gameObject;
        rwdGroup_Template_Week.SetActive(false);
        pPath = "UISv_Week/Panel";
        uiPanel_2 = uiPrefab.GetChildControl<UIPanel>(pPath);
        uiTable_2 = uiPrefab.GetChildControl<UITable>(pPath + "/UIGrid");
        scroll_2 = uiPrefab.GetChildControl<UIScrollViewEx>(pPath);
        if (uiTable_2 != null)
        {
            uiTable_2.sorting = UITable.Sorting.Alphabetic;
            uiTable_2.onReposition = scroll_2.ResetPosition;
        }

        subUIPanels.Add(uiPanel_2);
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        // Added here and removed in OnPreClose so that each open registers the return handler
        // exactly once.
        EventDelegate.Add(Launch.OnClickReturn, DoClose);
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
        EventDelegate.Remove(Launch.OnClickReturn, DoClose);
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        ViewType = RewardVieyType.Dream;
        // Sets the Dream toggle to match the tab chosen on the line above.
        tgeViewType[0].value = true;
    }

    protected override void OnClose()
    {
        base.OnClose();
        // Writes the field directly, bypassing the setter, so that on the next open the change
        // from None to Dream passes the setter's inequality check and triggers a refresh.
        viewType = RewardVieyType.None;
    }

    void RefreshWnd()
    {
        switch (viewType)
        {
            case ClimbRewardWindow.RewardVieyType.Dream:
                {
                    RefreshDreamReward();
                }
                break;
            case ClimbRewardWindow.RewardVieyType.WeekRank:
                {
                    RefreshWeekReward();
                }
                break;
            default:
                break;
        }
    }
    void RefreshDreamReward()
    {
        scroll_1.ResetPosition();
        int layer = 0;
        int value = 0;

        // Groups levels into blocks of five and finds the block's first level. Not at the last
        // level, curLevel 12 gives layer 12/5+1 = 3 and start value 11, showing levels 11 to 15.
        // At the last level the block is taken one step back, so curLevel 20 gives (20-5)/5+1 = 4
        // and start 16, showing 16 to 20 instead of an empty block from 21.
        if (Singleton<EndlessLevelMgr>.Instance.progressInfo.IsReachLastLevel)
        {
            layer = (curLevel - 5) / 5 + 1;
        }
        else
        {
            layer = curLevel / 5 + 1;
        }

        value = (layer - 1) * 5 + 1;
        RefEndlessLevel refEndless = RefEndlessLevel.GetRef(value);
        // With no data for the block's first level, the rows from the previous refresh are left
        // unchanged.
        if (refEndless == null)
        {
            return;
        }


        List<ClimbRewardInfo> rwdList = GetCurrentDreamRwdInfoList(value);
        for (int i = 0; i < rwdList.Count; ++i)
        {
            // A new row is cloned only when the pool is shorter than the entry list.
            if (i >= dreamRwdGroupList.Count)
            {
                DreamRwdGroup groups = new DreamRwdGroup();
                GameObject obj = NGUITools.AddChild(uiTable_1.gameObject, rwdGroup_Template_Dream);
                groups.InitGroup(obj);
                dreamRwdGroupList.Add(groups);
            }
            dreamRwdGroupList[i].parent.SetActive(true);
            dreamRwdGroupList[i].SetGroupValue(rwdList[i]);
            // Zero-padded names keep alphabetic order numeric: row 2 becomes "00000002" and sorts
            // before row 10, "00000010".
            dreamRwdGroupList[i].parent.name = i.ToString("D8");
        }

        for (int i = rwdList.Count; i < dreamRwdGroupList.Count; ++i)
        {
            dreamRwdGroupList[i].parent.SetActive(false);
        }
        // Requests a table re-layout, which also fires the scroll reset hooked up in
        // OnInitUIControlLogic.
        uiTable_1.repositionNow = true;
    }

    void RefreshWeekReward()
    {
        scroll_2.ResetPosition();

        // Rows follow the enumeration order of the endlessPrizes collection's Values.
        List<RefEndlessPrize> refEndlessPrizeList = new List<RefEndlessPrize>(Singleton<RefDataMgr>.Instance.endlessPrizes.Values);
        for (int i = 0; i < refEndlessPrizeList.Count; ++i)
        {
            if (i >= weekRwdGroupList.Count)
            {
                WeekRwdGroup groups = new WeekRwdGroup();
                GameObject obj = NGUITools.AddChild(uiTable_2.gameObject, rwdGroup_Template_Week);
                groups.InitGroup(obj);
                weekRwdGroupList.Add(groups);
            }
            weekRwdGroupList[i].parent.SetActive(true);
            weekRwdGroupList[i].SetGroupValue(refEndlessPrizeList[i]);
            weekRwdGroupList[i].parent.name = i.ToString("D8");
        }

        for (int i = refEndlessPrizeList.Count; i < weekRwdGroupList.Count; ++i)
        {
            weekRwdGroupList[i].parent.SetActive(false);
        }
        uiTable_2.repositionNow = true;
    }

    public void OpenWnd(int _curLevel)
    {
        curLevel = _curLevel;
        // curLevel must be assigned before DoOpen because the Dream refresh runs while the window
        // opens.
        DoOpen();
    }

    /// <summary>
    /// Collects reward entries for up to five consecutive levels starting at _startLevel. It stops
    /// at the first level with no endless data or no level data and returns the entries gathered so
    /// far, so a gap at level 13 with start 11 yields only levels 11 and 12.
    /// </summary>
    List<ClimbRewardInfo> GetCurrentDreamRwdInfoList(int _startLevel)
    {
        List<ClimbRewardInfo> rwdInfoList = new List<ClimbRewardInfo>();
        for (int i = _startLevel; i < _startLevel + 5; ++i)
        {
            RefEndlessLevel refEndless = RefEndlessLevel.GetRef(i);
            if (refEndless == null)
            {
                return rwdInfoList;
            }

            RefLevel refLevel = RefLevel.GetRefLevel(refEndless.LevelID);
            if (refLevel == null)
            {
                return rwdInfoList;
            }

            ClimbRewardInfo rwdInfo = new ClimbRewardInfo(i, RefReward.GetRewardList(refLevel.Reward));
            rwdInfoList.Add(rwdInfo);
        }

        return rwdInfoList;
    }

    void SelectDreamView()
    {
        ViewType = RewardVieyType.Dream;
    }

    void SelectWeekView()
    {
        ViewType = RewardVieyType.WeekRank;
    }

    public enum RewardVieyType
    {
        None = 0,
        Dream,
        WeekRank,
    }

    /// <summary>
    /// Pairs a level number with its reward list. A null list leaves rsList empty, so the row then
    /// shows no reward slots.
    /// </summary>
    public class ClimbRewardInfo
    {
        public int layer;
        public List<RewardStruct> rsList = new List<RewardStruct>();

        public ClimbRewardInfo(int _layer, List<RewardStruct> _rsList)
        {
            layer = _layer;
            rsList.Clear();
            if (_rsList != null)
            {
                rsList.AddRange(_rsList);
            }
        }
    }

    /// <summary>
    /// 幻境奖励
    /// </summary>
    public class DreamRwdGroup : UIGroup
    {
        /// <summary>
        /// Each Dream row has five reward slots, named Reward1 to Reward5 under RewardList.
        /// </summary>
        public UILabelEx lblTitle;
        const int MAX_ITEM_COUNT = 5;

        public BagItemGroup[] itemGroupList = new BagItemGroup[MAX_ITEM_COUNT];

        // 初始化物件
        public override void InitGroup(GameObject _parent)
        {
            base.InitGroup(_parent);
            lblTitle = _parent.GetChildControl<UILabelEx>("Lbl_Level");

            for (int i = 0; i < itemGroupList.Length; i++)
            {
                itemGroupList[i] = new BagItemGroup();
                string path = string.Format("RewardList/Reward{0}", i + 1);
                itemGroupList[i].InitGroup(_parent.GetChildControl<Transform>(path).gameObject);
            }
        }

        public void SetGroupValue(ClimbRewardInfo _rwdInfo)
        {
            if (_rwdInfo == null)
            {
                return;
            }

            lblTitle.text = string.Format(GameMessage.GetLang("ClimbReward_Layer"), _rwdInfo.layer);
            List<RewardStruct> rwdList = _rwdInfo.rsList;

            // Fills as many slots as there are rewards, capped at five: three rewards show slots 0
            // to 2 and hide slots 3 and 4.
            int count = Mathf.Min(itemGroupList.Length, rwdList.Count);

            for (int i = 0; i < count; i++)
            {
                itemGroupList[i].parent.SetActive(true);
                itemGroupList[i].SetData(rwdList[i]);

                // 幻气双倍活动特殊处理
                if (Singleton<ActivityMgr>.Instance.doubleDropData.endlessLvOpen == 1 && rwdList[i].ItemType == PrizeType.DreamCoin)
                {
                    // While the double-drop flag is 1, DreamCoin rewards are shown with their
                    // count multiplied by two, for example 50 becomes 100.
                    rwdList[i].count *= 2;
                }

                itemGroupList[i].SetCount(rwdList[i].count.ToString());
                // Counts above 99999 use the smaller font size, 32 instead of 40, for example
                // 100000.
                itemGroupList[i].itemNumber.fontSize = rwdList[i].count > 99999 ? 32 : 40;
                itemGroupList[i].UseItemTips();
            }

            for (int i = count; i < itemGroupList.Length; i++)
            {
                itemGroupList[i].parent.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 每周排行榜
    /// </summary>
    public class WeekRwdGroup : UIGroup
    {
        public UILabelEx lblRank;
        public UISprite sptCup;
        public UILabelEx lblOtherRank;
        const int MAX_ITEM_COUNT = 5;

        public BagItemGroup[] itemGroupList = new BagItemGroup[MAX_ITEM_COUNT];

        // 初始化物件
        public override void InitGroup(GameObject _parent)
        {
            base.InitGroup(_parent);
            lblRank = _parent.GetChildControl<UILabelEx>("Lbl_Rank");
            sptCup = _parent.GetChildControl<UISprite>("Spt_Rank");
            lblOtherRank = _parent.GetChildControl<UILabelEx>("Lbl_Other2");

            for (int i = 0; i < itemGroupList.Length; i++)
            {
                itemGroupList[i] = new BagItemGroup();
                string path = string.Format("RewardList/Reward{0}", i + 1);
                itemGroupList[i].InitGroup(_parent.GetChildControl<Transform>(path).gameObject);
            }
        }

        public void SetGroupValue(RefEndlessPrize _refPrize)
        {
            if (_refPrize == null)
            {
                return;
            }

            // Equal limits mean a single rank, which is shown as a cup sprite picked from
            // ArenaRankIcon using that rank as the index.
            if (_refPrize.RankLowerLimit == _refPrize.RankUpperLimit)
            {
                lblRank.gameObject.SetActive(false);
                lblOtherRank.gameObject.SetActive(false);
                sptCup.gameObject.SetActive(true);
                RefIcon.SetSprite(sptCup, ArenaMgr.ArenaRankIcon[(int)_refPrize.RankLowerLimit]);
            }
            else if (_refPrize.RankUpperLimit == 99999999)
            {
                // When the upper limit equals 99999999, only the other-rank label is shown, with
                // no text set here.
                lblRank.gameObject.SetActive(false);
                lblOtherRank.gameObject.SetActive(true);
                sptCup.gameObject.SetActive(false);
            }
            else
            {
                // Any other range is shown as text built from both formatted limits, joined by the
                // literal "ArenaRank~".
                lblRank.gameObject.SetActive(true);
                lblOtherRank.gameObject.SetActive(false);
                sptCup.gameObject.SetActive(false);
                lblRank.text = GeneralDefine.GetRankString(_refPrize.RankLowerLimit) + "ArenaRank~" + GeneralDefine.GetRankString(_refPrize.RankUpperLimit);
            }

            // The tier's rewards come from the prize list of the mail referenced by MailID.
            RefMail refMail = RefMail.GetRef(_refPrize.MailID);
            List<RewardStruct> rwdList = RefReward.GetRewardList(refMail.PrizeID);

            // Uses the same cap as the Dream row: at most five slots are filled and the rest are
            // hidden.
            int count = Mathf.Min(itemGroupList.Length, rwdList.Count);

            for (int i = 0; i < count; i++)
            {
                itemGroupList[i].Show(true);
                itemGroupList[i].SetData(rwdList[i]);

                itemGroupList[i].SetCount(rwdList[i].count.ToString());
                itemGroupList[i].itemNumber.fontSize = rwdList[i].count > 99999 ? 32 : 40;
                itemGroupList[i].UseItemTips();
            }

            for (int i = count; i < itemGroupList.Length; i++)
            {
                itemGroupList[i].parent.SetActive(false);
            }
        }
    }
}
