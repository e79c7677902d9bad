/// <summary>
/// Mine kinds Gold 0 to EvolveStone 2, with MineType_Empty last at 3.
/// </summary>
public enum MineType
{
	MineType_Gold,
	MineType_Dust,
	MineType_EvolveStone,
	MineType_Empty
}
