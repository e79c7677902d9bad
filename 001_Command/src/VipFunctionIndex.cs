/// <summary>
/// The VIP perks that ActivitySearch gates; CheckConsumeVipLimit takes each value as the VIP level
/// the perk needs. Neither part gives the level of the tenfold treasure hunt, so it asks for the
/// first VIP level: the gate stays in force for players without VIP.
/// </summary>
public enum VipFunctionIndex
{
    more_treasurehunt = 1,
}
