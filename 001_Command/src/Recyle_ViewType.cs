/// <summary>
/// View kinds: None 0, Card 1, Equip 2, Rune 3 and CardAndEqup 4.
/// </summary>
public enum Recyle_ViewType
{
	None,
	Card,
	Equip,
	Rune,
	CardAndEqup
}
