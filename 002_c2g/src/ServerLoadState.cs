/// <summary>
/// Server load levels; None at 0, then Green, Yellow and Red.
/// </summary>
public enum ServerLoadState
{
    None,
    Green,
    Yellow,
    Red
}
