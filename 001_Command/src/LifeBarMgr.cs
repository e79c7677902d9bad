/*
 * Singleton pool for actor life bars. ShowActorLifeBar loads the ActorLifeBar prefab on first use
 * and takes a bar from the pool. It places the bar at the actor view's height and applies the
 * global toggle. ToggleLifeBar changes that toggle for the pool. ToggleDisplay shows a single bar
 * only when both its own flag and the global toggle are on.
 */
using UnityEngine;

public class LifeBarMgr : Singleton<LifeBarMgr> {
	
	GameObject prefab;
	WidgetPool<LifeBar> actorLifeBar = new WidgetPool<LifeBar>(10);
	
	/// <summary>
	/// Global visibility switch, on by default; newly shown bars take it over.
	/// </summary>
	private bool toggle = true;
	
	/// <summary>
	/// 创建生物血条
	/// </summary>
	public static LifeBar ShowActorLifeBar(BaseObject _obj)
	{
        if (Singleton<LifeBarMgr>.Instance.prefab == null)
            Singleton<LifeBarMgr>.Instance.prefab = Singleton<LocalAssetMgr>.Instance.Load_UIAsset<GameObject>("ActorLifeBar.prefab");
		
        LifeBar _lifeBar = UI3DWidgetManager.Require<LifeBar>(Singleton<LifeBarMgr>.Instance.actorLifeBar, Singleton<LifeBarMgr>.Instance.prefab);
		if(_lifeBar == null)
		{
			Debug.LogError("the Component doesn't exist,doesn't create the label");
			return null;
		}
		
		_lifeBar.ResetActorLifeBar(_obj.gameObject,new Vector3(0f,_obj.actorView.GetHeight(),0f));
		Singleton<LifeBarMgr>.Instance.actorLifeBar.ToggleDisplay(_lifeBar,Singleton<LifeBarMgr>.Instance.toggle);
		return _lifeBar;
	}
	
	
	/// <summary>
	/// 回收生物血条
	/// </summary>
	public static void Recycle(LifeBar _lifeBar)
	{
		Singleton<LifeBarMgr>.Instance.actorLifeBar.Recycle(_lifeBar,false);
	}
	
	public static void ToggleLifeBar(bool _open)
	{
		Singleton<LifeBarMgr>.Instance.toggle = _open;
		Singleton<LifeBarMgr>.Instance.actorLifeBar.ToggleDisplay(_open);
	}
	
	public static void ToggleDisplay(LifeBar _object,bool _open)
	{
		Singleton<LifeBarMgr>.Instance.actorLifeBar.ToggleDisplay(_object,_open && Singleton<LifeBarMgr>.Instance.toggle);
	}
	
}
