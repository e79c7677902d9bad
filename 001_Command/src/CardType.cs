/// <summary>
/// Card kinds Gold (1) and Experience (2), with None as the zero default.
/// </summary>
public enum CardType
{
	None,
	Gold,
	Experience
}
