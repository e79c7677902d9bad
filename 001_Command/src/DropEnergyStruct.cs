/// <summary>
/// Bundles one energy drop's settings; EnergyType defaults to zero, which is Small.
/// </summary>
public struct DropEnergyStruct
{
	public float GiveEnergyHpPer;

	public EnergyType EnergyType;

	public int EnergyRecoveryNum;

	public int EnergyNum;
}
