/*
 * Holds build settings in a ScriptableObject, and ApplyConfig copies the chosen environment's
 * asset URL and server address, plus the first URL, CDN and language, into persisted LocalSave
 * values and the game's message singleton.
 */
using UnityEngine;
using System.Collections.Generic;

public class Config : ScriptableObject
{
    public string version = "dev";
    public string cdebugName = "CDebug_Default";

    //Release
    public string release_abUrl = "http://cdn.example/assets/";
    public string release_serverIP = "203.0.113.10";
    public string release_serverPort = "8000";
    public string release_tgwIP = "203.0.113.10";
    public string release_tgwPort = "8000";

    //Dev
    public string dev_abUrl = "http://assetbundles.example/";
    public string dev_serverIP = "10.0.0.58";
    public string dev_serverPort = "8000";

    public string firstUrl = "http://assets.example/dmyx_zhcn_iosyy_1.3.0.txt";
    public string newCdn = string.Empty;

    public Language language = Language.zhCN;

    private static Dictionary<string, Config> configs = new Dictionary<string, Config>();

    /// <summary>
    /// These static properties have no cache: each get and set goes straight to LocalSave under the
    /// given key.
    /// </summary>
    public static string Center_IP
    {
        get { return LocalSave.GetString("Temp_IP"); }
        set { LocalSave.SetString("Temp_IP", value); }
    }

    public static string Center_PORT
    {
        get { return LocalSave.GetString("MJTemp_PORT"); }
        set { LocalSave.SetString("MJTemp_PORT", value); }
    }

    public static string FirstUrl
    {
        get { return LocalSave.GetString("FirstUrl"); }
        set { LocalSave.SetString("FirstUrl", value); }
    }

    public static string NewCdn
    {
        get { return LocalSave.GetString("NewCdn"); }
        set { LocalSave.SetString("NewCdn", value); }
    }

    /// <summary>
    /// Loaded once per name from Resources/Config and cached, including a null result for a missing
    /// asset.
    /// </summary>
    public static Config GetConfig(string name = "Config")
    {
        Config c = null;
        if (!configs.TryGetValue(name, out c))
        {
            c = Resources.Load("Config/" + name) as Config;
            configs.Add(name, c);
        }
        return c;
    }

    public static void ApplyConfig(string name = "")
    {
        // The values always come from the asset named Config; the name argument only selects which
        // environment's fields are copied.
        Config c = GetConfig("Config");
        if (string.Empty == name)
        {
            name = "dev";
        }
        if (name == "dev")
        {
            DebugAsset.Asset_Url = c.dev_abUrl;
            
			Center_IP = c.dev_serverIP;
			Center_PORT = c.dev_serverPort;
        }
		else if(name == "release") 
		{
            DebugAsset.Asset_Url = c.release_abUrl;

            Center_IP = c.release_serverIP;
            Center_PORT = c.release_serverPort;
        }

        // Any name other than dev or release skips both branches and keeps the stored asset URL
        // and center address, but these lines and the language assignment still run.
        FirstUrl = c.firstUrl;
        NewCdn = c.newCdn;

        Singleton<GameMessage>.Instance.CurLanguage = c.language;
    }
}
