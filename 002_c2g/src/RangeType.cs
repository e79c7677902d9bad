/// <summary>
/// Shapes of an area of effect, with None at 0.
/// </summary>
public enum RangeType
{
    None,
    Single,
    Circle,
    Sector,
    Line,
    Eject
}
