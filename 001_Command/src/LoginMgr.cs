/*
 * Drives the client login flow. It opens the login window that fits the current version, gets an
 * account token through the account logic, requests and stores the server list, connects to a
 * chosen server and handles the enter-game reply. Init must run first so that the kickout,
 * enter-game and server-list reply handlers are registered, and Clear removes them. Token
 * callbacks land in the private GetToken overload, which requests the server list. The list reply
 * rebuilds severList and preselects a server from recent and recommended ids, after which
 * LoginSever connects and EnterGameResult acts on the outcome.
 */
using c2a;
using c2g;
using core;
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Collections;
using System.Linq;

public class LoginMgr : Singleton<LoginMgr>
{
    /// <summary>
    /// Key under which LocalSave keeps the recent server ids as a comma-separated string such as
    /// "7,9". SaveLastLogin writes it and GetLastLoginServerIdList reads it.
    /// </summary>
    public static string LocalKey_LastServerId = "LastServerId";
    /// <summary>
    /// Chooses what the public GetToken does. EnterGameResult sets ReloginSDK after a third-party
    /// auth failure, and GetToken puts it back to NONE after one use.
    /// </summary>
    public LoginStyle loginStyle;
    public string localVersion;
    public string remoteVersion;

    /// <summary>
    /// Token from the account login, sent with the enter-game request. It is cleared on relogin, by
    /// ClearLoginCache and by any failed enter-game result.
    /// </summary>
    private string sessionCode = string.Empty;
    /// <summary>
    /// 玩家ID
    /// </summary>
    public int userId = 0;
    /// <summary>
    /// 玩家名字
    /// </summary>
    public string userName = string.Empty;

    /** 最新服务器id */
    public int newestServerId = 0;
    /// <summary>
    /// Id of the server most recently connected through LoginSever, or 1 after DebugLoginSever.
    /// GetServerInfo() and OnEnter read it.
    /// </summary>
    public int serverID = 0;

    /// <summary>
    /// Raw semicolon-separated recommended ids from the last server-list reply.
    /// GetRecommentServerId parses it on demand.
    /// </summary>
    private string recommentServerList;

    /// <summary>
    /// Servers keyed by id. Each server-list reply or third-party list rebuilds it from scratch,
    /// and every id lookup in this class goes through it.
    /// </summary>
    public Dictionary<int, SeverInfo> severList = new Dictionary<int, SeverInfo>();

    /// <summary>
    /// Registers the kickout and enter-game handlers in every case. The server-list reply handler
    /// is registered only when the list does not come from the third-party source; otherwise that
    /// source's own fetch is started instead.
    /// </summary>
    public void Init()
    {
        Singleton<ProtolHandler>.Instance.RegisterHandler(1, 81, OnKickout, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 0, EnterGameResult, true);

        if (Singleton<VersionMgr>.Instance.thirdplatformserverlist)
        {
            ThirdServerListMgr.CallTheThirdServerList();
        }
        else
        {
            Singleton<ProtolHandler>.Instance.RegisterHandler(241, 0, OnGetSeverListResult, true);
        }

    }

    /// <summary>
    /// Unregisters all three handlers, including the server-list one that Init may not have
    /// registered.
    /// </summary>
    public void Clear()
    {
        Singleton<ProtolHandler>.Instance.UnregisterHandler(1, 81, OnKickout);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 0, EnterGameResult);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(241, 0, OnGetSeverListResult);
    }

    public string GetSessionCode()
    {
        return sessionCode;
    }

    public void SetSessionCode(string _sessionCode)
    {
        sessionCode = _sessionCode;
    }

    public void StartLogin()
    {
        DebugLog.AddLog("StartLogin");
        ClearPlayerCache();
        Launch.session.Logout();

        if (Singleton<VersionMgr>.Instance.fastLogin)
        {
            Boolean showedJpRightPrompt = LocalSave.GetBool("JP_COPYRIGHT_SHOWED");
            if (!showedJpRightPrompt)
            {
                JpGameLoginWindow.ShowJpCopyRightPrompt();
            }
            else
            {
                BaseWindowWrapper<JpGameLoginWindow>.Open();
                GetToken();
            }
        }
        else
        {
            if (Singleton<VersionMgr>.Instance.showkokrrightprotect)
            {
                bool hasCheckProtectTip = LocalSave.GetBool("kokr_righprotect_prompt");
                if (!hasCheckProtectTip)
                {
                    BaseWindowWrapper<KokrRightProtectWindow>.Open();
                }
                else
                {
                    BaseWindowWrapper<GameLoginWindow>.Open();
                    GetToken();
                }
            }
            else
            {
                BaseWindowWrapper<GameLoginWindow>.Open();
                GetToken();
            }
        }
    }

    public void GetToken()
    {
        // NONE runs the account login; ReloginSDK runs a single SDK relogin and then drops back to
        // NONE.
        if (loginStyle == LoginStyle.NONE)
        {
            LocalSave.SetBool("ThirdPlatform_NeedReLogin", false);
            // The method group resolves to the private three-argument GetToken, which receives the
            // user name, uid and token.
            Singleton<AccountMgr>.Instance.AccountLogic.StartLogin(GetToken);
        }
        else if (loginStyle == LoginStyle.ReloginSDK)
        {
            Singleton<AccountMgr>.Instance.AccountLogic.ReLogin(GetToken);
            loginStyle = LoginStyle.NONE;
        }
    }

    /// <summary>
    /// If the login window was clicked, the third-party SDK relogin runs. Otherwise the cached
    /// identity is dropped and the account logic relogs in, reporting back to the private GetToken.
    /// </summary>
    public void ReLogin()
    {
        if (BaseWindowWrapper<GameLoginWindow>.instance.isGameLoginWindowClick)
        {
            Singleton<ThirdPlatformMgr>.Instance.processSDKReLogin(1);
        }
        else
        {
            BaseWindowWrapper<GameLoginWindow>.instance.isthirdPlatformRetrun = false;
            userId = 0;
            userName = string.Empty;
            sessionCode = string.Empty;
            Singleton<AccountMgr>.Instance.AccountLogic.ReLogin(GetToken);
        }
    }

    public void ReloginSecondCheck()
    {
        userId = 0;
        userName = string.Empty;
        sessionCode = string.Empty;
        Singleton<Account_ThirdPlatform>.Instance.DoGetTokenSecondCheck();
    }

    /// <summary>
    /// Forgets the identity and token. Facebook bind state is reset only when Facebook support is
    /// enabled.
    /// </summary>
    public void ClearLoginCache()
    {
        userId = 0;
        userName = string.Empty;
        sessionCode = string.Empty;
        if (Singleton<VersionMgr>.Instance.enFaceBook)
        {
            Singleton<PlayerInforMgr>.Instance.facebookBindInfo = null;
            Singleton<PlayerInforMgr>.Instance.isCheckBindStatue = false;
        }
    }

    public void Logout()
    {
        Singleton<AccountMgr>.Instance.AccountLogic.Logout();
    }

    /// <summary>
    /// Forwards the selected server to whichever login window StartLogin opened for this version.
    /// </summary>
    public void ShowSelectSever(SeverInfo _sever)
    {
        if (Singleton<VersionMgr>.Instance.fastLogin)
        {
            BaseWindowWrapper<JpGameLoginWindow>.instance.ShowSelectSever(_sever);
        }
        else
        {
            BaseWindowWrapper<GameLoginWindow>.instance.ShowSelectSever(_sever);
        }
    }

    /// <summary>
    /// Runs when the account layer yields a token. It requests the server list first, then stores
    /// the identity and token that EnterGame later sends; the before-game notice opens only if one
    /// exists.
    /// </summary>
    private void GetToken(string user, int uid, string token)
    {
        Send_RequireSeverList();
        userId = uid;
        userName = user;

        sessionCode = token;
        BaseWindowWrapper<GameLoginWindow>.instance.isthirdPlatformRetrun = true;

        if (Singleton<VersionMgr>.Instance.notice_BeforeGame.HasNotice)
        {
            BaseWindowWrapper<NoticeWindow>.instance.OpenWnd(SysNoticeType.Before_Game);
        }
    }

    /// <summary>
    /// Connects to the server with id _id, which must be in severList or the indexer throws
    /// KeyNotFoundException. Pending packets are cleared before connecting. The error handler is
    /// added as one-shot, and the connect handler sends the dynamic key.
    /// </summary>
    public void LoginSever(int _id)
    {
        Launch.session.ClearSendPackage();
        EventDelegate.Add(Launch.session.onSocketError, () =>
        {
            BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("ConnectServerAbnormal"), Singleton<ReConnectTimer>.Instance.EndRetry, null);
        }, true);
        EventDelegate.Add(Launch.session.onConnectCallback, () =>
        {
            Singleton<ClientVersionMgr>.Instance.SendDynamicKey();
        });
        Launch.session.domainName = severList[_id].ip;
        Launch.session.port = severList[_id].port;
        Launch.session.Login(severList[_id].ip, severList[_id].port);
        serverID = _id;
    }
    /// <summary>
    /// debug模式登陆服务器
    /// </summary>
    public void DebugLoginSever(string Force_ServerIP, string Force_ServerPort)
    {
        // On connect this sends a debug login with forced credentials instead of the dynamic key.
        // serverID is fixed to 1 whatever the target is.
        EventDelegate.Add(Launch.session.onSocketError, () =>
        {
            BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("ConnectServerAbnormal"), Singleton<ReConnectTimer>.Instance.EndRetry, null);
        }, true);

        EventDelegate.Add(Launch.session.onConnectCallback, () =>
        {
            Launch.session.Send(make_C0153_DebugLogin.Make(DebugNet.Force_UserName, DebugNet.Force_Pid, DebugNet.Force_LoginPsw, string.Empty));
        });
        Launch.session.domainName = Force_ServerIP;
        Launch.session.port = Force_ServerPort;
        Launch.session.Login(Force_ServerIP, Force_ServerPort);
        serverID = 1;
    }

    /// <summary>
    /// Returns null when serverID is not in severList, for example before any list has arrived.
    /// </summary>
    public SeverInfo GetServerInfo()
    {
        SeverInfo info = null;
        severList.TryGetValue(serverID, out info);
        return info;
    }

    public void AccountRemove()
    {
    }

	public SeverInfo GetServerInfo(int id)
	{
		SeverInfo info = null;
		severList.TryGetValue(id, out info);
		return info;
	}

    /// <summary>
    /// Runs only when the enter-game reply succeeds with no packets waiting and no player id
    /// cached. It records serverID as most recent, then asks for the protocol version check and the
    /// role list.
    /// </summary>
    private void OnEnter()
    {
        SaveLastLogin(serverID);
        Singleton<ClientVersionMgr>.Instance.Send_CheckProtoVersion();
        Singleton<PlayerInforMgr>.Instance.Send_RequireRoleList();
    }

    /// <summary>
    /// Resets player, guild, chat, guild TD and guide data before a new login.
    /// </summary>
    private void ClearPlayerCache()
    {
        Singleton<PlayerInforMgr>.Instance.playerInfo = new PlayerInfo();
        Singleton<GuildMgr>.Instance.guildInfo = new GuildInfo();
        Singleton<ChatMgr>.Instance.ClearChatData();
        Singleton<GuildTDMgr>.Instance.ClearPlayerCache();
        Singleton<GameGuideMgr>.Instance.SetGuideData(0, string.Empty, string.Empty);
    }

    /// <summary>
    /// The enum name of the kick reason is the language key, and closing the prompt quits the
    /// application.
    /// </summary>
    private void OnKickout(RenreVio.NetworkPacket _msg)
    {
        c2g.S_Kickout.data data = _msg.GetPacketData<c2g.S_Kickout.data>();
        BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang(data.ko.ToString()), () =>
        {
            Application.Quit();
        }, null);
    }

    /// <summary>
    /// The socket-error handler is cleared on every result. On success with packets still counted
    /// as waiting, they go to EnterGamePackage, plus an enter-time request when a player is loaded
    /// and timestamp checks are on. With none waiting, OnEnter runs only if no player id is cached.
    /// A full server shows the queue position from enterLevel.
    /// </summary>
    private void EnterGameResult(RenreVio.NetworkPacket _msg)
    {
        c2g.S_EnterGame.data result = _msg.GetPacketData<c2g.S_EnterGame.data>();
        Launch.session.onSocketError = null;
        switch (result.result)
        {
            case core.ProtoEnum.LoginResult.SUCCESS:
                if (Launch.session.WaitCount > 0)
                {
                    if (Singleton<PlayerInforMgr>.Instance.playerInfo.id != 0 && Singleton<VersionMgr>.Instance.useTimestampCheck)
                    {
                        Singleton<GameSettingMgr>.Instance.SendRequestClientData(GameSettingMgr.eGameSetting.eGS_enterTime);
                    }
                    Launch.session.EnterGamePackage();
                }
                else
                {
                    if (Singleton<PlayerInforMgr>.Instance.playerInfo.id == 0)
                    {
                        OnEnter();
                    }
                }
                break;
            case core.ProtoEnum.LoginResult.SERVERFULL:
                BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("QueueNumber", result.enterLevel), "", "$CacelLogin", null, Singleton<ReConnectTimer>.Instance.EndRetry);
                break;
            // Any other result drops pending packets and the token. A third-party auth failure
            // also switches loginStyle to ReloginSDK, so the next GetToken relogs in through the
            // SDK. The result's enum name is the language key.
            default:
                Launch.session.ClearSendPackage();
                SetSessionCode(string.Empty);
                if (result.result == core.ProtoEnum.LoginResult.PLATFORM_THIRDAUTHFAILED)
                {
                    Singleton<Account_ThirdPlatform>.Instance.reLoginStyle = 1;
                    loginStyle = LoginStyle.ReloginSDK;
                }

                BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang(result.result.ToString()), Singleton<ReConnectTimer>.Instance.EndRetry, null);
                break;
        }
    }

    /// <summary>
    /// The list is sorted ascending by absolute id, so the last entry written leaves the largest id
    /// in newestServerId. Example: ids 3, 1 and 12 sort to 1, 3, 12, and newestServerId ends as 12.
    /// </summary>
    private void OnGetSeverListResult(RenreVio.NetworkPacket _msg)
    {
        DebugLog.AddLog("OnGetSeverListResult");

        c2a.R_ServerList.data result = _msg.GetPacketData<c2a.R_ServerList.data>();
        result.servers.Sort(Compare);
        severList.Clear();
        newestServerId = 0;
        foreach (core.ServerInfo.data i in result.servers)
        {
            LoginMgr.SeverInfo info = new SeverInfo();
            info.SetData(i);
            severList[info.id] = info;
            info.number = string.Format(GameMessage.GetLang("SERVER_NAME"), i.id);
            newestServerId = info.id;
        }
        recommentServerList = result.recommendServerIDs;
        ResetLastLoginServer(GetLastLoginServerIdList());
    }

    /// <summary>
    /// Rebuilds severList from the third-party list, keyed by each entry's own id; Dictionary.Add
    /// throws ArgumentException if two entries share an id. newestServerId stays 0 here, so the
    /// recent list may be padded with id 0, which ResetLastLoginServer drops when no server has
    /// that id.
    /// </summary>
    public void GetSeverListFromThirdPlatForm()
    {
        DebugLog.AddLog("OnGetSeverListResult");
        severList.Clear();
        newestServerId = 0;

        ICollection keys = Singleton<ThirdServerListMgr>.Instance.crystalServerList.Keys;
        foreach (int key in keys)
        {
            int serverid = Singleton<ThirdServerListMgr>.Instance.crystalServerList[key].id;
            SeverInfo info = Singleton<ThirdServerListMgr>.Instance.crystalServerList[key];
            severList.Add(serverid, info);
        }

        ResetLastLoginServer(GetLastLoginServerIdList());
    }
    /// <summary>
    /// Orders entries by absolute id, and also writes the absolute value back into each compared
    /// entry's id.
    /// </summary>
    private int Compare(core.ServerInfo.data t1, core.ServerInfo.data t2)
    {
        t1.id = Mathf.Abs(t1.id);
        t2.id = Mathf.Abs(t2.id);
        int x = t1.id.CompareTo(Mathf.Abs(t2.id));
        return x;
    }

    /// <summary>
    /// Skips entries that fail to parse or are 0, and keeps only ids in severList whose status is
    /// Normal or New. Example: "3; 8;x", with server 3 Normal and server 8 ShutDown, gives [3].
    /// </summary>
    public List<int> GetRecommentServerId()
    {
        string serverid = recommentServerList;
        List<int> serverIdList = new List<int>();
        if (serverid == null)
        {
            return serverIdList;
        }
        string[] serverids = serverid.Trim().Split(';');
        foreach (string id in serverids)
        {
            int serverId = 0;
            int.TryParse(id.Trim(), out serverId);
            if (serverId != 0)
            {
                SeverInfo info = GetServerInfo(serverId);
                if (info != null && (info.status == ServerStatus.Normal || info.status == ServerStatus.New))
                {
                    serverIdList.Add(serverId);
                }
            }
        }
        return serverIdList;
    }

    /// <summary>
    /// Builds at most two ids. It first pads up to two with newestServerId and then recommended ids
    /// taken from the end. It then appends each saved id still in severList, dropping the front
    /// whenever the count passes two. Example: with no recommendations, newest 12 and saved "5,7",
    /// the list goes [12,12], then [12,5], then [5,7]. With one recommendation 4 and nothing saved,
    /// it is [12,4]. Saved entries must parse as integers, since int.Parse throws otherwise.
    /// </summary>
    public List<int> GetLastLoginServerIdList()
    {
        string seveId = LocalSave.GetString(LocalKey_LastServerId);
        List<int> serverIdList = new List<int>();
        List<int> recommentIdlist = GetRecommentServerId();
        while (serverIdList.Count < 2 - recommentIdlist.Count)
        {
            serverIdList.Add(newestServerId);
        }
        for (int i = recommentIdlist.Count - 1; i >= 0 && serverIdList.Count < 2; i--)
        {
            serverIdList.Add(recommentIdlist[i]);
        }
        string[] serverids = seveId.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
        foreach (string id in serverids)
        {
            int serverId = Mathf.Abs(int.Parse(id));
            if (severList.ContainsKey(serverId))
            {
                serverIdList.Add(serverId);
                //保存2个上次登录区服缓存
                if (serverIdList.Count > 2)
                {
                    serverIdList.RemoveAt(0);
                }
            }
        }

        return serverIdList;
    }

    /// <summary>
    /// Moves _id to the end of the current list, or appends it and drops the oldest past two, then
    /// saves the result. Example: [5,7] with 9 saves "7,9", and [5,7] with 5 saves "7,5".
    /// </summary>
    public void SaveLastLogin(int _id)
    {
        List<int> list = GetLastLoginServerIdList();
        if (list.Contains(_id))
        {
            list.Remove(_id);
            list.Add(_id);
        }
        else
        {
            list.Add(_id);
            //保存2个上次登录区服缓存
            if (list.Count > 2)
            {
                list.RemoveAt(0);
            }
        }

        List<string> strList = new List<string>();
        for (int i = 0; i < list.Count; i++)
        {
            strList.Add(list[i].ToString());
        }
        LocalSave.SetString(LocalKey_LastServerId, string.Join(",", strList.ToArray()));
        //将断开当前服务器连接
        Launch.MJSession.Logout();
    }
    /// <summary>
    /// Inserting at index 0 reverses the order, so the last and most recent id in _last comes
    /// first, followed by every server id in reverse enumeration order. Ids missing from severList
    /// are dropped. Example: _last [5,7] gives 7, 5 and so on; server 7 is shown as selected, and 7
    /// and 5 go to the recent-login display. Nothing is shown for an empty list.
    /// </summary>
    private void ResetLastLoginServer(List<int> _last)
    {
        List<int> sortList = new List<int>();
        foreach (int id in _last)
        {
            if (severList.ContainsKey(id))
            {
                sortList.Insert(0, id);
            }
        }
        List<int> serverList = new List<int>();
        if (severList.Count > 0)
        {
            foreach (SeverInfo info in severList.Values)
            {
                serverList.Insert(0, info.id);
            }
        }
        sortList.AddRange(serverList);
        if (sortList.Count >= 1)
        {
            ShowSelectSever(severList[sortList[0]]);
            if (sortList.Count >= 2)
            {
                BaseWindowWrapper<SeverListWindow>.instance.RefreshLastLogin(severList[sortList[0]],severList[sortList[1]]);
            }
        }
    }

    public void Send_RequireEnterGame(string _username, int _uid, string _sessionCode, string _denvo, string _os, string _platform, string _version, string _device)
    {
        Launch.session.Send(make_C0200_EnterGame.Make(_username, _uid, _sessionCode, _denvo, _os, _platform, Config.GetConfig("Config").version, _device));
    }
    public void EnterGame()
    {
        // Gathers the cached identity and token with the device id, OS, platform type, configured
        // client version and device name.
        Send_RequireEnterGame(userName, userId, sessionCode, Singleton<ThirdPlatformMgr>.Instance.GetDeviceUniqueIdentifier(), SystemInfo.operatingSystem, Singleton<ThirdPlatformMgr>.Instance.GetCurThirdPlatformType().ToString(), Config.GetConfig("Config").version, Singleton<ThirdPlatformMgr>.Instance.GetDeviceName());
    }
    /// <summary>
    /// Sent over MJSession, not over the session that LoginSever connects.
    /// </summary>
    public void Send_RequireSeverList()
    {
        DebugLog.AddLog("Send_RequireSeverList");
        Launch.MJSession.Send(make_Af100_ServerList.Make());
    }

    /// <summary>
    /// The moved-in account name is the stored test account name with the device id appended.
    /// </summary>
    public void Send_AccountMoveIn(string _password)
    {
        string device = Singleton<ThirdPlatformMgr>.Instance.GetDeviceUniqueIdentifier();
        Launch.MJSession.Send(make_Af152_AccountMoveIn.Make(LocalSave.GetString("TestAcount") + device, _password));
    }
    /// <summary>
    /// Client copy of one server entry. port is kept as a string so it can be assigned to
    /// session.port.
    /// </summary>
    public class SeverInfo
    {
        public int id;
        public string number;
        public string name;
        public string ip;
        public string port;
        public ServerLoadState load;
        public ServerStatus status;
        public DateTime openTime;

        public void SetData(core.ServerInfo.data _data)
        {
            this.number = string.Format(GameMessage.GetLang("SERVER_NAME"), _data.id);
            this.id = _data.id;
            this.name = _data.name;
            this.ip = _data.domainName;
            this.port = _data.port.ToString();
            this.status = (ServerStatus)_data.status;
            // A shut-down server reports no load whatever the server sent.
            this.load = (this.status == ServerStatus.ShutDown) ? ServerLoadState.None : ((ServerLoadState)_data.load);
            // opentime is multiplied by 1000 in long arithmetic before FromUTC converts it.
            this.openTime = TimeUtil.FromUTC(_data.opentime * 1000L);
        }
    }
}
