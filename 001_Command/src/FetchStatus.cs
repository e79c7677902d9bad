/// <summary>
/// Fetch states: None is explicitly zero, then Cannot 1 through NeverFetched 4.
/// </summary>
public enum FetchStatus
{
    None = 0,
	Cannot,
	Can,
	Fetched,
	NeverFetched
}
