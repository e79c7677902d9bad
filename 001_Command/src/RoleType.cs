/// <summary>
/// Normal is 0 and is the default role.
/// </summary>
public enum RoleType
{
	Normal,
	Other,
	Summon,
	Mirror
}
