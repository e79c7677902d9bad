/*
 * Shows the endless tower ranking list: opening the window registers a handler and sends a ranking
 * query, and the reply triggers RefreshWnd. RefreshWnd fills rows from
 * EndlessLevelMgr.rankInfoList, reusing row groups kept in rankGroupList. It clones a hidden
 * template row when there are more entries than rows, and hides surplus rows when there are fewer.
 * Each RankGroup shows one player's rank, portrait, name, tower layer and team level, and marks
 * the local player's row.
 */
using System.Collections.Generic;
using UnityEngine;

public class ClimbTowerRankWindow : BaseWindowWrapper<ClimbTowerRankWindow>
{
    private UIButton btnClose;

    private UIPanel rankPanel;

    private UITable rankTable;

    private UIScrollView rankScrollView;

    /// <summary>
    /// Hidden prototype row that new rows are cloned from; it stays inactive itself.
    /// </summary>
    private GameObject RANK_TEMPLATE;
    private List<RankGroup> rankGroupList = new List<RankGroup>();
    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        rankGroupList.Clear();
        btnClose = uiPrefab.GetChildControl<UIButton>("Btn_Return");
        rankPanel = uiPrefab.GetChildControl<UIPanel>("UISv_RankList/Panel");
        rankTable = rankPanel.gameObject.GetComponentInChildrenFast<UITable>();
        rankScrollView = rankPanel.gameObject.GetComponentInChildrenFast<UIScrollView>();
        if (rankTable != null)
        {
            // Rows are named by zero-padded index, so alphabetic sorting keeps them in rank order.
            rankTable.sorting = UITable.Sorting.Alphabetic;
        }
        RANK_TEMPLATE = uiPrefab.GetChildControl<Transform>("UISv_RankList/RankGroup_Template").gameObject;
        RANK_TEMPLATE.SetActive(false);
        subUIPanels.Add(rankPanel);
        EventDelegate.Set(btnClose.onClick, Close);
    }

    protected override void OnPreOpen()
    {
        // The handler is registered before the query is sent so the reply is not missed.
        Singleton<ProtolHandler>.Instance.RegisterHandler(5, 70, OnS0546_QueryEndlessRankingList);
        Singleton<EndlessLevelMgr>.Instance.Send_QueryEndlessRankingList();
        EventDelegate.Add(Launch.OnClickReturn, DoClose);
        base.OnPreOpen();
    }

    protected override void OnPreClose()
    {
        Singleton<ProtolHandler>.Instance.UnregisterHandler(5, 70, OnS0546_QueryEndlessRankingList);
        EventDelegate.Remove(Launch.OnClickReturn, DoClose);
        base.OnPreClose();
    }

    protected override void OnOpen()
    {
        base.OnOpen();
    }

    private void RefreshWnd()
    {
        // Resets the scroll to its start before rows are refilled.
        rankScrollView.Press(true);
        rankScrollView.ResetPosition();
        List<core.EndlessRankInfo.data> rankInfoDataList = Singleton<EndlessLevelMgr>.Instance.rankInfoList;
        int dataLen = rankInfoDataList.Count;
        int templateLen = rankGroupList.Count;
        RankGroup rankGroup = null;
        core.EndlessRankInfo.data currentData = null;
        // Growing case: existing rows are refilled and new ones cloned for the rest. Example: 5
        // rows and 8 entries refill rows 0–4 and create rows 5–7; ranks shown are index + 1.
        if (dataLen > templateLen)
        {
            for (int i = 0; i < dataLen; i++)
            {
                currentData = rankInfoDataList[i];
                if (i < templateLen)
                {
                    rankGroup = rankGroupList[i];
                    rankGroup.Show(true);
                    rankGroup.SetItemGroupValue(i + 1, currentData);
                }
                else
                {
                    GameObject goRankgroup = NGUITools.AddChild(rankTable.gameObject, RANK_TEMPLATE);
                    goRankgroup.SetActive(true);
                    rankGroup = new RankGroup();
                    rankGroup.InitGroup(goRankgroup);
                    rankGroup.SetItemGroupValue(i + 1, currentData);
                    rankGroupList.Add(rankGroup);
                    rankTable.repositionNow = true;
                    // D8 gives names like "00000007", which sort correctly up to eight digits.
                    goRankgroup.name = i.ToString("D8");
                    rankTable.repositionNow = true;
                }
            }
        }
        else
        {
            // Shrinking or equal case: no rows are created, and rows past the data count are
            // hidden but kept for reuse.
            for (int i = 0; i < templateLen; i++)
            {
                rankGroup = rankGroupList[i];
                if (i < dataLen)
                {
                    currentData = rankInfoDataList[i];
                    rankGroup.Show(true);
                    rankGroup.SetItemGroupValue(i + 1, currentData);
                }
                else
                {
                    rankGroup.Show(false);
                    rankTable.repositionNow = true;
                }
            }
        }
    }

    /// <summary>
    /// One ranking row; it keeps its entry so the portrait click can open that player's info.
    /// </summary>
    public class RankGroup : UIGroup
    {
        public long sid;
        public UISprite sptPortrait;
        public UILabelEx lblName;
        public UILabelEx lblProgress;
        public UILabelEx lblTeamLv;
        public UILabelEx lblRank;
        public UISprite sptRank;
        public UISprite sptSignMe;     

        private UIEventTrigger buttonPortrait;
        private core.EndlessRankInfo.data rankInfo;
        public override void InitGroup(GameObject _parent)
        {
            base.InitGroup(_parent);

            sptPortrait = _parent.GetChildControl<UISprite>("Btn_HeadPicture");
            buttonPortrait = NGUITools.AddMissingComponent<UIEventTrigger>(_parent.GetChildControl<Transform>("Btn_HeadPicture").gameObject);
            lblTeamLv = _parent.GetChildControl<UILabelEx>("Btn_HeadPicture/Lbl_Level");
            lblName = _parent.GetChildControl<UILabelEx>("Lbl_PlayerName");
            lblProgress = _parent.GetChildControl<UILabelEx>("Lbl_RankInfor");
            lblRank = _parent.GetChildControl<UILabelEx>("Lbl_Ranking");
            sptRank= _parent.GetChildControl<UISprite>("Lbl_Ranking/Spt_Ranking");
            sptSignMe = _parent.GetChildControl<UISprite>("Spt_SignMe");
        }

        protected override void ClearGroup()
        {
            base.ClearGroup();
            RefIcon.SetSprite(sptPortrait, string.Empty);
            lblName.text = string.Empty;
            lblProgress.text = string.Empty;
            lblRank.text = string.Empty;
            lblTeamLv.text = string.Empty;
            NGUITools.SetActive(sptSignMe.gameObject, false);
        }

        public void SetItemGroupValue(int _rank, core.EndlessRankInfo.data _rankInfo)
        {
            if (_rankInfo == null)
            {
                ClearGroup();
                return;
            }
            rankInfo = _rankInfo;

            // Ranks 1 to 3 use a medal sprite from ArenaMgr.ArenaRankIcon indexed by rank and an
            // empty label; lower ranks get the "ArenaRankBg" sprite and a digit label.
            lblRank.text = _rank <= 3 ? string.Empty : ValueToString(_rank);
            RefIcon.SetSprite(sptRank, _rank <= 3 ? ArenaMgr.ArenaRankIcon[_rank] : "ArenaRankBg");

            // The portrait comes from the card ID sent as the player's icon; an unknown ID leaves
            // the previous portrait.
            RefCard cardRef = RefCard.GetCardData(_rankInfo.icon);
            if (cardRef != null)
            {
                RefIcon.SetSprite(sptPortrait, RefModel.GetModel(cardRef.ModelID).GetIconID());
            }

            lblName.text = _rankInfo.name;
            lblProgress.text = string.Format(GameMessage.GetLang("CLIMBTOWER_LAYER"), _rankInfo.level);
            lblTeamLv.text = _rankInfo.teamLevel.ToString();

            if (sptSignMe != null)
                NGUITools.SetActive(sptSignMe.gameObject, _rankInfo.cid == (long)Singleton<PlayerInforMgr>.Instance.playerInfo.id);

            EventDelegate.Add(buttonPortrait.onClick, ViewOpponentData);
        }

        public void Show(bool _show)
        {
            parent.SetActive(_show);
        }

        private void ViewOpponentData()
        {
            if (rankInfo == null)
            {
                return;
            }
            // Opens the player info window for this row's entry.
            ChatInfoWindow.instance.Open(new InteractiveObj(rankInfo));
        }

        /// <summary>
        /// Builds the label as one "ArenaRank" key per decimal digit, e.g. 12 becomes
        /// "ArenaRank1ArenaRank2".
        /// </summary>
        private string ValueToString(int _value)
        {
            string tempStr = string.Empty;
            string rankHeadKey = "ArenaRank";
            string rankStr = _value.ToString();
            int arrayLen = rankStr.Length;
            for (int i = 0; i != arrayLen; ++i)
            {
                string rankKey = rankHeadKey + rankStr[i];
                tempStr += rankKey;
            }

            return tempStr;
        }
    }

    private void OnS0546_QueryEndlessRankingList(RenreVio.NetworkPacket _msg)
    {
        RefreshWnd();
    }
}
