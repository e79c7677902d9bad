/*
 * Always-on debug overlay: Update counts frames, a once-per-second timer turns the count into FPS,
 * and OnGUI draws yellow labels for FPS, mouse and ground position, version, memory, platform,
 * network, resolution, server addresses and the asset bundle URL.
 */
using UnityEngine;

public class DebugBasic : MonoBehaviour
{
    /// <summary>
    /// frames counts Update calls since the last FPS sample, lastInterval holds that sample's
    /// realtime, and fps holds the latest result.
    /// </summary>
    protected int frames;
    protected float fps;
    protected float lastInterval;
    /// <summary>
    /// Unlike DebugAsset's panel, this overlay starts visible.
    /// </summary>
    public static bool isOpen = true;

    public void OnGUI()
    {
        if (isOpen)
        {
            Show_Open();
        }       
    }

    private void Start()
    {
        // Samples FPS immediately and then every second; because it is invoked by name, UpdateFPS
        // must keep that name.
        InvokeRepeating("UpdateFPS", 0, 1f);
    }

    private void Update()
    {
        frames++;
    }

    private void UpdateFPS()
    {
        float now = Time.realtimeSinceStartup;
        // Uses unscaled realtime, so changes to Time.timeScale do not skew it; e.g. 58 frames over
        // 1.02 s gives about 56.9.
        fps = frames / (now - lastInterval);
        frames = 0;
        lastInterval = now;
    }

    private void Show_Open()
    {
        {
            GUIStyle style = new GUIStyle();
            style.normal.textColor = Color.yellow;

            int x = 10;
            int y = 10;
            int w = 200;
            // Row height scales from a 640 px base only for this first row; later rows use a fixed
            // 40.
            int h = 40 * Screen.height / 640;
            GUI.Label(new Rect(x, y, w, h), string.Format("FPS:{0}", fps), style);

            x += 120;
            GUI.Label(new Rect(x, y, w, h), string.Format("Mouse:{0}", Input.mousePosition), style);
            
            Vector3 mouseGround = new Vector3(-1, -1, -1);
            // Any exception from the camera or raycast is swallowed, which leaves (-1, -1, -1) on
            // screen, the same as when no ground is hit or no camera exists.
            try
            {
                if(null != OrbitFollowCameraCtrl.inst)
                {
                    Ray ray = OrbitFollowCameraCtrl.inst.cam.ScreenPointToRay(Input.mousePosition);
                    RaycastHit hit;
                    // Casts an unbounded ray against the ground layer mask only.
                    if (Physics.Raycast(ray, out hit, Mathf.Infinity, Layer.GroundMask))
                    {
                        mouseGround = hit.point;
                    }
                }
            }
            catch
            {}
            x += w;
            GUI.Label(new Rect(x, y, w, h), string.Format("Ground:{0}", mouseGround), style);

            x += 200;
            GUI.Label(new Rect(x, y, w, h), string.Format("Version:{0}", Config.GetConfig().version), style);

            x += 100;
            // Bytes are divided by 1024 * 1024 after a cast to long, so values truncate to whole
            // MB, e.g. 150,000,000 bytes shows as 143.
            int m = 1024 * 1024;
            
            GUI.Label(new Rect(x, y, w, h), string.Format("Mem:(TA:{0}M| TR:{1}M| TUR:{2}M| MH:{3}|MU:{4})",
                (long)Profiler.GetTotalAllocatedMemory() / m,
                (long)Profiler.GetTotalReservedMemory() / m,
                (long)Profiler.GetTotalUnusedReservedMemory() / m,
                (long)Profiler.GetMonoHeapSize() / m,
                (long)Profiler.GetMonoUsedSize() / m), style);

            x = 10;
            y = 30;
            w = 200;
            h = 40;
            
            GUI.Label(new Rect(x, y, w, h), string.Format("Platform:({0}|{1})", CommonUtility.GetPlatFormName(), Singleton<ThirdPlatformMgr>.Instance.GetCurThirdPlatformType().ToString()), style);

            x += 240;
            GUI.Label(new Rect(x, y, w, h), string.Format("NetType:({0})", CommonUtility.GetNetTypeName()), style);

            x += 240;
            GUI.Label(new Rect(x, y, w, h), string.Format("Resolution:({0})", UICameraAdjustor.GetResolution()), style);

            x += 140;
            string useLocaltext = DebugAsset.UIPrb_Local ? "useLocal" : string.Empty;

            GUI.Label(new Rect(x, y, w, h), string.Format("HD_AB:({0}|{1})", UICameraAdjustor.IsHD(), useLocaltext), style);

            x = 10;
            y = 50;
            w = 200;
            h = 40;


            GUI.Label(new Rect(x, y, w, h), string.Format("CenterServerIP:({0})", Config.Center_IP), style);

            x += 200;
            string gameserverip = string.Empty;
            // When no server info is returned, the label shows empty parentheses.
            var ss = Singleton<LoginMgr>.Instance.GetServerInfo();
            if(null != ss)
            {
                gameserverip = ss.ip;
            }
            GUI.Label(new Rect(x, y, w, h), string.Format("GameServerIP:({0})", gameserverip), style);

            x += 200;

            GUI.Label(new Rect(x, y, w, h), string.Format("AssetBundleUrl:({0})", Singleton<RefAssetVersionMgr>.Instance.GetRemoteBasePath()), style);

            x = 10;
            y = 70;
            w = 200;
            h = 40;         
          
        }
    }
}
