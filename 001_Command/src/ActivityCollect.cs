/// <summary>
/// The festival collection: its name and time.
/// </summary>
public class ActivityCollect : ActivityRewardPanel
{
    protected override void Refresh()
    {
        base.Refresh();
        core.FestivalCollectPannelInfo.data info = Singleton<ActivityMgr>.Instance.fcPannelInfo;
        Show(info.activityName, Time(info.beginTime, info.endTime), string.Empty, null);
    }
}
