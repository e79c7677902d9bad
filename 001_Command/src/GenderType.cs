/// <summary>
/// Genders where Neutral is zero, so an unset value reads Neutral.
/// </summary>
public enum GenderType
{
	Neutral,
	Male,
	Female
}
