/*
 * Logs in through a third-party platform SDK. StartLogin or ReLogin subscribes
 * OnThirdPlatformCheck to the SDK login callback, then asks the SDK for a normal login or a
 * re-login depending on a persisted flag. When the SDK returns a token, the login packet is sent
 * either directly or after a coroutine fetches the client IP and country from a URL. Server result
 * 80 either stores the user ID and session code and calls the stored callback, or shows an error
 * whose confirmation restarts the SDK login. An SDK logout during play sends a logout packet, and
 * reply 82 resets state and loads the login stage.
 */
using System;
using UnityEngine;
using RenreVio;
using core.ProtoEnum;
using c2a.R_Login;
using c2a.R_Kickout;
using System.Collections;

// 平台账号
public class Account_ThirdPlatform: Singleton<Account_ThirdPlatform>, IAccount
{
    private Action<string, int, string> tokenCallback = null;
    /// <summary>
    /// LocalSave key for a bool that makes DoGetToken use processSDKReLogin instead of
    /// processSDKLogin. ReLogin, Logout and an in-game SDK logout set it, and it is cleared once a
    /// token arrives.
    /// </summary>
    public const string LocalKey_NeedReLogin = "ThirdPlatform_NeedReLogin"; // 重登

    // login needs
    public int UserID { get; set; }
    public string Token { get; set; }
    public string SessionCode { get; set; }
    /// <summary>
    /// Passed to processSDKReLogin, and reset to 0 on an in-game SDK logout and on returning to the
    /// login window.
    /// </summary>
    public int reLoginStyle = 0;

    public void Init()
    {
        Singleton<ThirdPlatformMgr>.Instance.userLogoutCallBack += OnThirdPlatformLogout;
        Singleton<ProtolHandler>.Instance.RegisterHandler(241, 80, OnReceiverLoginResult, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(241, 81, OnServerKickOut, true);
    }

    public void Clear()
    {
        Singleton<ThirdPlatformMgr>.Instance.userLogoutCallBack -= OnThirdPlatformLogout;
        Singleton<ProtolHandler>.Instance.UnregisterHandler(241, 80, OnReceiverLoginResult);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(241, 81, OnServerKickOut);
    }

    // 平台接口回调
    private void OnThirdPlatformCheck(string _strTokenKey)
    {
        DebugLog.AddLog(string.Format("Account_ThirdPlatform.OnThirdPlatformCheck: {0}", _strTokenKey));

        // The token is kept in a property so LoadAndSendIpCountry can still send it after its
        // download finishes.
        Token = _strTokenKey;

        // When this is enabled, the login waits for the IP and country lookup, otherwise IP and
        // country are sent empty.
        if (Singleton<VersionMgr>.Instance.enUrlDownLoadIpAndCountry)
        {
            string shortUrl = GameMessage.GetLang("GetIPAndCountryURL");
            CoDelegator.Instance.StartCoroutine(this.LoadAndSendIpCountry(shortUrl));
        }
        else
        {
            Send_LoginMessage(Singleton<ThirdPlatformMgr>.Instance.GetCurThirdPlatformName(), Singleton<ThirdPlatformMgr>.Instance.GetCurThirdPlatformChargeName(), Token, string.Empty, string.Empty);
        }

        // The subscription is one-shot, so a later SDK callback sends no second login. DoGetToken
        // or DoGetTokenSecondCheck adds it again.
        Singleton<ThirdPlatformMgr>.Instance.userLoginCallBack -= OnThirdPlatformCheck;
        // Cleared so the next DoGetToken takes the normal SDK login branch.
        LocalSave.SetBool(LocalKey_NeedReLogin, false);
    }

    // 平台SDK登出回调
    public void OnThirdPlatformLogout()
    {
        // A server logout round-trip happens only outside the Launch and Login stages, and at
        // those stages only the login cache is cleared.
        if (Singleton<StageMgr>.Instance.GameScene != GameStage.Launch && Singleton<StageMgr>.Instance.GameScene != GameStage.Login)
        {
            LocalSave.SetBool(LocalKey_NeedReLogin, true);
            Account_ThirdPlatform.Instance.reLoginStyle = 0;
            Singleton<LoginMgr>.Instance.loginStyle = LoginStyle.ReloginSDK;
            // Registered before the logout is sent so the (1, 82) reply is caught, and the handler
            // unregisters itself.
            Singleton<ProtolHandler>.Instance.RegisterHandler(1, 82, OnGoBackToLoginWnd, false);
            Launch.session.Send(make_C0152_Logout.Make());
        }
        else
        {
            Singleton<LoginMgr>.Instance.ClearLoginCache();
        }
    }

    // 退回登录
    private void OnGoBackToLoginWnd(NetworkPacket _msg)
    {
        // Unregistering first keeps a repeated 82 packet from loading the login stage again.
        Singleton<ProtolHandler>.Instance.UnregisterHandler(1, 82, OnGoBackToLoginWnd);

        Account_ThirdPlatform.Instance.reLoginStyle = 0;
        Singleton<LoginMgr>.Instance.loginStyle = LoginStyle.ReloginSDK;
        // Player id and world-boss time are reset so values from the previous account are not
        // carried into the next login.
        Singleton<PlayerInforMgr>.Instance.playerInfo.id = 0;
        Singleton<WorldBossMgr>.Instance.InspiringTime = 0;
        // clear cache.
        Singleton<LoginMgr>.Instance.ClearLoginCache();
        Singleton<StageMgr>.Instance.LoadStage(GameStage.Login, string.Empty);
    }

    // 切换账号
    public void OnThirdPlatformSwitchLogin()
    {
        BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("GameSwitchLogin"), Singleton<ThirdPlatformMgr>.Instance.processExitGame);
    }

    // get token.
    private void DoGetToken()
    {
        DebugLog.AddLog("Account_ThirdPlatform.DoGetToken");

        // Subscribes before calling the SDK so a callback raised during the call is not missed.
        Singleton<ThirdPlatformMgr>.Instance.userLoginCallBack += OnThirdPlatformCheck;
        if (LocalSave.GetBool(LocalKey_NeedReLogin))
        {
            Singleton<ThirdPlatformMgr>.Instance.processSDKReLogin(this.reLoginStyle);
            Singleton<ThirdPlatformMgr>.Instance.processGameRetureLoginScreen();
            // Statistics code "12" marks a re-login and "3" below marks a first login.
            Singleton<ThirdPlatformMgr>.Instance.statisticalInterface("12");
        }
        else
        {
            Singleton<ThirdPlatformMgr>.Instance.processSDKLogin();
            Singleton<ThirdPlatformMgr>.Instance.statisticalInterface("3");
        }
    }

    /// <summary>
    /// Adds the token handler without starting an SDK login, for when the SDK login is triggered
    /// elsewhere.
    /// </summary>
    public void DoGetTokenSecondCheck()
    {
        Singleton<ThirdPlatformMgr>.Instance.userLoginCallBack += OnThirdPlatformCheck;
    }

    public void StartLogin(Action<string, int, string> callback)
    {
        tokenCallback = callback;
        DoGetToken();
    }

    public void ReLogin(Action<string, int, string> callback)
    {
        // Setting the flag forces the re-login branch in DoGetToken.
        LocalSave.SetBool(LocalKey_NeedReLogin, true);
        tokenCallback = callback;
        DoGetToken();
    }

    public void Logout()
    {
        LocalSave.SetBool(LocalKey_NeedReLogin, true);
        // Asks the SDK to re-login with style 1 and flags the next start as a re-login, then
        // offers to exit the game.
        Singleton<ThirdPlatformMgr>.Instance.processSDKReLogin(1);
        BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("GameLogout"), Singleton<ThirdPlatformMgr>.Instance.processExitGame);
    }

    public void OnGetToken()
    {
        // The first argument is always empty, and UserID and SessionCode come from the last
        // SUCCESS result.
        tokenCallback(string.Empty, UserID, SessionCode);
    }

    private IEnumerator LoadAndSendIpCountry(string _shortUrl)
    {
        WWW www = new WWW(_shortUrl);
        // Waits for the download, and on error it only logs and still goes on to send the login.
        yield return www;
        if (www.error != null)
        {
            Debug.LogError("WWW download had an error:" + www.error);
        }
        string ip = string.Empty;
        string country = string.Empty;
        try
        {
            Debug.Log(www.text);
            // The expected text is "ip,country", so "a,b" gives ip "a" and country "b". Text with
            // no comma throws IndexOutOfRangeException at tempstring[1], which the catch below
            // handles, leaving ip set and country empty.
            string[] tempstring = www.text.Split(',');
            ip = tempstring[0];
            if (tempstring[1] != null && tempstring[1] != string.Empty)
            {
                country = tempstring[1];
            }
        }
        catch (SystemException e)
        {
            Debug.LogError("fail to get ip and country " + e);
        }
        // The login is sent whatever the download outcome, with empty or partial IP and country on
        // failure.
        Send_LoginMessage(Singleton<ThirdPlatformMgr>.Instance.GetCurThirdPlatformName(), Singleton<ThirdPlatformMgr>.Instance.GetCurThirdPlatformChargeName(), Token, ip, country);
        www.Dispose();
    }

    // receive login.
    private void OnReceiverLoginResult(NetworkPacket _msg)
    {
        c2a.R_Login.data msg = _msg.GetPacketData<c2a.R_Login.data>();
        switch (msg.result)
        {
            case LoginResult.FAILED:
            case LoginResult.NOUSER:
            case LoginResult.EMPTYPASS:
            case LoginResult.PASSWORDERROR:
            case LoginResult.IPINBANLIST:
            case LoginResult.SERVERFULL:
            case LoginResult.USERONLINE:
                // Each listed failure shows its message, and on confirmation DoGetToken
                // re-subscribes and asks the SDK for a token again.
                BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang(msg.result.ToString()), DoGetToken);
                break;

            case LoginResult.SUCCESS:
                UserID = msg.uid;
                SessionCode = msg.sessionCode;
                OnGetToken();
                break;

            // Any other result is ignored and leaves the stored callback uncalled.
            default:
                break;
        }
    }

    private void OnServerKickOut(NetworkPacket _msg)
    {
        c2a.R_Kickout.data msg = _msg.GetPacketData<c2a.R_Kickout.data>();
        switch (msg.ko)
        {
            case KickOutType.ACCOUNT_BANNED:
                break;
            case KickOutType.OTHER_PLACE_LOGIN:
                break;
            case KickOutType.PUNISHMENT:
                break;
            case KickOutType.SERVER_CLOSE:
                break;
            default:
                break;
        }
    }

    public void Send_LoginMessage(string _platformName, string _chargePlatformName, string _authcode, string _clientIP, string _country)
    {
        // Unlike guest login, the auth code here is the SDK token and the platform names come from
        // ThirdPlatformMgr.
        string localIP = Launch.MJSession.SocketAddress;
        string dev = Singleton<ThirdPlatformMgr>.Instance.GetDeviceUniqueIdentifier();
        Launch.MJSession.Send(make_Af150_Login.Make(String.Empty, _authcode, localIP, dev, _platformName, _chargePlatformName, _clientIP, _country));
    }
}
