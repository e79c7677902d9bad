/*
 * Builds one row per entry of ActivityMgr.onceRechargeAwards, which the 12/0x41 reply handler
 * rebuilds, and shows the rows with the activity's title and start time.
 */
using System.Collections.Generic;

/// <summary>
/// The once-recharge activity: a row per recharge amount with its rewards and state.
/// </summary>
public class ActivityDailyRecharge : ActivityRewardPanel
{
    protected override int[] Replies
    {
        get { return new int[] { 12, 0x41 }; }
    }

    protected override void Refresh()
    {
        base.Refresh();
        core.ORActivityInfo.data info = Singleton<ActivityMgr>.Instance.onceRechargeInfo;
        List<Row> rows = new List<Row>();
        foreach (OnceRechargeRwdInfo award in Singleton<ActivityMgr>.Instance.onceRechargeAwards)
        {
            Row row = new Row();
            row.text = award.stage.ToString();
            row.rewards = award.rwdItemList;
            row.status = award.status;
            rows.Add(row);
        }
        // Only the begin time is passed to Time here, while most other panels pass both begin and
        // end times.
        Show(info.title, Time(info.beginTime), string.Empty, rows);
    }
}
