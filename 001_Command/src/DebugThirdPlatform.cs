/*
 * Draws a debug panel for testing the third-party platform SDK: login, account switch, logout and
 * a test payment, each forwarded to ThirdPlatformMgr. Start subscribes a handler to the manager's
 * login callback. The token that handler receives is kept in a static field and shown at the
 * bottom of the panel once it is non-empty. Position and size come from the shared MJDebug UI
 * constants, not from the screen size.
 */
using UnityEngine;

public class DebugThirdPlatform : MonoBehaviour
{
    public static bool isOpen = false;

    void Start()
    {
        // Because the subscription happens in Start, a login that completes before this component
        // starts is not recorded.
        Singleton<ThirdPlatformMgr>.Instance.userLoginCallBack += new ThirdPlatformMgr.UserLoginCallBack(LoginCallBackTest);
    }

    /// <summary>
    /// Static, so the last token outlives this component and is shared by every instance; it stays
    /// empty until the first login callback.
    /// </summary>
    private static string tokenKey = string.Empty;

    void LoginCallBackTest(string _strTokenKey)
    {
        tokenKey = _strTokenKey;
    }

    public void OnGUI()
    {
        if (isOpen)
            ShowOpen();
    }

    void ShowOpen()
    {
        // Only the vertical position advances; every row uses MJDebug.UI_POSX and the same
        // constant width and height.
        int posY = MJDebug.UI_POSY;

        if (GUI.Button(new Rect(MJDebug.UI_POSX, MJDebug.UI_POSY, MJDebug.UI_WIDTH, MJDebug.UI_HEIGHT), "Close"))
        {
            isOpen = false;
        }
        posY += MJDebug.UI_HEIGHT;

        if (GUI.Button(new Rect(MJDebug.UI_POSX, posY, MJDebug.UI_WIDTH, MJDebug.UI_HEIGHT), "Login"))
        {
            Singleton<ThirdPlatformMgr>.Instance.processSDKLogin();
        }
        posY += MJDebug.UI_HEIGHT;

        if (GUI.Button(new Rect(MJDebug.UI_POSX, posY, MJDebug.UI_WIDTH, MJDebug.UI_HEIGHT), "SwitchAccount"))
        {
            // SwitchAccount and logout both call processSDKReLogin and differ only in the
            // argument, 1 or 0.
            Singleton<ThirdPlatformMgr>.Instance.processSDKReLogin(1);
        }        
        posY += MJDebug.UI_HEIGHT;

        if (GUI.Button(new Rect(MJDebug.UI_POSX, posY, MJDebug.UI_WIDTH, MJDebug.UI_HEIGHT), "logout"))
        {
            Singleton<ThirdPlatformMgr>.Instance.processSDKReLogin(0);
        }
        posY += MJDebug.UI_HEIGHT;

        if (GUI.Button(new Rect(MJDebug.UI_POSX, posY, MJDebug.UI_WIDTH, MJDebug.UI_HEIGHT), "TestPay"))
        {
            // All the payment details are packed into one underscore-separated string argument.
            Singleton<ThirdPlatformMgr>.Instance.processPlatformPay("1_2_3_test role_4_5_test server_123456789_test product_10_11");
        }
        posY += MJDebug.UI_HEIGHT;


        if (GUI.Button(new Rect(MJDebug.UI_POSX, posY, MJDebug.UI_WIDTH, MJDebug.UI_HEIGHT), "non"))
        {

        }
        posY += MJDebug.UI_HEIGHT;


        if (GUI.Button(new Rect(MJDebug.UI_POSX, posY, MJDebug.UI_WIDTH, MJDebug.UI_HEIGHT), "non"))
        {
        }
        posY += MJDebug.UI_HEIGHT;


        if (GUI.Button(new Rect(MJDebug.UI_POSX, posY, MJDebug.UI_WIDTH, MJDebug.UI_HEIGHT), "non"))
        {
        }
        posY += MJDebug.UI_HEIGHT;


        if (GUI.Button(new Rect(MJDebug.UI_POSX, posY, MJDebug.UI_WIDTH, MJDebug.UI_HEIGHT), "non"))
        {
        }
        posY += MJDebug.UI_HEIGHT;


        if (GUI.Button(new Rect(MJDebug.UI_POSX, posY, MJDebug.UI_WIDTH, MJDebug.UI_HEIGHT), "non"))
        {
        }
        posY += MJDebug.UI_HEIGHT;

        // The length check hides the label until a callback has stored a token.
        if (tokenKey.Length > 0)
        {
            GUI.Label(new Rect(MJDebug.UI_POSX, posY, MJDebug.UI_WIDTH, MJDebug.UI_HEIGHT), tokenKey);
        }
    }
}
