using System.Collections.Generic;

/// <summary>
/// The sign prize: one row of rewards, taken in its own window of days after the activity.
/// </summary>
public class ActivityLimitGift : ActivityRewardPanel
{
    protected override int[] Replies
    {
        get { return new int[] { 12, 0x48 }; }
    }

    protected override void Refresh()
    {
        base.Refresh();
        LimitGetInfo info = Singleton<ActivityMgr>.Instance.limitGetInfo;
        Row row = new Row();
        row.text = TimeUtil.GetActivityTime(info.rewardGetBegin) + " ~ " + TimeUtil.GetActivityTime(info.rewardGetEnd);
        row.rewards = info.itemList;
        row.status = info.status;
        string time = TimeUtil.GetActivityTime(info.beginTime) + " ~ " + TimeUtil.GetActivityTime(info.endTime);
        Show(info.title, time, string.Empty, new List<Row> { row });
    }
}
