/// <summary>
/// Layout of the debug panels drawn with GUI (DebugThirdPlatform): where the first button
/// stands and how large each button is.
/// </summary>
public static class MJDebug
{
    public const int UI_POSX = 10;
    public const int UI_POSY = 10;
    public const int UI_WIDTH = 240;
    public const int UI_HEIGHT = 60;
}
