/// <summary>
/// Player icon kinds; None at 0 comes before Default at 1.
/// </summary>
public enum PlayerIconType
{
    None,
    Default,
    Hero,
    Awaken
}
