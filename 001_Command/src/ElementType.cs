/// <summary>
/// Base elements are valued 1 to 4, and each Super form is its base plus four, so Fire is 4 and
/// SuperFire 8.
/// </summary>
public enum ElementType
{
	None,
	Wind = 1,
	Earth,
	Water,
	Fire,
	SuperWind,
	SuperEarth,
	SuperWater,
	SuperFire
}
