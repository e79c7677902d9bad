/*
 * Static front for a singleton message hub keyed by WinMsgType. Each method forwards to the
 * matching BaseSend send, register or unregister call on the shared instance.
 */
using UnityEngine;

public class WinMsg : BaseSend<WinMsgType,WinMsg>
{
	public static void SendMsg(WinMsgType _type,params object[] _objs)
	{
		Singleton<WinMsg>.Instance.BaseSendMsg(_type,_objs);
	}
	
	public static void RegisterMsg(WinMsgType _type,BroadcastCallBack _callback)
	{
		Singleton<WinMsg>.Instance.BaseRegisterMsg(_type,_callback);
	}
	
	public static void UnregisterMsg(WinMsgType _type,BroadcastCallBack _callback)
	{
		Singleton<WinMsg>.Instance.BaseUnregisterMsg(_type,_callback);
	}
}
