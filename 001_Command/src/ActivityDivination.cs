/// <summary>
/// The time-limited draw: its title and time.
/// </summary>
public class ActivityDivination : ActivityRewardPanel
{
    protected override int[] Replies
    {
        get { return new int[] { 12, 0x49 }; }
    }

    protected override void Refresh()
    {
        base.Refresh();
        core.TDrawActivityInfo.data info = Singleton<ActivityMgr>.Instance.timeDivineInfo;
        Show(info.title, Time(info.beginTime, info.endTime), string.Empty, null);
    }
}
