/// <summary>
/// Card ownership scopes where Self is zero and so the default.
/// </summary>
public enum OwnCardType
{
	Self,
	Mercenary,
	AllMercenary,
	AllCards
}
