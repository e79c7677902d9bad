/*
 * Builds a reward list window with two tables: one row per arena score grade and one per ranking
 * prize. Each row is cloned from a hidden template and filled by a row group. Both tables are
 * filled in OnInitUIControlLogic and sort their children alphabetically by name, which is why each
 * weekly row is renamed to an offset rank number. OnOpen only asks the tables to reposition. The
 * close button and the return signal both close the window, the return signal only while the
 * window is open.
 */
using System.Collections.Generic;
using UnityEngine;

public class ArenaRewardRuleWindow : BaseWindowWrapper<ArenaRewardRuleWindow>
{
    private UIButton btnClose;
    private UITable tableDaliy;
    private UITable tableWeekly;
    private UIPanel panel;

    private GameObject rewardTemp;
    private GameObject rankTemp;

    protected override void OnInitUIControlLogic()
    {
        btnClose = uiPrefab.GetChildControl<UIButton>("Btn_Out");
        EventDelegate.Add(btnClose.onClick, DoClose);

        tableDaliy = uiPrefab.GetChildControl<UITable>("UISv_RankList/Panel/UIGrid");
        tableWeekly = uiPrefab.GetChildControl<UITable>("UISv_RankList/Panel/UIRankGrid");
        panel = uiPrefab.GetChildControl<UIPanel>("UISv_RankList/Panel");
        subUIPanels.Add(panel);

        rewardTemp = uiPrefab.GetChildControl<Transform>("UISv_RankList/Panel/Container_Reward").gameObject;
        rankTemp = uiPrefab.GetChildControl<Transform>("UISv_RankList/Panel/Container_Rank").gameObject;

        // Alphabetic sorting orders rows by GameObject name, so the row names decide the order on
        // screen.
        tableDaliy.sorting = UITable.Sorting.Alphabetic;
        tableWeekly.sorting = UITable.Sorting.Alphabetic;
        RefreshDaliy();
        RefreshWeekly();
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        EventDelegate.Add(Launch.OnClickReturn, DoClose);
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
        EventDelegate.Remove(Launch.OnClickReturn, DoClose);
    }

    /// <summary>
    /// repositionNow makes each table lay out its rows again on every opening.
    /// </summary>
    protected override void OnOpen()
    {
        base.OnOpen();
        tableDaliy.repositionNow = true;
        tableWeekly.repositionNow = true;
    }

    /// <summary>
    /// Adds grade reward rows from the last value of the grade table back to the first.
    /// </summary>
    void RefreshDaliy()
    {
        List<RefArenaScoreGrade> allRefs = new List<RefArenaScoreGrade>(Singleton<RefDataMgr>.Instance.arenascoregrade.Values);
        for (int i = allRefs.Count - 1; i >= 0; i--)
        {
            RefArenaScoreGrade temp = allRefs[i];
            GameObject item = NGUITools.AddChild(tableDaliy.gameObject, rewardTemp);
            item.SetActive(true);
            GradeRewardGroup rewardGroup = new GradeRewardGroup();
            rewardGroup.InitGroup(item);
            rewardGroup.SetData(temp);
        }
    }

    /// <summary>
    /// Row for one ranking prize: a rank label or icon, an "other" label, and the gold, crystal and
    /// fame amounts from the reward in the prize mail.
    /// </summary>
    public class RankRewardGroup : UIGroup
    {
        private UILabelEx ranking;
        private UILabelEx lblOther;
        private UILabelEx lblCrystal;
        private UILabelEx lblGold;
        private UILabelEx lblFame;
        private UISprite sptRanking;

        public override void InitGroup(UnityEngine.GameObject _parent)
        {
            base.InitGroup(_parent);
            ranking = parent.GetChildControl<UILabelEx>("Lbl_Rank");
            lblOther = parent.GetChildControl<UILabelEx>("Lbl_Other2");
            lblCrystal = parent.GetChildControl<UILabelEx>("Lbl_Crystal");
            lblGold = parent.GetChildControl<UILabelEx>("Lbl_Gold");
            lblFame = parent.GetChildControl<UILabelEx>("Lbl_Coin");
            sptRanking = parent.GetChildControl<UISprite>("Spt_Rank");
        }

        public void SetData(RefArenaRankingPrize _rankingPrize)
        {
            // Missing mail or reward data leaves the row as it was cloned from the template,
            // without rank or amounts.
            RefMail refMail = RefMail.GetRef(_rankingPrize.MailID);
            if (refMail == null)
            {
                return;
            }
            RefReward refReward = RefReward.GetReward(refMail.PrizeID);
            if (refReward == null)
            {
                return;
            }
            // A single rank shows only its icon. The rank text is still set, but its label is
            // hidden.
            if (_rankingPrize.Ranking == _rankingPrize.MaxRanking)
            {
                ranking.gameObject.SetActive(false);
                lblOther.gameObject.SetActive(false);
                sptRanking.gameObject.SetActive(true);
                ranking.text = GeneralDefine.GetRankString(_rankingPrize.Ranking);
                RefIcon.SetSprite(sptRanking, ArenaMgr.ArenaRankIcon[_rankingPrize.Ranking]);
            }
            else if (_rankingPrize.MaxRanking == 9999999)
            {
                ranking.gameObject.SetActive(false);
                lblOther.gameObject.SetActive(true);
                sptRanking.gameObject.SetActive(false);
            }
            else
            {
                ranking.gameObject.SetActive(true);
                lblOther.gameObject.SetActive(false);
                sptRanking.gameObject.SetActive(false);
                // A range is built from the rank string of Ranking, then the ArenaRank~ text, then
                // the rank string of MaxRanking.
                ranking.text = GeneralDefine.GetRankString(_rankingPrize.Ranking) + "ArenaRank~";
                ranking.text = ranking.text + GeneralDefine.GetRankString(_rankingPrize.MaxRanking);
            }
            lblGold.text = RefReward.GetValue(refReward, PrizeType.Gold).ToString();
            lblCrystal.text = RefReward.GetValue(refReward, PrizeType.Crystal).ToString();
            lblFame.text = RefReward.GetValue(refReward, PrizeType.Fame).ToString();

            // Renames the row so the alphabetic sort follows rank order. Rank 5 gives 10000005 and
            // rank 20 gives 10000020, which compare correctly as strings; 5 and 20 alone would put
            // 20 first.
            parent.name = (10000000 + _rankingPrize.Ranking).ToString();
        }
    }

    /// <summary>
    /// Adds one row per ranking prize, in the order the prize values are listed.
    /// </summary>
    void RefreshWeekly()
    {
        List<RefArenaRankingPrize> allRank = new List<RefArenaRankingPrize>(Singleton<RefDataMgr>.Instance.arenaRankingPrize.Values);
        for (int i = 0; i < allRank.Count; i++)
        {
            RefArenaRankingPrize temp = allRank[i];
            GameObject item = NGUITools.AddChild(tableWeekly.gameObject, rankTemp);
            item.SetActive(true);
            RankRewardGroup rankGroup = new RankRewardGroup();
            rankGroup.InitGroup(item);
            rankGroup.SetData(temp);
        }
    }
}
