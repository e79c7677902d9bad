/// <summary>
/// The festival login prizes, shown as the seven-day login's.
/// </summary>
public class ActivityFestival : ActivitySevenLogin
{
    protected override core.LoginPrizeInfo.data Prizes
    {
        get { return Singleton<ActivityMgr>.Instance.loginPrizes; }
    }
}
