/// <summary>
/// Energy sizes Small 0, Medium 1 and Large 2; Small is the default.
/// </summary>
public enum EnergyType
{
	Small,
	Medium,
	Large
}
