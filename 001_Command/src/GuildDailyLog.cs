/*
 * Shows one day of guild log entries under a date header in a custom-sorted UITable. Labels are
 * cloned from a hidden template, kept in logList and reused across calls, and any extra ones are
 * hidden. An empty list hides the whole group and destroys the cloned labels.
 */
using System.Collections.Generic;
using UnityEngine;

public class GuildDailyLog : UIGroup
{
    UITable logTable;
    UILabelEx date;
    GameObject logPrefab;
    List<UILabelEx> logList = new List<UILabelEx>();

    public override void InitGroup(GameObject _parent)
    {
        base.InitGroup(_parent);
        logTable = _parent.GetComponent<UITable>();
        logTable.sorting = UITable.Sorting.Custom;
        date = _parent.GetChildControl<UILabelEx>("Lbl_Time");
        logPrefab = _parent.GetChildControl<Transform>("Lbl_Log").gameObject;
        logPrefab.SetActive(false);
        logList.Clear();
    }

    protected override void ClearGroup()
    {
        base.ClearGroup();
        for (int i = 0; i < logList.Count; i++)
        {
            logList[i].gameObject.DestroyImmediate();
        }
        logList.Clear();
    }

    public void SetGroupValue(List<GuildLogInfo> _logList)
    {
        parent.SetActive(_logList.Count != 0);
        if (_logList.Count <= 0)
        {
            ClearGroup();
            return;
        }

        // Entry names are int.MaxValue minus the entry time, padded to ten digits, so later times
        // give smaller names; for time 100 the name is 2147483547. The header's name of ten zeros
        // compares lowest of all.
        date.gameObject.name = "0000000000";
        date.text = GameMessage.GetLang("$Win_Act_Time2",
            _logList[0].dateTime.Month, _logList[0].dateTime.Day, _logList[0].dateTime.Month, _logList[0].dateTime.Day).Split('-')[0];

        for (int i = 0; i < _logList.Count; i++)
        {
            if (i >= logList.Count)
            {
                UILabelEx lbl = NGUITools.AddChild(logTable.gameObject, logPrefab).GetComponent<UILabelEx>();
                logList.Add(lbl);
            }
            logList[i].gameObject.SetActive(true);
            // Each line is the entry's hour and minute as two digits each, followed directly by
            // the log text.
            logList[i].text = _logList[i].dateTime.Hour.ToString("D2") + ":" + _logList[i].dateTime.Minute.ToString("D2") + _logList[i].log;
            logList[i].gameObject.name = (int.MaxValue - _logList[i].time).ToString("D10");
        }
        for (int i = _logList.Count; i < logList.Count; i++)
        {
            logList[i].gameObject.SetActive(false);
        }
        logTable.Reposition();
    }
}
