/*
 * Pooled head-up notice that stays over a target GameObject in NGUI space and fades through its
 * child TweenAlpha. It goes back to HeadUpNoticeMgr's pool when the fade finishes, on return to
 * city, or on destroy. ShowActorNotice sets the target and offset, restarts the fade over
 * NoticeTime and places the notice at once.
 */
using UnityEngine;

public class HeadUpNotice : FollowGameObject {
	
	
	TweenAlpha tweenAlpha;
	
	protected override void OnAwake()
	{
		Send.RegisterMsg(SendType.ReturnCity, OnReturnCity);
		tweenAlpha = UnityEngine.UnityEngineExtends.GetComponentInChildrenFast<TweenAlpha>(gameObject);
		tweenAlpha.onFinished.Clear();
		tweenAlpha.onFinished.Add(new EventDelegate(Recycle));
	}
	
	protected override void UpdateFollow()
	{
		if(followObj!=null)
		{
			transform.position = UI3DWidgetManager.WorldToNgui(followObj.transform.position + offset);
			// localOffset is added after the world-to-NGUI mapping, so it is in local UI units
			// rather than world units.
			transform.localPosition += localOffset;
		}
	}
	
	private void OnReturnCity(params object[] _objs)
	{
		Recycle();
	}
	
	public void Recycle()
	{
		HeadUpNoticeMgr.Recycle(this);
	}
	
	protected override void OnDestroy()
	{
		Send.UnregisterMsg(SendType.ReturnCity, OnReturnCity);
		Recycle();
	}
	
	
	public void ShowActorNotice(GameObject _obj, Vector3 _offset)
	{
		followObj = _obj;
		name = _obj.name;
		offset = _offset;
		
		ResetTween();
		
		UpdateFollow();
	}
	
	private void ResetTween()
	{
		tweenAlpha.duration = DungeonDefine.Instance.NoticeTime;
		tweenAlpha.ResetToBeginning();
		tweenAlpha.PlayForward();
	}
}
