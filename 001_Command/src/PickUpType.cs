/// <summary>
/// Pick-up kinds: None is 0, ByDay 1 and ByCount 2.
/// </summary>
public enum PickUpType
{
    None,
	ByDay,
	ByCount
}
