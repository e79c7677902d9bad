/// <summary>
/// Icon kinds: None is 0, Default 1, Hero 2 and Awaken 3.
/// </summary>
public enum PlayerIconType
{
    None,
    Default,
    Hero,
    Awaken
}
