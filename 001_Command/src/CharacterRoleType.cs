/// <summary>
/// The role names the damage statistics test a fighter's roleType against.
/// </summary>
public static class CharacterRoleType
{
	public const RoleType Main = RoleType.Normal;
}
