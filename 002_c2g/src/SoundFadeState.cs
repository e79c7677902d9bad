/// <summary>
/// Sound fade states: NONE, FADE_IN or FADE_OUT.
/// </summary>
public enum SoundFadeState
{
    NONE,
    FADE_IN,
    FADE_OUT
}
