/*
 * Shows the current guild's summary and the last seven days of guild log. Each management action
 * is checked against the viewer's job permissions from GuildMgr before the matching window or
 * prompt opens. OnPreOpen registers network and window-message callbacks and asks GuildMgr for the
 * log list. The summary is drawn in OnOpen and redrawn on guild info packets, but the log view is
 * built only when the list reply or a new log entry arrives. OnPreClose removes exactly the
 * callbacks added in OnPreOpen. The nested GuildDailyLog fills one day's block of labels, and the
 * outer table stacks the seven blocks.
 */
using UnityEngine;
using RenreVio;
using c2g;
using System.Collections.Generic;
using System;

public class GuildManageWindow : BaseWindowWrapper<GuildManageWindow>
{
    private const int GuildModuleId = 16;

    private UIButton buttonClose;

    private UIButton upgradeGuild;
    private UIButton changeDesc;
    private UIButton manageMember;
    private UIButton checkRequest;
    private UILabelEx requestTag;
    private UIButton changeIcon;
    private UIButton fireGuild;

    private UISprite guildIcon;
    private UILabelEx guildName;
    private UILabelEx guildID;
    private UILabelEx memberCount;
    private UILabelEx lblDonate;

    private UIPanel logPanel;
    private UITable logTable;

    /// <summary>
    /// One day's block holds a date label plus a pool of log labels cloned from a hidden template.
    /// Rows are ordered by UITable's alphabetic sort on GameObject names.
    /// </summary>
    public class GuildDailyLog: UIGroup
    {
        private UITable logTable;

        private UILabelEx date;
        private GameObject logPrefab;
        private List <UILabelEx> logList = new List<UILabelEx>();

        public override void InitGroup(GameObject _parent)
        {
            base.InitGroup(_parent);
            logTable = _parent.GetComponent<UITable>();
            // Because the sort is alphabetic, the names set in SetGroupValue decide the row order.
            logTable.sorting = UITable.Sorting.Alphabetic;
            date = _parent.GetChildControl<UILabelEx>("Lbl_Time");
            logPrefab = _parent.GetChildControl<Transform>("Lbl_Log").gameObject;
            // The template stays hidden; only its clones are shown.
            logPrefab.SetActive(false);
            logList.Clear();

        }

        protected override void ClearGroup()
        {
            base.ClearGroup();
            // The cloned labels are destroyed at once, so the pool starts empty on the next
            // non-empty call.
            for (int i = 0; i < logList.Count; ++i)
                logList[i].gameObject.DestroyImmediate();
            logList.Clear();
        }

        public void SetGroupValue(List<GuildLogInfo> _logList)
        {
            // An empty day hides the whole block and destroys its pooled labels.
            parent.SetActive(_logList.Count != 0);
            if (_logList.Count <= 0)
            {
                ClearGroup();
                return;
            }
            // Ten zeros never sort after a ten-digit log name, so the date label stays at the top
            // of its block.
            date.transform.gameObject.name = "0000000000";
            // Uses the first log's month and day, passed twice, and keeps only the text before the
            // first '-' of the localized string.
            date.text = GameMessage.GetLang("$Win_Act_Time2", _logList[0].dateTime.Month, _logList[0].dateTime.Day, _logList[0].dateTime.Month, _logList[0].dateTime.Day).Split('-')[0];
            for (int i = 0; i < _logList.Count; ++i)
            {
                // Labels are reused across refreshes. A new clone is added only when this day has
                // more logs than the pool holds.
                if (i >= logList.Count)
                {
                    UILabelEx newLabel = NGUITools.AddChild(logTable.gameObject, logPrefab).GetComponent<UILabelEx>();
                    logList.Add(newLabel);
                }
                logList[i].gameObject.SetActive(true);
                // The text is the zero-padded hour and minute, for example 09:05, followed
                // directly by the log text.
                logList[i].text = _logList[i].dateTime.Hour.ToString("D2") + ":" + _logList[i].dateTime.Minute.ToString("D2") + _logList[i].log;
                // Subtracting from int.MaxValue makes later entries sort first. Time 200 gives
                // 2147483447, which sorts before 2147483547 from time 100.
                logList[i].transform.gameObject.name = (int.MaxValue - _logList[i].time).ToString("D10");
            }
            // Surplus labels left over from an earlier, longer day are hidden, not destroyed.
            for (int i = _logList.Count; i < logList.Count; ++i)
            {
                logList[i].gameObject.SetActive(false);
            }
            logTable.Reposition();
        }
    }
    /// <summary>
    /// Index i holds the logs from i days before today and is bound to the object LogTemp(i+1).
    /// </summary>
    private GuildDailyLog[] logListView = new GuildDailyLog[7];

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        buttonClose = uiPrefab.GetChildControl<UIButton>("Btn_Close");
        EventDelegate.Add(buttonClose.onClick, DoClose);

        upgradeGuild = uiPrefab.GetChildControl<UIButton>("Btn_GuildUpdate");
        EventDelegate.Add(upgradeGuild.onClick, UpgradeGuild);

        changeDesc = uiPrefab.GetChildControl<UIButton>("Btn_ModifyNotice");
        EventDelegate.Add(changeDesc.onClick, ChangeGuildDesc);

        manageMember = uiPrefab.GetChildControl<UIButton>("Btn_ManageMember");
        EventDelegate.Add(manageMember.onClick, GuildMembersWindow.Open);

        checkRequest = uiPrefab.GetChildControl<UIButton>("Btn_JoinAudit");
        EventDelegate.Add(checkRequest.onClick, CheckRequest);
        requestTag = uiPrefab.GetChildControl<UILabelEx>("Btn_JoinAudit/Lbl_Tag");

        changeIcon = uiPrefab.GetChildControl<UIButton>("Btn_ModifyBadge");
        EventDelegate.Add(changeIcon.onClick, ChangeGuildIcon);

        fireGuild = uiPrefab.GetChildControl<UIButton>("Btn_DismissGuild");
        EventDelegate.Add(fireGuild.onClick, FireGuild);

        guildIcon = uiPrefab.GetChildControl<UISprite>("GuildInfor/Spt_GuildIcon");
        guildName = uiPrefab.GetChildControl<UILabelEx>("GuildInfor/Lbl_GuildName");
        guildID = uiPrefab.GetChildControl<UILabelEx>("GuildInfor/Lbl_GuildID");
        memberCount = uiPrefab.GetChildControl<UILabelEx>("GuildInfor/Lbl_GuildMemNum");
        lblDonate = uiPrefab.GetChildControl<UILabelEx>("GuildInfor/Lbl_Donate");

        logPanel = uiPrefab.GetChildControl<UIPanel>("UISv_GuildLog/Panel");
        logTable = uiPrefab.GetChildControl<UITable>("UISv_GuildLog/Panel/UIGrid");

        // Blocks bind to LogTemp1 through LogTemp7 in order, so the prefab is expected to contain
        // one object per array slot.
        for (int i = 0; i < logListView.Length; ++i)
        {
            logListView[i] = new GuildDailyLog();
            logListView[i].InitGroup(uiPrefab.GetChildControl<Transform>("UISv_GuildLog/Panel/UIGrid/LogTemp" + (i + 1)).gameObject);
        }

        subUIPanels.Add(logPanel);
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        Singleton<ProtolHandler>.Instance.RegisterHandler(16, 19, OnGetGuildInfo, false);
        Singleton<ProtolHandler>.Instance.RegisterHandler(16, 20, OnAddGuildLog, false);
        Singleton<ProtolHandler>.Instance.RegisterHandler(16, 25, OnGetLogList, false);
        Singleton<ProtolHandler>.Instance.RegisterHandler(16, 22, RefreshRequestTag, false);
        Singleton<ProtolHandler>.Instance.RegisterHandler(16, 58, RefreshRequestTag, false);
        Singleton<ProtolHandler>.Instance.RegisterHandler(16, 33, RefreshRequestTag, false);
        WinMsg.RegisterMsg(WinMsgType.UpdateGuildMemberCount, RefreshGuildCount);
        EventDelegate.Add(Launch.OnClickReturn, DoClose);
        // The log view is not drawn in OnOpen. It waits for the list reply, which is handled by
        // OnGetLogList.
        Singleton<GuildMgr>.Instance.Send_ReuireLogList();
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        RefreshGuildView();
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
        Singleton<ProtolHandler>.Instance.UnregisterHandler(16, 19, OnGetGuildInfo);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(16, 20, OnAddGuildLog);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(16, 25, OnGetLogList);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(16, 22, RefreshRequestTag);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(16, 58, RefreshRequestTag);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(16, 33, RefreshRequestTag);
        WinMsg.UnregisterMsg(WinMsgType.UpdateGuildMemberCount, RefreshGuildCount);
        EventDelegate.Remove(Launch.OnClickReturn, DoClose);
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
    
    private void RefreshGuildView()
    {
        GuildMgr.SetGuildIcon(guildIcon, Singleton<GuildMgr>.Instance.guildInfo.icon);
        guildName.text = Singleton<GuildMgr>.Instance.guildInfo.name + string.Format(GameMessage.GetLang("GUILD_LEVEL"), Singleton<GuildMgr>.Instance.guildInfo.guildLevel.Level);
        guildID.text = Singleton<GuildMgr>.Instance.guildInfo.sid.ToString();
        lblDonate.text = Singleton<GuildMgr>.Instance.guildInfo.donate.ToString();
        RefreshGuildCount(Singleton<GuildMgr>.Instance.memberList.Count, Singleton<GuildMgr>.Instance.guildInfo.guildLevel.MaxMemberAmount);
        // RefreshRequestTag ignores its packet argument, so passing null draws the badge from
        // current GuildMgr data.
        RefreshRequestTag(null);
    }

    private void RefreshLogListView()
    {
        // Buckets are rebuilt on every refresh, one per block. A day with no logs still gets an
        // empty list, so its block is hidden.
        Dictionary<int, List<GuildLogInfo>> dailyLogList = new Dictionary<int, List<GuildLogInfo>>();
        for (int i = 0; i < logListView.Length; ++i)
        {
            dailyLogList[i] = new List<GuildLogInfo>();
        }
        for (int i = 0, count = Singleton<GuildMgr>.Instance.logList.Count; i < count; ++i)
        {
            var log = Singleton<GuildMgr>.Instance.logList[i];
            // Counts whole calendar days between today and the log's date. A log from yesterday at
            // 23:59 gives 1 and goes to block 1.
            int dateDis = (DateTime.Now.Date - log.dateTime.Date).Days;
            // Logs dated in the future, or seven or more days ago, are left out.
            if ( dateDis >= 0 && dateDis < 7)
            {
                dailyLogList[dateDis].Add(log);
            }
        }
        for (int i = 0; i < logListView.Length; ++i)
        {
            logListView[i].SetGroupValue(dailyLogList[i]);
        }
        // Re-lays out the outer table after every block has been resized or hidden.
        logTable.Reposition();
    }

    private void UpgradeGuild()
    {
        // Each permission field acts as a flag: any non-zero value allows the action, and zero
        // shows the low-job message.
        if (Singleton<GuildMgr>.Instance.memberInfo.jobInfo.UpgradeGuild != 0)
        {
            RefGuildLevel level = Singleton<GuildMgr>.Instance.guildInfo.guildLevel;
            // The upgrade window opens only below RefGuildLevel.MaxLevel. At the cap, the
            // level-limit message shows instead.
            if (level.Level < RefGuildLevel.MaxLevel)
            {
                BaseWindowWrapper<GuildUpgradeWindow>.Open();
            }
            else
                GameMessage.ShowMessage("GuildLevelLimit");
        }
        else
            GameMessage.ShowMessage("LowGuildJob");
    }

    private void ChangeGuildDesc()
    {
        if (Singleton<GuildMgr>.Instance.memberInfo.jobInfo.ChangeNotice != 0)
            BaseWindowWrapper<GuildChangeDescWindow>.Open();
        else
            GameMessage.ShowMessage("LowGuildJob");
    }

    private void CheckRequest()
    {
        if (Singleton<GuildMgr>.Instance.memberInfo.jobInfo.DealRequest != 0)
            BaseWindowWrapper<GuildRequestWindow>.Open();
        else
            GameMessage.ShowMessage("LowGuildJob");
    }

    private void ChangeGuildIcon()
    {
        if (Singleton<GuildMgr>.Instance.memberInfo.jobInfo.ChangeIcon != 0)
        {
            BaseWindowWrapper<SelectGuildIconWindow>.instance.OpenSelectIconWindow(Singleton<GuildMgr>.Instance.guildInfo.icon);
            // The selection window hands the chosen icon to GuildMgr, which sends it.
            BaseWindowWrapper<SelectGuildIconWindow>.instance.confirmSelect = Singleton<GuildMgr>.Instance.Send_ChangeGuildIcon;
        }
        else
            GameMessage.ShowMessage("LowGuildJob");
    }

    private void FireGuild()
    {
        if (Singleton<GuildMgr>.Instance.memberInfo.jobInfo.DissoveGuild != 0)
        {
            // Dissolving is offered only when at most one member remains. The request is sent only
            // from the confirmation's accept callback.
            if (Singleton<GuildMgr>.Instance.memberList.Count <= 1)
                BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("WaringDissoveGuild"),
                    Singleton<GuildMgr>.Instance.Send_DissoveGuild,
                    UnityEngineExtends.DoNothing);
            else
                GameMessage.ShowMessage("CannotDissoveGuild");
        }
        else
            GameMessage.ShowMessage("LowGuildJob");
    }

    private void RefreshGuildCount(params object[] _objs)
    {
        // Expects at least two values, the current and the maximum count; 12 and 30 show as 12/30.
        // It serves both direct calls and the UpdateGuildMemberCount window message.
        memberCount.text = string.Format("{0}/{1}", _objs[0], _objs[1]);
    }

    private void OnGetGuildInfo(NetworkPacket _msg)
    {
        RefreshGuildView();
    }

    private void OnAddGuildLog(NetworkPacket _msg)
    {
        RefreshLogListView();
    }

    private void RefreshRequestTag(NetworkPacket _msg)
    {
        // The badge follows GuildMgr's request list, so several different packets all route here.
        requestTag.SetActive(Singleton<GuildMgr>.Instance.requestList.Count > 0);
    }

    private void OnGetLogList(NetworkPacket _msg)
    {
        RefreshLogListView();
    }
}
