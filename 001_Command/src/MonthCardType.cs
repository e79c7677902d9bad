/// <summary>
/// NONE is 0 and means no month card.
/// </summary>
public enum MonthCardType
{
	NONE,
	GeneralCard,//月卡
	SuperCard //至尊卡
}
