/*
 * Language and sound panel. The Language property is kept in LocalSave and, on its first read,
 * falls back to GameMessage's current language. While isOpen is set, OnGUI draws one toggle per
 * Language enum value; clicking an unselected one updates both the stored string and
 * GameMessage.CurLanguage. It also offers a button to create sounds and one that plays a named
 * sound and a named UI effect together.
 */
using System;
using UnityEngine;

/// <summary>
/// 语言切换
/// Language
/// </summary>
public class DebugLang : MonoBehaviour
{
    /// <summary>
    /// 是否开启游戏功能
    /// </summary>
    public static bool isOpen = false;

    private string soundName = string.Empty;
    private string effectName = string.Empty;

    public static string Language
    {
        get
        {
            string strRes = LocalSave.GetString("Language");
            // An empty stored string means nothing has been saved yet, so the current language is
            // saved and returned, and later reads find it stored.
            if (string.Empty.Equals(strRes))
            {
                strRes = Singleton<GameMessage>.Instance.CurLanguage.ToString();
                LocalSave.SetString("Language", strRes);
            }
            return strRes;
        }
        set
        {
            LocalSave.SetString("Language", value);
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

        var obj = Enum.GetValues(typeof(Language));
        foreach (var item in obj)
        {
            string curStr = Enum.GetName(typeof(Language), item);
            // Members are matched by name against the stored string, so the stored value must
            // equal a member name exactly to show as selected.
            bool isThis = curStr.Equals(Language);
            hIter += hval;//打开
            if (GUI.Toggle(new Rect(curPos, hIter, wIter, hval), isThis, curStr))
            {
                // Toggle returns true both for the checked item and for an unchecked item being
                // clicked. Checking isThis means only a real switch writes, and clicking the
                // checked item cannot clear the selection.
                if (!isThis)
                {
                    Language = curStr;
                    // Enum.Parse returns a boxed value, which is unboxed through int and then cast
                    // to Language.
                    Singleton<GameMessage>.Instance.CurLanguage = (Language)(int)Enum.Parse(typeof(Language), curStr);
                }
            }
        }

        hIter += hval;//打开
        if (GUI.Button(new Rect(curPos, hIter, wIter, hval), "Create Sound"))
        {
            Singleton<EngineLaunch>.Instance.CreateSound();
        }
        hIter += hval;//打开
        GUI.Label(new Rect(curPos, hIter, wIter, hval), "SoundName: ");
        hIter += hval;//打开
        soundName = GUI.TextField(new Rect(curPos + 40, hIter, wIter, hval), soundName);
        hIter += hval;//打开
        GUI.Label(new Rect(curPos, hIter, wIter, hval), "effectName: ");
        hIter += hval;//打开
        effectName = GUI.TextField(new Rect(curPos + 40, hIter, wIter, hval), effectName);
        hIter += hval;//打开
        if (GUI.Button(new Rect(curPos, hIter, wIter, hval), "Play"))
        {
            // One click plays both, using whatever text the two fields currently hold.
            SoundManager.instance.PlaySound(soundName, 0f);
            UIEffectControl.Instance.PlayEffect(effectName, 1.0f, null, true, false);
        }
    }
}
