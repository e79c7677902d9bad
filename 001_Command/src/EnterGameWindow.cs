/*
 * Drives the pre-login loading screen: version labels, a progress group and a rotating tip label,
 * switched between checking, downloading, loading and login states. Outside code reports progress
 * through the Action_* methods. These return early when WindowManager.Instance is null, pick a
 * state method, and then write text and a fraction through SetContent. Each state method toggles
 * label visibility and calls DoOpen. The static IsFirstLoad decides how asset-bundle and refdata
 * progress share one bar. A per-second timer rotates loading tips until ShowLogin removes it.
 */
using RenreVio;
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// 进入游戏界面UI处理在此实现
/// </summary>
public class EnterGameWindow : BaseWindowWrapper<EnterGameWindow>
{
    #region 操作控件(UIControl)

    /// <summary>
    /// Version labels, filled in OnOpen and again each time the handler registered in OnPreOpen
    /// fires.
    /// </summary>
    UILabelEx localVersion;
    UILabelEx remoteVersion;
    UILabelEx refdataVersion;

    /// <summary>
    /// Prefixes placed in front of each version value, e.g. a local version 1.2 shows as 'V:1.2'.
    /// </summary>
    const string strLocalVersion = "V:";
    const string strRemoteVersion = "VN:";
    const string strRefdataVersion = "VD:";
    const int UPDATE_TEXT_TIME = 2;

    /// <summary>
    /// The progress widgets below all live under processGroup, so ShowLogin can hide them together
    /// by deactivating that one object.
    /// </summary>
    UIPanel loadingPanel;
    UISliderEx slider;
    UILabelEx content;
    UILabelEx checking;
    UILabelEx loading;
    GameObject thumb;
    UILabelEx speed;
    UILabelEx tips;
    GameObject processGroup;


    #endregion

    #region 构造与初始化

    public EnterGameWindow()
    {
    }

    #endregion
    /// <summary>
    /// Static flag read by Action_ProcessLoad_AB and Action_ProcessLoad_Refdata to decide how the
    /// two load phases share the progress bar.
    /// </summary>
    public static bool IsFirstLoad = false;

    protected override void OnInitCfg()
    {
        base.OnInitCfg();

        recordOpen = false;
        recordClose = false;
        fromLocal = true;
        destroy = true;
    }

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();

        localVersion = uiPrefab.GetChildControl<UILabelEx>("Group_ProcessInfo/Lbl_VersionLocal");
        remoteVersion = uiPrefab.GetChildControl<UILabelEx>("Group_ProcessInfo/Lbl_VersionRemote");
        refdataVersion = uiPrefab.GetChildControl<UILabelEx>("Group_ProcessInfo/Lbl_VersionRefdata");

        // The lookups after this use paths relative to this group. The states set here (checking,
        // loading and tips hidden, bar at 0) are the starting point the Show methods toggle from.
        processGroup = uiPrefab.GetChildControl<Transform>("Group_ProcessInfo").gameObject;
        loadingPanel = processGroup.GetComponent<UIPanel>();
        speed = processGroup.GetChildControl<UILabelEx>("Lbl_Speed");
        slider = processGroup.GetChildControl<UISliderEx>("UIPrg_LoadingProgress");
        slider.value = 0;
        content = processGroup.GetChildControl<UILabelEx>("UIPrg_LoadingProgress/Lbl_Content");
        checking = processGroup.GetChildControl<UILabelEx>("Lbl_Testing");
        checking.SetActive(false);
        loading = processGroup.GetChildControl<UILabelEx>("Lbl_Loading");
        loading.SetActive(false);
        thumb = processGroup.GetChildControl<Transform>("UIPrg_LoadingProgress/Thumb").gameObject;
        tips = processGroup.GetChildControl<UILabelEx>("Lbl_Tips");
        tips.SetActive(false);

        subUIPanels.Add(loadingPanel);
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();

        // Paired with the unregister in OnPreClose using the same two codes; changing one without
        // the other leaves a stale or missing handler.
        Singleton<ProtolHandler>.Instance.RegisterHandler(241, 3, OnGetClientVersion);
    }

    protected override void OnOpen()
    {
        base.OnOpen();

        localVersion.text = strLocalVersion + Singleton<VersionMgr>.Instance.localVersion;
        remoteVersion.text = strRemoteVersion + Singleton<ClientVersionMgr>.Instance.remoteVersion;
        refdataVersion.text = strRefdataVersion + LocalAssetMgr.version_refdata;
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();

        Singleton<ProtolHandler>.Instance.UnregisterHandler(241, 3, OnGetClientVersion);
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    /// <summary>
    /// Checking state: only the checking label is shown and the slider is hidden. Speed is
    /// null-checked here, but the other labels are used without a check.
    /// </summary>
    public void ShowChecking()
    {
        if (null != speed)
        {
            speed.SetActive(false);
        }
        tips.SetActive(false);
        loading.SetActive(false);
        checking.SetActive(true);
        checking.text = GameMessage.GetLang("CheckRes");
        slider.gameObject.SetActive(false);
        DoOpen();
    }

    /// <summary>
    /// The effect starts only when the lookup returns something other than its own key, so a
    /// missing language entry skips it; ShowLogin uses the same test.
    /// </summary>
    public void UpdateLoadingTip()
    {
        string effectName = GameMessage.GetLang("LoginWindowEffectName");

        if (!effectName.Equals("LoginWindowEffectName"))
        {
            UIWidgetEffect.BeginEffect(this, effectName, uiPrefab , true);
        }

        loading.text = GameMessage.GetLang("LoadingRes");
    }

    /// <summary>
    /// Called on every Action_ProcessLoad tick. The inner block runs only on the switch into the
    /// loading state, which keeps the per-second timer and the thumb effect from being added again
    /// while loading stays visible.
    /// </summary>
    void ShowLoading()
    {
        tips.SetActive(false);
        slider.gameObject.SetActive(true);
        if (checking.gameObject.activeSelf)
        {
            checking.SetActive(false);
        }
        if (!loading.gameObject.activeSelf)
        {
            loading.SetActive(true);
            OnUpdateLoadingText();
            OnTimeMsg.RegisterMsg(OnTimeMsgType.Second, OnUpdateLoadingText);
            UIWidgetEffect.BeginEffect(this, "UI_loading", thumb, true);
            // Set after the OnUpdateLoadingText call, so the random tip that call picked is
            // overwritten, and the fixed loading text shows until the next tip.
            loading.text = GameMessage.GetLang("LoadingRes");
        }

        DoOpen();
    }

    /// <summary>
    /// Same as ShowLoading, except that the fixed text uses the first-load language key.
    /// </summary>
    void ShowLocalLoading()
    {
        tips.SetActive(false);
        slider.gameObject.SetActive(true);
        if (checking.gameObject.activeSelf)
        {
            checking.SetActive(false);
        }
        if (!loading.gameObject.activeSelf)
        {
            loading.SetActive(true);
            OnUpdateLoadingText();
            OnTimeMsg.RegisterMsg(OnTimeMsgType.Second, OnUpdateLoadingText);
            UIWidgetEffect.BeginEffect(this, "UI_loading", thumb, true);
            loading.text = GameMessage.GetLang("FirstLoadingRes");
        }
        DoOpen();
    }

    /// <summary>
    /// Counts timer calls. A new random tip is chosen only while the count is even, so the 1st, 3rd
    /// and 5th calls change the text and the calls in between leave it.
    /// </summary>
    private int updateCount;
    void OnUpdateLoadingText(object[] _objs = null)
    {
        if (updateCount % 2 == 0)
        {
            RefRandomLoadingTips refRandomLoadingTips = RefRandomLoadingTips.RandomTips();
            if (null != refRandomLoadingTips)
            {
                // The tip entry supplies a language key that is resolved here; a null entry leaves
                // the current text unchanged.
                this.loading.text = GameMessage.GetLang(refRandomLoadingTips.GetTips());
            }
        }

        updateCount++;
    }

    /// <summary>
    /// When WindowManager.Instance is null, nothing happens and onConfirm is not called. If entries
    /// are pending for the priority, it switches to the download state and shows a size prompt;
    /// with none pending, it calls onConfirm at once.
    /// </summary>
    public void Action_ConfirmDownload(int priority, EventDelegate.Callback onConfirm)
    {
        if (null == WindowManager.Instance)
        {
            return;
        }
        List<RefAssetVersion> refAssetVersions = Singleton<RefAssetVersionMgr>.Instance.FilterToPriority(priority);
        if (refAssetVersions.Count > 0)
        {
            ShowDownloading();

            string content = GameMessage.GetLang("$update");

            // Sizes are summed as kilobytes, skipping DelayDown entries; e.g. 1024 + 512 gives
            // 1536, shown as '1.50MB'.
            int totalKb = 0;
            foreach (RefAssetVersion refAssetVersion in refAssetVersions)
            {
                if (refAssetVersion.DelayDown)
                {
                    continue;
                }
                totalKb += refAssetVersion.Size;
            }

            string totalMb = string.Format("{0:0.00}MB", totalKb / 1024d);
            Debug.Log("totalKb: " + totalKb);
            // The localized '$update' text is used as a format string whose {0} receives the size;
            // onConfirm is handed to the prompt as its confirm callback.
            SystemPromptWindow.instance.OpenAndShowTooltip(string.Format(content, totalMb), string.Empty, "$confirm", null, onConfirm);
        }
        else
        {
            onConfirm();
        }
    }

    /// <summary>
    /// Each target is null-checked. Every call also re-activates the slider, so the bar reappears
    /// even after ShowChecking hid it.
    /// </summary>
    public void SetContent(string _text, float _progress, string _speed = "")
    {
        if (null != content)
        {
            content.text = _text;
        }
        if (null != slider)
        {
            slider.gameObject.SetActive(true);
            slider.value = _progress;
        }
        if (null != speed)
        {
            speed.text = _speed;
        }
    }

    public void Action_ProcessLoad(int curCnt, int totalCnt, float process)
    {
        if (null == WindowManager.Instance)
        {
            return;
        }
        ShowLoading();
        // process is a 0..1 fraction; e.g. 0.42 shows '42%' and sets the slider to 0.42.
        SetContent(string.Format("{0:F0}%", process * 100), process);
    }

    public void Action_ProcessLoadLocal(int curCnt, int totalCnt, float process)
    {
        if (null == WindowManager.Instance)
        {
            return;
        }
        ShowLocalLoading();
        // The localized LocalLoad string is the format here, and it receives the percentage as a
        // 0..100 float.
        SetContent(string.Format(GameMessage.GetLang("LocalLoad"), process * 100), process);
    }


    /// <summary>
    /// Alias that forwards its arguments unchanged to Action_ProcessLoadLocal.
    /// </summary>
    public void Action_ProcessLoad_Local(int curCnt, int totalCnt, float process)
    {
        Action_ProcessLoadLocal(curCnt, totalCnt, process);
    }

    /// <summary>
    /// The asset-bundle and refdata phases share one bar. Normally this phase covers 0–50% (process
    /// 0.4 shows 20%). On a first load it reports 0 throughout, and the refdata phase fills the bar
    /// alone.
    /// </summary>
    public void Action_ProcessLoad_AB(int curCnt, int totalCnt, float process)
    {
        if (IsFirstLoad)
        {
            Action_ProcessLoad(curCnt, totalCnt, 0f * process);
        }
        else
        {
            Action_ProcessLoad(curCnt, totalCnt, 0.5f * process);
        }
    }

    public void Action_ProcessLoad_Refdata(int curCnt, int totalCnt, float process)
    {
        if (IsFirstLoad)
        {
            Action_ProcessLoad(curCnt, totalCnt, process);
        }
        else
        {
            // Second half of the shared bar: process 0.4 maps to 0.5 + 0.2 = 0.7, shown as 70%.
            Action_ProcessLoad(curCnt, totalCnt, 0.5f + 0.5f * process);
        }

    }

    /// <summary>
    /// Download state: the checking and loading labels are hidden and the speed label is shown; the
    /// tips label is shown only when showTips is true.
    /// </summary>
    void ShowDownloading(bool showTips = false)
    {
        if (checking.gameObject.activeSelf)
        {
            checking.SetActive(false);
        }
        if (loading.gameObject.activeSelf)
        {
            loading.SetActive(false);
        }
        if (null != speed && !speed.gameObject.activeSelf)
        {
            speed.SetActive(true);
        }
        if (showTips && !tips.gameObject.activeSelf)
        {
            tips.SetActive(true);
        }
        DoOpen();

    }

    /// <summary>
    /// Time.time after which the current download tip may be replaced; 0 means no tip has been
    /// shown yet.
    /// </summary>
    private float tipEndTime = 0f;
    public void Action_ProcessDownLoad(int curCnt, int totalCnt, float process, float speed)
    {
        if (null == WindowManager.Instance)
        {
            return;
        }
        ShowDownloading(true);
        // The speed label carries a one-based file counter: curCnt 0 of 5 shows '(1/5)'.
        SetContent(string.Format("{0}({1:F0}%)", GameMessage.GetLang("Downloading"), process * 100), process, string.Format("({0}/{1})", curCnt + 1, totalCnt));
        // Tips rotate at most once per 10 seconds of game time. A null tip entry keeps the old
        // text but still pushes the next change 10 seconds out.
        if (this.tipEndTime == 0f || Time.time >= this.tipEndTime)
        {
            this.tipEndTime = Time.time + 10;
            RefDownloadTip refDownloadTip = RefDownloadTip.RandomTips();
            if (null != refDownloadTip)
            {
                this.tips.text = refDownloadTip.Tip;
            }
        }
    }

    /// <summary>
    /// Final state for this window: hides the progress group and its labels, removes the per-second
    /// tip timer added by ShowLoading or ShowLocalLoading, stops the thumb effect, then opens the
    /// window.
    /// </summary>
    public void ShowLogin()
    {
        string effectName = GameMessage.GetLang("LoginWindowEffectName");

        if (!effectName.Equals("LoginWindowEffectName"))
        {
            UIWidgetEffect.BeginEffect(this, effectName, uiPrefab, true);
        }

        tips.SetActive(false);
        checking.SetActive(false);
        loading.SetActive(false);
        OnTimeMsg.UnregisterMsg(OnTimeMsgType.Second, OnUpdateLoadingText);
        processGroup.SetActive(false);
        UIWidgetEffect.StopEffect(thumb);
        DoOpen();
    }

    /// <summary>
    /// Re-reads the same three values OnOpen uses, so a message arriving while the window is open
    /// refreshes the labels.
    /// </summary>
    void OnGetClientVersion(RenreVio.NetworkPacket _msg)
    {
        localVersion.text = strLocalVersion + Singleton<VersionMgr>.Instance.localVersion;
        remoteVersion.text = strRemoteVersion + Singleton<ClientVersionMgr>.Instance.remoteVersion;
        refdataVersion.text = strRefdataVersion + LocalAssetMgr.version_refdata;
    }
}
