using UnityEngine;

/// <summary>
/// Layout of the debug panels' buttons: one column near the right edge of the screen, rows
/// scaled with the screen height against a 640 baseline (as the other debug panels lay out).
/// </summary>
public static class MJDebug
{
    public static int UI_POSX { get { return Screen.width - 150; } }
    public static int UI_POSY { get { return 10; } }
    public static int UI_WIDTH { get { return 100; } }
    public static int UI_HEIGHT { get { return 40 * Screen.height / 640; } }
}
