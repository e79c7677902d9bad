/// <summary>
/// Dialogue kinds run from None at zero through Reserve at four.
/// </summary>
public enum DialogueType
{
	None,
	Leader,
	Self,
	Other,
	Reserve
}
