/// <summary>
/// The investment plan: its title and time. The recharge and lottery panels whose activities
/// the manager knows by title and time alone show them the same way.
/// </summary>
public class ActivityInvestment : ActivityRewardPanel
{
    protected virtual ActivityTimeInfo Info
    {
        get { return Singleton<ActivityMgr>.Instance.investmentInfo; }
    }

    protected override void Refresh()
    {
        base.Refresh();
        ActivityTimeInfo info = Info;
        Show(info.title, Time(info.beginTime, info.endTime), string.Empty, null);
    }
}
