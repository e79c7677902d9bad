/*
 * Lists every trial score prize with its required points, reward and claim state, and lets the
 * player claim one prize or all claimable ones at once. OpenWindow records the trial type and
 * opens the window. OnPreOpen registers the trial-info and prize-pickup handlers, and both call
 * RefreshWnd to rebuild the list from ChallengeMgr's cached record. Rows are pooled in rwdItemList
 * and ordered by UITable through names that encode claim state, and after a successful pickup
 * TrailRewardGetWindow shows the total received.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TrialRewardWindow : BaseWindowWrapper<TrialRewardWindow>
{
    /// <summary>
    /// Static so the nested RewardItemUI can read the trial type. The type decides between gold and
    /// experience display and is sent with each claim.
    /// </summary>
    private static TrialLevelType currentTrailLevelType;
    
    private UIButton closeButton;
    private UILabel todayTotalPointsLabel;
    private UITable rewardItemTable;
    private UIScrollViewEx scroll;
    
    private GameObject rewardItem_Template;

    private UILabel title1Label;
    private UILabel title2Label;
    
    private UIButtonEx btnGetAllReward;
    
    /// <summary>
    /// Row views are only ever added; rows beyond the current prize count are hidden and reused
    /// later.
    /// </summary>
    private List<RewardItemUI> rwdItemList = new List<RewardItemUI>();
    /// <summary>
    /// Ids of prizes whose status is Can, rebuilt by RefreshWnd and sent by the claim-all button.
    /// </summary>
    private List<int> prizeIdList = new List<int>();
    
    protected override void OnInitUIControlLogic()
    {
        this.closeButton = uiPrefab.GetChildControl<UIButton>("Btn_Out");
        EventDelegate.Set(this.closeButton.onClick, DoClose);
        
        this.todayTotalPointsLabel = uiPrefab.GetChildControl<UILabel>("Lbl_PlayerDps");

        this.rewardItem_Template = uiPrefab.GetChildControl<Transform>("UISv_RankList/Panel/Container_Reward").gameObject;
        this.rewardItemTable = uiPrefab.GetChildControl<UITable>("UISv_RankList/Panel/UIGrid");
        if (this.rewardItemTable != null)
        {
            // Alphabetic order sorts rows by GameObject name, which SetGroupValue sets so that
            // claimable rows come first.
            this.rewardItemTable.sorting = UITable.Sorting.Alphabetic;
        }
        
        this.scroll = uiPrefab.GetChildControl<UIScrollViewEx>("UISv_RankList/Panel");

        this.title1Label = uiPrefab.GetChildControl<UILabel>("Lbl_PlayerDps/Lbl_TitleExp");
        this.title2Label = uiPrefab.GetChildControl<UILabel>("Lbl_PlayerDps/Lbl_TitleGold");
        
        var panel = uiPrefab.GetChildControl<UIPanel>("UISv_RankList/Panel");
        this.subUIPanels.Add(panel);

        this.btnGetAllReward = uiPrefab.GetChildControl<UIButtonEx>("Btn_Get");
        EventDelegate.Set(this.btnGetAllReward.onClick, OnGetAllReward);
        
        ClearUI();
    }

    public void OpenWindow(TrialLevelType _tLT, RefLevel _refLv)
    {
        // Same guard as the ready window; the level itself is not stored here.
        if ((_tLT != TrialLevelType.HideAndSeek && _tLT != TrialLevelType.Nightmare) || _refLv == null)
        {
            return;
        }
        currentTrailLevelType = _tLT;
        
        Open();
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        Singleton<ProtolHandler>.Instance.RegisterHandler(5, 82, OnQueryTrialInfo);
        Singleton<ProtolHandler>.Instance.RegisterHandler(5, 83, OnPickUpTrialScorePrize);

        EventDelegate.Add(Launch.OnClickReturn, DoClose);
        RefreshWnd();
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
        Singleton<ProtolHandler>.Instance.UnregisterHandler(5, 82, OnQueryTrialInfo);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(5, 83, OnPickUpTrialScorePrize);

        EventDelegate.Remove(Launch.OnClickReturn, DoClose);
        ClearUI();
    }
    
    void RefreshWnd()
    {
        scroll.ResetPosition();

        TrialInfo trialInfo = null;
        // Without a cached record for this trial type the list keeps its previous content.
        if (!Singleton<ChallengeMgr>.Instance.trialInfoRecordDict.TryGetValue(currentTrailLevelType, out trialInfo))
        {
            return;
        }

        this.todayTotalPointsLabel.text = string.Format("{0}", trialInfo.totalScore);
        // Every prize in the reference table is listed, each paired with the status at the same
        // position in prizeStatusList.
        List<RefTrialScoreRankPrize> tempScoreType = new List<RefTrialScoreRankPrize>(Singleton<RefDataMgr>.Instance.trialScoreRankPrize.Values);
        this.prizeIdList.Clear();
        for (int li = 0; li < tempScoreType.Count; ++li)
        {
            // Creates a row from the template only when the pool is shorter than the prize list.
            // For example, with 5 pooled rows and 7 prizes, two rows are added and all seven are
            // reused next time.
            if (li >= rwdItemList.Count)
            {
                RewardItemUI itemUI = new RewardItemUI();
                var rwdGO = NGUITools.AddChild(rewardItemTable.gameObject, rewardItem_Template);
                itemUI.InitGroup(rwdGO);
                rwdItemList.Add(itemUI);
            }

            rwdItemList[li].Show(true);
            FetchStatus status = (FetchStatus)trialInfo.prizeStatusList[li];
            if (status == FetchStatus.Can)
            {
                prizeIdList.Add(tempScoreType[li].ID);
            }
            rwdItemList[li].SetGroupValue(tempScoreType[li], trialInfo.totalScore, status);
        }

        // With 7 pooled rows and 5 prizes, rows 5 and 6 are hidden.
        for (int li = tempScoreType.Count; li < rwdItemList.Count; ++li)
        {
            rwdItemList[li].Show(false);
        }

        // Asks UITable to reposition, so the renamed rows are reordered.
        rewardItemTable.repositionNow = true;

        // Re-enables claim-all, which OnGetAllReward disables, only when something is claimable.
        btnGetAllReward.isEnabled = (prizeIdList.Count > 0);

        // Types other than HideAndSeek, which after the OpenWindow guard means Nightmare, show the
        // second title.
        if (currentTrailLevelType == TrialLevelType.HideAndSeek)
        {
            NGUITools.SetActive(this.title1Label.gameObject, true);
        }
        else
        {
            NGUITools.SetActive(this.title2Label.gameObject, true);
        }
    }
    
    void ClearUI()
    {
        this.todayTotalPointsLabel.text = string.Empty;
        foreach (var v in rwdItemList)
        {
            v.ClearUI();
        }
        NGUITools.SetActive(this.title1Label.gameObject, false);
        NGUITools.SetActive(this.title2Label.gameObject, false);
    }

    #region 服务器回调

    private void OnQueryTrialInfo(RenreVio.NetworkPacket _msg)
    {
        RefreshWnd();
    }

    private void OnPickUpTrialScorePrize(RenreVio.NetworkPacket _msg)
    {
        // The list is redrawn from cached data before the result is read; a failed pickup only
        // redraws.
        RefreshWnd();
        c2g.S_PickUpTrialScorePrize.data recv = _msg.GetPacketData<c2g.S_PickUpTrialScorePrize.data>();
        if (recv.success)
        {
            // The server's trial type and claimed score ids are passed on, and that window sums
            // their rewards.
            BaseWindowWrapper<TrailRewardGetWindow>.instance.OpenWindow((TrialLevelType)recv.trialTypeId, recv.trialScoreId);
        }
    }

    #endregion

    #region 一键领取

    void OnGetAllReward()
    {
        // Does nothing when nothing is claimable; otherwise the button stays disabled until the
        // next RefreshWnd.
        if (this.prizeIdList.Count == 0)
        {
            return;
        }
        
        this.btnGetAllReward.isEnabled = false;
        Singleton<ChallengeMgr>.Instance.PickUpTrialScorePrize(currentTrailLevelType, prizeIdList);
    }

    #endregion

    #region UIGroup

    /// <summary>
    /// One prize row: the required score, the reward amount with a gold or experience icon, and one
    /// of claim button, claimed mark or not-reached mark chosen by the status.
    /// </summary>
    private class RewardItemUI : UIGroup
    {
        private UILabel needPointNumLabel;
        private UISprite prizeGoldSprite;
        private UISprite prizeExpSprite;
        private UILabel getPrizeNumLabel;
        private UISprite hadGetRwdSprite;
        private UIButton getRwdButton;
        private UISprite noAchieveRwdSprite;

        /// <summary>
        /// The prize shown, read by the row's claim button to send its single id.
        /// </summary>
        private RefTrialScoreRankPrize refScore;
        
        public override void InitGroup(GameObject _parent)
        {
            base.InitGroup(_parent);

            this.needPointNumLabel = this.parent.GetChildControl<UILabel>("Lbl_Dps");
            this.prizeGoldSprite = this.parent.GetChildControl<UISprite>("Lbl_Gold/Spt_Gold");
            this.prizeExpSprite = this.parent.GetChildControl<UISprite>("Lbl_Gold/Spt_Exp");
            this.getPrizeNumLabel = this.parent.GetChildControl<UILabel>("Lbl_Gold");
            this.hadGetRwdSprite = this.parent.GetChildControl<UISprite>("Spt_GetDone");
            this.getRwdButton = this.parent.GetChildControl<UIButton>("Btn_More");
            EventDelegate.Set(this.getRwdButton.onClick, () =>
            {
                // 此处一次数据一次的而领取 不用一键领取
                if (refScore != null)
                {
                    // Claims just this row's prize; the list refreshes when the pickup reply
                    // arrives.
                    Singleton<ChallengeMgr>.Instance.PickUpTrialScorePrize(currentTrailLevelType, new int[] { this.refScore.ID});
                }
            });
            this.noAchieveRwdSprite = this.parent.GetChildControl<UISprite>("Spt_NoGet");
        }

        public void Show(bool _show)
        {
            NGUITools.SetActive(this.parent, _show);
        }

        public void SetGroupValue(RefTrialScoreRankPrize _refScoreRankPrize, int _totalScore, FetchStatus _status)
        {
            ClearUI();

            if (_refScoreRankPrize == null && currentTrailLevelType != TrialLevelType.None)
            {
                return;
            }
            refScore = _refScoreRankPrize;

            // Nightmare rows show gold and the gold score threshold; any other type shows
            // experience and the experience threshold.
            if (currentTrailLevelType == TrialLevelType.Nightmare)
            {
                NGUITools.SetActive(this.prizeGoldSprite.gameObject, true);
                this.getPrizeNumLabel.text = string.Format("{0}", _refScoreRankPrize.Gold);
                this.needPointNumLabel.text = string.Format("{0}", _refScoreRankPrize.GoldScore);
            }
            else
            {
                NGUITools.SetActive(this.prizeExpSprite.gameObject, true);
                this.getPrizeNumLabel.text = string.Format("{0}", _refScoreRankPrize.Exp);
                this.needPointNumLabel.text = string.Format("{0}", _refScoreRankPrize.ExpScore);
            }

            bool canGetFlag = _status == FetchStatus.Can;
            bool hadGetFlag = _status == FetchStatus.Fetched;
            bool noAchieveFlag = _status == FetchStatus.Cannot;

            NGUITools.SetActive(this.getRwdButton.gameObject, canGetFlag);
            NGUITools.SetActive(this.hadGetRwdSprite.gameObject, hadGetFlag);
            NGUITools.SetActive(this.noAchieveRwdSprite.gameObject, noAchieveFlag);

            // The name prefix orders rows under alphabetic sorting: a for Can, b for Cannot, c for
            // Fetched, then the ID padded to ten digits so IDs compare numerically. For example,
            // prize 42 ready to claim becomes a0000000042.
            switch (_status)
            {
                case FetchStatus.Can:
                    this.parent.name = "a" + _refScoreRankPrize.ID.ToString("D10");
                    break;
                case FetchStatus.Cannot:
                    this.parent.name = "b" + _refScoreRankPrize.ID.ToString("D10");
                    break;
                case FetchStatus.Fetched:
                    this.parent.name = "c" + _refScoreRankPrize.ID.ToString("D10");
                    break;
            }
        }

        public void ClearUI()
        {
            // Blanks both labels and hides every icon and state mark; the row itself stays
            // visible.
            this.needPointNumLabel.text = string.Empty;
            this.getPrizeNumLabel.text = string.Empty;
            NGUITools.SetActive(this.prizeGoldSprite.gameObject, false);
            NGUITools.SetActive(this.prizeExpSprite.gameObject, false);

            NGUITools.SetActive(this.hadGetRwdSprite.gameObject, false);
            NGUITools.SetActive(this.getRwdButton.gameObject, false);
            NGUITools.SetActive(this.noAchieveRwdSprite.gameObject, false);
        }
    }
    #endregion
}
