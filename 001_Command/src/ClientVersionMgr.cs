/*
 * Runs the client's connection handshake: Init registers the protocol handlers, Clear removes the
 * same set, and the Send_ methods issue version, login and key requests. When the client-version
 * reply arrives, OnGetClientVersion fills VersionMgr and then calls three steps in order.
 * InitClientVersion compares the app versions, InitAssetVersion builds the asset rename table and
 * download list, and CheckClientVersion decides whether to prompt for a client update. The order
 * matters because the last step reads the versions stored by the first. The dynamic-key handlers
 * decide whether an app signature is sent before entering the game.
 */
using c2a;
using c2g;
using RenreVio;
using UnityEngine;
using System.Collections.Generic;
using System;
using System.IO;


public class ClientVersionMgr: Singleton<ClientVersionMgr>
{
    public bool versionSuccess = false;                    //进入游戏版本验证
    public string localVersion = string.Empty;             //版本
    public string remoteVersion = string.Empty;            //服务器版本
    /// <summary>
    /// Highest Version among the entries of the last asset version table, or 0 before one arrives.
    /// </summary>
    public int assetBundleTxtVersion = 0;                  //监控资源表版本

    /// <summary>
    /// Starts true here, but Init sets it false, and InitAssetVersion sets it again on each asset
    /// reply.
    /// </summary>
    public bool assetVersionSuccess = true;                //资源版本是否一致
    /// <summary>
    /// Filled by InitAssetVersion with the entries that are enabled and not yet downloaded.
    /// </summary>
    public List<RefAssetVersion> needUpdateList = new List<RefAssetVersion>();//最新资源版本List
    public string serverAssetVersion = string.Empty;

    public void Init()
    {
        versionSuccess = false;
        assetVersionSuccess = false;
        needUpdateList.Clear();
        // Clear unregisters exactly these protocol pairs and methods, so a handler added here
        // needs a matching line there.
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(1, 2, cbServerVersion, true);
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(1, 4, OnGetSystemMessage, true);
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(1, 6, S0106_SendLoginMessage, true);
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(241, 3, OnGetClientVersion, true);
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(255, 255, OnReceiveProto, true);
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(20, 1, GetDynamicKey, true);
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(20, 2, OnAppSignCheck, true);
    }

    //清除所有握手协议监听
    public void Clear()
    {
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(1, 2, cbServerVersion);
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(1, 4, OnGetSystemMessage);
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(1, 6, S0106_SendLoginMessage);
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(241, 3, OnGetClientVersion);
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(255, 255, OnReceiveProto);
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(20, 1, GetDynamicKey);
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(20, 2, OnAppSignCheck);
    }


    //*****客户端版本server检查*****
    private void InitClientVersion(string _version,string _assetPath)
    {
        // Starts as a pass and is only turned off by a part mismatch below.
        versionSuccess = true;
        //获取本地版本
        localVersion = Config.GetConfig("Config").version;
        //获取服务器版本
        if (string.IsNullOrEmpty(_version))
        {
            // An empty server version is treated as equal to the local one, so the check below
            // passes.
            remoteVersion = localVersion;
        }
        else
        {
            remoteVersion = _version;
        }

        //版本验证
        string[] remoteVersionArr = remoteVersion.Split(new char[] { '.' }, System.StringSplitOptions.RemoveEmptyEntries);
        string[] localVersionArr = localVersion.Split(new char[] { '.' }, System.StringSplitOptions.RemoveEmptyEntries);
        //main.sub.buildnumber
        int checkLen = Mathf.Min(new int[] { 3, remoteVersionArr.Length, localVersionArr.Length });
        //检查main.sub
        for (int i = 0; i < checkLen; i++)
        {
            if (!remoteVersionArr[i].Equals(localVersionArr[i]) && !PluginSingleton<VersionMgr>.Instance.cancelVersionCheck)
            {
                versionSuccess = false;
                Debug.LogError("Server ClientVersion not match " + string.Format("remote = {0}, local = {1}", remoteVersion, localVersion));
                break;
            }
        }

        // The asset URL from the server is applied only when the app version passed.
        if (versionSuccess && !string.IsNullOrEmpty(_assetPath))
        {
            DebugAsset.Asset_Url = _assetPath;
        }
    }

    private void InitAssetVersion(string _version)
    {
        // Every call resets the flags, the list and the rename table, so results from an earlier
        // reply do not carry over.
        assetVersionSuccess = true;
        needUpdateList.Clear();
        WWWDownloadUtilty.fileRenameList.Clear();
        assetBundleTxtVersion = 0;
        serverAssetVersion = _version;
        Dictionary<string, RefAssetVersion> dic = new Dictionary<string, RefAssetVersion>();
        D2TableMgr.LoadByTable<string, RefAssetVersion>(dic, D2TableMgr.LoadTableByText("RefAssetVersion", _version, 2, 3));
        // An empty table marks assets as out of date while needUpdateList stays empty.
        if (dic.Count <= 0)
        {
            Debug.LogWarning("服务器没有资源版本信息,将进行cdn操作.");
            assetVersionSuccess = false;
        }
        else
        {
            string basePath = Singleton<RefAssetVersionMgr>.Instance.GetRemoteBasePath();
            foreach (RefAssetVersion item in dic.Values)
            {
                int index = item.Path.LastIndexOf(".");
                string key=Singleton<ClientVersionMgr>.Instance.GetFileName(item.Path);
                // The rename entry maps a file name to a versioned one. Path ui/main.unity3d at
                // Version 5 gives key main.unity3d and value main_5.unity3d. Entries that share a
                // file name overwrite each other, so the last one read wins.
                string value = Singleton<ClientVersionMgr>.Instance.GetFileNameWithOutEx(item.Path) + "_" + item.Version + item.Path.Substring(index);

                if (WWWDownloadUtilty.fileRenameList.ContainsKey(key))
                {
                    WWWDownloadUtilty.fileRenameList[key] = value;
                }
                else
                {
                    WWWDownloadUtilty.fileRenameList.Add(key, value);
                }
                item.SetUrl(basePath + item.Path);
                // Only enabled entries that are not yet downloaded are queued, and any such entry
                // turns assetVersionSuccess off.
                if (item.Enable() && !item.IsDownloadedWWW())
                {
                    Debug.Log("与服务端资源版本文件版本不匹配,  即将进行CDN操作:" + basePath + item.Path);
                    assetVersionSuccess = false;
                    needUpdateList.Add(item);
                }
                // Each entry whose path starts with refdata updates the stored table version and
                // raises UpdateRefdataVersion.
                if (item.Path.StartsWith("refdata"))
                {
                    LocalAssetMgr.version_refdata = item.Version;
                    //通知游戏内获取新表
                    WinMsg.SendMsg(WinMsgType.UpdateRefdataVersion);
                }

                assetBundleTxtVersion = Mathf.Max(assetBundleTxtVersion, item.Version);
            }

        }
    }
    /// <summary>
    /// 版本返回.
    /// </summary>
    /// <param name="_msg">网络消息返回.</param>
    public void cbServerVersion(NetworkPacket _msg)
    {
        c2g.S_ServerVersion.data version = _msg.GetPacketData<c2g.S_ServerVersion.data>();
        PluginSingleton<VersionMgr>.Instance.InitServerTime(version);
        // A zero rev shows the VersionError message, but the update timer below still starts
        // either way.
        if (version.rev == 0)
        {
            GameMessage.ShowMessage("VersionError");
        }

        Launch.inst.InitUpdateTimer();
    }

    /// <summary>
    /// s2c 系统提示
    /// </summary>
    /// <param name="_msg"></param>
    private void OnGetSystemMessage(NetworkPacket _msg)
    {
        c2g.S_SystemMessage.data msgData = _msg.GetPacketData<c2g.S_SystemMessage.data>();
 
        GameMessage.ShowMessage(msgData.key, msgData.messages.ToArray());
    }


    /// <summary>
    /// S0106_SendLoginMessage.
    /// </summary>
    /// <param name="_msg">网络消息返回.</param>
    public void S0106_SendLoginMessage(NetworkPacket _msg)
    {
       c2g.S_SendLoginMessage.data login = _msg.GetPacketData<c2g.S_SendLoginMessage.data>();
       PluginSingleton<VersionMgr>.Instance.LoginMessage(login);


       // The after-game notice opens only if VersionMgr has one and no guide is running.
       if (PluginSingleton<VersionMgr>.Instance.notice_AfterGame.HasNotice && Singleton<GameGuideMgr>.Instance.CurGuide == null)
        {
            BaseWindowWrapper<NoticeWindow>.instance.OpenWnd(SysNoticeType.After_Game);
        }
    }

    /// <summary>
    /// 获取服务器客户端资源版本
    /// </summary>
    /// <param name="_msg"></param>
    public void OnGetClientVersion(NetworkPacket _msg)
    {
        c2a.R_ClientVersion.data data = _msg.GetPacketData<c2a.R_ClientVersion.data>();
        PluginSingleton<VersionMgr>.Instance.localVersion = Config.GetConfig("Config").version;
        PluginSingleton<VersionMgr>.Instance.InitAnnouncements(data.announcement);
        PluginSingleton<VersionMgr>.Instance.InitVersionConstant(data.versionconstant);
        // Must run before CheckClientVersion, which compares the localVersion and remoteVersion
        // fields set here.
        InitClientVersion(data.clientVer,data.assetPath);
        InitAssetVersion(data.assetversion);
        CheckClientVersion();
    }
    
    private void OnReceiveProto(NetworkPacket _msg)
    {
    }

    #region sdk签名登录
    //客户端发送获取动态密钥
    public void SendDynamicKey()
    {
        Launch.session.Send(make_C1401_GetDynamicKey.Make());
    }

    //客户端收到发送动态密钥消息
    private void GetDynamicKey(NetworkPacket _msg)
    {
        c2g.S_GetDynamicKey.data data = _msg.GetPacketData<c2g.S_GetDynamicKey.data>();
        // A signature is sent when the server asks for signing or a cheat check. The two SDK
        // config values are looked up with the server's keys behind fixed prefixes. Otherwise the
        // game is entered at once.
        if (data.needSign == true || data.needCheatCheck == true)
        {
            Launch.session.Send(make_C1402_SendAppSign.Make(Singleton<LoginMgr>.Instance.userId, Singleton<LoginMgr>.Instance.userName,
                                                       Singleton<ThirdPlatformMgr>.Instance.GetCurThirdPlatformChargeName(), Singleton<ThirdPlatformMgr>.Instance.getSDKConfig("17_" + data.dynamicKey),
                                                       Singleton<ThirdPlatformMgr>.Instance.getSDKConfig("40_" + data.dynamicCheckKey)));
        }
        else
        {
            Singleton<LoginMgr>.Instance.EnterGame();
        }
    }

    //客户端收到签名验证是否成功
    private void OnAppSignCheck(NetworkPacket _msg)
    {
        c2g.S_SendAppSign.data recaddata = _msg.GetPacketData<c2g.S_SendAppSign.data>();
        // Only a successful check enters the game; a failed one takes no action in this handler.
        if (recaddata.success == true)
        {
            Singleton<LoginMgr>.Instance.EnterGame();
        }
    }
    #endregion

    //客户端发送服务器版本校验
    public void Send_CheckProtoVersion()
    {
        Launch.session.Send(make_C0102_ServerVersion.Make());
    }

    //客户端资源版本校验
    public void Send_CheckClientVersion()
    {
        string strVersion = Config.GetConfig("Config").version;
        // Unlike the other requests, this goes over Launch.MJSession rather than Launch.session.
        // It carries the local version from Config.
        Launch.MJSession.Send(make_Af103_ClientVersion.Make(strVersion));
    }

    //发送选择登录服务器
    public void Send_C0106_SendLoginMessage()
    {
        Launch.session.Send(make_C0106_SendLoginMessage.Make());
    }


    /// <summary>
    /// 是否打开随意首冲开关(打开状态下,不管玩家是否首充,都可以获得随意首冲优惠)
    /// </summary>
    /// <returns></returns>
    public bool CheckOpenRechargeBuyAny()
    {
        // The switch is on only when the SDK config value for key 7 equals "1"; any other value
        // means off.
        return Singleton<ThirdPlatformMgr>.Instance.getSDKConfig("7") =="1";
    }
    /// <summary>
    /// 随意首冲最大档位
    /// </summary>
    /// <returns></returns>
    public int GetRechargeBuyAnyMax()
    {
        int mValue = 0;
        // TryParse leaves 0 when the value is missing or not a number, and 0 is then replaced by
        // 10000. A configured 0 therefore also yields 10000.
        int.TryParse(Singleton<ThirdPlatformMgr>.Instance.getSDKConfig("8"),out mValue);
        if (mValue == 0)
            mValue = 10000;   //默认10000 没有给的情况下
        return mValue;
    }

    /// <summary>
    /// 随意首冲最小档位 默认  10 不用读表
    /// </summary>
    /// <returns></returns>
    public int GetRechargeBuyAnyMin()
    {
        return 10;
    }

    #region 客户端版本校验分析
    //检查客户端版本
    private void CheckClientVersion()
    {
        //检查是否需要清空缓存
        if (!PluginSingleton<VersionMgr>.Instance.doNotCleanCache && PluginSingleton<VersionMgr>.Instance.isNewVersionFirstTime)
        {
            // Unity's cache is cleared only on the first run of a new version, and only when
            // VersionMgr does not forbid it.
            Caching.CleanCache();
        }


        // Without accuratecontrastversion no version prompt is shown. With it, onlybigversion
        // selects the numeric main.sub check; otherwise every shared part must match as text.
        if (PluginSingleton<VersionMgr>.Instance.accuratecontrastversion)
        {
            bool isBigVersion = true;
            if (PluginSingleton<VersionMgr>.Instance.onlybigversion)
            {
                isBigVersion= CheckBigVersion(localVersion, remoteVersion);
                
            }
            else
            {
                isBigVersion = AccurateContrastVersion(localVersion, remoteVersion);
            }
            if (!isBigVersion)
            {
                // A failed check shows the download notice, and its callback either quits or opens
                // the update URL.
                BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("CLIENTDOWNLOAD_NOTICE"), new EventDelegate.Callback(VersionErrorHanle), null);
            }
            
        }


    }

    private void VersionErrorHanle()
    {
        // With no update URL configured, the app quits instead of opening a page.
        if (string.IsNullOrEmpty(DebugAsset.UpdateClientUrl))
        {
            //域名无效
            Application.Quit();
        }
        else
        {
            Application.OpenURL(DebugAsset.UpdateClientUrl);
        }
    }
    /// <summary>
    /// 比较本地和服务器上的资源版本 
    /// 满足所有,true 不满足,false
    /// </summary>
    /// <param name="_localVersion"></param>
    /// <param name="_remoteVersion"></param>
    /// <returns></returns>
    bool AccurateContrastVersion(string _localVersion, string _remoteVersion)
    {
        if (_remoteVersion == null) return true;
        string[] remoteVersionArr = _remoteVersion.Split(new char[] { '.' }, System.StringSplitOptions.RemoveEmptyEntries);
        string[] localVersionArr = _localVersion.Split(new char[] { '.' }, System.StringSplitOptions.RemoveEmptyEntries);
        // Only the parts present in both strings are compared. Local 1.2.3 against server 1.2
        // passes, while 1.2.3 against 1.2.4 fails.
        int checkLen = Mathf.Min(remoteVersionArr.Length, localVersionArr.Length);
        //检查 开头到最小的长度
        for (int i = 0; i < checkLen; i++)
        {
            if (!remoteVersionArr[i].Equals(localVersionArr[i]))
            {
                return false;
            }
        }

        return true;
    }
    /// <summary>
    /// 比较本地和服务器上的资源主版本
    /// 满足所有,true 不满足,false
    /// </summary>
    /// <param name="_localVersion"></param>
    /// <param name="_remoteVersion"></param>
    /// <returns></returns>
    bool CheckBigVersion(string _localVersion, string _remoteVersion)
    {
        if (_remoteVersion == null) return true;
        string[] remoteVersionArr = _remoteVersion.Split(new char[] { '.' }, System.StringSplitOptions.RemoveEmptyEntries);
        string[] localVersionArr = _localVersion.Split(new char[] { '.' }, System.StringSplitOptions.RemoveEmptyEntries);
        int checkLen = Mathf.Min(remoteVersionArr.Length, localVersionArr.Length);
        // If either version has fewer than two parts, this is logged and treated as a pass.
        if (checkLen < 2)
        {
            Debug.LogError("长度不匹配:"+_localVersion+"/"+_remoteVersion);
            return true;
        }

        // The first two parts are read as numbers and compared main first, then sub, so 1.10
        // counts as lower than 2.1. An unparsable part gives 0.
        float l1 = 1, l2 = 1, r1 = 1, r2 = 1;
        float.TryParse(localVersionArr[0], out l1);
        float.TryParse(localVersionArr[1], out l2);
        float.TryParse(remoteVersionArr[0], out r1);
        float.TryParse(remoteVersionArr[1], out r2);
        // Local 2.0 against server 1.9 passes on the main part. Local 1.3 against 1.5 fails on the
        // sub part, and 1.5 against 1.5 passes.
        if (l1 != r1) return l1 > r1;
        return l2 >= r2;
    }

    public void AddUpdateClientUrl(string _url)
    {
        // Each line has the form name$$url. Lines with fewer than two parts are logged and
        // skipped.
        string[] dataStr = _url.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
        string tmpName = Singleton<ThirdPlatformMgr>.Instance.GetCurThirdPlatformType().ToString().ToLower();

        for (int i = 0; i < dataStr.Length; i++)
        {
            string[] strData = dataStr[i].Split(new string[] {"$$"}, StringSplitOptions.RemoveEmptyEntries);
            if (strData.Length<2)
            {
                Debug.LogError(dataStr[i]+"配置错误");
                continue;
            }
            string sdkName = strData[0].ToLower();
            string sdkUrl = strData[1];
            // Names are compared in lower case against the current platform type. The first
            // matching line sets UpdateClientUrl, with the URL trimmed.
            if (tmpName.Equals(sdkName))
            {
                sdkUrl = sdkUrl.Trim();
                DebugAsset.UpdateClientUrl = sdkUrl;
                break;
            }
        }
    }
    /// <summary>
    /// Both helpers wrap System.IO.Path, and InitAssetVersion uses them to build the rename keys
    /// and values.
    /// </summary>
    public string GetFileName(string _path)
    {
        return Path.GetFileName(_path);
    }
    public string GetFileNameWithOutEx(string _path)
    {
        return Path.GetFileNameWithoutExtension(_path);
    }
    #endregion
}
