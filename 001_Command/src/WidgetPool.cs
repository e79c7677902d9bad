/*
 * Generic pool of components of type T. It works like the GameObject pool but keeps the
 * components, activating, parenting and destroying their GameObjects. Require returns the first T
 * found in a new instance of the prefab. That component is added to the pool list before the null
 * check, so a prefab without T leaves a null entry, which the count properties prune.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 对象管理器
/// 功能都做的比较简单，是对象池功能最基本的实现。
/// 后面有需求的话可以往不同对象池加属性或行为。
/// </summary>

	public class WidgetPool<T> where T : Component
	{
		/// <summary>
		/// A value of zero or less turns the limit off.
		/// </summary>
		int maxCount;
		List<T> gameObjecPool = new List<T>();
		List<T> displayList = new List<T>();
		List<T> hideList = new List<T>();
		public WidgetPool(int _maxCount)
		{
			maxCount = _maxCount;
		}

		public int Count
		{
			get
			{
				// explicitly remove null items
				gameObjecPool.RemoveAll(new Predicate<T>(WidgetPool<T>.Predicate));
				
				return gameObjecPool.Count;
			}
		}
		
		public int HideCount
		{
			get
			{
				// explicitly remove null items
				hideList.RemoveAll(new Predicate<T>(WidgetPool<T>.Predicate));
				
				return hideList.Count;
			}
		}
		
		public int DisplayCount
		{
			get
			{
				// explicitly remove null items
				displayList.RemoveAll(new Predicate<T>(WidgetPool<T>.Predicate));
				
				return displayList.Count;
			}
		}
		
		public void Recycle(T _obj, bool _destroy = false)
		{
			displayList.Remove(_obj);
			
			// Both checks are needed: a live component reference can sit on a GameObject that has
			// been destroyed.
			if(_obj == null || _obj.gameObject == null)
			{
				return;
			}
			
			// Count includes displayed widgets; with maxCount 3, a fourth created widget is
			// destroyed when recycled.
			if(maxCount > 0 && Count > maxCount)
			{
				_destroy = true;
			}
			
			if(_destroy)
			{
				hideList.Remove(_obj);
				
				_obj.gameObject.Destroy();
				gameObjecPool.Remove(_obj);
				return;
			}
			
			// already recycled
			if(hideList.Contains(_obj))
			{
				return;
			}
			
			hideList.Add(_obj);
			_obj.gameObject.SetActive(false);
			_obj.transform.parent = null;
		}
		
		public T Require(GameObject _parent, GameObject _prefab, bool _resetPos = true)
		{
			T result = null;
			
			if(HideCount > 0)
			{
				result = hideList[0];
				// Removes by value; the first entry matches index 0, so the oldest hidden widget
				// is taken.
				hideList.Remove(result);
				
				// With a null parent a reused widget stays at the scene root with its last local
				// transform.
				if(_parent != null)
				{
					Transform rt = result.transform;
					rt.parent = _parent.transform;
					rt.localRotation = Quaternion.identity;
					rt.localScale = Vector3.one;
					if(_resetPos)
						rt.localPosition = Vector3.zero;
				}
			}
			else
			{
				GameObject go = NGUITools.AddChild(_parent, _prefab);
				result = go.GetComponentInChildrenFast<T>();
				gameObjecPool.Add(result);
				if(result == null)
				{
					Debug.LogError("the Component doesn't exist,should create the label");
					return null;
				}
			}
			
			displayList.Add(result);
			result.gameObject.SetActive(true);
			
			return result;
		}

		/// <summary>
		/// Affects only widgets currently handed out.
		/// </summary>
		public void ToggleDisplay(bool _open)
		{
			foreach(T cp in displayList)
			{
				if (cp == null)
					continue;
				cp.gameObject.SetActive(_open);
			}
		}

		public void ToggleDisplay(T comp, bool _open)
		{
			comp.gameObject.SetActive(_open);
		}

		/// <summary>
		/// Destroys the GameObjects of all created widgets, displayed ones included.
		/// </summary>
		public void Clear()
		{
			foreach (T cp in gameObjecPool)
			{
				if (cp == null)
					continue;
				GameObject.Destroy(cp.gameObject);
			}
			gameObjecPool.Clear();
			displayList.Clear();
			hideList.Clear();
		}
		
		/// <summary>
		/// Used by RemoveAll; true for null and for destroyed components.
		/// </summary>
		public static bool Predicate(T _widget)
		{
			if(_widget == null)
			{
				return true;
			}
	        return false;
		}
	}
