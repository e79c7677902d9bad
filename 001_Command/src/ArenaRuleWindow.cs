/// <summary>
/// Its own behaviour is closing on the return signal, subscribed in OnPreOpen and removed in
/// OnPreClose. ViewRule and ViewReward are static entry points: each passes false or true to
/// RewardOrRule on the shared instance and then opens the window, so the mode is chosen before it
/// shows.
/// </summary>
public class ArenaRuleWindow : BaseWindowWrapper<ArenaRuleWindow>
{
    protected override void OnInitUIControlLogic()
    {
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        EventDelegate.Add(Launch.OnClickReturn, DoClose);
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
        EventDelegate.Remove(Launch.OnClickReturn, DoClose);
    }

    protected override void OnOpen()
    {
        base.OnOpen();
    }

    void RewardOrRule(bool _openReward)
    {
    }

    public static void ViewRule()
    {
        BaseWindowWrapper<ArenaRuleWindow>.instance.RewardOrRule(false);
        BaseWindowWrapper<ArenaRuleWindow>.Open();
    }

    public static void ViewReward()
    {
        BaseWindowWrapper<ArenaRuleWindow>.instance.RewardOrRule(true);
        BaseWindowWrapper<ArenaRuleWindow>.Open();
    }
}
