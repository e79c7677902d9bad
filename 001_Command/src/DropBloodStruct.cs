/// <summary>
/// Plain struct bundling one blood drop's settings; every field defaults to zero.
/// </summary>
public struct DropBloodStruct
{
	public float GiveBloodHpPer;

	public BloodType BloodType;

	public int BloodHealNum;

	public int BloodNum;
}
