/// <summary>
/// Where a settlement applies: self, target, or their positions.
/// </summary>
public enum SettlePos
{
    None,
    SelfPos,
    Self,
    TargetPos,
    Target
}
