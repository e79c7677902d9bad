/// <summary>
/// Reasons for a VIP experience change, with Unknown at 0.
/// </summary>
public enum VipExpChgType
{
    Unknown,
    NormalCharge,
    UseProps,
    GMSet,
    Cheat
}
