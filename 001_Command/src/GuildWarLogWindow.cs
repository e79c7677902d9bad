/*
 * Window that lists guild war log entries grouped by day. Opening it registers the handler for
 * reply 10/53 and sends the log request. The reply rebuilds the list from
 * GuildWarMgr.guildWarLogList, and closing the window unregisters the handler. Each day group is
 * one pooled GuildDailyLog row cloned from a hidden template.
 */
using System.Collections.Generic;
using UnityEngine;

public class GuildWarLogWindow : BaseWindowWrapper<GuildWarLogWindow>
{
    private UIButton buttonClose;

    private UIPanel logPanel;
    private UITable logTable;
    private GameObject logPrefab;
    private List<GuildDailyLog> logListView = new List<GuildDailyLog>();

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();

        buttonClose = uiPrefab.GetChildControl<UIButton>("Btn_Out");
        EventDelegate.Add(buttonClose.onClick, OnReturn);

        logPanel = uiPrefab.GetChildControl<UIPanel>("UISv_GuildLog/Panel");
        logTable = uiPrefab.GetChildControl<UITable>("UISv_GuildLog/Panel/UIGrid");
        logListView.Clear();
        logPrefab = uiPrefab.GetChildControl<Transform>("UISv_GuildLog/LogTemp").gameObject;
        // The template stays hidden; clones made from it are switched on when they are filled.
        logPrefab.SetActive(false);

        subUIPanels.Add(logPanel);
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        // The handler is registered before the request is sent, so the reply has a receiver when
        // it arrives.
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(10, 53, S0a35_GuildWarLogs);
        Singleton<GuildWarMgr>.Instance.Send_GuildWarLog();
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(10, 53, S0a35_GuildWarLogs);
    }

    private void RefreshLogListView()
    {
        Dictionary<int, List<GuildLogInfo>> logsOutLook = new Dictionary<int, List<GuildLogInfo>>();
        for (int i = 0, max = Singleton<GuildWarMgr>.Instance.guildWarLogList.Count; i < max; ++i)
        {
            GuildLogInfo logInfo = Singleton<GuildWarMgr>.Instance.guildWarLogList[i];
            // The key counts days back by day of year. For example, today as day 40 and a log on
            // day 38 give key 2, and every log from that day shares one list.
            int key = System.DateTime.Now.DayOfYear - logInfo.dateTime.DayOfYear;
            List<GuildLogInfo> logs = null;
            if (!logsOutLook.TryGetValue(key, out logs))
            {
                logs = new List<GuildLogInfo>();
                logsOutLook.Add(key, logs);
            }
            logs.Add(logInfo);
        }

        // Groups appear in the dictionary's enumeration order, with each group's logs in the order
        // they appeared in the manager's list.
        var logs2 = new List<List<GuildLogInfo>>(logsOutLook.Values);
        for (int i = 0; i < logs2.Count; i++)
        {
            // Rows are pooled and only ever added. Surplus rows from an earlier, longer refresh
            // are hidden after this loop.
            if (logListView.Count <= i)
            {
                GuildDailyLog log = new GuildDailyLog();
                log.InitGroup(NGUITools.AddChild(logTable.gameObject, logPrefab));
                logListView.Add(log);
            }
            logListView[i].parent.gameObject.SetActive(true);
            logListView[i].SetGroupValue(logs2[i]);
            // An index padded to eight digits keeps the row names in list order.
            logListView[i].parent.name = i.ToString("D8");
        }
        for (int i = logs2.Count; i < logListView.Count; i++)
        {
            logListView[i].parent.gameObject.SetActive(false);
        }
        logTable.Reposition();
    }

    private void S0a35_GuildWarLogs(RenreVio.NetworkPacket _msg)
    {
        RefreshLogListView();
    }
}
