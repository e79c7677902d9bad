/*
 * Shows the damage ranking for the guild boss level. On each open, RefreshRank reads the rank
 * entries held by GuildDungeonMgr and writes them into a pool of RankGroup rows cloned from a
 * hidden template row. Rows are kept across opens, so a shorter list hides the extra rows instead
 * of destroying them. Each damage bar is scaled against the boss level's totalHp, read from the
 * GuildLevelWindow instance's bossLevel group. Clicking a row opens ChatInfoWindow for that entry.
 */
using UnityEngine;
using System.Collections.Generic;
using c2g;

public class GuildLevelRankWindow : BaseWindowWrapper<GuildLevelRankWindow>
{
    UIButton buttonClose;

    UITable listGrid;
    UIPanel listPanel;
    GameObject rankGroup;
    /// <summary>
    /// Pool of row wrappers, index-aligned with the damage rank list; it only grows, and spare rows
    /// are hidden.
    /// </summary>
    List<RankGroup> rankListView = new List<RankGroup>();
    
    public GuildLevelRankWindow()
    {
       
    }

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        buttonClose = uiPrefab.GetChildControl<UIButton>("Btn_Return");
        EventDelegate.Add(buttonClose.onClick, OnReturn);
        // Resets the pool so its indices start from zero against this prefab's grid.
        rankListView.Clear();
        listPanel = uiPrefab.GetChildControl<UIPanel>("UISv_RankList/Panel");
        listGrid = uiPrefab.GetChildControl<UITable>("UISv_RankList/Panel/UIGrid");
        rankGroup = uiPrefab.GetChildControl<Transform>("UISv_RankList/RankGroup_Template").gameObject;
        // Clones made from this inactive template start hidden; SetGroupValue activates them only
        // when it is given data.
        rankGroup.SetActive(false);

        subUIPanels.Add(listPanel);
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        RefreshRank();
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    void RefreshRank()
    {
        // Entry i reuses row i if it exists, otherwise a new row is cloned; e.g. with 3 pooled
        // rows and 5 entries, rows 3 and 4 are created here.
        for (int i = 0, count = Singleton<GuildDungeonMgr>.Instance.damageRank.Count; i < count; i++)
        {
            if (rankListView.Count <= i)
            {
                RankGroup group = new RankGroup();
                GameObject go = NGUITools.AddChild(listGrid.gameObject, rankGroup);
                group.InitGroup(go);
                rankListView.Add(group);
            }
            // Damage share is measured against the boss level's totalHp from GuildLevelWindow, not
            // against the sum of ranked damage.
            rankListView[i].SetGroupValue(Singleton<GuildDungeonMgr>.Instance.damageRank[i], BaseWindowWrapper<GuildLevelWindow>.instance.bossLevel.dungeonLevelInfo.totalHp);
        }
        // Rows past the current list length are hidden by passing null; e.g. 5 rows and 2 entries
        // hides rows 2 to 4.
        for (int i = Singleton<GuildDungeonMgr>.Instance.damageRank.Count; i < rankListView.Count; i++)
        {
            rankListView[i].SetGroupValue(null, 0);
        }

        // Lays the table out again after rows were shown or hidden.
        listGrid.Reposition();
    }

    public class RankGroup : UIGroup
    {
        UISprite sptHead;
        UILabelEx ranking;
        UISprite sptRanking;
        UILabelEx playerName;
        UILabelEx playerLevel;
        UILabelEx playerScore;
        UISprite sptSignMe;
        UIProgressBar damagePer;

        ArenaOpponentInfo rankInfo;

        public override void InitGroup(GameObject _parent)
        {
            base.InitGroup(_parent);
            groupButton = NGUITools.AddMissingComponent<UIEventTrigger>(_parent);
            sptHead = _parent.GetChildControl<UISprite>("Btn_HeadPicture");
            ranking = _parent.GetChildControl<UILabelEx>("Lbl_Ranking");
            sptRanking = _parent.GetChildControl<UISprite>("Lbl_Ranking/Spt_Ranking");
            playerName = _parent.GetChildControl<UILabelEx>("Lbl_PlayerName");
            playerLevel = _parent.GetChildControl<UILabelEx>("Btn_HeadPicture/Lbl_Level");
            playerScore = _parent.GetChildControl<UILabelEx>("Slider_Dps/Lbl_Dps");
            sptSignMe = _parent.GetChildControl<UISprite>("Spt_SignMe");
            damagePer = _parent.GetChildControl<UIProgressBar>("Slider_Dps");
        }

        /// <summary>
        /// A null entry hides the row and clears sid and rankInfo, so a later click does nothing.
        /// Ranks 1 to 3 blank the number label and use the icon from ArenaMgr.ArenaRankIcon indexed
        /// by rank; any other rank gets a text label on the ArenaRankBg sprite.
        /// </summary>
        public void SetGroupValue(ArenaOpponentInfo _data, int _totalHp)
        {
            sid = _data != null ? _data.cid : 0;
            rankInfo = _data;
            parent.SetActive(_data != null);
            if (_data == null)
            {
                return;
            }
            ranking.text = _data.ranking <= 3 ? string.Empty : GeneralDefine.GetRankString(_data.ranking);
            RefIcon.SetSprite(sptRanking, _data.ranking <= 3 ? ArenaMgr.ArenaRankIcon[_data.ranking] : "ArenaRankBg");

            playerName.text = _data.name;
            playerLevel.text = _data.teamLevel.ToString();
            RefIcon.SetSprite(sptHead, _data.icon);
            EventDelegate.Add(groupButton.onClick, ViewOpponentData);
            //是我，就突出显示
            if (sptSignMe != null)
            {
                NGUITools.SetActive(sptSignMe.gameObject, _data.cid == (long)Singleton<PlayerInforMgr>.Instance.playerInfo.id);
            }

            // Score divided by total HP as a float; e.g. score 2500 with totalHp 10000 sets the
            // bar to 0.25.
            damagePer.value = (float)_data.score / _totalHp;
            playerScore.text = _data.score.ToString();
        }

        void ViewOpponentData()
        {
            if (rankInfo == null)
            {
                return;
            }
            // rankInfo is cast to ArenaInfo to build the interaction target.
            BaseWindowWrapper<ChatInfoWindow>.instance.Open(new InteractiveObj((ArenaInfo)rankInfo));
        }
    }


}
