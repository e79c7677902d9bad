/*
 * Singleton pool of head-up notices. ShowNotice loads the GuideTips prefab on first use and takes
 * a notice through UI3DWidgetManager.Require from a pool created with 10. It then points the
 * notice at the actor, raised by the given height.
 */
using UnityEngine;

public class HeadUpNoticeMgr : Singleton<HeadUpNoticeMgr> {
	
	GameObject prefab;
	WidgetPool<HeadUpNotice> actorNotice = new WidgetPool<HeadUpNotice>(10);
	
	public static HeadUpNotice ShowNotice(GameObject _actor,float _height)
	{
        if (Singleton<HeadUpNoticeMgr>.Instance.prefab == null)
            Singleton<HeadUpNoticeMgr>.Instance.prefab = Singleton<LocalAssetMgr>.Instance.Load_UIAsset<GameObject>("GuideTips.prefab");
		
        HeadUpNotice _notice = UI3DWidgetManager.Require<HeadUpNotice>(Singleton<HeadUpNoticeMgr>.Instance.actorNotice, Singleton<HeadUpNoticeMgr>.Instance.prefab);
		// Null here means the prefab yielded no HeadUpNotice component; the caller then gets null
		// too.
		if(_notice == null)
		{
			Debug.LogError("the notice gameobject couldn't create,component doesn't exist");
			return null;
		}
		
		_notice.ShowActorNotice(_actor,new Vector3(0f,_height,0f));
		return _notice;
	}
	
	
	public static void Recycle(HeadUpNotice _notice)
	{
		Singleton<HeadUpNoticeMgr>.Instance.actorNotice.Recycle(_notice,false);
	}
}
