/// <summary>
/// Detail views with explicit values 0 to 4; None is zero and the default.
/// </summary>
public enum CardDetailType
{
    None = 0,
	Hero = 1,
	Detail = 2,
	Skill = 3,
    Awaken = 4
}
