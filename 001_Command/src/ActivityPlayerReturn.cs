/// <summary>
/// The returning player's activity: its name.
/// </summary>
public class ActivityPlayerReturn : ActivityRewardPanel
{
    protected override void Refresh()
    {
        base.Refresh();
        Show(Singleton<ActivityMgr>.Instance.playerReturnName, string.Empty, string.Empty, null);
    }
}
