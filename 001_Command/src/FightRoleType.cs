/// <summary>
/// The role names the dungeons test a fighter's roleType against.
/// </summary>
public static class FightRoleType
{
	public const RoleType Player = RoleType.Player;
}
