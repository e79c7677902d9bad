/// <summary>
/// PlayerPrefs keys of the sound and notice settings. NOTI_SWITCH_KEY is a format: {0} is the
/// notification's id.
/// </summary>
public static class ConstValue
{
    public const string MUSIC_SWITCH_KEY = "MusicSwitch";
    public const string MUSIC_VALUE_KEY = "MusicValue";
    public const string SOUND_SWITCH_KEY = "SoundSwitch";
    public const string SOUND_VALUE_KEY = "SoundValue";
    public const string NOTI_SWITCH_KEY = "NotiSwitch_{0}";
}
