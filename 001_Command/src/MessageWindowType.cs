/// <summary>
/// Window kinds start at Log = 1, and NpcPrompt is 6.
/// </summary>
public enum MessageWindowType
{
	Log = 1,
	Warning,
	SystemPrompt,
	FlyUp,
	Wallpaper,
	NpcPrompt
}
