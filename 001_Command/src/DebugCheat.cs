/*
 * Command console that talks to the server. While isOpen is set, OnGUI draws a record view, a
 * command field, and Send and Clear buttons. A Send click or the Return key hands the text to
 * SendCheatMessage, which sends it through Launch.session and appends it to the record marked as
 * coming from the client. Replies arrive through a handler registered in Awake for protocol ids 1
 * and 3 and are appended marked as coming from the server. OnDestroy removes that same
 * registration.
 */
using c2g;
using UnityEngine;
using RenreVio;

/// <summary>
/// 测试代码修改游戏内部数据工具
/// </summary>
public class DebugCheat : MonoBehaviour
{
    /// <summary>
    /// 是否开启游戏功能
    /// </summary>
    public static bool isOpen = false;

    private float lastEnter = 0;
    //游戏修改瞅建
    private string cheatString = string.Empty;

    //运行记录
    private string recordString = string.Empty;

    //测试记录滚动条
    private Vector2 scrollValue = Vector2.zero;

    //测试记录显示高度
    private int boxHeight = 300;

    #region UNITY_EVENT

    private void Awake()
    {
        // Paired with the UnregisterHandler call in OnDestroy, which uses the same ids and
        // callback, so the handler does not outlive this component.
        Singleton<ProtolHandler>.Instance.RegisterHandler(1, 3, GetCheatResult, false);
    }

    private void OnDestroy()
    {
        Singleton<ProtolHandler>.Instance.UnregisterHandler(1, 3, GetCheatResult);
    }

    void OnGUI()
    {
        if (isOpen == false)
            return;
        Show_Open();
    }

    void Update()
    {
    }

    #endregion UNITY_EVENT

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
        #region command_info

        GUILayout.BeginHorizontal();

        { GUILayout.Space(curPos - 200); }

        GUILayout.BeginVertical();
        { GUILayout.Space(hIter); }
        scrollValue = GUILayout.BeginScrollView(scrollValue, false, true, GUILayout.Width(wIter + 200), GUILayout.Height(boxHeight));
        GUILayout.TextArea(recordString);
        GUILayout.EndScrollView();

        GUILayout.EndVertical();

        GUILayout.EndHorizontal();
        hIter += boxHeight;//打开

        #endregion command_info

        GUI.Label(new Rect(curPos - 150, hIter, wIter, hval), "命令:");
        cheatString = GUI.TextField(new Rect(curPos - 100, hIter, wIter + 100, hval), cheatString);
        hIter += hval;

        if (GUI.Button(new Rect(curPos, hIter, wIter, hval), "Send"))
        {
            SendCheatMessage(cheatString);
        }

        // Advances one row so Clear sits under Send instead of on top of it.
        hIter += hval;//打开
        if (GUI.Button(new Rect(curPos, hIter, wIter, hval), "Clear"))
        {
            // Only empties the local record; nothing is sent to the server.
            recordString = string.Empty;
        }

        if (Time.time - lastEnter > 0.3f && Event.current.keyCode == KeyCode.Return)
        {
            lastEnter = Time.time;
            SendCheatMessage(cheatString);
        }
    }

    //server端cheat处理返回
    private void GetCheatResult(NetworkPacket msg)
    {
        // The reply payload is read as S_GMCmd data, and its res text is logged before being
        // prefixed and appended.
        c2g.S_GMCmd.data cheatRes = msg.GetPacketData<c2g.S_GMCmd.data>();
        Debug.Log(cheatRes.res);
        cheatRes.res = cheatRes.res.Insert(0, "from server:\n");

        recordString += cheatRes.res + "\n";
        scrollValue = new Vector2(1, 1);
    }

    private void SendCheatMessage(string _cheat)
    {
        // The command goes out exactly as typed. Only the local record copy gets the prefix,
        // because Insert returns a new string assigned to the local parameter.
        Launch.session.Send(make_C0103_GMCmd.Make(_cheat));

        //记录下
        _cheat = _cheat.Insert(0, "from client:\n");
        recordString += _cheat + "\n";
    }
}
