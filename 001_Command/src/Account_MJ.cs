/*
 * Drives account login and registration over the session: Init registers handlers for three
 * message codes under group 241, and Clear removes them. StartLogin keeps the caller's callback,
 * loads saved credentials, then either sends a login at once or opens the login window. A
 * successful login reply stores the uid and session code, saves the account and hands user, uid
 * and session code to that callback. MJUser and MJPsw are set before each send and read again when
 * the reply arrives, so they carry state between request and handler.
 */
using System;
using UnityEngine;
using RenreVio;
using core.ProtoEnum;
using c2a.R_Kickout;
using c2a.R_UserRegistration;
using System.Collections.Generic;
using System.IO;
using System.Text;

public class Account_MJ: Singleton<Account_MJ>, IAccount
{
    private const string LocalKey_MJUser = "MJUser";
    private const string LocalKey_MJPsw = "MJPsw";

    public string MJUser { get; set; }
    // The login's authcode (GetAuthCode), which is what is saved: never the typed password.
    public string MJPsw { get; set; }
    public int MJUID { get; set; }
    public string MJSessionCode { get; set; }
    /// <summary>
    /// Account name to saved auth code, mirrored into two parallel newline-separated strings where
    /// line i of one pairs with line i of the other.
    /// </summary>
    public Dictionary<string, string> accountList = new Dictionary<string, string>();
    private string RecordAccount
    {
        get { return LocalSave.GetString("RecordAccount"); }
        set { LocalSave.SetString("RecordAccount", value); } 
    }
    private string RecordPsw
    {
        get { return LocalSave.GetString("RecordPsw"); }
        set { LocalSave.SetString("RecordPsw", value); }
    }
    private Action<string, int, string> tokenCallback = null;

    /// <summary>
    /// Must run before any reply arrives, or the login, kick-out and registration results are not
    /// delivered here.
    /// </summary>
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

    /// <summary>
    /// Sets tokenCallback first because OnGetToken later calls it without a null check.
    /// </summary>
    public void StartLogin(Action<string, int, string> callback)
    {
        tokenCallback = callback;

        GetUser();
        if (!string.IsNullOrEmpty(MJUser) && !string.IsNullOrEmpty(MJPsw))
        {
            ConfirmLogin();
        }
        else
        {
            BaseWindowWrapper<MJLoginWindow>.Open();
        }
    }

    /// <summary>
    /// Called from the success path only after MJUID and MJSessionCode are filled in.
    /// </summary>
    public void OnGetToken()
    {
        tokenCallback(MJUser, this.MJUID, this.MJSessionCode);
        BaseWindowWrapper<MJLoginWindow>.Close();
    }

    /// <summary>
    /// Writes _user first and then every other in-memory entry, so the latest account leads both
    /// lists. Example: {a:x, b:y} with RecordUser("b","z") stores accounts "b\na\n" and codes
    /// "z\nx\n", plus b and z as the current user.
    /// </summary>
    public void RecordUser(string _user, string _psw)
    {
        accountList[_user] = _psw;
        StringBuilder accText = new StringBuilder();
        StringBuilder pswText = new StringBuilder();
        accText.AppendLine(_user);
        pswText.AppendLine(_psw);
        foreach (string acc in accountList.Keys)
        {
            if (!acc.Equals(_user))
            {
                accText.AppendLine(acc);
                pswText.AppendLine(accountList[acc]);
            }
        }
        RecordAccount = accText.ToString();
        RecordPsw = pswText.ToString();
        MJUser = _user;
        MJPsw = _psw;

        LocalSave.SetString(LocalKey_MJUser, _user);
        LocalSave.SetString(LocalKey_MJPsw, _psw);
    }

    /// <summary>
    /// Reloads from storage first, so entries past the three that GetUser reads are not written
    /// back.
    /// </summary>
    public void DeleteUser(string _user)
    {
        this.GetUser();
        this.accountList.Remove(_user);
        StringBuilder accText = new StringBuilder();
        StringBuilder pswText = new StringBuilder();
        foreach (string acc in accountList.Keys)
        {
            accText.AppendLine(acc);
            pswText.AppendLine(accountList[acc]);
        }
        RecordAccount = accText.ToString();
        RecordPsw = pswText.ToString();
    }

    public void ClearRecord()
    {
        accountList.Clear();
        RecordAccount = string.Empty;
        RecordPsw = string.Empty;
    }

    /// <summary>
    /// Each pass reads one line from both strings, so skipping a blank line never shifts the
    /// pairing. The loop stops when either reader is exhausted (Peek returns -1) or when three
    /// distinct accounts are loaded. Because RecordUser writes the latest account first, that
    /// account is always kept. A repeated name overwrites its entry without raising the count.
    /// </summary>
    public void GetUser()
    {
        accountList.Clear();
        StringReader accsr = new StringReader(RecordAccount);
        StringReader passr = new StringReader(RecordPsw);
        while (accsr.Peek() > 0 && passr.Peek() > 0)
        {
            string log = accsr.ReadLine();
            string pass = passr.ReadLine();
            if (string.IsNullOrEmpty(log) || string.IsNullOrEmpty(pass))
            {
                continue;
            }
            accountList[log] = pass;
            if (accountList.Count == 3)
            {
                break;
            }
        }

        MJUser = LocalSave.GetString(LocalKey_MJUser);
        MJPsw = LocalSave.GetString(LocalKey_MJPsw);
        // With fast login and no saved user or code, a random 8-digit name is made (Range excludes
        // its int maximum) and hashed with itself as password. The result is saved so the same
        // identity is reused next time.
        if (Singleton<VersionMgr>.Instance.fastLogin)
        {
            if (MJUser.Length == 0 || MJPsw.Length == 0)
            {
                MJUser = UnityEngine.Random.Range(10000000, 99999999).ToString();
                MJPsw = GetAuthCode(MJUser, MJUser);

                LocalSave.SetString(LocalKey_MJUser, MJUser);
                LocalSave.SetString(LocalKey_MJPsw, MJPsw);
            }
        }
    }

    public void ReLogin(Action<string, int, string> callback)
    {
        tokenCallback = callback;
        BaseWindowWrapper<MJLoginWindow>.Open();
    }

    /// <summary>
    /// Only the current-user keys are removed; the remembered account list stays.
    /// </summary>
    public void Logout()
    {
        LocalSave.DeleteKey(LocalKey_MJUser);
        LocalSave.DeleteKey(LocalKey_MJPsw);
        BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("GameLogout"), Singleton<ThirdPlatformMgr>.Instance.processExitGame);
    }

    /// <summary>
    /// Expects MJUser and MJPsw to be non-null, as Equals is called on them.
    /// </summary>
    public void ConfirmLogin()
    {
        if (this.MJUser.Equals(String.Empty) || this.MJPsw.Equals(String.Empty))
        {
            BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("PasswordNoEmpty"));
            return;
        }

        Send_LoginMessage(this.MJUser, this.MJPsw);
    }

    /// <summary>
    /// MJPsw must hold the auth code here because a successful registration reply goes straight to
    /// ConfirmLogin.
    /// </summary>
    public void RegAccount(string user, string psw)
    {
        this.MJUser = user;
        this.MJPsw = GetAuthCode(user, psw);
        Send_RegisterUser(user, psw);
    }

    private void OnReceiverLoginResult(NetworkPacket _msg)
    {
        c2a.R_Login.data msg = _msg.GetPacketData<c2a.R_Login.data>();
        switch (msg.result)
        {
            // The uid and session code are stored before OnGetToken so the callback receives them.
            case LoginResult.SUCCESS:
                this.MJUID = msg.uid;
                this.MJSessionCode = msg.sessionCode;
                this.RecordUser(this.MJUser, this.MJPsw);
                this.OnGetToken();
                break;
            case LoginResult.PLATFORM_THIRDAUTHTIMEOUT:
                // The prompt gets ConfirmLogin as its callback, which retries with the same stored
                // credentials.
                BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang(msg.result.ToString()), this.ConfirmLogin);
                break;
            default:
                // The enum name of the result is used as the lookup key for the message text.
                BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang(msg.result.ToString()));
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

    private void OnGetRegisterResult(NetworkPacket _msg)
    {
        c2a.R_UserRegistration.data msg = _msg.GetPacketData<c2a.R_UserRegistration.data>();
        switch (msg.result)
        {
            case RegUserResult.REGUSER_SUCCESS:
                BaseWindowWrapper<MJRegWindow>.Close();
                this.ConfirmLogin();
                break;
            default:
                BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang(msg.result.ToString()));
                break;
        }
    }

    /// <summary>
    /// SHA-256 over the username, the MD5 of the password and the MD5 of the username plus a
    /// constant, concatenated in that order. Changing any part or the order produces a different
    /// code for every account.
    /// </summary>
    public static string GetAuthCode(string _username, string _password)
    {
        return Converter.getSHA256Hash(_username + Converter.getMD5Hash(_password) + Converter.getMD5Hash(_username + "YOUR_SALT_HERE"));
    }

    public void Send_LoginMessage(string _username, string _authcode)
    {
        string localIP = Launch.MJSession.SocketAddress;
        string dev = Singleton<ThirdPlatformMgr>.Instance.GetDeviceUniqueIdentifier();
        // Two fields are sent empty, and both the session's local and internet addresses are
        // included.
        Launch.MJSession.Send(make_Af150_Login.Make(_username, _authcode, localIP, dev, String.Empty, Singleton<ThirdPlatformMgr>.Instance.GetCurThirdPlatformChargeName(), Launch.MJSession.InternetSocketAddress, String.Empty));
    }

    /// <summary>
    /// The request carries only the MD5 of the password. The full auth code is kept in MJPsw for
    /// the login that follows.
    /// </summary>
    public void Send_RegisterUser(string _username, string _password)
    {
        string localIP = Launch.MJSession.SocketAddress;
        string dev = Singleton<ThirdPlatformMgr>.Instance.GetDeviceUniqueIdentifier();
        string md5Psw = Converter.getMD5Hash(_password);
        this.MJUser = _username;
        this.MJPsw = GetAuthCode(_username, _password);
        Launch.MJSession.Send(make_Af170_UserRegistration.Make(_username, md5Psw, localIP, dev));
    }

    public void Send_ChenckName(string _username)
    {
        Launch.MJSession.Send(make_Af160_UsernameCheck.Make(_username));
    }
}
