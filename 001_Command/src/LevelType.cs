/// <summary>
/// Level kinds: None is 0, NORMAL 1 and BOSS 2.
/// </summary>
public enum LevelType
{
    None,
	NORMAL,
	BOSS
}
