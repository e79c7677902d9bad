/// <summary>
/// Two states where NotOpen is zero, so an unset value reads NotOpen.
/// </summary>
public enum GuildDungeonState
{
	NotOpen,
	Open
}
