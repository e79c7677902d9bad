/// <summary>
/// Zones: None is 0, then CN, KR, JP and US are valued 1 to 4.
/// </summary>
public enum MutilLanZone
{
    None,
	CN,
	KR,
    JP,
    US
}
