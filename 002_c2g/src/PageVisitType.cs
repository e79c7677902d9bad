/// <summary>
/// Two page kinds: LevelCompetePage at 0 and PowerCompetePage at 1.
/// </summary>
public enum PageVisitType
{
    LevelCompetePage,
    PowerCompetePage
}
