/// <summary>
/// The level competition: its title; the power competition's panel shows its own the same way.
/// </summary>
public class ActivityLevelRank : ActivityRewardPanel
{
    protected virtual string TitleKey
    {
        get { return "$Win_Act_LevelRank_Title"; }
    }

    protected override void Refresh()
    {
        base.Refresh();
        Show(TitleKey, string.Empty, string.Empty, null);
    }
}
