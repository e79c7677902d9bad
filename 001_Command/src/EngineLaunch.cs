/*
 * Runs the engine start-up sequence as one coroutine. It sets up the third-party platform, the
 * debug object, basic reference data, the UI, sound and config, then logs the session in and
 * initialises local assets. When the whitelist flag is set, a text file is first fetched from
 * Config.FirstUrl, and it can override the center address, the ports and the update URL. Each
 * stage waits for a flag, yielding one frame at a time, before the next stage starts. IsInitedOk
 * turns true only at the very end.
 */
using UnityEngine;
using System.Collections;

//注意！原先的EngineLaunch和Launch是切成两个场景来用的，
//1.EngineLaunch的加载是需要在后面，而且一般而言就是配置文件的加载
//2.Launch的加载是要做一些基础的东西的，比如：看unity里摆的obj
public class EngineLaunch : Singleton<EngineLaunch>
{
    /// <summary>
    /// isInited stops Init from starting the sequence twice, while callers poll IsInitedOk to learn
    /// when every stage has finished.
    /// </summary>
    bool isInited = false;
    public bool IsInitedOk = false;

    public void Init()
    {
        if (isInited == true)
        {
            Debug.LogError("EngineLaunch Already Inited !!!");
            return;
        }

        isInited = true;

        // Init returns at once, and the real work runs across many frames in Init_CO.
        Launch.Coroutine(Init_CO());
    }

	IEnumerator Init_CO()
    {
        Debug.LogWarning(CommTime.GetNowTimeString() + " EngineLaunch Start ......");

        Singleton<ThirdPlatformMgr>.Instance.Init();
        Debug.Log(CommTime.GetNowTimeString() + " CreateDebug Start");
        CreateDebug();
        while (DebugAsset.LaunchStop)
        {
            yield return null;
        }
        
        Singleton<RefDataMgr>.Instance.InitBasic();
        
        Debug.Log(CommTime.GetNowTimeString() + " CreateUI Start");
        CreateUI();
        // The UI must be ready here, because EnterGameWindow is shown further down.
        while (WindowManager.isInited == false)
        {
            yield return null;
        }
        
        Debug.Log(CommTime.GetNowTimeString() + " CreateSound Start");
        CreateSound();
        SoundManager.instance.PlayBgMusic("launch", true);

        // InitCfg runs before the first-URL fetch, so values read from that file replace the
        // session port taken from the config.
        InitCfg();
        BaseWindowWrapper<EnterGameWindow>.instance.ShowChecking();

        bool firstUrlLoad = false;

        if (DebugAsset.Use_WhiteList == true)
        {
            //有些防查询缓存的不要
            string downLoadUrl = Config.FirstUrl + "?";
            // Eleven random digits are added after "?", for example "?40718263951", so each
            // request URL differs.
            for (int i = 0; i < 11; i++)
                downLoadUrl += UnityEngine.Random.Range(0, 10);

            // The callback sets firstUrlLoad on success, on failure and on empty text alike, so
            // the wait loop below always ends once the download reports back.
            CoDelegator.Coroutine(WWWDownloadUtilty.Instance.AddDownloadAndWait(Config.FirstUrl, downLoadUrl, (WWW _www, EResult _result) =>
            {
                if (_result == EResult.Success && _www != null)
                {
                    Debug.LogWarning("firstUrlText：" + _www.text);

                    if (string.IsNullOrEmpty(_www.text))
                    {
                        firstUrlLoad = true;
                        return;
                    }

                    // Empty fields are removed, so "a||||b" gives only two entries and the later
                    // fields shift left. With "ip||port||x||7000||url", index 3 sets the session
                    // port and index 4 adds the update URL.
                    string[] strs = _www.text.Split(new string[] { "||" }, System.StringSplitOptions.RemoveEmptyEntries);
                    if (strs.Length >= 1)
                        Config.Center_IP = strs[0];
                    if (strs.Length >= 2)
                        Config.Center_PORT = strs[1];
                    if (strs.Length >= 4)
                        Launch.MJSession.port = strs[3];
                    if (strs.Length >= 5)
                        Singleton<ClientVersionMgr>.Instance.AddUpdateClientUrl(strs[4]);
                }
                else
                {
                    Debug.LogError("firstUrlText 读取失败");
                }

                firstUrlLoad = true;
            }));
        }
        else
        {
            firstUrlLoad = true;//非白名单急速将这个变量弄为true，下一环节直接开始
        }

        while (firstUrlLoad == false)
        {
            yield return null;
        }
        // Both handlers are added before Login is called, and in NGUI the true argument makes
        // Retry a one-shot delegate.
        EventDelegate.Add(Launch.MJSession.onConnectCallback, new EventDelegate.Callback(Launch.MJSession.EnterGamePackage));
        EventDelegate.Add(Launch.MJSession.onSocketError, new EventDelegate.Callback(Launch.MJSession.Retry), true);
        Launch.MJSession.Login(Config.Center_IP, Config.Center_PORT);

        while (!Launch.MJSession.isEndPointArrive)
        {
            yield return null;
        }

        // Once the endpoint has arrived, the error handlers are cleared, so later socket errors no
        // longer call Retry.
        Launch.MJSession.onSocketError.Clear();

        //////PreDownload ResPackage/MapBase
        CoDelegator.Coroutine(Singleton<LocalAssetMgr>.Instance.Init());
        while(!Singleton<LocalAssetMgr>.Instance.Inited)
        {
            yield return null;
        }

        IsInitedOk = true;
        Debug.LogWarning(CommTime.GetNowTimeString() + " EngineLaunch End !!!");
    }

    void CreateDebug()
    {
        GameObject prefab = Resources.Load("engine/launch/Debug", typeof(GameObject)) as GameObject;

        if (prefab)
        {
            GameObject obj = Object.Instantiate(prefab) as GameObject;
            obj.name = "Debug";
        }
        
    }
    public void CreateUI()
    {

        GameObject prefab = Resources.Load("engine/launch/UI Root", typeof(GameObject)) as GameObject;
        GameObject exitUIRoot = GameObject.Find("UI Root");
        // Nothing is created if the prefab fails to load or an object named "UI Root" already
        // exists.
        if (prefab && null == exitUIRoot)
        {
            GameObject obj = Object.Instantiate(prefab) as GameObject;
            obj.name = "UI Root";
            UIRoot root = WindowManager.uiRoot.GetComponent<UIRoot>();
            // The root height is read from WindowManager.uiRoot, not from obj.
            root.manualHeight = 1080;
        }
    }
    public void CreateSound()
    {

        GameObject prefab = Resources.Load("engine/launch/Sound", typeof(GameObject)) as GameObject;
        GameObject exitSound = GameObject.Find("Sound");
        if (prefab && null == exitSound)
        {
            GameObject obj = Object.Instantiate(prefab) as GameObject;
            obj.name = "Sound";
        }
    }
    void CreateAsset()
    {
        GameObject prefab = Resources.Load("engine/launch/Asset", typeof(GameObject)) as GameObject;
        if (prefab)
        {
            GameObject obj = Object.Instantiate(prefab) as GameObject;
            obj.name = "Asset";
        }

    }
    /// <summary>
    /// The config is applied again only when force is set or the stored "Version" differs from
    /// cfg.version. The new version is then saved, so the next launch with the same version skips
    /// this step.
    /// </summary>
    public void InitCfg(bool force = false)
    {
        Singleton<ClientVersionMgr>.Instance.Init();

        Config cfg = Config.GetConfig("Config");


        string verStr = LocalSave.GetString("Version");
        string newVerStr = cfg.version;

        if (force == true || verStr != newVerStr)
        {
            Singleton<VersionMgr>.Instance.isNewVersionFirstTime = true;

            Debug.LogWarning("InitCfg, ver:" + newVerStr);

            LocalSave.SetString("Version", newVerStr);

            Config.ApplyConfig("release"); //实验过，如果这样按照枚举字段来，不会重置装好的Config了，宝刀未老
            CDebug.ApplyConfig(cfg.cdebugName);

            // The hardware check picks between the high and normal quality configs.
            if (Singleton<QualitySetting>.Instance.IsHighHardware() == true)
                CQuality.ApplyConfig("CQuality_H");
            else
                CQuality.ApplyConfig("CQuality_N");
        }

        // These two assignments run on every call, whatever the version check decided.
        Launch.MJSession.domainName = cfg.release_tgwIP;
        Launch.MJSession.port = cfg.release_tgwPort;

        // An empty center port falls back to "8000".
        if (Config.Center_PORT.Equals(string.Empty))
        {
            Config.Center_PORT = "8000";
        }
    }
}
