/// <summary>
/// The level reward: its title.
/// </summary>
public class ActivityLevelReward : ActivityRewardPanel
{
    protected override void Refresh()
    {
        base.Refresh();
        Show("ActName_eAT_LevelReward", string.Empty, string.Empty, null);
    }
}
