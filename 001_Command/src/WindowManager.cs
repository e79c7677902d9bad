/*
 * A single persistent manager that builds window objects from their type names, caches them, and
 * keeps lists of which ones are open, both per display group and overall in open order. Windows
 * are opened and closed through their own DoOpen/DoClose, while Add/DelHasOpenWindowList keep the
 * open lists and group depths in step. OpenAndRecordAllOpen pushes a snapshot of the currently
 * open windows onto a per-key stack, and OpenRecordAndCloseAll pops that snapshot to restore it.
 * Each frame, LateUpdate runs the onUpdate delegates and ticks the shared timers.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;

public class WindowManager : MonoBehaviour
{
    public static bool isInited = false;
    static WindowManager instance_;

    [System.NonSerialized]
    [HideInInspector]
    public List<EventDelegate> onUpdate = new List<EventDelegate>();

    Dictionary<string,BaseWindow> _windowDict=new Dictionary<string, BaseWindow>();

    private List<BaseWindow> hasOpen_Top_WindowList = new List<BaseWindow>();
    private List<BaseWindow> hasOpen_Center_WindowList = new List<BaseWindow>();
    private List<BaseWindow> hasOpen_Bottom_WindowList = new List<BaseWindow>();

	//顶部的一直打开的,辅助面板
	private List<BaseWindow> model_WindowList = new List<BaseWindow>();

	private List<BaseWindow> allOpenWindowList = new List<BaseWindow>();

    [System.NonSerialized]
    public Dictionary<string, Stack<List<BaseWindow>>> recordOpenList = new Dictionary<string, Stack<List<BaseWindow>>>();

	public static GameObject uiRoot = null;

	public static WindowManager Instance
	{
		get
		{
			return instance_;
		}
	}

	void Awake()
	{
		// A second manager returns here, so the first instance and its uiRoot stay in use.
		if (instance_ != null)
		{
			return;
		}
		uiRoot = gameObject;
		instance_ = this;
		DontDestroyOnLoad(gameObject);
        hasOpen_Top_WindowList.Clear();
        hasOpen_Center_WindowList.Clear();
        hasOpen_Bottom_WindowList.Clear();

		Camera uiCamera = gameObject.GetComponentInChildrenFast<Camera>();
		uiCamera.AdjustScreen(UICameraAdjustor.DeltaHeight);
	}

    void Start()
    {
        isInited = true;
    }

	void LateUpdate()
	{
		EventDelegate.Execute(onUpdate);
		TimerCallBack.TickAll();
	}

    public BaseWindow GetWindow(string name)
    {
		BaseWindow window = null;

		// A cached window still has LoadResource called on every request, not just the first.
		if (_windowDict.ContainsKey(name))
		{	
			window = _windowDict[name];
			window.LoadResource();
		}
		else
		{
			// The name must resolve through Type.GetType; the cache key is the new window's
			// windowName, so later calls only hit the cache when it equals the name passed here.
			window = (BaseWindow)Activator.CreateInstance(Type.GetType(name));
			_windowDict[window.windowName] = window; //加入列表中
			window.LoadResource();
		}

		if (window == null)
		{
			Debug.LogError("打开{0}窗口失败,没有获取到该窗口的预制,请检测");
		}
		return window;
    }

    /// <summary>
    /// 打开窗口  name:窗口名称
    /// </summary>
	/// <param name="name">窗口名称</param>
	public void OpenWindow(string name)
	{
		BaseWindow window = GetWindow(name);
		if (window != null)
		{
			window.DoOpen();
		}
	}

    /// <summary>
    /// 关闭窗口  name:窗口名称
    /// </summary>
    /// <param name="name"></param>
	public void CloseWindow(string name)
	{
		BaseWindow window = GetWindow(name);
		if (window != null)
		{
			window.DoClose();
		}
	}

    /// <summary>
    /// 打开界面并且记录当前界面 之前打开的界面 只关闭
    /// </summary>
    public void OpenAndRecordAllOpen<T>(params BaseWindow[] _window) where T : BaseWindow
    {
		// T's type name is only the stack key; the windows opened are those passed in _window.
		BaseWindow window = GetWindow(typeof(T).Name);
		if (window.hasOpen) return;
        // Copied so the list pushed onto the stack is fixed at this moment and does not follow
        // later changes to allOpenWindowList.
        List<BaseWindow> needClose = new List<BaseWindow>(this.allOpenWindowList);
        OpenWindowControl(needClose, typeof(T).Name, new List<BaseWindow>(_window),false);
    }

	public void OpenRecordAndCloseAll<T>()
		where T : BaseWindow
	{
		OpenRecordAndCloseAll(typeof(T).Name);
	}

	/// <summary>
	/// 关闭当前所有窗口 打开_windows中的窗口
	/// </summary>
	public void OpenRecordAndCloseAll(string _windowName)
	{
        // With no stored snapshot for this key, the call falls back to simply closing the window
        // of that name.
        if (this.recordOpenList.ContainsKey(_windowName) && this.recordOpenList[_windowName].Count > 0)
		{
            List<BaseWindow> needClose = new List<BaseWindow>(this.allOpenWindowList);
            // Pop removes the snapshot, so each return undoes one earlier recorded open for this
            // key.
            List<BaseWindow> recordWindow = new List<BaseWindow>(this.recordOpenList[_windowName].Pop());
            OpenWindowControl(needClose, string.Empty, recordWindow, true);
		}
		else
		{
			CloseWindow(_windowName);
		}
	}

    /// <summary>
    /// 窗口控制函数如果_isReturn为false，则用recordOpenList保存窗口列表
    /// </summary>
    /// <param name="needClose"></param>
    /// <param name="_needOpen"></param>
    /// <param name="_isReturn"></param>
	public void OpenWindowControl(List<BaseWindow> needClose, string _returnKey,List<BaseWindow> _needOpen, bool _isReturn)
	{
		// Windows are closed only when something is to be opened, and any window that is also in
		// _needOpen is left open; windows without recordClose are never closed here.
		if (_needOpen.Count > 0)
		{
			for (int i = 0, max = needClose.Count; i != max; i++)
			{
				if (needClose[i].recordClose && !_needOpen.Contains(needClose[i]))
				{
					needClose[i].DoClose();
				}
			}
		}

		// Forward opens push the closed set under _returnKey; returns pass true so that popping a
		// snapshot does not push a new one.
		if (!_isReturn )
		{
			Stack<List<BaseWindow>> needOpenWindowStack;
			if (!recordOpenList.TryGetValue(_returnKey, out needOpenWindowStack))
			{
				needOpenWindowStack = new Stack<List<BaseWindow>>();
				recordOpenList.Add(_returnKey, needOpenWindowStack);
			}
			needOpenWindowStack.Push(needClose);
		}
        
		for (int i = 0, max = _needOpen.Count; i != max; i++)
		{
			// Windows without recordOpen are skipped, so a restored snapshot reopens only the
			// flagged ones.
			if (_needOpen[i].recordOpen)
                _needOpen[i].DoOpen();
		}
	}

	/// <summary>
	/// 添加打开了的窗口列表
	/// </summary>
	/// <param name="_win"></param>

	public void AddHasOpenWindowList(BaseWindow _win, WindowGroupType _type)
	{
		switch (_type)
		{
			case WindowGroupType.Top:
                if (!hasOpen_Top_WindowList.Contains(_win))
                    hasOpen_Top_WindowList.Add(_win);
				break;
			case WindowGroupType.Center:
                if (!hasOpen_Center_WindowList.Contains(_win))
                    hasOpen_Center_WindowList.Add(_win);
                break;
			case WindowGroupType.Bottom:
                if (!hasOpen_Bottom_WindowList.Contains(_win))
                    hasOpen_Bottom_WindowList.Add(_win);
				break;
			case WindowGroupType.Modal:
                if (!model_WindowList.Contains(_win))
                    model_WindowList.Add(_win);
				break;
			default:
				break;
		}
        // This list keeps open order, so its last entry is the most recently opened window, which
        // DelHasOpenWindowList relies on for focus.
        if (!allOpenWindowList.Contains(_win))
        {
            allOpenWindowList.Add(_win);
        }

		SortHasOpenWindowListDepth(_type);
	}

	protected void SortHasOpenWindowListDepth(WindowGroupType _type)
	{
		switch (_type)
		{
			case WindowGroupType.Top:
				// Each group has its own base, Bottom -10000, Center -8000, Top -6000 and Modal
				// -4000, stepping 10 per list position. For example, the third Top window (i = 2)
				// gets -6000 + 20 = -5980. Windows without sortWindow keep their depth but still
				// take up a position.
				for(int i =0;i<hasOpen_Top_WindowList.Count;++i)
				{
					if(hasOpen_Top_WindowList[i].sortWindow)
					{
						hasOpen_Top_WindowList[i].Depth = -6000+10*i;
					}
				}
				break;
			case WindowGroupType.Center:
				for(int i =0;i<hasOpen_Center_WindowList.Count;++i)
				{
					if(hasOpen_Center_WindowList[i].sortWindow)
					{
						hasOpen_Center_WindowList[i].Depth = -8000+10*i;
					}
				}
				break;
			case WindowGroupType.Bottom:
				for(int i =0;i<hasOpen_Bottom_WindowList.Count;++i)
				{
					if(hasOpen_Bottom_WindowList[i].sortWindow)
					{
						hasOpen_Bottom_WindowList[i].Depth = -10000+10*i;
					}
				}
				break;
			case WindowGroupType.Modal:
				for (int i = 0; i < model_WindowList.Count; ++i)
				{
					if (model_WindowList[i].sortWindow)
					{
						model_WindowList[i].Depth = -4000 + 10 * i;
					}
				}
				break;
			default:
				break;
		}
	}

	/// <summary>
	/// 删除打开了的窗口列表
	/// </summary>
	/// <param name="_win"></param>
	public void DelHasOpenWindowList(BaseWindow _win, WindowGroupType _type)
	{
		// The window is removed before focus moves, so the new last entry, the window opened most
		// recently before it, gets OnFocusEvent. The group lists are not re-sorted after a
		// removal.
		allOpenWindowList.Remove(_win);
        if (allOpenWindowList.Count > 0)
        {
            allOpenWindowList[allOpenWindowList.Count - 1].OnFocusEvent();
        }
        switch (_type)
		{
			case WindowGroupType.Top:
                // A window missing from its group list makes the call return here with no further
                // change.
                if (!hasOpen_Top_WindowList.Contains(_win))
                {
                    return;
                }
                hasOpen_Top_WindowList.Remove(_win);
				break;
			case WindowGroupType.Center:
                if (!hasOpen_Center_WindowList.Contains(_win))
                {
                    return;
                }
                hasOpen_Center_WindowList.Remove(_win);
				break;
			case WindowGroupType.Bottom:
                if (!hasOpen_Bottom_WindowList.Contains(_win))
                {
                    return;
                }
                hasOpen_Bottom_WindowList.Remove(_win);
				break;
			case WindowGroupType.Modal:
                if (!model_WindowList.Contains(_win))
                {
                    return;
                }
                model_WindowList.Remove(_win);
				break;
			default:
				break;
		}
    }
	
    public T GetWindow<T>(string _winName) where T : BaseWindow
    {
        // Unlike GetWindow(string), this neither creates nor loads anything, and it yields null
        // when the name is not cached or the cached window is not a T.
        return _windowDict.ContainsKey(_winName) ?  _windowDict[_winName] as T : null;
    }

	public void DestroyAllWindows(List<string> ignore = null)
	{
		foreach(BaseWindow value in _windowDict.Values)
		{
			// Windows are skipped by matching windowName against ignore. The dictionary entries
			// stay, so later lookups still find the unloaded windows.
			if (ignore != null && ignore.Contains(value.windowName))
			{
				continue;
			}
			Debug.Log("DestroyWindow: " + value.windowName);
			value.UnloadResource(true);
		}
	}

	public void CloseAllWindow()
	{
		// A copy is iterated so closing windows cannot change the loop's list; nothing is
		// recorded, so this cannot be undone with OpenRecordAndCloseAll.
		List<BaseWindow> needClose = new List<BaseWindow>(this.allOpenWindowList);

		for (int i = 0, max = needClose.Count; i != max; i++)
		{
			if (needClose[i].recordClose)
			{
				needClose[i].DoClose();
			}
		}
	}

    public void UnloadAllClosedWindow()
    {
        foreach (BaseWindow win in _windowDict.Values)
        {
            // Every cached window whose hasOpen flag is false gets DoClose called again.
            if (!win.hasOpen)
            {
                win.DoClose();
            }
        }
    }
}
