/// <summary>
/// The consume lottery: its title and time.
/// </summary>
public class ActivityConsumeDraw : ActivityInvestment
{
    protected override ActivityTimeInfo Info
    {
        get { return Singleton<ActivityMgr>.Instance.consumeDrawInfo; }
    }
}
