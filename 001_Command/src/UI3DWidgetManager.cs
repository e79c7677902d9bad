/*
 * Converts positions between the main 3D camera and the NGUI event camera through viewport space,
 * and hosts pooled widgets under one shared, persistent panel. Require places widgets under that
 * panel; RequireSelf leaves them without a parent.
 */
using System;
using UnityEngine;

public class UI3DWidgetManager
{
	/// <summary>
	/// Created once and kept across scene loads. It is made again only if destroyed.
	/// </summary>
	private static GameObject widgetRoot;   
	public static GameObject GetRoot()
	{
	 	GameObject comRoot = null;
		// The NGUI root is looked up on every call but used only when the panel is created.
		if(UICamera.eventHandler != null)
			comRoot = NGUITools.GetRoot(UICamera.eventHandler.gameObject);

		if(widgetRoot == null)
		{
			UIPanel panel = NGUITools.AddChild<UIPanel>(comRoot);
            // Depth and sorting order -10001 keep this panel below panels with higher values.
            panel.depth = -10001;
            panel.sortingOrder = -10001;
			widgetRoot = panel.gameObject;
			widgetRoot.name = "Wideget Pool";
			MonoBehaviour.DontDestroyOnLoad(widgetRoot);
		}
		return widgetRoot;
	}

	/// <summary>
	/// Convert Wordl To Ngui Point
	/// </summary>
	public static Vector3 WorldToNgui(Vector3 _pos)
	{
		// Returns the zero vector on failure, which callers cannot tell from a real origin.
		if(Camera.main == null)
		{
			Debug.LogError("main camera doesn't exist");
			return new Vector3(0, 0, 0);
		}

		if(UICamera.eventHandler == null)
		{
			Debug.LogWarning("ngui camera doesn't exist.check your scene and create a ngui camera");
			return Vector3.zero;
		}

		//防止奇怪以及destory物体 以外的报错： http://forum.unity3d.com/threads/155404/
		Vector3 tempPos = Camera.main.WorldToViewportPoint(_pos);
		// With z set to 0 the point is placed at zero distance from the NGUI camera.
		tempPos.z = 0;
		Vector3 viewPos = UICamera.eventHandler.cachedCamera.ViewportToWorldPoint(tempPos);
		return viewPos;
	}
	/// <summary>
	/// Convert Ngui To Wordl Point 
	/// NGui中的实际大小是与分辨率大小有关的，conver出来的结果可能需要自己在做调整
	/// </summary>
	public static Vector3 NguiToWorld(Vector3 _pos ,float _z)
	{
		if(Camera.main == null)
		{
			Debug.LogError("main camera doesn't exist");
			return Vector3.zero;
		}

		if(UICamera.eventHandler == null)
		{
			Debug.LogWarning("ngui camera doesn't exist.check your scene and create a ngui camera");
			return Vector3.zero;
		}
		// _z is passed with the viewport point to give its depth in front of the main camera.
		Vector3 tempPos = UICamera.eventHandler.cachedCamera.WorldToViewportPoint(_pos);
		//防止奇怪以及destory物体 以外的报错： http://forum.unity3d.com/threads/155404/
		Vector3 viewPos = Camera.main.ViewportToWorldPoint(tempPos.SetZ(_z));
		return viewPos;
	}

	/// <summary>
	/// 通用获取的接口, 添加到特殊的panel中
	/// 此时require下来的会受到panel的控制，同时raycast相关的内容也会出现一些问题
	/// </summary>
	public static T Require<T>(WidgetPool<T> _pool, GameObject _prefab) where T : Component
	{
		if(_prefab == null)
		{
			Debug.LogError("prefab doesn't exist.");
			return null;
		}
		// Widgets land under the shared root panel and so follow its depth and sorting.
		T widget = _pool.Require(GetRoot(), _prefab);
		return widget;
	}

	/// <summary>
	/// 这样require的内容不会添加到panel中（被panel挂住的情况下会出现无法获取触控的情况）
	/// 此时美术资源需要先在场景中开一个panel，然后将资源做成prefab给逻辑人员使用。
	/// </summary>
	public static T RequireSelf<T>(WidgetPool<T> _pool, GameObject _prefab) where T : Component
	{
		if(_prefab == null)
		{
			Debug.LogError("prefab doesn't exist.");
			return null;
		}
		// With a null parent, a reused widget is left detached at the scene root.
		T widget = _pool.Require(null, _prefab);
		return widget;
	}
}
