/*
 * Lists the player's recent arena battles from ArenaMgr.recordList, showing at most 10. Before
 * opening, the window registers a (6, 17) handler and sends a request. The reply triggers
 * RefreshRecordList, which fills reused RecordGroup rows cloned from a template. Each row is named
 * after its save time, and the table sorts by name, so the newest records come first. From a row,
 * the player can start a private chat, ask for a replay or view the opponent's details.
 */
using RenreVio;
using System;
using System.Collections.Generic;
using UnityEngine;

public class ArenaRecordWindow : BaseWindowWrapper<ArenaRecordWindow>
{
    public class RecordGroup : UIGroup
    {
        private long fightId;

        private UIEventTrigger buttonPortrait;

        private UIButton buttonPrivateChat;

        private UIButton buttonView;

        private UISprite sptHead;

        private UILabelEx playerName;

        private UILabelEx playerLevel;

        private UILabelEx playerGrade;

        private UISprite sptPlayerGrade;

        private UILabelEx recordTime;

        private UILabelEx deltaScore;

        /// <summary>
        /// The label's starting color is saved at bind time, because a loss turns the label red and
        /// a later win must restore it.
        /// </summary>
        private Color deltaScoreColor;

        private UISprite matchResult;

        private UISprite matchType;

        private ArenaRecordInfo record;

        public override void InitGroup(GameObject _parent)
        {
            base.InitGroup(_parent);
            this.buttonPortrait = NGUITools.AddMissingComponent<UIEventTrigger>(_parent.GetChildControl<Transform>("Btn_OppoHeadPicture"));
            this.sptHead = _parent.GetChildControl<UISprite>("Btn_OppoHeadPicture");
            this.buttonPrivateChat = _parent.GetChildControl<UIButton>("Btn_Transmit");
            this.buttonView = _parent.GetChildControl<UIButton>("Btn_Playback");
            this.playerName = _parent.GetChildControl<UILabelEx>("Lbl_OppoName");
            this.playerLevel = _parent.GetChildControl<UILabelEx>("Btn_OppoHeadPicture/Lbl_Content");
            this.playerGrade = _parent.GetChildControl<UILabelEx>("Spt_Phase/Lbl_PhaseLevel");
            this.sptPlayerGrade = _parent.GetChildControl<UISprite>("Spt_Phase");
            this.recordTime = _parent.GetChildControl<UILabelEx>("Lbl_WhenToFight");
            this.deltaScore = _parent.GetChildControl<UILabelEx>("Spt_State/Lbl_Grades");
            this.matchResult = _parent.GetChildControl<UISprite>("Spt_State/Spt_State");
            this.matchType = _parent.GetChildControl<UISprite>("Spt_Action");
            this.deltaScoreColor = this.deltaScore.color;
        }

        public void SetGroupValue(ArenaRecordInfo _record)
        {
            // Both ids are cleared for null so a hidden row keeps nothing from its last record.
            this.sid = ((_record == null) ? 0 : _record.cid);
            this.fightId = ((_record == null) ? 0L : _record.fightId);
            if (_record == null)
            {
                this.parent.SetActive(false);
                return;
            }
            this.record = _record;
            this.parent.SetActive(true);
            this.playerName.text = _record.name;
            this.playerGrade.text = ArenaMgr.ArenaGradeLabel[ArenaMgr.GetArenaGrade(_record.score)];
            RefIcon.SetSprite(this.sptPlayerGrade, ArenaMgr.ArenaGradeIcon[ArenaMgr.GetArenaGrade(_record.score)]);
            this.playerLevel.text = _record.teamLevel.ToString();
            // saveTime is in milliseconds and is divided down to seconds for the formatter. For
            // example, 1700000000500 becomes 1700000000.
            this.recordTime.text = TimeUtil.TimeStampToMaxDesc((int)(_record.saveTime / 1000L));
            // Result 0 counts as a win. The delta is shown with "+" in the saved color, and
            // anything else is shown with "-" in red. For example, result 1 with scoreDelta 12
            // shows a red "-12".
            bool flag = _record.result == 0;
            this.deltaScore.text = (flag ? "+" : "-") + _record.scoreDelta.ToString();
            this.deltaScore.color = (flag ? this.deltaScoreColor : Color.red);
            RefIcon.SetSprite(this.matchResult, (_record.result == 0) ? "ArenaWin" : "ArenaLose");
            // fightType 0 means the player attacked. Any other value is shown as a defense.
            RefIcon.SetSprite(this.matchType, (_record.fightType == 0) ? "ArenaAtk" : "ArenaDef");
            RefIcon.SetSprite(this.sptHead, ItemMgr.GetItemIconID(PrizeType.Card, _record.icon));
            // The row name drives the table's alphabetic sort. Subtracting from 10^15 makes later
            // saves produce smaller numbers. For example, saveTime 1700000000500 gives
            // 998299999999500, which sorts before the 998300000000000 from 1700000000000. Strings
            // of equal length compare like the numbers they hold.
            this.parent.name = (1000000000000000L - _record.saveTime).ToString();
            // The chat and replay buttons use Set, so refilling a row replaces their callbacks.
            // The portrait uses Add.
            EventDelegate.Set(this.buttonPrivateChat.onClick, new EventDelegate.Callback(this.OnPrivateChateClick));
            EventDelegate.Set(this.buttonView.onClick, new EventDelegate.Callback(this.OnReviewClick));
            EventDelegate.Add(this.buttonPortrait.onClick, new EventDelegate.Callback(this.ViewOpponentData));
        }

        private void OnPrivateChateClick()
        {
            // Switches the chat to a private conversation with the opponent by name before the
            // chat window is opened.
            BaseWindowWrapper<ChatWindow>.instance.SwitchToPrivateChat(this.record.name);
            DefaultOpen.OpenChatWindow();
        }

        private void OnReviewClick()
        {
            // Asks ArenaMgr for the replay using the opponent id and fight id stored when the row
            // was filled.
            Singleton<ArenaMgr>.Instance.Send_ReadArenaFightReview(this.sid, this.fightId);
        }

        private void ViewOpponentData()
        {
            if (this.record == null)
            {
                return;
            }
            BaseWindowWrapper<ChatInfoWindow>.instance.Open(new InteractiveObj((ArenaInfo)this.record));
        }
    }

    private UIButton close;

    private UITable listGrid;

    private UIPanel listPanel;

    private GameObject recordGroup;

    private List<ArenaRecordWindow.RecordGroup> recordList = new List<ArenaRecordWindow.RecordGroup>();

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        this.listPanel = this.uiPrefab.GetChildControl<UIPanel>("UISv_RecordList/Panel");
        this.listGrid = this.uiPrefab.GetChildControl<UITable>("UISv_RecordList/Panel/UIGrid");
        // Alphabetic sorting orders rows by their GameObject names, which SetGroupValue sets from
        // the save time.
        this.listGrid.sorting = UITable.Sorting.Alphabetic;
        this.close = this.uiPrefab.GetChildControl<UIButton>("Btn_Out");
        this.recordGroup = this.listPanel.gameObject.GetChildControl<Transform>("Group_Record").gameObject;
        EventDelegate.Set(this.close.onClick, new EventDelegate.Callback(this.OnReturn));
        this.subUIPanels.Add(this.listPanel);
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        // The handler is registered before the request is sent, so the reply has somewhere to go.
        Singleton<ProtolHandler>.Instance.RegisterHandler(6, 17, new ProtolHandler.NetMessageHandler(this.OnGetRecordList), false);
        EventDelegate.Add(Launch.OnClickReturn, new EventDelegate.Callback(base.DoClose));
        Singleton<ArenaMgr>.Instance.Send_RequireRecordList();
    }

    protected override void OnOpen()
    {
        base.OnOpen();
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
        Singleton<ProtolHandler>.Instance.UnregisterHandler(6, 17, new ProtolHandler.NetMessageHandler(this.OnGetRecordList));
        EventDelegate.Remove(Launch.OnClickReturn, new EventDelegate.Callback(base.DoClose));
    }

    private void RefreshRecordList()
    {
        // At most 10 records are shown. With 14 records, the pool grows to 10 and rows 0 to 9 are
        // filled. Hiding starts at the manager's count, so with 3 records and a pool of 10, rows 3
        // to 9 are hidden.
        int num = Mathf.Min(10, Singleton<ArenaMgr>.Instance.recordList.Count);
        int count = this.recordList.Count;
        while (count < num)
        {
            this.recordList.Add(this.AddGroup());
            this.listGrid.repositionNow = true;
            count++;
        }
        for (int i = 0; i != num; i++)
        {
            this.recordList[i].SetGroupValue(Singleton<ArenaMgr>.Instance.recordList[i]);
        }
        for (int j = Singleton<ArenaMgr>.Instance.recordList.Count; j < this.recordList.Count; j++)
        {
            this.recordList[j].SetGroupValue(null);
            this.listGrid.repositionNow = true;
        }
    }

    private ArenaRecordWindow.RecordGroup AddGroup()
    {
        ArenaRecordWindow.RecordGroup recordGroup = new ArenaRecordWindow.RecordGroup();
        GameObject obj = NGUITools.AddChild(this.listGrid.gameObject, this.recordGroup);
        recordGroup.InitGroup(obj);
        return recordGroup;
    }

    private void OnGetRecordList(NetworkPacket _msg)
    {
        // The packet content is not read. The rows are rebuilt from ArenaMgr.recordList.
        this.RefreshRecordList();
    }
}
