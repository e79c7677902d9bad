/*
 * Static front for a singleton message hub of client requests keyed by ReqType. Each method
 * forwards to the matching BaseSend call on the shared instance.
 */
using UnityEngine;

//-------Client Request Message---------
public class Req : BaseSend<ReqType,Req>
{
	public static void SendMsg(ReqType _type,params object[] _objs)
	{
		Singleton<Req>.Instance.BaseSendMsg(_type,_objs);
	}
	
	public static void RegisterMsg(ReqType _type,BroadcastCallBack _callback)
	{
		Singleton<Req>.Instance.BaseRegisterMsg(_type,_callback);
	}
	
	public static void UnregisterMsg(ReqType _type,BroadcastCallBack _callback)
	{
		Singleton<Req>.Instance.BaseUnregisterMsg(_type,_callback);
	}
}
