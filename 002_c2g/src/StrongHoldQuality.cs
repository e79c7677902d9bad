/// <summary>
/// Quality tiers from Quality_Green at 0 up to Quality_Orange at 3.
/// </summary>
public enum StrongHoldQuality
{
    Quality_Green,
    Quality_Blue,
    Quality_Purple,
    Quality_Orange
}
