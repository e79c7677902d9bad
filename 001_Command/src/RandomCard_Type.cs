/// <summary>
/// Random card pools from None at 0 to KrActivity at 10, with Earth to Wind at 6 to 9.
/// </summary>
public enum RandomCard_Type
{
    None,
	Normal,
	Rare,
	Special,
	Magic,
	Activity,
	Earth,
	Water,
	Fire,
	Wind,
	KrActivity
}
