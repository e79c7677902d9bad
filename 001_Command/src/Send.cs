/*
 * Static front for a singleton message hub keyed by SendType. Each method forwards to the matching
 * BaseSend send, register or unregister call on the shared instance.
 */
using UnityEngine;

//-------Client Fire Message---------
public class Send : BaseSend<SendType,Send>
{
	public static void SendMsg(SendType _type,params object[] _objs)
	{
		Singleton<Send>.Instance.BaseSendMsg(_type,_objs);
	}
	
	public static void RegisterMsg(SendType _type,BroadcastCallBack _callback)
	{
		Singleton<Send>.Instance.BaseRegisterMsg(_type,_callback);
	}
	
	public static void UnregisterMsg(SendType _type,BroadcastCallBack _callback)
	{
		Singleton<Send>.Instance.BaseUnregisterMsg(_type,_callback);
	}
}
