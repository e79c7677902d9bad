/*
 * Turns ActivityMgr's stored seven-day info and task list into reward rows each time the panel
 * opens or the (12, 0x42) reply arrives, and shows only the title and begin time.
 */
using System.Collections.Generic;

/// <summary>
/// The new server's seven days: a row per day's task, its progress and rewards, by opening day.
/// </summary>
public class ActivityNewServer : ActivityRewardPanel
{
    protected override int[] Replies
    {
        get { return new int[] { 12, 0x42 }; }
    }

    protected override void Refresh()
    {
        base.Refresh();
        core.NS7ActivityInfo.data info = Singleton<ActivityMgr>.Instance.serverSevenDayInfo;
        List<Row> rows = new List<Row>();
        foreach (NewServerTaskInfo task in Singleton<ActivityMgr>.Instance.serverSevenDayAwards)
        {
            // No claim is set, so the row never shows a get button, whatever its status.
            Row row = new Row();
            // A task without an achieve entry still shows its day and counts, e.g. "3  2/5".
            string name = task.achieve != null ? task.achieve.GetDescription() : string.Empty;
            row.text = string.Format("{0} {1} {2}/{3}", task.openDay, name, task.curCount, task.achieveCount);
            row.rewards = task.rwdItemList;
            row.status = task.status;
            rows.Add(row);
        }
        // Passing the begin alone shows a single time, or no time while beginTime is still zero.
        Show(info.title, Time(info.beginTime), string.Empty, rows);
    }
}
