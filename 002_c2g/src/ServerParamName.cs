/// <summary>
/// Server parameter names; None at 0, then three multipliers.
/// </summary>
public enum ServerParamName
{
    None,
    MultiplyTeamExp,
    MultiplyCardExp,
    MultiplyPrize
}
