/*
 * Builds the world boss reward list for one RefWorldBoss: a kill reward row followed by one row
 * per ranking band. OpenWnd stores the boss data before opening, and OnOpen then calls RefreshWnd.
 * RefreshWnd turns the data into WBRankRwdInfo entries through GetWorldBossRewardList and shows
 * them in a pool of WBRankRwdGroup rows cloned from a hidden template. Rows are reused across
 * refreshes, and rows beyond the current count are hidden. Each row is named so the alphabetically
 * sorted UITable lays the rows out in list order.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 世界BOSS奖励界面
/// </summary>
public class WorldBossRewardWindow : BaseWindowWrapper<WorldBossRewardWindow> 
{

    //布局
    private UIButtonEx btnClost;
    private GameObject rwdGroup_Template_Week;
    private UIPanel uiRewardPanel;
    private UITable uiTable;
    private UIScrollViewEx scroll;
    //数据
    private RefWorldBoss refWorldBoss;
    private List<WBRankRwdGroup> wbRankRwdGroupList = new List<WBRankRwdGroup>();

    /// <summary>
    /// The template row is hidden so only clones appear. The table sorts children by name, and each
    /// reposition resets the scroll view to its start.
    /// </summary>
    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        wbRankRwdGroupList.Clear();
        btnClost = uiPrefab.GetChildControl<UIButtonEx>("Btn_Out");
        EventDelegate.Set(btnClost.onClick, Close);
        rwdGroup_Template_Week = uiPrefab.GetChildControl<Transform>("UISv_RankList/Container_Rank").gameObject;
        rwdGroup_Template_Week.SetActive(false);
        string str = "UISv_RankList/Panel";
        uiRewardPanel = uiPrefab.GetChildControl<UIPanel>(str);
        uiTable = uiPrefab.GetChildControl<UITable>(str + "/UIGrid");
        scroll = uiPrefab.GetChildControl<UIScrollViewEx>(str);
        if (uiTable != null)
        {
            uiTable.sorting = UITable.Sorting.Alphabetic;
            uiTable.onReposition = scroll.ResetPosition;
        }
        // Registers the scroll panel as a sub panel of this window.
        subUIPanels.Add(uiRewardPanel);
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        RefreshWnd();
    }

    private void RefreshWnd()
    {
        // Without data set through OpenWnd there is nothing to build, so the previous rows are
        // left as they are.
        if (refWorldBoss == null)
        {
            return;
        }

        scroll.ResetPosition();
        List<WBRankRwdInfo> rwdInfoList = GetWorldBossRewardList(refWorldBoss);
        for (int i = 0; i < rwdInfoList.Count; i++)
        {
            // Rows are created only when the pool is too small; later refreshes reuse and rebind
            // existing rows.
            if (i >= wbRankRwdGroupList.Count)
            {
                WBRankRwdGroup group = new WBRankRwdGroup();
                GameObject obj = NGUITools.AddChild(uiTable.gameObject, rwdGroup_Template_Week);
                group.InitGroup(obj);
                wbRankRwdGroupList.Add(group);
            }
            wbRankRwdGroupList[i].parent.SetActive(true);
            wbRankRwdGroupList[i].SetData(rwdInfoList[i]);
            // Zero-padded names (index 3 gives "00000003") make alphabetic sorting match list
            // order, so the kill row at index 0 stays on top.
            wbRankRwdGroupList[i].parent.name = i.ToString("D8");
        }
        // Surplus pooled rows from an earlier, longer list are hidden rather than destroyed.
        for (int i = rwdInfoList.Count; i < wbRankRwdGroupList.Count; i++)
        {
            wbRankRwdGroupList[i].parent.SetActive(false);
        }
        uiTable.repositionNow = true;
    }

    /// <summary>
    /// refWorldBoss must be set before DoOpen so that RefreshWnd, run from OnOpen, sees the new
    /// data.
    /// </summary>
    public void OpenWnd(RefWorldBoss _refWorldBoss)
    {
        refWorldBoss = _refWorldBoss;
        DoOpen();
    }
    /// <summary>
    /// Returns the kill reward entry first, then ranking band entries in RankingRange order.
    /// </summary>
    private List<WBRankRwdInfo> GetWorldBossRewardList(RefWorldBoss _refWorldBoss)
    {
        List<WBRankRwdInfo> rwdInfoList = new List<WBRankRwdInfo>();
        {
            //击杀奖励
            WBRankRwdInfo _killRwd = new WBRankRwdInfo();
            _killRwd.isKillRwd = true;
            List<int> _killRwdPrizeIDList = new List<int>();
            // Gathers the prize id of every kill reward mail into one list, skipping mail ids with
            // no RefMail row.
            for (int i = 0; i < _refWorldBoss.KillRewards.Count; i++)
            {
                RefMail _mailData = RefMail.GetRef(_refWorldBoss.KillRewards[i]);
                if (_mailData == null)
                {
                    continue;
                }
                _killRwdPrizeIDList.Add(_mailData.PrizeID);
            }

            _killRwd.itemList = RefReward.GetRewardList(_killRwdPrizeIDList);
            rwdInfoList.Add(_killRwd);
        }
        // RankingRange holds band start ranks, paired by index with RankingRewards mail ids;
        // starts with no matching reward id produce no row.
        for (int i = 0; i < _refWorldBoss.RankingRange.Count; i++)
        {
            if (i >= _refWorldBoss.RankingRewards.Count)
            {
                continue;
            }
            WBRankRwdInfo _rankRwdInfo = new WBRankRwdInfo();
            rwdInfoList.Add(_rankRwdInfo);
            RefMail _rankRwd = RefMail.GetRef(_refWorldBoss.RankingRewards[i]);
            // A missing mail id here leaves the band shown with no rewards.
            if (_rankRwd != null)
            {
                _rankRwdInfo.itemList = RefReward.GetRewardList(_rankRwd.PrizeID);
            }
            _rankRwdInfo.rankIdx = i;
            _rankRwdInfo.rankMin = _refWorldBoss.RankingRange[i];
            // rankMax comes from the next band's start. With ranges 1,2,4,11,2001,5000 the bands
            // are 1-1, 2-3, 4-10, 11-2000 and 2001-5000, and the loop stops after the 2001 band.
            // The last start with no successor keeps rankMax 0.
            if (i + 1 < _refWorldBoss.RankingRange.Count)
            {
                if (_rankRwdInfo.rankMin < 2001)
                {
                    _rankRwdInfo.rankMax = _refWorldBoss.RankingRange[i + 1] - 1;
                }
                else if (_rankRwdInfo.rankMin == 2001)
                {
                    _rankRwdInfo.rankMax = _refWorldBoss.RankingRange[i + 1];
                    break;
                }
            }
        }
        return rwdInfoList;
    }


    /// <summary>
    /// One display row. rankIdx is the band's index, and rankMin/rankMax are inclusive bounds; the
    /// kill entry leaves all three at 0.
    /// </summary>
    public class WBRankRwdInfo
    {
        public int rankIdx;
        public int rankMin;
        public int rankMax;
        public bool isKillRwd;
        public List<RewardStruct> itemList = new List<RewardStruct>();
    }

    /// <summary>
    /// 排行组
    /// </summary>
    public class WBRankRwdGroup : UIGroup
    {
        //布局
        private UILabelEx lblRank;          //rank范围
        private UILabelEx lblOtherRank;     //2001+
        private UILabelEx lblCrystal;       //水晶
        private UILabelEx lblGold;          //金币
        private UILabelEx lblFame;          //荣誉值
        private UISprite sptCup;           //Rank respond
        private UILabelEx lblKill;          //Last Hit

        /// <summary>
        /// Binds the row's labels and sprite; it must run before SetData.
        /// </summary>
        public override void InitGroup(GameObject _parent)
        {
            base.InitGroup(_parent);
            lblRank = _parent.GetChildControl<UILabelEx>("Lbl_Rank");
            lblOtherRank = _parent.GetChildControl<UILabelEx>("Lbl_Other2");
            lblCrystal = _parent.GetChildControl<UILabelEx>("Lbl_Crystal");
            lblGold = _parent.GetChildControl<UILabelEx>("Lbl_Gold");
            lblFame = _parent.GetChildControl<UILabelEx>("Lbl_Coin");
            sptCup = _parent.GetChildControl<UISprite>("Spt_Rank");
            lblKill = _parent.GetChildControl<UILabelEx>("Lbl_Kill");
        }
        public void SetData(WBRankRwdInfo _rwdInfo)
        {
            if (_rwdInfo == null)
            {
                return;
            }
            // Everything is hidden first because pooled rows keep state from the data they showed
            // before.
            lblRank.gameObject.SetActive(false);
            lblOtherRank.gameObject.SetActive(false);
            sptCup.gameObject.SetActive(false);
            lblKill.gameObject.SetActive(false);
            lblGold.gameObject.SetActive(false);
            lblCrystal.gameObject.SetActive(false);
            lblFame.gameObject.SetActive(false);
            // The kill flag is checked before the rank checks because the kill entry's rankMin and
            // rankMax are both 0.
            if (_rwdInfo.isKillRwd)
            {
                lblKill.gameObject.SetActive(true);
            }
            else if (_rwdInfo.rankMin == _rwdInfo.rankMax)
            {
                sptCup.gameObject.SetActive(true);
                // Single-rank bands show a cup icon indexed by that rank, so rankMin must be a
                // valid index into ArenaRankIcon.
                RefIcon.SetSprite(sptCup, ArenaMgr.ArenaRankIcon[_rwdInfo.rankMin]);
            }
            else if (_rwdInfo.rankMax > 2000)
            {
                lblOtherRank.gameObject.SetActive(true);
            }
            else
            {
                lblRank.gameObject.SetActive(true);
                lblRank.text = GeneralDefine.GetRankString(_rwdInfo.rankMin) + "ArenaRank~" + GeneralDefine.GetRankString(_rwdInfo.rankMax);
            }
            // Only gold, crystal and fame rewards are displayed, each only when its count is
            // positive; a repeated type overwrites the earlier value.
            foreach (RewardStruct reward in _rwdInfo.itemList)
            {
                switch (reward.ItemType)
                {
                    case PrizeType.Gold:
                        lblGold.text = reward.count.ToString();
                        lblGold.gameObject.SetActive(reward.count>0);
                        break;
                    case PrizeType.Crystal:
                        lblCrystal.text = reward.count.ToString();
                        lblCrystal.gameObject.SetActive(reward.count > 0);
                        break;
                    case PrizeType.Fame:
                        lblFame.text = reward.count.ToString();
                        lblFame.gameObject.SetActive(reward.count > 0);
                        break;
                }
            }
            // Sets the row name from 10000000 + rankIdx; in RefreshWnd this name is replaced right
            // after SetData by the index-based name.
            parent.name = (10000000 + _rwdInfo.rankIdx).ToString();
        }
    }
}
