/// <summary>
/// AI kinds: None is 0, Patrol 1 and Argo 2.
/// </summary>
public enum MonsterAIType
{
	None,
	Patrol,
	Argo
}
