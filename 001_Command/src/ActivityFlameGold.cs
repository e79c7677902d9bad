/// <summary>
/// The flame gold ranking: its title and time.
/// </summary>
public class ActivityFlameGold : ActivityRewardPanel
{
    protected override int[] Replies
    {
        get { return new int[] { 12, 0x4b }; }
    }

    protected override void Refresh()
    {
        base.Refresh();
        core.FGActivityInfo.data info = Singleton<ActivityMgr>.Instance.flameGoldInfo;
        Show(info.title, Time(info.beginTime, info.endTime), string.Empty, null);
    }
}
