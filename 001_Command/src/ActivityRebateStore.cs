/// <summary>
/// The rebate store: its time, and the discount (a price's percent) with the days it holds.
/// </summary>
public class ActivityRebateStore : ActivityRewardPanel
{
    protected override int[] Replies
    {
        get { return new int[] { 12, 0x2c }; }
    }

    protected override void Refresh()
    {
        base.Refresh();
        core.RSActivityInfo.data info = Singleton<ActivityMgr>.Instance.rebateStoreInfo;
        string discount = string.Format("{0}%  {1}", info.discount, Time(info.beginRebate, info.endRebate));
        Show(info.title, Time(info.beginTime, info.endTime), discount, null);
    }
}
