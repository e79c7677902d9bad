/*
 * Turns the server-list text returned by the third-party SDK into ThirdPlatformServerInfo entries
 * keyed by their string server_id. It then converts those entries into LoginMgr.SeverInfo records
 * keyed by an integer id and collects the recommended ids in enRecommentLast. Init stores the
 * text, parses it and then converts it, and that order is required because the conversion reads
 * only thirdServerList. Parsing is plain text work: each "}," becomes an entry separator, brackets
 * are stripped, each entry splits on commas, and each pair splits on its first colon.
 * CallTheThirdServerList only sends requests through ThirdPlatformMgr.getSDKConfig and parses
 * nothing itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
/// <summary>
/// 因为第三方SDK获取的服务器列表的字符串格式相同，故在此进行解析并存储
/// </summary>
public class ThirdServerListMgr : Singleton<ThirdServerListMgr>
{
    /// <summary>
    /// 第三方SDK的服务器信息
    /// </summary>
    public struct ThirdPlatformServerInfo
    {
        /// <summary>
        /// 是否是推荐服务器
        /// </summary>
        public string is_recommend;

        /// <summary>
        /// HTTP的端口
        /// </summary>
        public string server_port;

        /// <summary>
        /// Socket的端口
        /// </summary>
        public string socket_port;


        /// <summary>
        /// 线上 网关域名
        /// </summary>
        public string gateway_domain;

        /// <summary>
        /// 线上 链接域名
        /// </summary>
        public string socket_domain;

        /// <summary>
        /// 服务器的id
        /// </summary>
        public string server_id;

        /// <summary>
        /// 是否激活，1-激活 2-不激活 3-暂时不开放
        /// </summary>
        public string is_active;


        /// <summary>
        /// 服务器http链接地址
        /// </summary>
        public string server_url;

        /// <summary>
        /// IP地址
        /// </summary>
        public string ip;

        /// <summary>
        /// 古老版网关IP
        /// </summary>
        public string gateway_ip;

        /// <summary>
        /// 古老版网关端口
        /// </summary>
        public string gateway_port;

        /// <summary>
        /// 服务器名称
        /// </summary>
        public string name;

        /// <summary>
        /// 服务器状态
        /// </summary>
        public string status;
    }

    /// <summary>
    /// key服务器的id，value服务器的信息字符串
    /// </summary>
    public Dictionary<string, ThirdPlatformServerInfo> thirdServerList = new Dictionary<string, ThirdPlatformServerInfo>();

    //--------------------------------------------------------------------------

    //--------------------------------------------------------------------------
    //为了兼容老的服务器列表
    /// <summary>
    /// key服务器的id，value转换为老的服务器信息
    /// </summary>
    public Dictionary<int, LoginMgr.SeverInfo> crystalServerList = new Dictionary<int, LoginMgr.SeverInfo>();
    //--------------------------------------------------------------------------

    public string serverListFromThirdPlatform = string.Empty;
    static Dictionary<string, int> zq;
	public void Init(string serverList)
    {
        // GetThirdServerList rewrites this field in place, replacing "}," with "*", so after Init
        // it no longer holds the raw text passed in.
        serverListFromThirdPlatform = serverList;

        // Must run before ConvertAllServerInfo, which rebuilds crystalServerList and
        // enRecommentLast from thirdServerList alone.
        GetThirdServerList();
        ConvertAllServerInfo();
    }

    /// <summary>
    /// 调用请求服务器列表的接口
    /// </summary>
    public static void CallTheThirdServerList()
    { 
        // Only these two access types send anything; for any other type the call does nothing, and
        // the strings returned by getSDKConfig are ignored.
        if (Singleton<ThirdPlatformMgr>.Instance.thirdPlatformAccessType == ThirdPlatformAccessType.WesternForIOS || Singleton<ThirdPlatformMgr>.Instance.thirdPlatformAccessType == ThirdPlatformAccessType.SuperSDKForAndroid)
        {
            Singleton<ThirdPlatformMgr>.Instance.getSDKConfig("9");
            Singleton<ThirdPlatformMgr>.Instance.getSDKConfig("12");
        }
	}

    /// <summary>
    /// 将返回的字符串解析成第三方平台的服务器信息
    /// </summary>
    void GetThirdServerList()
    {
        // Clearing first means a repeated Init replaces the previous list instead of adding to it.
        thirdServerList.Clear();
        // Example: [{"server_id":"1","name":"A"},{"server_id":"2"}] becomes two pieces split at
        // "*", and once the brackets and braces are removed they read "server_id":"1","name":"A"
        // and "server_id":"2".
        serverListFromThirdPlatform = serverListFromThirdPlatform.Replace("},", "*");

        string[] splitResult = serverListFromThirdPlatform.Split(new char[] { '*' });
        for (int i = 0; i < splitResult.Length; ++i)
        {
            splitResult[i] = splitResult[i].Replace("]", string.Empty);
            splitResult[i] = splitResult[i].Replace("[", string.Empty);
            splitResult[i] = splitResult[i].Replace("}", string.Empty);
            splitResult[i] = splitResult[i].Replace("{", string.Empty);
            ThirdPlatformServerInfo serverInfo = GetServerInfoFromString(splitResult[i]);
            // Pieces that failed to parse or had no server_id key come back with a null server_id
            // and are skipped. Dictionary.Add throws on a repeated server_id, and nothing here
            // catches that, so it propagates out of Init.
            if (string.IsNullOrEmpty(serverInfo.server_id) == false)
            {
                thirdServerList.Add(serverInfo.server_id, serverInfo);
            }
        }

      
    }



    ThirdPlatformServerInfo GetServerInfoFromString(string data)
    {
        ThirdPlatformServerInfo serverInfo = new ThirdPlatformServerInfo();

        //当解析失败时，server_id为null，作为明确不存在的依据
        try
        {
            // Starting from null lets the caller tell that an entry is missing if server_id is
            // never found or parsing fails.
            serverInfo.server_id = null;

            string singleInfo = data;
            string[] serverParams = singleInfo.Split(new char[] { ',' });

            Dictionary<string, string> serverInfoMap = new Dictionary<string, string>();
            for (int i = 0; i < serverParams.Length; ++i)
            {
                string[] keyAndValue = serverParams[i].Split(new char[] { ':' }, 2);
                for (int j = 0; j < keyAndValue.Length; ++j)
                {
                    keyAndValue[j] = keyAndValue[j].Replace("\"", string.Empty);
                    keyAndValue[j] = keyAndValue[j].Trim();
                }
                // A piece without a colon yields a one-element array, so reading index 1 throws.
                // This includes an empty piece, because splitting "" gives one empty string. A
                // repeated key also throws here, and both cases end in the catch below.
                serverInfoMap.Add(keyAndValue[0], keyAndValue[1]);
            }

            //应对连接服务器时可能为null的情况
           
              if (serverInfoMap.ContainsKey("is_recommend"))
              {
                  serverInfo.is_recommend = serverInfoMap["is_recommend"];
              }

              if (serverInfoMap.ContainsKey("server_port"))
              {
                  serverInfo.server_port = serverInfoMap["server_port"];
              }

              if (serverInfoMap.ContainsKey("socket_port"))
              {
                  // The port value may list several ports separated by '|', and only the first one
                  // is kept. For example, "8001|8002" becomes "8001".
                  serverInfo.socket_port = serverInfoMap["socket_port"].Trim().Split(new char[] { '|' })[0].Trim();
              }

              if (serverInfoMap.ContainsKey("gateway_domain"))
              {
                  serverInfo.gateway_domain = serverInfoMap["gateway_domain"];
              }

              if (serverInfoMap.ContainsKey("socket_domain"))
              {
                  serverInfo.socket_domain = serverInfoMap["socket_domain"];
              }

              if (serverInfoMap.ContainsKey("server_id"))
              {
                  serverInfo.server_id = serverInfoMap["server_id"];
              }

              if (serverInfoMap.ContainsKey("is_active"))
              {
                  serverInfo.is_active = serverInfoMap["is_active"];
              }
              if (serverInfoMap.ContainsKey("server_url"))
              {
                  serverInfo.server_url = serverInfoMap["server_url"];
              }

              if (serverInfoMap.ContainsKey("ip"))
              {
                  serverInfo.ip = serverInfoMap["ip"];
              }
              if (serverInfoMap.ContainsKey("gateway_ip"))
              {
                  serverInfo.gateway_ip = serverInfoMap["gateway_ip"];
              }
              if (serverInfoMap.ContainsKey("gateway_port"))
              {
                  serverInfo.gateway_port = serverInfoMap["gateway_port"];
              }
              if (serverInfoMap.ContainsKey("name"))
              {
                  serverInfo.name = serverInfoMap["name"];
              }
              if (serverInfoMap.ContainsKey("status"))
              {
                  serverInfo.status = serverInfoMap["status"];
              }
        }

        catch (Exception e)
        {
            // Any exception is logged and server_id is set back to null, even if it had already
            // been read. The whole entry is then dropped instead of being stored half-filled.
            UnityEngine.Debug.LogError(e.Message);
            serverInfo.server_id = null;
        }

        return serverInfo;
    }

    /// <summary>
    /// 将第三方平台的服务器信息转换并存储到为了兼容老客户端而存储的服务器列表中
    /// </summary>
    void ConvertAllServerInfo()
    {
        // enRecommentLast is filled as a side effect of InfoConverter, so it has to be cleared
        // together with the converted list.
        crystalServerList.Clear();
        enRecommentLast.Clear();
        ICollection keys = thirdServerList.Keys;
        foreach (string key in keys)
        {
            ThirdPlatformServerInfo data = new ThirdPlatformServerInfo();
            // This lookup always succeeds because the loop walks the dictionary's own keys.
            thirdServerList.TryGetValue(key, out data);

            LoginMgr.SeverInfo serverInfo = new LoginMgr.SeverInfo();
            serverInfo = InfoConverter(data);
            // Overwrites the "id服" label that InfoConverter set, so every stored entry ends up
            // with an empty number.
            serverInfo.number = string.Empty;


            // Different string ids can map to the same integer; for example, "01" and "1" both
            // become 1, and a non-numeric id becomes 0. Only the first record is kept, but
            // InfoConverter has already added each recommended one to enRecommentLast.
            if (crystalServerList.ContainsKey(serverInfo.id) == false)
            {
                crystalServerList.Add(serverInfo.id, serverInfo);
            }
        }
    }

    //对第三方平台的服务器列表进行转换，兼容暂时方案的格式
    private LoginMgr.SeverInfo InfoConverter(ThirdPlatformServerInfo data)
    {
        LoginMgr.SeverInfo serverInfo = new LoginMgr.SeverInfo();
        if (string.IsNullOrEmpty(data.server_id))
        {
            serverInfo.id = 0;
        }
        else
        {
            int tempInt = 0;
            // If parsing fails, tempInt is left at 0, so a non-numeric server_id gets id 0.
            int.TryParse(data.server_id, out tempInt);
            serverInfo.id = tempInt;
        }

        // The label has the form "id服"; for example, id 12 gives "12服".
        serverInfo.number = serverInfo.id.ToString() + "服"; //还是以1服的格式

        if (string.IsNullOrEmpty(data.name))
        {
            serverInfo.name = string.Empty;
        }
        else
        {
            serverInfo.name = data.name;
        }

        if (string.IsNullOrEmpty(data.socket_domain))
        {
            serverInfo.ip = string.Empty;
        }
        else
        {
            serverInfo.ip = data.socket_domain;
        }


        if (string.IsNullOrEmpty(data.socket_port))
        {
            serverInfo.port = string.Empty;
        }
        else
        {
            serverInfo.port = data.socket_port;
        }


        if (string.IsNullOrEmpty(data.status))
        {
            serverInfo.status = ServerStatus.None;
            serverInfo.load = ServerLoadState.None;
        }
        else
        {
            // Status "1" and "3" both give Normal with Red load, "2" and "10" give New with Green,
            // "4" gives ShutDown, and any other value gives None for both.
            switch (data.status)
            {
                case "1":
                    serverInfo.status = ServerStatus.Normal;
                    serverInfo.load = ServerLoadState.Red;
                    break;

                case "2":
                    serverInfo.status = ServerStatus.New;
                    serverInfo.load = ServerLoadState.Green;
                    break;

                case "3":
                    serverInfo.status = ServerStatus.Normal;
                    serverInfo.load = ServerLoadState.Red;
                    break;

                case "4": //暂时不开放
                    serverInfo.status = ServerStatus.ShutDown;
                    serverInfo.load = ServerLoadState.None;
                    break;

                case "10": //新服
                    serverInfo.status = ServerStatus.New;
                    serverInfo.load = ServerLoadState.Green;
                    break;
                default:
                    serverInfo.status = ServerStatus.None;
                    serverInfo.load = ServerLoadState.None;
                    break;
            }
        }

        if (string.IsNullOrEmpty(data.is_recommend))
        {
        }
        else
        {
            int tempInt = 0;
            // Only a value that parses to exactly 1 marks the server as recommended; other values
            // and unparsable text leave it out.
            int.TryParse(data.is_recommend, out tempInt);
            if (tempInt == 1)
            {
                // Each new id goes to the front, so the list holds recommended ids in the reverse
                // of the order in which they were converted.
                enRecommentLast.Insert(0, serverInfo.id);
            }
        }


        return serverInfo;
    }


    /// <summary>
    /// Filled as a side effect of InfoConverter and cleared at the start of each conversion.
    /// </summary>
    public List<int> enRecommentLast=new List<int>();
    //--------------------------------
}
