/*
 * Guide system debugging panel. While isOpen is set, OnGUI shows the GameGuideMgr lists of
 * finished and waiting groups and the current group. It offers fields and buttons to force a group
 * to begin, finish or be queued, to end the running guide, or to reset the saved guide data.
 * IgnoreGuide is stored in LocalSave; when it changes it either ends and clears the guide manager
 * or re-initializes it.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 引导系统调试
/// </summary>
public class DebugGuide : MonoBehaviour
{
    /// <summary>
    /// 是否开启游戏功能
    /// </summary>
    public static bool isOpen = false;

    private string forceBegin = string.Empty;

    private string forceEnd = string.Empty;

    private string addToList = string.Empty;

    public static bool IgnoreGuide
    {
        get
        {
            // The first read seeds the key with false, so the default is to not ignore guides.
            if (LocalSave.HasKey("ToggleGuide") == false)
                LocalSave.SetBool("ToggleGuide", false);
            return LocalSave.GetBool("ToggleGuide");
        }
        set
        {
            // The toggle result is assigned on every OnGUI pass, so this setter runs constantly.
            // Comparing with the stored value first means ForceEndGuide and Clear, or Init, run
            // only when the value actually changes.
            if (IgnoreGuide != value)
            {
                if (value)
                {
                    Singleton<GameGuideMgr>.Instance.ForceEndGuide();
                    Singleton<GameGuideMgr>.Instance.Clear();
                }
                else
                {
                    Singleton<GameGuideMgr>.Instance.Init();
                }
            }
            LocalSave.SetBool("ToggleGuide", value);
        }
    }

    void OnGUI()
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

        // A new style is built on each pass to draw the status labels in green.
        GUIStyle titleStyle = new GUIStyle();
        titleStyle.normal.textColor = Color.green;

        if (GUI.Button(new Rect(curPos, hIter, wIter, hval), "Close"))
        {
            isOpen = false;
        }

        hIter += hval * 2;//打开
        IgnoreGuide = GUI.Toggle(new Rect(curPos - 100, hIter, wIter + 100, hval), IgnoreGuide, "忽略引导");

        hIter += hval;
        // Each group id is turned into text and joined with ';', so ids 3 and 7 show as "3;7". The
        // same list is cleared and reused for the waiting list.
        List<string> strGroupList = new List<string>();
        for (int i = 0; i < Singleton<GameGuideMgr>.Instance.finishList.Count; i++)
        {
            strGroupList.Add(Singleton<GameGuideMgr>.Instance.finishList[i].ToString());
        }
        GUI.Label(new Rect(curPos - 100, hIter, wIter + 100, hval), "已经完成引导组："+string.Join(";", strGroupList.ToArray()), titleStyle);

        hIter += hval;
        strGroupList.Clear();
        for (int i = 0; i < Singleton<GameGuideMgr>.Instance.triggerList.Count; i++)
        {
            strGroupList.Add(Singleton<GameGuideMgr>.Instance.triggerList[i].ToString());
         }
        GUI.Label(new Rect(curPos - 100, hIter, wIter + 100, hval), "等待引导组列表：" + string.Join(";", strGroupList.ToArray()), titleStyle);

        hIter += hval;//打开
        GUI.Label(new Rect(curPos - 100, hIter, wIter + 100, hval), "当前引导组：" + Singleton<GameGuideMgr>.Instance.curGroup.ToString(), titleStyle);

        hIter += hval;////打开
        GUI.Label(new Rect(curPos - 100, hIter, wIter, hval), "输入需要强制开始的引导组：");
        forceBegin = GUI.TextField(new Rect(curPos, hIter, wIter, hval), forceBegin);

        hIter += hval;//打开
        if (GUI.Button(new Rect(curPos, hIter, wIter, hval), "开始引导"))
        {
            // int.Parse throws FormatException for empty or non-numeric input, in which case
            // ForceBeginGuide is never reached; the finish button below behaves the same way.
            int gid = int.Parse(forceBegin);
            Singleton<GameGuideMgr>.Instance.ForceBeginGuide(gid);
        }

        hIter += hval;//打开
        GUI.Label(new Rect(curPos - 100, hIter, wIter, hval), "输入需要强制完成的引导组：");
        forceEnd = GUI.TextField(new Rect(curPos, hIter, wIter, hval), forceEnd);

        hIter += hval;//打开
        if (GUI.Button(new Rect(curPos, hIter, wIter, hval), "完成引导"))
        {
            int gid = int.Parse(forceEnd);
            Singleton<GameGuideMgr>.Instance.ForceFinishGuide(gid);
        }

        hIter += hval;//打开
        GUI.Label(new Rect(curPos - 100, hIter, wIter, hval), "输入引导组,添加到引导列表中：");
        addToList = GUI.TextField(new Rect(curPos, hIter, wIter, hval), addToList);

        hIter += hval;//打开
        if (GUI.Button(new Rect(curPos, hIter, wIter, hval), "添加引导"))
        {
            // "101;102" becomes two strings. An empty field gives a single empty string, and the
            // strings are passed on unparsed.
            string[] strGroup = addToList.Split(';');
            Singleton<GameGuideMgr>.Instance.ForceAddGuide(strGroup);
        }

        hIter += hval;//打开
        if (GUI.Button(new Rect(curPos, hIter, wIter, hval), "解除当前引导"))
        {
            Singleton<GameGuideMgr>.Instance.ForceEndGuide();
        }

        hIter += hval;//打开
        if (GUI.Button(new Rect(curPos, hIter, wIter, hval), "清空引导数据"))
        {
            // The reset values are set before Send_SaveGuideData is called, so the save that
            // follows carries the cleared state.
            Singleton<GameGuideMgr>.Instance.SetGuideData(0, string.Empty, string.Empty);
            Singleton<GameGuideMgr>.Instance.Send_SaveGuideData();
        }
    }
}
