/*
 * Static front for a singleton message hub keyed by OnTimeMsgType. Each method forwards to the
 * matching BaseSend send, register or unregister call on the shared instance.
 */
using UnityEngine;

public class OnTimeMsg : BaseSend<OnTimeMsgType,OnTimeMsg>
{
	public static void SendMsg(OnTimeMsgType _type,params object[] _objs)
	{
		Singleton<OnTimeMsg>.Instance.BaseSendMsg(_type,_objs);
	}
	
	public static void RegisterMsg(OnTimeMsgType _type,BroadcastCallBack _callback)
	{
		Singleton<OnTimeMsg>.Instance.BaseRegisterMsg(_type,_callback);
	}
	
	public static void UnregisterMsg(OnTimeMsgType _type,BroadcastCallBack _callback)
	{
		Singleton<OnTimeMsg>.Instance.BaseUnregisterMsg(_type,_callback);
	}
}
