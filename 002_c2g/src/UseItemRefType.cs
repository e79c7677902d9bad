/// <summary>
/// None is last here, at 3, so the default value is Specific.
/// </summary>
public enum UseItemRefType
{
    Specific,
    PerN,
    Any,
    None
}
