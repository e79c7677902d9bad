/// <summary>
/// Three guild ranks are valued 0 to 2, and Count equals 3, their number.
/// </summary>
public enum GuildJob
{
	President,
	Elder,
	Member,
	Count
}
