/// <summary>
/// Light setups: OFF is explicitly zero and the default, and the others run 1 to 3.
/// </summary>
public enum EchoLightType
{
	OFF = 0,
	MAIN_DIRECTIONAL,
	MAIN_POINT,
	FOUR_POINT
}
