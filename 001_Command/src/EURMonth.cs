/// <summary>
/// Months start at Jan = 1, so each value matches calendar numbering, with Dec at 12.
/// </summary>
public enum EURMonth
{
	Jan = 1,
	Feb,
	Mar,
	Apr,
	May,
	Jun,
	Jul,
	Aug,
	Sept,
	Oct,
	Nov,
	Dec
}
