/*
 * Defines MJ_DEBUG, so the Conditional-marked helpers are kept at call sites in this file. Calls
 * from other files are compiled in only where those files also define the symbol.
 */
#define MJ_DEBUG
using System.Diagnostics;

// 调试用函数库,这样包装的好处是，可以直接控制在Release里面不编译该函数，不会对
// 最终的Release产生副作用
public static class mgDebug
{
    // Summary:
    //    当_test为false的时候，才进行打印
    //
    // Parameters:
    //   _test:
    //   _msg:
    // _logError: 是否采用LogError 的方式给出提醒，否则使用LogWarning方式
    //
    [Conditional("MJ_DEBUG")]
    public static void Assert(bool _test, string _msg="", bool _logError = true, UnityEngine.Object _context = null)
    {
        // Logs only when the test fails. The message gets an "Assert Failed!" prefix, and _context
        // lets the editor highlight the related object.
        if (!_test)
        {
            if (_logError) UnityEngine.Debug.LogError("Assert Failed! " + _msg, _context);
            else UnityEngine.Debug.LogWarning("Assert Failed! " + _msg, _context);
        }
    }


	[Conditional("MJ_DEBUG")]
	public static void Assert(bool _test, UnityEngine.Object _context)
	{
		// These overloads always log as errors.
		Assert(_test, string.Empty, true, _context);
	}
	
	[Conditional("MJ_DEBUG")]
	public static void Assert(bool _test, string _msg,UnityEngine.Object _context)
	{
		Assert(_test, _msg, true, _context);
	}

	[Conditional("MJ_DEBUG")]
	public static void NetSend(string _msg)
	{
		// Send and receive logging have separate DebugNet switches. Each logs a timestamped
		// warning with a colored tag.
		if ( DebugNet.Print_Send == false ) return;
		string _color = "green";
		UnityEngine.Debug.LogWarning(string.Format("[{0}] <color={1}>SEND</color> : {2}",CommTime.GetNowTimeString(), _color,_msg));
	}

	[Conditional("MJ_DEBUG")]
	public static void NetRecv(string _msg)
	{
		if ( DebugNet.Print_Rev == false ) return;
		string _color = "yellow";
		UnityEngine.Debug.LogWarning(string.Format("[{0}] <color={1}>RECV</color> : {2}",CommTime.GetNowTimeString(),_color, _msg));
	}
}
