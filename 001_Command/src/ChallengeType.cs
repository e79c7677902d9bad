/// <summary>
/// Challenge modes with no None member, so EndlessLevel at zero is the default.
/// </summary>
public enum ChallengeType
{
	EndlessLevel,
	Trial,
	WorldBoss
}
