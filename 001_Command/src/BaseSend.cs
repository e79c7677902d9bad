using System.Collections.Generic;

/// <summary>
/// One message channel keyed by the enum T (WinMsg, OnTimeMsg, Req, Send): callbacks registered for
/// a key run, in the order registered, each time a message of that key is sent.
/// </summary>
public class BaseSend<T, U> : Singleton<U> where U : ISingleton, new()
{
	private Dictionary<T, BroadcastCallBack> callbacks = new Dictionary<T, BroadcastCallBack>();

	public void BaseSendMsg(T _type, params object[] _objs)
	{
		BroadcastCallBack callback;
		if (callbacks.TryGetValue(_type, out callback) && callback != null)
		{
			callback(_objs);
		}
	}

	public void BaseRegisterMsg(T _type, BroadcastCallBack _callback)
	{
		BroadcastCallBack callback;
		callbacks.TryGetValue(_type, out callback);
		callbacks[_type] = callback + _callback;
	}

	public void BaseUnregisterMsg(T _type, BroadcastCallBack _callback)
	{
		BroadcastCallBack callback;
		if (callbacks.TryGetValue(_type, out callback))
		{
			callbacks[_type] = callback - _callback;
		}
	}
}
