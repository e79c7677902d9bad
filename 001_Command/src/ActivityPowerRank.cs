/// <summary>
/// The fight power competition: its title.
/// </summary>
public class ActivityPowerRank : ActivityLevelRank
{
    protected override string TitleKey
    {
        get { return "$Win_Act_PowerRank_Title"; }
    }
}
