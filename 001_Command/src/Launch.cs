/*
 * Persistent startup object for the game. The first instance survives scene loads and later copies
 * are destroyed. Awake creates the two network sessions, applies frame-rate and screen settings,
 * starts the engine, and schedules a one-second tick plus periodic heartbeats. Start runs a
 * coroutine that waits for the engine and priority downloads, loads reference data, initializes
 * the game, waits out any SDK update and then enters the first stage. Every frame, Update
 * dispatches queued network messages and routes the back key to the most recent OnClickReturn
 * handler.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Launch : MonoBehaviour {

    //  是否unittest
    public bool unitTest = false;

    /// <summary>
    /// Set by the first Awake; any later Launch sees it non-null and destroys itself.
    /// </summary>
    public static Launch inst = null;

    public static Session MJSession = null;
    public static Session session = null;	// 游戏服务器

    /// <summary>
    /// Invoked directly on each one-second tick, before the Second message is sent.
    /// </summary>
    public static EventDelegate.Callback TimerInSecond;
    /// <summary>
    /// Wall-clock counters that advance once per tick; they start at zero until InitUpdateTimer
    /// copies the server time into them.
    /// </summary>
    private int timerBaseSecond = 0;
    private int timerBaseMinute = 0;
    private int timerBaseHour = 0;

    private bool needPlayCG = false;

    /// <summary>
    /// Used as a stack of back-key handlers: Update runs only the last entry.
    /// </summary>
    public static List<EventDelegate> OnClickReturn = new List<EventDelegate>();

    public GameStage firstStage = GameStage.Login;
    public static bool checkSDKUpdate = false;

    /// <summary>
    /// Stored in LocalSave so the chosen rate survives restarts; SetFrameRate writes it back.
    /// </summary>
    public static int Fix_Frame
    {
        get { return LocalSave.GetInt("Fix_Frame"); }
        set { LocalSave.SetInt("Fix_Frame", value); }
    }        

    public static bool isInited = false; //游戏是否启动初始化了，用于判断是否要处理服务器登出了之后，收到的退出房间消息和Abort副本
    /// <summary>
    /// 初始化
    /// </summary>
    protected void Awake()
    {
        // 只准有一个这种类型的实例
        if (null != inst)
        {
            // A second Launch is removed here, before it can create new sessions or timers.
            UnityEngineExtends.DestroyImmediate(gameObject);
            Debug.LogWarning(string.Format("{0} Launch Already Awaked !!! ", CommTime.GetNowTimeString()));
            return;
        }
        inst = this;
        DontDestroyOnLoad(gameObject);
        // 跳过第一次CG
        if (!LocalSave.GetBool("AlreadyPlayCG"))
        {
            LocalSave.SetBool("AlreadyPlayCG", true);
        }

        // 创建网络连接
        MJSession = new Session(false, "Center_Session");
        session = new Session(true, "Game_Session");

        Debug.LogWarning(string.Format("{0} Launch Awake Begin ......", CommTime.GetNowTimeString()));

        UICameraAdjustor.CalcResolution();

        SetFrameRate(Fix_Frame);
        CamUtilty.AdjustScreen();
        // 主库初始化
        Singleton<EngineLaunch>.Instance.Init();

        // 清理离线推送消息
        Singleton<CrystalNotify>.Instance.ClearNotification();

        // 防止自动睡眠
        Screen.sleepTimeout = -1;

        // 定时更新事件
        InvokeRepeating("UpdateTimerInSecond", 0.0f, 1.0f);

        // 长连接心跳定时器
        TimerCallBack.StartTimer("CenterHeartbeat", 300.0f, true, true, CenterHeartbeat);
        // The game heartbeat sends only after a player id has been set; see GameHeartbeat.
        TimerCallBack.StartTimer("GameHeartbeat", 180.0f, true, true, GameHeartbeat);

        Debug.LogWarning(string.Format("{0} Launch Awake End !!!", CommTime.GetNowTimeString()));
    }

    public static void SetFrameRate(int rate)
    {
        Fix_Frame = rate;
        // The stored value is kept as given, but the applied rate is at least 30: 0 or 20 gives
        // 30, and 60 gives 60.
        Application.targetFrameRate = Mathf.Max(30, Fix_Frame);
    }

    void Start()
    {
        TryPlayCG();
        Coroutine(Init());
    }

    // 播放CG
    private void TryPlayCG()
    {
        if (needPlayCG)
        {
            PlayCG();
        }
    }

    public static void PlayCG()
    {
        if (SupportCG())
        {
            Handheld.PlayFullScreenMovie("cg.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
        }
    }

    public static bool SupportCG()
    {
        // CG playback is limited to the zh_CN region.
        if (!Singleton<ThirdPlatformMgr>.Instance.IsCurrentRegion(ThirdPlatformAccessType.zh_CN_REGION))
        {
            return false;
        }

        return true;
    }

    //  各种定时器初始化
    public void InitUpdateTimer()
    {
        // Seeds the counters from server time, so minute, hour and day messages fall on
        // server-clock boundaries instead of counting from startup.
        DateTime serverTime = TimeUtil.FromUTC(Singleton<VersionMgr>.Instance.serverTime);
        timerBaseSecond = serverTime.Second;
        timerBaseMinute = serverTime.Minute;
        timerBaseHour = serverTime.Hour;
    }

    // 定时更新秒、分钟、小时、天
    void UpdateTimerInSecond()
    {
        if (TimerInSecond != null)
        {
            TimerInSecond();
        }

        OnTimeMsg.SendMsg(OnTimeMsgType.Second, OnTimeMsgType.Second);

        // Cascade example: with the counters at 23:59:59, one tick sends Second, Minute, Hour and
        // Day and leaves them at 00:00:00.
        if (++timerBaseSecond == 60)
        {
            timerBaseSecond = 0;

            OnTimeMsg.SendMsg(OnTimeMsgType.Minute, OnTimeMsgType.Minute);

            if (++timerBaseMinute == 60)
            {
                timerBaseMinute = 0;

                OnTimeMsg.SendMsg(OnTimeMsgType.Hour, OnTimeMsgType.Hour);

                if (++timerBaseHour == 24)
                {
                    timerBaseHour = 0;

                    OnTimeMsg.SendMsg(OnTimeMsgType.Day, OnTimeMsgType.Day);
                }
            }
        }
    }

    // 编辑器下Launch组件在第一个场景中初始化，其它场景中丢弃组件
    private IEnumerator Init()
    {
        Debug.LogWarning(string.Format("{0} Launch Start Begin ......", CommTime.GetNowTimeString()));
        // Polls once per frame; nothing below runs before the engine reports ready.
        while (!Singleton<EngineLaunch>.Instance.IsInitedOk)
            yield return null;

        Debug.LogWarning(string.Format("{0} EngineLaunch ok, Init Logic", CommTime.GetNowTimeString()));
        yield return CoDelegator.Coroutine(Singleton<DownloadMgr>.Instance.WaitPrority(2));

        yield return null;

        // 静态参考数据加载
        Debug.LogWarning(string.Format("{0} RefDataMgr Init Start", CommTime.GetNowTimeString()));
        // Reference tables must be loaded before VersionMgr and Game read them.
        yield return Coroutine(Singleton<RefDataMgr>.Instance.Init());
        Debug.LogWarning(string.Format("{0} RefDataMgr Init End", CommTime.GetNowTimeString()));
        // The version switches take their local defaults from the table just loaded.
        PluginSingleton<VersionMgr>.Instance.SetAllValue();

        // 根据编辑器需求初始化
        Singleton<Game>.Instance.Init();

        // Set before the SDK wait and the stage load, so it is already true while an SDK update is
        // pending.
        isInited = true;
        Debug.LogWarning(string.Format("{0} Launch Start End !!!", CommTime.GetNowTimeString()));

        // A return of 1 holds startup here until other code clears the public static
        // checkSDKUpdate; any other value continues at once.
        checkSDKUpdate = Singleton<ThirdPlatformMgr>.Instance.processSDKVersionUpdate() == 1 ? true : false;
        while (checkSDKUpdate)
            yield return null;
        
        // 下个场景开始时再销毁当前场景
        yield return new WaitForSeconds(0.2f);
        EnterDefaultStage();
    }

    /// <summary>
    /// 进入默认场景
    /// </summary>
    void EnterDefaultStage()
    {
        // In unit-test mode no stage is loaded and the current scene stays as it is.
        if (!unitTest)
        {
            Debug.LogWarning(string.Format("{0} Launch EnterStage :{1}", CommTime.GetNowTimeString(), firstStage));
            Singleton<StageMgr>.Instance.LoadStage(firstStage);
        }
        else
            Debug.LogWarning(string.Format("{0} Launch with UnitTest Mode", CommTime.GetNowTimeString()));
    }

    // 每帧更新
    void Update()
    {
        Singleton<ReConnectTimer>.Instance.Update();

        // 消息分发，绝对不能放到别的地方
        Session.DiapatchAllMessage();
        GuiCurve.UpdateCurveInfo();

        //  按下返回键
        if (!UIEffectControl.Instance.GetShade() && Input.GetKeyUp(KeyCode.Escape)
                && !Singleton<GameGuideMgr>.Instance.inGuideGroup && OnClickReturn.Count > 0)
        {
            // At team level 6 or below the back key does nothing, but the handler stays
            // registered.
            if (Singleton<PlayerInforMgr>.Instance.playerInfo.teamLevel <= 6)
                return;

            // Only the most recently added handler runs, and it is not removed from the list here.
            EventDelegate _event = OnClickReturn[OnClickReturn.Count - 1];
            _event.Execute();
            return;
        }
    }

    // 清理编辑器运行数据
    void OnDestroy()
    {
        // Destroyed duplicates return early, so only the live instance exits the platform, clears
        // the game and logs out the sessions.
        if (inst != this)
            return;
        Singleton<ThirdPlatformMgr>.Instance.processExitGame();
        Singleton<Game>.Instance.Clear();
        Session.LogoutAll();
    }

    // iOS/Android上将游戏切到后台/切到前台
    void OnApplicationPause(bool _pause)
    {
        if (_pause) // 切到后台
            Singleton<CrystalNotify>.Instance.BeginNotification();
        else // 普通状态，切到前台
        {
            Singleton<CrystalNotify>.Instance.ClearNotification();
            WinMsg.SendMsg(WinMsgType.ApplicationPauseFalse);
        }
    }
    void OnApplicationFocus(bool isFocus)
    {
        if (isFocus)
        {
            Singleton<CheckCheatMgr>.Instance.CheckCheat();
        }
    }

    public static bool IsUnitTest()
    {
        // With no Launch in the scene, code is treated as running under unit tests.
        if (null == inst)
        {
            return true;
        }
        return inst.unitTest;
    }

    // 启动协程的接口，方便所有需要启动协程的情形
    public static Coroutine Coroutine(IEnumerator routine)
    {
        return CoDelegator.Coroutine(routine);
    }

	//心跳
    public void CenterHeartbeat()
    {
        // 发送心跳
        MJSession.Send(make_AFFFD_HeartBeat.Make());
    }

	//game的心跳
    public void GameHeartbeat()
    {
        if (Singleton<PlayerInforMgr>.Instance.playerInfo.id != 0) // 登录了才发
        {
            // 发送心跳
            session.Send(make_CFFFE_HeartBeat.Make());
        }
    }
}
