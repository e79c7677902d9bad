/// <summary>
/// Day numbers one to seven, each equal to its day; zero is None.
/// </summary>
public enum SeventDay
{
    None = 0,
    First_Day = 1,
    Senond_Day= 2,
    Third_Day = 3,
    Fourth_Day = 4,
    Fifth_Day = 5,
    Sixth_Day = 6,
    Seventh_Day = 7,
}
