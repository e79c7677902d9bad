/// <summary>
/// The level sprint: its title and start.
/// </summary>
public class ActivityQuickLevel : ActivityRewardPanel
{
    protected override int[] Replies
    {
        get { return new int[] { 12, 0x40 }; }
    }

    protected override void Refresh()
    {
        base.Refresh();
        core.QLUActivityInfo.data info = Singleton<ActivityMgr>.Instance.sprintLvInfo;
        Show(info.title, Time(info.beginTime), string.Empty, null);
    }
}
