using UnityEngine;
using c2g;

public class GameMessage : Singleton<GameMessage>
{
    public GameMessage()
    {
        //判断当前的文字版本
        if (LocalSave.GetString("Language").Equals(string.Empty))  //如果Local数据中该项为空，就默认为zhCN
        {
            LocalSave.SetString("Language", Language.zhCN.ToString());
        }

        curLanguage = (Language)System.Enum.Parse(typeof(Language), LocalSave.GetString("Language"));
    }

    private Language curLanguage = Language.zhCN;

    public Language CurLanguage
    {
        get { return curLanguage; }
        set
        {
            if (value == curLanguage)
            {
                Debug.Log("Language version is the same:" + curLanguage.ToString());
                return;
            }
            else
            {
                Debug.Log("Language changed from\"" + curLanguage.ToString() + "\"to\"" + value.ToString() + "\"");

                curLanguage = value;
                LocalSave.SetString("Language", value.ToString());
                UIUtility.SwText(WindowManager.uiRoot);
            }
        }
    }

    public void Init()
    {
        Singleton<ProtolHandler>.Instance.RegisterHandler(1, 5, On_RecvServerMsg, true);
    }

    public void Clear()
    {
        Singleton<ProtolHandler>.Instance.UnregisterHandler(1, 5, On_RecvServerMsg);
    }

    private static int universeMessageType = 0;
    void On_RecvServerMsg(RenreVio.NetworkPacket _msg)
    {
        c2g.S_SendUniverse.data msg = _msg.GetPacketData<c2g.S_SendUniverse.data>();
        if (msg.key == null || msg.messages == null)
            return;
        if (string.Compare("webGmAnnouncement", msg.key, true) == 0)
        {
            if (msg.clientType == 1)
                return;
            universeMessageType = msg.messageType;
            string content = msg.messages[0].Replace("&nbsp;", " ");
            GameMessage.ShowSystemNotice(content, MessageWindowType.Wallpaper);
        }
        else
        {
            universeMessageType = msg.messageType;
            WallpaperInfo(msg.key, msg.messages.ToArray());
        }
    }

    public static string GetLang(string _id)
    {
        RefLanguage refLang = null;
        if (string.IsNullOrEmpty(_id) || !Singleton<RefDataMgr>.Instance.language.TryGetValue(_id.Trim(), out refLang))
        {
            Debug.LogError("GetLang can not find id : " + _id);
            return _id;
        }

        string _language = GetLanguage(refLang);

        if (_language != null)
        {
            if (_language.StartsWith("*"))
                return string.Empty;
            if (_id.StartsWith("*"))
                _language = _language.Replace("/ ", " ");
            return _language;
        }
        return _id;
    }

    public static string GetLang(string _id, params object[] _obj)
    {
        RefLanguage refLang = null;
        if (string.IsNullOrEmpty(_id) || !Singleton<RefDataMgr>.Instance.language.TryGetValue(_id.Trim(), out refLang))
        {
            Debug.LogError("GetLang can not find id : " + _id);
            return _id;
        }

        string _language = GetLanguage(refLang);

        if (_language == null)
            return _language;

        return string.Format(_language, _obj);
    }

    public static string GetSystemMessage(string _id, params object[] _obj)
    {
        if (_id == null)
        {
            ShowSystemNotice(_obj[0].ToString(), MessageWindowType.SystemPrompt);
            return string.Empty;
        }
        RefLanguage refLang = null;
        if (string.IsNullOrEmpty(_id) || !Singleton<RefDataMgr>.Instance.language.TryGetValue(_id, out refLang))
        {
            Debug.LogError("ShowMessage can not find id : " + _id);
            return string.Empty;
        }

        string _language = GetLanguage(refLang);

        if (string.IsNullOrEmpty(_language))
        {
            return string.Empty;
        }

        if (_obj != null && _obj.Length > 0)
        {
            for (int i = 0; i < _obj.Length; i++)
            {
                if (_obj[i].ToString().Contains("@"))
                {
                    _obj[i] = GetLang(_obj[i].ToString());
                }
            }
            try
            {
                _language = string.Format(_language, _obj);
            }
            catch
            {
#if DEVELOPMENT_BUILD || UNITY_EDITOR
                Debug.LogException(new System.Exception("Error Language message =" + _id));
#endif
            }

        }
        return _language;
    }

    public static void WallpaperInfo(string _id, params object[] _obj)
    {
        if (_id == null)
        {
            ShowSystemNotice(_obj[0].ToString(), MessageWindowType.Wallpaper);
            return;
        }

        RefLanguage refLang = null;
        if (string.IsNullOrEmpty(_id) || !Singleton<RefDataMgr>.Instance.language.TryGetValue(_id, out refLang))
        {
            Debug.LogError("ShowMessage can not find id : " + _id);
            return;
        }

        string _language = GetLanguage(refLang);

        if (string.IsNullOrEmpty(_language))
        {
            return;
        }

        if (_obj != null && _obj.Length > 0)
        {
            for (int i = 0; i < _obj.Length; i++)
            {
                _obj[i] = GetLang(_obj[i].ToString());
            }

            try
            {
                _language = string.Format(_language, _obj);
            }
            catch
            {
#if DEVELOPMENT_BUILD || UNITY_EDITOR
                Debug.LogException(new System.Exception("Error Language message =" + _id));
#endif
            }
        }

        if (string.IsNullOrEmpty(_language)) return;

        foreach (MessageWindowType _type in refLang.Windows)
        {
            ShowSystemNotice(_language, _type);
        }
    }

    public static void ShowMessage(string _id, params object[] _obj)
    {
        string _language = GetSystemMessage(_id, _obj);
        if (string.IsNullOrEmpty(_language)) return;

        RefLanguage refLang = null;
        if (string.IsNullOrEmpty(_id) || !Singleton<RefDataMgr>.Instance.language.TryGetValue(_id, out refLang))
        {
            Debug.LogError("ShowMessage can not find id : " + _id);
            return;
        }
        universeMessageType = 1;
        foreach (MessageWindowType type in refLang.Windows)
        {
            ShowSystemNotice(_language, type);
        }
    }

    static string GetLanguage(RefLanguage _lang)
    {
        string _language = _lang.CN;

        string str = string.IsNullOrEmpty(_language) ? _lang.ID : _language.Replace("\\n", "\n");
        return str;
    }

    public static void ShowSystemNotice(string msg, MessageWindowType messageType)
    {
        switch (messageType)
        {
            case MessageWindowType.Log:
                Debug.Log(msg);
                break;
            case MessageWindowType.Warning:
                Debug.LogWarning(msg);
                break;
            case MessageWindowType.SystemPrompt:
                BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(msg, null, null);
                break;
            case MessageWindowType.FlyUp:
                BaseWindowWrapper<CenterTipsWindow>.instance.AddFadeTips(Color.white, new string[] { msg });
                break;
            case MessageWindowType.Wallpaper:
                BaseWindowWrapper<WallpaperInfoWindow>.instance.AddInfo(msg, (UniverseMessageFormat)universeMessageType);
                break;
            case MessageWindowType.NpcPrompt:                
                BaseWindowWrapper<NpcGuideWindow>.instance.OpenNpcPrompt(msg);
                break;
            default:
                break;
        }
    }

    public static void ShowSystemNoticeEx(string msg, MessageWindowType messageType)
    {
        ShowSystemNotice(GetLang(msg), messageType);
    }
}
