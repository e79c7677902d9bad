/// <summary>
/// Gear slots. The values are the 1-based equipment cell indexes (cellIndex 1 to 6).
/// </summary>
public class RefEquip
{
    public enum Position
    {
        RoleWeapon = 1,
        RoleBody,
        RoleBangle,
        RoleOrnament,
        RoleShoes,
        RoleTrinket
    }
}
