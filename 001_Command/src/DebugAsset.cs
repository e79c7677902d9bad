/*
 * Runtime debug panel for asset loading: static properties persist each asset option in LocalSave,
 * and OnGUI, while isOpen is set, draws three columns of IMGUI toggles and buttons that edit those
 * options, switch the asset bundle URL, clear caches and trigger test loads. Because the
 * properties read and write storage directly, a change made here outlives the session, and it is
 * also what CDebug and Config overwrite when they apply a config.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
public class DebugAsset : MonoBehaviour
{
    /// <summary>
    /// Gates the whole panel; the Close button clears it, and nothing in this class sets it back to
    /// true.
    /// </summary>
    public static bool isOpen = false;
    /// <summary>
    /// Base URL for the test buttons; the per-user buttons append a user folder to it.
    /// </summary>
    public static string testAbUrl = "http://test.example/";

    /// <summary>
    /// None of the properties below has a backing field: each get and set calls LocalSave with its
    /// key, so reads inside OnGUI hit storage on every pass.
    /// </summary>
    public static string Asset_Url
    {
        get { return LocalSave.GetString("Asset_Url"); }
        set { LocalSave.SetString("Asset_Url", value); }
    }
        
    public static string UpdateClientUrl
    {
        get { return LocalSave.GetString("UpdateClientUrl"); }
        set { LocalSave.SetString("UpdateClientUrl", value); }
    }

    public static bool RefData_Local
    {
        get { return LocalSave.GetBool("Ref_Local"); }
        set { LocalSave.SetBool("Ref_Local", value); }
    }

    public static bool UIPrb_Local
    {
        get { return LocalSave.GetBool("UIPrb_Local"); }
        set { LocalSave.SetBool("UIPrb_Local", value); }
    }

    public static bool MobPrb_Local
    {
        get { return LocalSave.GetBool("MobPrb_Local"); }
        set { LocalSave.SetBool("MobPrb_Local", value); }
    }
    
    public static bool EffectPrb_Local
    {
        get { return LocalSave.GetBool("EffectPrb_Local"); }
        set { LocalSave.SetBool("EffectPrb_Local", value); }
    }

    public static bool Use_InstalAsset
    {
        get { return LocalSave.GetBool("Use_InstalAsset"); }
        set { LocalSave.SetBool("Use_InstalAsset", value); }
    }

    public static bool Use_DownloadAsset
    {
        get { return LocalSave.GetBool("Use_DownloadAsset"); }
        set { LocalSave.SetBool("Use_DownloadAsset", value); }
    }

    public static bool Use_WhiteList
    {
        get { return LocalSave.GetBool("Use_WhiteList"); }
        set { LocalSave.SetBool("Use_WhiteList", value); }
    }

    public static bool Force_DestroyWWW
    {
        get { return LocalSave.GetBool("Force_DestroyWWW"); }
        set { LocalSave.SetBool("Force_DestroyWWW", value); }
    }

    public static bool LaunchStop
    {
        get { return LocalSave.GetBool("LaunchStop"); }
        set { LocalSave.SetBool("LaunchStop", value); }
    }

    public static bool Force_ShowConsume
    {
        get { return LocalSave.GetBool("Force_ShowConsume"); }
        set { LocalSave.SetBool("Force_ShowConsume", value); }
    }

    public static bool UnloadSceneAB
    {
        get { return LocalSave.GetBool("UnloadSceneAB"); }
        set { LocalSave.SetBool("UnloadSceneAB", value); }
    }

    public static bool UseLocalResource
    {
        get { return LocalSave.GetBool("UseLocalResource"); }
        set { LocalSave.SetBool("UseLocalResource", value); }
    }

    /// <summary>
    /// Unity calls OnGUI several times per frame, once per GUI event, so the panel's reads and
    /// writes repeat at that rate.
    /// </summary>
    public void OnGUI()
    {
        if (!isOpen)
        {
            return;
        }

        Show_Open();
    }

    private void Show_Open()
    {
        {
            // The first column sits 150 px left of the right edge; row height scales with screen
            // height from a 640 px base using integer math, e.g. a 1000 px tall screen gives 40 *
            // 1000 / 640 = 62.
            int x = Screen.width - 150;
            int y = 10;
            int w = 100;
            int h = 40 * Screen.height / 640;
            if (GUI.Button(new Rect(x, y, w, h), "Close"))
            {
                DebugAsset.isOpen = false;
            }
            // Two steps leave the Close row and one empty row before the first toggle.
            y += h;

            y += h;
            // GUI.Toggle returns the current state when not clicked, so assigning it back rewrites
            // the stored value every pass and stores the flipped value on a click.
            DebugAsset.Use_InstalAsset = GUI.Toggle(new Rect(x, y, w, h), DebugAsset.Use_InstalAsset, "Use_InstalAsset");

            y += h;
            DebugAsset.Use_DownloadAsset = GUI.Toggle(new Rect(x, y, w, h), DebugAsset.Use_DownloadAsset, "Use_DownloadAsset");

            y += h;
            DebugAsset.Use_WhiteList = GUI.Toggle(new Rect(x, y, w, h), DebugAsset.Use_WhiteList, "Use_WhiteList");

            y += h;
            // The text field edits the URL in place, and each keystroke is saved immediately.
            DebugAsset.Asset_Url = GUI.TextField(new Rect(x, y, w, h), DebugAsset.Asset_Url);

            y += h;
            if (GUI.Button(new Rect(x, y, w, h), "UseRealtimeAB"))
            {
                // Loads the Config_Dev asset through Config's cache and copies its dev_abUrl.
                DebugAsset.Asset_Url = Config.GetConfig("Config_Dev").dev_abUrl;
            }

            y += h;
            if (GUI.Button(new Rect(x, y, w, h), "UseTestAB"))
            {
                DebugAsset.Asset_Url = DebugAsset.testAbUrl;
            }

            y += h;
            if (GUI.Button(new Rect(x, y, w, h), "UseReleaseAB"))
            {
                // Also takes dev_abUrl, here from the Config_Default asset.
                DebugAsset.Asset_Url = Config.GetConfig("Config_Default").dev_abUrl;
            }

            y += h;
            DebugAsset.RefData_Local = GUI.Toggle(new Rect(x, y, w, h), DebugAsset.RefData_Local, "RefData_Local");
            
            y += h;
            DebugAsset.UIPrb_Local = GUI.Toggle(new Rect(x, y, w, h), DebugAsset.UIPrb_Local, "UIPrb_Local");

            y += h;
            DebugAsset.MobPrb_Local = GUI.Toggle(new Rect(x, y, w, h), DebugAsset.MobPrb_Local, "MobPrb_Local");

            y += h;
            DebugAsset.EffectPrb_Local = GUI.Toggle(new Rect(x, y, w, h), DebugAsset.EffectPrb_Local, "EffectPrb_Local");

            y += h;
            DebugAsset.Force_ShowConsume = GUI.Toggle(new Rect(x, y, w, h), DebugAsset.Force_ShowConsume, "Force_ShowConsume");

			y += h;
			DebugAsset.UnloadSceneAB = GUI.Toggle(new Rect(x, y, w, h), DebugAsset.UnloadSceneAB, "UnloadSceneAB");
        }
        
        {
            // The second column is 200 px left of the first and uses the same scaled row height;
            // its first row is left empty.
            int x = Screen.width - 150 - 200;
            int y = 10;
            int w = 100;
            int h = 40 * Screen.height / 640;

            y += h;
            DebugAsset.LaunchStop = GUI.Toggle(new Rect(x, y, w, h), DebugAsset.LaunchStop, "LaunchStop");

			// An extra 10 px gap separates this toggle from the one above.
			y += h + 10;
			DebugAsset.UseLocalResource = GUI.Toggle(new Rect(x, y, w, h), DebugAsset.UseLocalResource, "UseLocalResource");

			y += h;
            if (GUI.Button(new Rect(x, y, w, h), "UnloadUnused"))
            {
                // Unloads unreferenced assets, then forces a managed garbage collection.
                Resources.UnloadUnusedAssets();
                System.GC.Collect();
            }

            y += h;
            if (GUI.Button(new Rect(x, y, w, h), "CleanCache"))
            {
                // Clears Unity's asset bundle cache on disk.
                Caching.CleanCache();
            }

			y += h;
            if (GUI.Button(new Rect(x, y, w, h), "CleanMemory"))
            {
                // Clears the download manager's memory, then calls ClearAllByPre with an empty
                // prefix, unlike the per-category buttons below.
                Singleton<DownloadMgr>.Instance.ClearMemory();
                WWWDownloadUtilty.Instance.ClearAllByPre(string.Empty);
            }

			y += h;
            if (GUI.Button(new Rect(x, y, w, h), "ResetDefaultPriority"))
            {
                Singleton<DownloadMgr>.Instance.ResetDefaultPriority();
            }

			y += h;
            if (GUI.Button(new Rect(x, y, w, h), "InitAssetMgr"))
            {
                // Runs initAsset through CoDelegator rather than on this component, and the two
                // waits inside it proceed in order.
                CoDelegator.Coroutine(initAsset());
            }

            y += h;
            if (GUI.Button(new Rect(x, y, w, h), "ClearScene"))
            {
                // Each Clear button passes one category prefix to ClearAllByPre.
                WWWDownloadUtilty.Instance.ClearAllByPre("scene");
            }

            y += h;
            if (GUI.Button(new Rect(x, y, w, h), "ClearMob"))
            {
                WWWDownloadUtilty.Instance.ClearAllByPre("mob");
            }

            y += h;
            if (GUI.Button(new Rect(x, y, w, h), "ClearUI"))
            {
                WWWDownloadUtilty.Instance.ClearAllByPre("ui");
            }

            y += h;
            if (GUI.Button(new Rect(x, y, w, h), "ClearSound"))
            {
                WWWDownloadUtilty.Instance.ClearAllByPre("music");
            }

            y += h;
            if (GUI.Button(new Rect(x, y, w, h), "ClearEffect"))
            {
                WWWDownloadUtilty.Instance.ClearAllByPre("effect");
            }

            y += h;
            if (GUI.Button(new Rect(x, y, w, h), "LoadTest"))
            {
                // Loads the card asset from refdata.unity3d, which is returned directly, and logs
                // its text; a null result would throw on data.text.
                TextAsset data = Singleton<AssetBundleMgr>.Instance.LoadAsset<TextAsset>("refdata.unity3d", "card", true, false);
                Debug.Log(data.text);
            }

            y += h;
            if (GUI.Button(new Rect(x, y, w, h), "LoadRefData"))
            {
                // Starts RefDataMgr.Init on this component, then logs Time.time around
                // Load_RefData; Time.time is fixed within a frame, so both logs match, and the
                // callback logs the byte count whenever the data arrives.
                StartCoroutine(Singleton<RefDataMgr>.Instance.Init());
                Debug.LogError(Time.time);
                Singleton<LocalAssetMgr>.Instance.Load_RefData("client", (data) =>
                {
                    Debug.LogError(data.bytes.Length);
                }, false);
                Debug.LogError(Time.time);
            }

            y += h;
            if (GUI.Button(new Rect(x, y, w, h), "LoadMob"))
            {
                // Creates a player through Player.Create and places its view at x 0, z 0.
                var mob = Player.Create(-1, 0);
                mob.actorView.SetPosX(0f).SetPosZ(0f);
            }

            y += h;
            if (GUI.Button(new Rect(x, y, w, h), "LoadMusic"))
            {
                // Needs a scene object named Sound that carries a SoundManager; Find returns null
                // otherwise and the GetComponent call throws.
                SoundManager _SoundManager = GameObject.Find("Sound").GetComponent<SoundManager>();
                _SoundManager.PlayerMusic("city", true);
            }
        }
        {
            // The third column, 400 px left of the first, switches Asset_Url to per-user folders
            // under testAbUrl, e.g. testAbUrl followed by user3/.
            int x = Screen.width - 150 - 400;
            int y = 10;
            int w = 100;
            int h = 40 * Screen.height / 640;

            y += h;
            if (GUI.Button(new Rect(x, y, w, h), "Temp user1"))
            {
                DebugAsset.Asset_Url = DebugAsset.testAbUrl + "user1/";
            }

            y += h;
            if (GUI.Button(new Rect(x, y, w, h), "Temp user2"))
            {
                DebugAsset.Asset_Url = DebugAsset.testAbUrl + "user2/";
            }

            y += h;
            if (GUI.Button(new Rect(x, y, w, h), "Temp user3"))
            {
                DebugAsset.Asset_Url = DebugAsset.testAbUrl + "user3/";
            }

            y += h;
            if (GUI.Button(new Rect(x, y, w, h), "Temp user4"))
            {
                DebugAsset.Asset_Url = DebugAsset.testAbUrl + "user4/";
            }

            y += h;
            if (GUI.Button(new Rect(x, y, w, h), "Temp user5"))
            {
                DebugAsset.Asset_Url = DebugAsset.testAbUrl + "user5/";
            }

            y += h;
            if (GUI.Button(new Rect(x, y, w, h), "Temp user6"))
            {
                DebugAsset.Asset_Url = DebugAsset.testAbUrl + "user6/";
            }
        }
    }

    /// <summary>
    /// Waits for RefAssetVersionMgr to initialise before launching DownloadMgr, keeping that order.
    /// </summary>
    private System.Collections.IEnumerator initAsset()
    {
        yield return CoDelegator.Coroutine(Singleton<RefAssetVersionMgr>.Instance.WaitInit(false));
        yield return CoDelegator.Coroutine(Singleton<DownloadMgr>.Instance.LaunchWait());
    }
}
