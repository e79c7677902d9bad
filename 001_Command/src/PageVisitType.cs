/// <summary>
/// Two pages: LevelCompetePage is zero and PowerCompetePage one.
/// </summary>
public enum PageVisitType
{
	LevelCompetePage,
	PowerCompetePage
}
