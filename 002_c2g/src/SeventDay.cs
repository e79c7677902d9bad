/// <summary>
/// Day slots: First_Day at 1 through Seventh_Day at 7, with None at 0.
/// </summary>
public enum SeventDay
{
    None,
    First_Day,
    Senond_Day,
    Third_Day,
    Fourth_Day,
    Fifth_Day,
    Sixth_Day,
    Seventh_Day
}
