using System.Collections.Generic;

/// <summary>
/// The daily consume activity: a row per spending level, with its rewards, reached once the day's
/// spending meets it and taken once the server marks it achieved.
/// </summary>
public class ActivityConsumeGift : ActivityRewardPanel
{
    protected override int[] Replies
    {
        get { return new int[] { 12, 0x43, 12, 0x44 }; }
    }

    protected override void Refresh()
    {
        base.Refresh();
        ConsumeRewardInfo info = Singleton<ActivityMgr>.Instance.consumeRwdInfo;
        List<Row> rows = new List<Row>();
        foreach (core.ConsumeActivityInfo.data reward in Singleton<ActivityMgr>.Instance.consumeRewards)
        {
            Row row = new Row();
            row.text = string.Format("{0}/{1}", info.consumeValues, reward.consumeLimit);
            row.rewards = Rewards(reward.rewards);
            row.status = Reached(info.consumeValues, reward.consumeLimit, reward.achieved != 0);
            rows.Add(row);
        }
        string time = string.Format("{0}/{1} ~ {2}/{3}", info.beginMonth, info.beginDay, info.endMonth, info.endDay);
        Show(info.title, time, Lang(info.explain), rows);
    }
}
