/*
 * Shows the arena ranking as a scrolling table and lets the player switch between the two lists
 * held by ArenaMgr, currentRank and backRank. Each row is a RankGroup view cloned from a hidden
 * template row, and the views are reused every time a list is shown. OpenRankWindow opens the
 * window and then asks the server for the ranking. While the window is open, a (6, 5) reply
 * redraws the current ranking, and the return button closes the window.
 */
using RenreVio;
using System.Collections.Generic;
using UnityEngine;

public class ArenaRankWindow : BaseWindowWrapper<ArenaRankWindow>
{
    /// <summary>
    /// One reused row view. It binds its labels and sprites once by child path, and each call to
    /// SetGroupValue fills them from a single opponent entry.
    /// </summary>
    public class RankGroup : UIGroup
    {
        private UISprite sptHead;

        private UILabelEx ranking;

        private UISprite sptRanking;

        private UILabelEx playerName;

        private UILabelEx playerGrade;

        private UISprite sptPlayerGrade;

        private UILabelEx playerLevel;

        private UILabelEx playerScore;

        private UILabelEx playerPower;

        private UILabelEx guildName;

        private UISprite sptSignMe;

        private ArenaOpponentInfo arenaInfo;

        /// <summary>
        /// The click trigger is added to the row root itself, so a tap anywhere on the row opens
        /// the opponent's details.
        /// </summary>
        public override void InitGroup(GameObject _parent)
        {
            base.InitGroup(_parent);
            this.groupButton = NGUITools.AddMissingComponent<UIEventTrigger>(_parent);
            this.sptHead = _parent.GetChildControl<UISprite>("Btn_OppoHeadPicture");
            this.ranking = _parent.GetChildControl<UILabelEx>("Lbl_Ranking");
            this.sptRanking = _parent.GetChildControl<UISprite>("Lbl_Ranking/Spt_Ranking");
            this.playerName = _parent.GetChildControl<UILabelEx>("Lbl_PlayerName");
            this.playerGrade = _parent.GetChildControl<UILabelEx>("Spt_Phase/Lbl_PhaseLevel");
            this.sptPlayerGrade = _parent.GetChildControl<UISprite>("Spt_Phase");
            this.playerLevel = _parent.GetChildControl<UILabelEx>("Btn_OppoHeadPicture/Lbl_Content");
            this.playerScore = _parent.GetChildControl<UILabelEx>("Lbl_Record/Lbl_Number");
            this.playerPower = _parent.GetChildControl<UILabelEx>("Lbl_BattleForce/Lbl_Number");
            this.guildName = _parent.GetChildControl<UILabelEx>("Lbl_Sociaty/Lbl_Name");
            this.sptSignMe = _parent.GetChildControl<UISprite>("Spt_SignMe");
        }

        public void SetGroupValue(ArenaOpponentInfo _arenaInfo)
        {
            // Passing null blanks the id and hides the row, so a pooled row can stay in the table
            // without showing stale data.
            this.sid = ((_arenaInfo == null) ? 0 : _arenaInfo.cid);
            this.parent.SetActive(_arenaInfo != null);
            if (_arenaInfo == null)
            {
                return;
            }
            this.arenaInfo = _arenaInfo;
            // Ranks 1 to 3 use a medal icon and an empty label. Any higher rank shows its text
            // over a plain background. For example, ranking 2 uses ArenaRankIcon[2] with no text,
            // and ranking 7 shows GetRankString(7) over "ArenaRankBg". The ranking is used
            // directly as the array index.
            this.ranking.text = ((_arenaInfo.ranking > 3) ? GeneralDefine.GetRankString(_arenaInfo.ranking) : string.Empty);
            RefIcon.SetSprite(this.sptRanking, (_arenaInfo.ranking > 3) ? "ArenaRankBg" : ArenaMgr.ArenaRankIcon[_arenaInfo.ranking]);
            this.playerName.text = _arenaInfo.name;
            // The grade is derived from the score and indexes both the grade label table and the
            // grade icon table.
            this.playerGrade.text = ArenaMgr.ArenaGradeLabel[ArenaMgr.GetArenaGrade(_arenaInfo.score)];
            RefIcon.SetSprite(this.sptPlayerGrade, ArenaMgr.ArenaGradeIcon[ArenaMgr.GetArenaGrade(_arenaInfo.score)]);
            this.playerLevel.text = _arenaInfo.teamLevel.ToString();
            this.playerScore.text = _arenaInfo.score.ToString();
            this.playerPower.text = _arenaInfo.fightPower.ToString();
            this.guildName.text = _arenaInfo.guildName;
            RefIcon.SetSprite(this.sptHead, _arenaInfo.icon);
            // The callback is attached each time the row is filled. The handler reads arenaInfo
            // when clicked, so it always opens the opponent the row currently holds.
            EventDelegate.Add(this.groupButton.onClick, new EventDelegate.Callback(this.ViewOpponentData));
            // Not every template has this sprite. When it is present, it marks the row whose cid
            // equals the local player's id, widened to long for the comparison.
            if (this.sptSignMe != null)
            {
                NGUITools.SetActive(this.sptSignMe.gameObject, _arenaInfo.cid == (long)((ulong)Singleton<PlayerInforMgr>.Instance.playerInfo.id));
            }
        }

        private void ViewOpponentData()
        {
            if (this.arenaInfo == null)
            {
                return;
            }
            BaseWindowWrapper<ChatInfoWindow>.instance.Open(new InteractiveObj((ArenaInfo)this.arenaInfo));
        }
    }

    private UIButton close;

    private UIButton toggleCurrent;

    private UIButton toggleBack;

    private UITable listGrid;

    private UIPanel listPanel;

    private GameObject rankGroup;

    /// <summary>
    /// Pool of row views. It only grows, and rows beyond the current list are hidden instead of
    /// destroyed.
    /// </summary>
    private List<ArenaRankWindow.RankGroup> rankListView = new List<ArenaRankWindow.RankGroup>();

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        this.rankListView.Clear();
        this.toggleCurrent = this.uiPrefab.GetChildControl<UIButton>("Tge_Current");
        this.toggleBack = this.uiPrefab.GetChildControl<UIButton>("Tge_Last");
        EventDelegate.Set(this.toggleCurrent.onClick, new EventDelegate.Callback(this.RefreshCurrentRank));
        EventDelegate.Set(this.toggleBack.onClick, new EventDelegate.Callback(this.RefreshBackRank));
        this.listPanel = this.uiPrefab.GetChildControl<UIPanel>("UISv_RankList/Panel");
        this.listGrid = this.uiPrefab.GetChildControl<UITable>("UISv_RankList/Panel/UIGrid");
        this.close = this.uiPrefab.GetChildControl<UIButton>("Btn_Out");
        // The template row is hidden, so only its clones appear in the table.
        this.rankGroup = this.listPanel.gameObject.GetChildControl<Transform>("Group_Rank").gameObject;
        this.rankGroup.SetActive(false);
        if (this.close != null)
        {
            EventDelegate.Set(this.close.onClick, new EventDelegate.Callback(base.DoClose));
        }
        this.subUIPanels.Add(this.listPanel);
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        // This is added before opening and removed before closing, so the return button closes
        // this window only while it is open.
        EventDelegate.Add(Launch.OnClickReturn, new EventDelegate.Callback(base.DoClose));
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
        EventDelegate.Remove(Launch.OnClickReturn, new EventDelegate.Callback(base.DoClose));
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // The reply handler is active only between OnOpen and OnClose.
        Singleton<ProtolHandler>.Instance.RegisterHandler(6, 5, new ProtolHandler.NetMessageHandler(this.OnGetRankListView), false);
        // Shows the cached current ranking at once. A later server reply redraws it again.
        this.RefreshCurrentRank();
        this.listPanel.gameObject.SetActive(true);
    }

    protected override void OnClose()
    {
        Singleton<ProtolHandler>.Instance.UnregisterHandler(6, 5, new ProtolHandler.NetMessageHandler(this.OnGetRankListView));
        base.OnClose();
        this.listPanel.gameObject.SetActive(false);
    }

    private void RefreshCurrentRank()
    {
        // Setting the toggle keeps the tab highlight in step when this is called from code, not
        // only when the tab is clicked.
        this.toggleCurrent.GetComponent<UIToggle>().value = true;
        this.RefreshRank(Singleton<ArenaMgr>.Instance.currentRank);
    }

    private void RefreshBackRank()
    {
        this.toggleBack.GetComponent<UIToggle>().value = true;
        this.RefreshRank(Singleton<ArenaMgr>.Instance.backRank);
    }

    /// <summary>
    /// Three passes run in order: grow the pool to the list length, fill one row per entry, then
    /// hide the leftover rows. For example, with a pool of 5 and 3 entries, no rows are added, rows
    /// 0 to 2 are filled, and rows 3 and 4 are hidden.
    /// </summary>
    private void RefreshRank(List<ArenaOpponentInfo> _rankList)
    {
        int count = this.rankListView.Count;
        int count2 = _rankList.Count;
        while (count < count2)
        {
            this.rankListView.Add(this.AddGroup());
            this.listGrid.repositionNow = true;
            count++;
        }
        int i = 0;
        int count3 = _rankList.Count;
        while (i != count3)
        {
            this.rankListView[i].SetGroupValue(_rankList[i]);
            i++;
        }
        int count4 = _rankList.Count;
        int count5 = this.rankListView.Count;
        while (count4 < count5)
        {
            this.rankListView[count4].SetGroupValue(null);
            this.listGrid.repositionNow = true;
            count4++;
        }
    }

    /// <summary>
    /// Clones the template under the table and binds the new row's controls. The clone stays
    /// inactive until SetGroupValue is given an entry.
    /// </summary>
    private ArenaRankWindow.RankGroup AddGroup()
    {
        ArenaRankWindow.RankGroup rankGroup = new ArenaRankWindow.RankGroup();
        GameObject obj = NGUITools.AddChild(this.listGrid.gameObject, this.rankGroup);
        rankGroup.InitGroup(obj);
        return rankGroup;
    }

    /// <summary>
    /// The packet is not read. The rows are redrawn from ArenaMgr.currentRank, and the view
    /// switches back to the current tab.
    /// </summary>
    private void OnGetRankListView(NetworkPacket _msg)
    {
        this.RefreshCurrentRank();
    }

    /// <summary>
    /// The window is opened first, and then the ranking request is sent. The reply goes to the (6,
    /// 5) handler registered in OnOpen.
    /// </summary>
    public void OpenRankWindow()
    {
        base.DoOpen();
        Singleton<ArenaMgr>.Instance.Send_RequireRankList();
    }
}
