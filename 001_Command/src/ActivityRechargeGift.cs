/// <summary>
/// The accumulated recharge activity: its title and time.
/// </summary>
public class ActivityRechargeGift : ActivityInvestment
{
    protected override ActivityTimeInfo Info
    {
        get { return Singleton<ActivityMgr>.Instance.accumRechargeInfo; }
    }
}
