/*
 * In-memory log viewer. AddLog and AddLogOrig append to a static text buffer capped at 102400
 * characters, keeping the newest text, and calls to them are compiled only where MJ_DEBUG is
 * defined. While isOpen is set, OnGUI draws three toggles saved through LocalSave under
 * Render_Debug, Render_Warning and Render_Error, plus a scroll view of the buffer.
 */
using UnityEngine;
using System.Diagnostics;

/// <summary>
/// log更显示
/// </summary>
public class DebugLog : MonoBehaviour
{
    /// <summary>
    /// 是否开启游戏功能
    /// </summary>
    public static bool isOpen = false;

    /// <summary>
    /// Static, so every caller and every instance shares one buffer.
    /// </summary>
    private static string recordString = string.Empty;

    private Vector2 scrollValue = Vector2.zero;

    private const int LogTextLimitSize = 1024 * 100;

    /// <summary>
    /// With the Conditional attribute, calls are removed, together with the evaluation of their
    /// arguments, wherever MJ_DEBUG is not defined. AddLog appends a CRLF line ending.
    /// </summary>
    [Conditional("MJ_DEBUG")]
    public static void AddLog(string msg)
    {
        AddLogOrig(msg + "\r\n");
    }

    [Conditional("MJ_DEBUG")]
    public static void AddLogOrig(string msg)
    {
        recordString += msg;
        // Trimming keeps the newest characters. A buffer of 102500 characters becomes
        // Substring(100, 102400), which drops the oldest 100.
        if (recordString.Length > LogTextLimitSize)
        {
            recordString = recordString.Substring(recordString.Length - LogTextLimitSize, LogTextLimitSize);
        }
    }

    public static bool Render_Debug
    {
        get
        {
            return LocalSave.GetBool("Render_Debug");
        }
        set
        {
            LocalSave.SetBool("Render_Debug", value);
        }
    }

    /// <summary>
    /// 眨局Render_Warning
    /// </summary>
    public static bool Render_Warning
    {
        get
        {
            return LocalSave.GetBool("Render_Warning");
        }
        set
        {
            LocalSave.SetBool("Render_Warning", value);
        }
    }

    /// <summary>
    /// 眨局Render_Error
    /// </summary>
    public static bool Render_Error
    {
        get
        {
            return LocalSave.GetBool("Render_Error");
        }
        set
        {
            LocalSave.SetBool("Render_Error", value);
        }
    }

    public void OnGUI()
    {
        if (isOpen == false)
            return;
        Show_Open();
    }

    /// <summary>
    /// 显示开启工具菜单
    /// </summary>
    private void Show_Open()
    {
        int curPos = Screen.width - 150;
        int hIter = 10;
        int wIter = 100;
        int hval = 40 * UnityEngine.Screen.height / 640;

        if (GUI.Button(new Rect(curPos, hIter, wIter, hval), "Close"))
        {
            isOpen = false;
        }
        hIter += hval;//打开
        hIter += hval;//打开
        // The toggle result is assigned on every OnGUI pass, so the setting is written through
        // LocalSave each time, not only when it is clicked.
        Render_Debug = GUI.Toggle(new Rect(curPos, hIter, wIter, hval), Render_Debug, "Debug");
        hIter += hval;//打开
        Render_Warning = GUI.Toggle(new Rect(curPos, hIter, wIter, hval), Render_Warning, "Warning");
        hIter += hval;//打开
        Render_Error = GUI.Toggle(new Rect(curPos, hIter, wIter, hval), Render_Error, "Error");
        hIter += hval;//打开

        //实现scorllbar来控制log信息的显示
        GUILayout.BeginHorizontal();

        { GUILayout.Space(curPos - 300); }

        // The log box starts at curPos - 300 = Screen.width - 450 and is 400 px wide, so its right
        // edge lands at Screen.width - 50, matching the buttons.
        GUILayout.BeginVertical();
        { GUILayout.Space(hIter); }
        // The vertical scrollbar is always shown and the box height is fixed at 200 px.
        scrollValue = GUILayout.BeginScrollView(scrollValue, false, true, GUILayout.Width(wIter + 300), GUILayout.Height(200));
        GUILayout.TextArea(recordString);
        GUILayout.EndScrollView();

        GUILayout.EndVertical();

        GUILayout.EndHorizontal();
    }
}
