/// <summary>
/// The recharge lottery: its title and time.
/// </summary>
public class ActivityRechargeDraw : ActivityInvestment
{
    protected override ActivityTimeInfo Info
    {
        get { return Singleton<ActivityMgr>.Instance.rechargeDrawInfo; }
    }
}
