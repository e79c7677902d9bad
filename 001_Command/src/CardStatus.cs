/// <summary>
/// A card is Normal (0, the default) or Garrison (1).
/// </summary>
public enum CardStatus
{
	Normal,
	Garrison
}
