/*
 * Guest quick login. It registers three protocol handlers in group 241: login result 80, kickout
 * 81 and registration result 112. It sends a login packet whose auth code is built from the stored
 * and current device identifiers. On a successful result it records the session code and UID,
 * saves the current device identifier, and passes both to the callback given to StartLogin or
 * ReLogin. A successful registration closes the registration window and sends the login again.
 * Init must run before a login starts for the reply to be handled, and Clear removes the same
 * three handlers.
 */
using System;
using UnityEngine;
using RenreVio;
using core.ProtoEnum;
using c2a.R_Kickout;
using c2a.R_UserRegistration;

// 游客快速登录
public class Account_FastLogin: Singleton<Account_FastLogin>, IAccount
{
    public string MJSessionCode { get; set; }
    public int UID { get; set; }
    public string IosIdfa { get; set; }

    /// <summary>
    /// Set by StartLogin or ReLogin and invoked only on a SUCCESS login result, so a SUCCESS that
    /// arrives before either call finds it null.
    /// </summary>
    private Action<string, int, string> tokenCallback = null;
    /// <summary>
    /// LocalSave key holding the device identifier from the last successful login, which
    /// Send_LoginMessage reads back as the old device.
    /// </summary>
    private string DeviceID_KEY = "DeviceID_KEY";

    public void Init()
    {
        Singleton<ProtolHandler>.Instance.RegisterHandler(241, 80, OnReceiverLoginResult, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(241, 81, OnServerKickOut, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(241, 112, this.OnGetRegisterResult, true);
    }

    public void Clear()
    {
        Singleton<ProtolHandler>.Instance.UnregisterHandler(241, 80, OnReceiverLoginResult);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(241, 81, OnServerKickOut);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(241, 112, this.OnGetRegisterResult);
    }

    public void StartLogin(Action<string, int, string> callback)
    {
        // Stored before sending so it is in place when the asynchronous reply reaches handler 80.
        tokenCallback = callback;
        Send_LoginMessage();
    }

    public void ReLogin(Action<string, int, string> callback)
    {
        tokenCallback = callback;
        Send_LoginMessage();

        BaseWindowWrapper<JpGameLoginWindow>.Open();
    }

    public void  Logout()
    {
        BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("GameLogout"), Application.Quit);
    }

    private void OnGetToken()
    {
        // The first argument is always empty, and UID and session code come from the last SUCCESS
        // result.
        tokenCallback(string.Empty, this.UID, this.MJSessionCode);
    }

    private void OnReceiverLoginResult(NetworkPacket _msg)
    {
        c2a.R_Login.data msg = _msg.GetPacketData<c2a.R_Login.data>();
        switch (msg.result)
        {
            case LoginResult.SUCCESS:
                this.MJSessionCode = msg.sessionCode;
                this.UID = msg.uid;
                // Saving the identifier here makes it the old device for the next
                // Send_LoginMessage, so an unchanged device yields the plain identifier as auth
                // code.
                LocalSave.SetString(DeviceID_KEY, Singleton<ThirdPlatformMgr>.Instance.GetDeviceUniqueIdentifier());
                this.OnGetToken();
                break;

            case LoginResult.PLATFORM_THIRDAUTHTIMEOUT:
                // On a third-party auth timeout, the tooltip's confirm callback resends the login,
                // while other failures in the default branch only show the message.
                BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang(msg.result.ToString()), this.Send_LoginMessage);
                break;

            default:
                BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang(msg.result.ToString()));
                break;
        }
    }

    private void OnServerKickOut(NetworkPacket _msg)
    {
        c2a.R_Kickout.data msg = _msg.GetPacketData<c2a.R_Kickout.data>();
        switch(msg.ko)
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

    private void OnGetRegisterResult(NetworkPacket _msg)
    {
        c2a.R_UserRegistration.data msg = _msg.GetPacketData<c2a.R_UserRegistration.data>();
        switch (msg.result)
        {
            case RegUserResult.REGUSER_SUCCESS:
                BaseWindowWrapper<MJRegWindow>.Close();
                // Registration success leads straight into a login with the device-based auth
                // code.
                this.Send_LoginMessage();
                break;
            default:
                BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang(msg.result.ToString()));
                break;
        }
    }

    public void Send_LoginMessage()
    {
        string interdddddtSocketAddress = Launch.MJSession.InternetSocketAddress;
        LocalSave.SetString("TestAcount", string.Empty);
        // olddev is the identifier saved at the last successful login and dev is the current one,
        // both prefixed with the "TestAcount" value.
        string olddev = LocalSave.GetString("TestAcount") + LocalSave.GetString(DeviceID_KEY);
        string dev = LocalSave.GetString("TestAcount") + Singleton<ThirdPlatformMgr>.Instance.GetDeviceUniqueIdentifier();
        // If the concatenation is empty, the current device stands in as the old one, so the auth
        // code below becomes just dev.
        if (string.IsNullOrEmpty(olddev))
        {
            olddev = dev;
        }

        // For example, stored "A" and current "B" give "A_B", while stored and current both "B"
        // give "B".
        string conbinedAuthCode = (olddev + "_" + dev);
        if (olddev.Equals(dev))
        {
            conbinedAuthCode = dev;
        }
        // The platform name is fixed as "jpuser" and the charge platform, IP and country fields
        // are empty. This method passes InternetSocketAddress, while Send_RegisterUser passes
        // SocketAddress.
        Launch.MJSession.Send(make_Af150_Login.Make(String.Empty, conbinedAuthCode, interdddddtSocketAddress, dev, "jpuser", String.Empty, String.Empty, String.Empty));
    }

    public void Send_RegisterUser(string _username, string _password)
    {
        string localIP = Launch.MJSession.SocketAddress;
        string dev = Singleton<ThirdPlatformMgr>.Instance.GetDeviceUniqueIdentifier();
        // Only the MD5 hash from Converter.getMD5Hash is sent, not the password itself.
        string md5Psw = Converter.getMD5Hash(_password);
        Launch.MJSession.Send(make_Af170_UserRegistration.Make(_username, md5Psw, localIP, dev));
    }

    public void Send_ChenckName(string _username)
    {
        Launch.MJSession.Send(make_Af160_UsernameCheck.Make(_username));
    }
}
