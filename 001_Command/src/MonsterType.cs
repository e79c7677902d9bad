/// <summary>
/// Monster kinds: None is 0, Hard 1, Boss 2 and Elite 3.
/// </summary>
public enum MonsterType
{
    None,
	Hard,
	Boss,
    Elite
}
