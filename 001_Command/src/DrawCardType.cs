/// <summary>
/// Card draw kinds; Others has value 3, after the gold and crystal kinds.
/// </summary>
public enum DrawCardType
{
	None,
	DrawWithGold,
	DrawWithCrystal,
	Others
}
