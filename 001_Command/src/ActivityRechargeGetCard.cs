/// <summary>
/// The accumulated recharge card activity: its title and time.
/// </summary>
public class ActivityRechargeGetCard : ActivityInvestment
{
    protected override ActivityTimeInfo Info
    {
        get { return Singleton<ActivityMgr>.Instance.arGetCardInfo; }
    }
}
