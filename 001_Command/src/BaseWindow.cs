/*
 * Manages the lifecycle of one UI window: loading its prefab, opening and closing it with optional
 * tween animations, firing hook methods and callback lists, and unloading it. The open path is
 * DoOpen → LoadResource/OnResourceLoaded → PreAnimaOpen → tween → AfterAnimaOpen, with OnOpen and
 * the open callbacks deferred to the end of the frame by WaitForFresh. Closing mirrors this
 * through PreAnimaClose → tween → AfterAnimaClose, which may destroy the prefab. The flag hasOpen
 * guards against double opens and closes and is kept in step with WindowManager's open-window
 * list. The Depth setter spreads consecutive depths over the window's own panels.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using System;

// 窗口基类
public class BaseWindow
{
    public string windowName = string.Empty;
    /// <summary>
    /// Passed straight to Load_UI as its second argument on both lookups.
    /// </summary>
    protected bool fromLocal = false;  // 预置放在local中
    public BaseWindowInfo uiWindow;
    public bool hasOpen = false;
    public bool destroy = false;
    private bool onceUnloadOnClose = false;
    public bool sortWindow = true; // 是否排序
    public bool recordClose = true; // 关闭是否记录
    public bool recordOpen = true; // 打开是否记录

    /// <summary>
    /// Cached last depth applied through the setter; int.MinValue means "never set", so the next
    /// assignment always runs.
    /// </summary>
    private int depth = int.MinValue;

    // prefab
    protected GameObject uiPrefab;
    GameObject modalMaskPrefab;
    GameObject closeOnBlurPrefab;
    protected UIPanel uiPanel;

    // 子级UIPanel
    public List<UIPanel> subUIPanels = new List<UIPanel>();

    // 窗口open时的回调
    public List<EventDelegate> OnCloseCallBack = new List<EventDelegate>();
    public List<EventDelegate> OnOpenCallBack = new List<EventDelegate>();
    public List<EventDelegate> OnOpenFinalCallBack = new List<EventDelegate>();
    public List<EventDelegate> OnPreCloseCallBack = new List<EventDelegate>();
    public List<EventDelegate> OnPreOpenCallBack = new List<EventDelegate>();

    /// <summary>
    /// The array index of each name is its bit position in an animation mask: GradualChange = 1,
    /// ScaleTransform = 2, MoveOffset = 4.
    /// </summary>
    public static readonly string[] animationType = new string[] { "GradualChange", "ScaleTransform", "MoveOffset" };

    #region 初始化参数

    public BaseWindow()
    {
        // Derived from the runtime type, so a subclass ShopWindow looks for prefabs named
        // "Win_ShopWindow…".
        windowName = GetType().Name;
        // Runs before the subclass constructor body, so overrides see only field initializers, not
        // constructor-assigned state.
        OnInitCfg();
    }

    // 初始化配置信息
    protected virtual void OnInitCfg() { }

    // 初始化UI控件的逻辑
    protected virtual void OnInitUIControlLogic() { }

    #endregion 初始化


    #region 打开与关闭窗口

    // 用接口的方式调入animaMask
    public void DoOpen()
    {
        LoadResource();
        // LoadResource must succeed before uiWindow exists; reading its mask without the prefab
        // would dereference null.
        if (uiPrefab == null)
        {
            return;
        }
        DoOpen(uiWindow.openAnimTypeMask);
    }

    public void DoOpen(int _mask)
    {
        LoadResource();
        if (uiPrefab == null)
        {
            return;
        }
        if (hasOpen)
        {
            Debug.Log(windowName + " already opened.");
            return;
        }
        hasOpen = true;
        WindowManager.Instance.AddHasOpenWindowList(this, uiWindow.groupType);
        PreAnimaOpen();
        // OnOpen and the open callbacks are deferred until the frame ends, whereas the tween
        // starts immediately.
        uiWindow.StartCoroutine(WaitForFresh());
        PlayOpenWindowAnimation(_mask);
    }

    public IEnumerator WaitForFresh()
    {
        yield return new WaitForEndOfFrame();
        // If DoClose ran during the wait, the open notifications are skipped entirely.
        if (hasOpen == false)
        {
            yield break;
        }
        OnOpen();
        EventDelegate.Execute(OnOpenCallBack);
        WinMsg.SendMsg(WinMsgType.WindowOpen, this);
        EventDelegate.Execute(OnOpenFinalCallBack);
    }

    private void PreAnimaOpen()
    {
        uiPrefab.SetActive(true);
        OnPreOpen();
        EventDelegate.Execute(OnPreOpenCallBack);
        if (string.IsNullOrEmpty(uiWindow.openSound) == false)
        {
            SoundManager.instance.PlaySound(uiWindow.openSound);
        }
    }

    // 打开前需要处理的逻辑
    protected virtual void OnPreOpen() { }

    // 动画完成后
    private void AfterAnimaOpen()
    {
        // Snaps to the final scale and full alpha so a tween that stopped short cannot leave the
        // window partly faded or scaled.
        uiPrefab.transform.localScale = new Vector3(uiWindow.Ratio, uiWindow.Ratio, uiWindow.Ratio);
        uiPanel.alpha = 1f;
        if (closeOnBlurPrefab != null)
        {
            UIEventListener.Get(closeOnBlurPrefab).onClick = OnClickEmptyCloseWindow;
        }
    }

    // 打开后做自己想做的事情
    protected virtual void OnOpen() { }


    public void DoClose()
    {
        DoClose(uiWindow.closeAnimTypeMask, destroy);
    }

    public void DoClose(int _mask, bool unloadOnClose = false)
    {
        if (uiPrefab == null)
        {
            return;
        }

        if (hasOpen == false)
        {
            // A closed window can still be unloaded: this runs the post-close steps directly, with
            // no animation or close notifications.
            if (unloadOnClose)
            {
                onceUnloadOnClose = unloadOnClose;
                AfterAnimaClose();
            }
            else
            {
                Debug.Log(windowName + " already closed");
            }
            return;
        }
        hasOpen = false;
        WindowManager.Instance.DelHasOpenWindowList(this, uiWindow.groupType);
        PreAnimaClose();
        // Stored for AfterAnimaClose, which may run later when the tween finishes.
        onceUnloadOnClose = unloadOnClose;
        PlayCloseWindowAnimation(_mask);
    }

    private void PreAnimaClose()
    {
        OnPreClose();
        EventDelegate.Execute(OnPreCloseCallBack);
        WinMsg.SendMsg(WinMsgType.WindowClose, this);
    }

    // 关闭前需要处理的逻辑
    protected virtual void OnPreClose() { }

    private void AfterAnimaClose()
    {
        uiPrefab.SetActive(false);
        OnClose();
        EventDelegate.Execute(OnCloseCallBack);
        if (closeOnBlurPrefab != null)
        {
            UIEventListener.Get(closeOnBlurPrefab).onClick = null;
        }

        // destroy makes every close unload; onceUnloadOnClose applies to this close only and is
        // cleared here.
        bool unloadResouce = destroy || onceUnloadOnClose;
        onceUnloadOnClose = false;
        if (DebugWindow.CloseUnloadRes)
        {
            unloadResouce = true;
        }
        if (unloadResouce)
        {
            UnloadResource(false);
        }
    }

    // 关闭后需要处理掉的事情
    protected virtual void OnClose() { }

    // 结束触屏事件
    protected virtual void OnFiniEvent()
    {
        depth = int.MinValue;
    }

    // 恢复触屏事件
    public virtual void OnFocusEvent() { }

    // 用于在跳转触屏事件前做准备
    protected virtual void OnResetEvent() { }
    #endregion

    public virtual void OnReturn()
    {
        WindowManager.Instance.OpenRecordAndCloseAll(windowName);
    }

    protected virtual void OnClickEmptyCloseWindow(GameObject _obj)
    {
        OnReturn();
    }

    public int Depth
    {
        // 取的时候，是UIPanel的Depth
        get { return uiPanel.depth; }
        set
        {
            if (depth != value)
            {
                depth = value;
                // Drops panels whose objects were destroyed before renumbering.
                subUIPanels.RemoveAll(RemoveEmptyPanel);
                for (int i = 0, iMax = subUIPanels.Count; i < iMax; i++)
                {
                    // Panels get consecutive values in list order; with value 10 and [mask, blur,
                    // main] they become 10, 11, 12, so the main panel sits on top.
                    subUIPanels[i].depth = depth + i;
                    subUIPanels[i].sortingOrder = depth + i;
                }
            }
        }
    }

    public static bool RemoveEmptyPanel(UIPanel _panel)
    {
        return _panel == null;
    }

    protected bool IsLoadResource()
    {
        return uiPrefab != null;
    }

    // 加载资源 False 加载失败
    public bool LoadResource()
    {
        // Returns false both when a prefab already exists and when neither asset is found, so
        // callers test uiPrefab rather than the result.
        if (uiPrefab != null)
        {
            return false;
        }

        GameObject windowResource;
        // Tries a resolution-specific layout "Win_<name>_<resolution>" first, then falls back to
        // the plain "Win_<name>".
        string suffix = "_" + UICameraAdjustor.GetResolution();
        windowResource = Singleton<LocalAssetMgr>.Instance.Load_UI("Win_" + windowName + suffix, fromLocal, false);
        if (null == windowResource)
        {
            windowResource = Singleton<LocalAssetMgr>.Instance.Load_UI("Win_" + windowName, fromLocal, true);
            Debug.Log(string.Format("窗口{0}找不到当前分辨率{1}的布局预置", windowName, UICameraAdjustor.GetResolution()));
            if (null == windowResource)
            {
                Debug.LogError(string.Format("窗口{0}找不到常规预置", windowName));
                return false;
            }
        }

        GameObject windowPrefab = NGUITools.AddChild(WindowManager.Instance.gameObject, windowResource);
        windowPrefab.name = windowName;
        // NGUITools.AddChild resets the local position, so the asset's own position is restored.
        windowPrefab.transform.localPosition = windowResource.transform.localPosition;
        uiPrefab = windowPrefab;

        OnResourceLoaded();
        return true;
    }

    public void UnloadResource(bool immediately = false)
    {
        UnityEngine.Object.Destroy(uiPrefab);
        uiPrefab = null;
        uiPanel = null;
        hasOpen = false;
        // Resets the cached depth so the next Depth assignment after a reload is never skipped as
        // unchanged.
        OnFiniEvent();
        // The debug switch forces the memory release even when the caller asked for deferred
        // unloading.
        if (DebugWindow.RealTimeGC)
        {
            immediately = true;
        }
        if (immediately)
        {
            CommonUtility.ReleaseMem();
        }
    }


    private void OnResourceLoaded()
    {
        if (null == uiPrefab)
        {
            Debug.LogError(string.Format("[{0}] 该窗口没有找到UIPanel.", GetType().Name));
            return;
        }

        // The prefab must carry a BaseWindowInfo; all animation, sound and grouping settings are
        // read from it.
        uiWindow = uiPrefab.GetComponent<BaseWindowInfo>();
        uiWindow.transform.localScale = new Vector3(uiWindow.Ratio, uiWindow.Ratio, uiWindow.Ratio);

        subUIPanels.Clear();

        // Callbacks registered before the prefab loads are discarded here; subscribe in
        // OnInitUIControlLogic or later.
        OnCloseCallBack.Clear();
        OnOpenCallBack.Clear();
        OnOpenFinalCallBack.Clear();
        OnPreCloseCallBack.Clear();
        OnPreOpenCallBack.Clear();


        //UI初始化部分
        if (uiWindow.groupType == WindowGroupType.Modal &&
            modalMaskPrefab == null &&
            uiWindow.hasModal)
        {
            modalMaskPrefab = NGUITools.AddChild(uiPrefab,
                                uiWindow.tempModalMaskPrefab);
            subUIPanels.Add(NGUITools.AddMissingComponent<UIPanel>(modalMaskPrefab));
        }

        if (uiWindow.closeOnBlur &&
            closeOnBlurPrefab == null)
        {
            closeOnBlurPrefab = NGUITools.AddChild(uiPrefab,
                                    uiWindow.tempCloseOnBlurPrefab);
            subUIPanels.Add(NGUITools.AddMissingComponent<UIPanel>(closeOnBlurPrefab));
        }

        uiPanel = uiPrefab.GetComponent<UIPanel>();
        // Added last, so in the Depth numbering the main panel gets the highest depth, above any
        // mask or blur catcher.
        subUIPanels.Add(uiPanel);

        uiWindow.InitAnim();

        // Loaded windows start hidden; PreAnimaOpen activates them.
        uiPrefab.SetActive(false);
        try
        {
            // Exceptions are logged, not rethrown, so a faulty subclass initializer still leaves a
            // usable, loaded window.
            OnInitUIControlLogic();
        }
        catch (Exception ex)
        {
            Debug.LogException(ex);
        }
    }

    private void ClearAnimEvent()
    {
        // Clears finish handlers left from the previous open or close so a stale AfterAnima
        // callback cannot fire.
        uiWindow.tweenAlpha.onFinished.Clear();
        uiWindow.tweenScale.onFinished.Clear();
        uiWindow.tweenPositon.onFinished.Clear();
        uiWindow.InitAnimData();
    }

    void ResetAnimDuration(int _mask, EventDelegate.Callback _callback, bool _forward)
    {
        UITweener tweener = null;
        // gradual change
        if ((_mask & (1 << Array.IndexOf(animationType, "GradualChange"))) != 0)
        {
            if (tweener == null)
            {
                tweener = uiWindow.tweenAlpha;
                EventDelegate.Add(uiWindow.tweenAlpha.onFinished, _callback, true);
            }
            uiWindow.tweenAlpha.Play(_forward);
        }

        // scale transform
        if ((_mask & (1 << Array.IndexOf(animationType, "ScaleTransform"))) != 0)
        {
            if (tweener == null)
            {
                tweener = uiWindow.tweenScale;
                EventDelegate.Add(uiWindow.tweenScale.onFinished, _callback, true);
            }
            uiWindow.tweenScale.Play(_forward);
        }

        // move offset
        if ((_mask & (1 << Array.IndexOf(animationType, "MoveOffset"))) != 0)
        {
            if (tweener == null)
            {
                tweener = uiWindow.tweenPositon;
                EventDelegate.Add(uiWindow.tweenPositon.onFinished, _callback, true);
            }
            uiWindow.tweenPositon.Play(_forward);
        }
        // Mask 0 selects no tween, so the finish step runs synchronously.
        if (tweener == null)
        {
            _callback();
        }
    }

    void PlayOpenWindowAnimation(int _mask)
    {
        if (null == uiWindow) return;
        ClearAnimEvent();
        ResetAnimDuration(_mask, new EventDelegate.Callback(AfterAnimaOpen), true);
    }
    void PlayCloseWindowAnimation(int _mask)
    {
        if (null == uiWindow) return;
        ClearAnimEvent();
        // Plays the same tweens in reverse and hides or unloads the window when the first selected
        // tween finishes.
        ResetAnimDuration(_mask, new EventDelegate.Callback(AfterAnimaClose), false);
    }

    public GameObject GetModel()
    {
        // Null unless the window is modal with a mask configured.
        return modalMaskPrefab;
    }
}
