/// <summary>
/// Window layers; Top is 0 and therefore the default.
/// </summary>
public enum WindowGroupType
{
    Top,
    Center,
    Bottom,
    Modal
}
