/// <summary>
/// Equipment slots Weapon to Special are valued 1 to 5, and None is zero.
/// </summary>
public enum EquipType
{
	None,
	Weapon,
	Armor,
	Helmet,
	Trousers,
	Special
}
