/*
 * Debug-only logging helpers. Every method is marked Conditional("MJ_DEBUG"), so calls and their
 * argument expressions are dropped from builds where the calling code lacks that symbol. The print
 * switches are read once from LocalSave when the class is first used.
 */
using System.Diagnostics;
using UnityEngine;
using Debug = UnityEngine.Debug;

public static class mgDebug
{
    public static bool Print_Rev = LocalSave.GetBool("Warning_Recv");
    public static bool Print_Send = LocalSave.GetBool("Warning_Send");
    [Conditional("MJ_DEBUG")]
    public static void Assert(bool _test, string _msg = "", bool _logError = true, Object _context = null)
    {
        if (!_test)
        {
            if (_logError)
                Debug.LogError("Assert Failed! " + _msg, _context);
            else
                Debug.LogWarning("Assert Failed! " + _msg, _context);
        }
    }
    [Conditional("MJ_DEBUG")]
    public static void Assert(bool _test, Object _context)
    {
        // Both short overloads forward with _logError set to true, so a failed assertion is logged
        // as an error.
        Assert(_test, string.Empty, true, _context);
    }
    [Conditional("MJ_DEBUG")]
    public static void Assert(bool _test, string _msg, Object _context)
    {
        Assert(_test, _msg, true, _context);
    }

    [Conditional("MJ_DEBUG")]
    public static void NetSend(string _msg)
    {
        if (!Print_Send)
            return;
        string _color = "green";
        // Unity rich-text color tags make SEND show green and RECV show yellow in the console.
        Debug.LogWarning(string.Format("[{0}] <color={1}>SEND</color> : {2}",CommTime.GetNowTimeString(), _color, _msg));
    }
    [Conditional("MJ_DEBUG")]
    public static void NetRecv(string _msg)
    {
        if (!Print_Rev)
            return;
        string _color = "yellow";
        Debug.LogWarning(string.Format("[{0}] <color={1}>RECV</color> : {2}", CommTime.GetNowTimeString(), _color, _msg));
    }
}
