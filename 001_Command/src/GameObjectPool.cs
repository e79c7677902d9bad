/*
 * Pools GameObjects made from a prefab, keeping three lists: every object the pool created, the
 * ones handed out, and the inactive ones waiting for reuse. Require takes the oldest hidden object
 * or creates a new one under the parent, and Recycle deactivates and detaches it again, or
 * destroys it when asked or when the pool is over its limit. The count properties prune destroyed
 * entries before counting, so Unity objects destroyed elsewhere drop out of the pool by
 * themselves.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 对象管理器
/// 功能都做的比较简单，是对象池功能最基本的实现。
/// 后面有需求的话可以往不同对象池加属性或行为。
/// </summary>

	public class GameObjectPool
	{
		/// <summary>
		/// A value of zero or less turns the limit off, so recycled objects are always kept for
		/// reuse.
		/// </summary>
		int maxCount;
		List<GameObject> gameObjecPool = new List<GameObject>();
		List<GameObject> displayList = new List<GameObject>();
		List<GameObject> hideList = new List<GameObject>();
		public GameObjectPool(int _maxCount)
		{
			maxCount = _maxCount;
		}

		public int Count
		{
			get
			{
				// explicitly remove null items
				gameObjecPool.RemoveAll(new Predicate<GameObject>(Predicate));

				return gameObjecPool.Count;
			}
		}

		public int HideCount
		{
			get
			{
				// explicitly remove null items
				hideList.RemoveAll(new Predicate<GameObject>(Predicate));

				return hideList.Count;
			}
		}

		public int DisplayCount
		{
			get
			{
				// explicitly remove null items
				displayList.RemoveAll(new Predicate<GameObject>(Predicate));

				return displayList.Count;
			}
		}

		public void Recycle(GameObject _obj, bool _destroy = false)
		{
			// Done before the null check, so the object leaves the display list even when it has
			// already been destroyed.
			displayList.Remove(_obj);
			
			if(_obj == null)
			{
				return;
			}
			
			// Count covers hidden and displayed objects alike. With maxCount 3 and four created
			// objects, Count is 4 > 3 and the recycled one is destroyed; at exactly 3 it is kept.
			if(maxCount > 0 && Count > maxCount)
			{
				_destroy = true;
			}
			
			if(_destroy)
			{
				hideList.Remove(_obj);
				
				_obj.Destroy();
				gameObjecPool.Remove(_obj);
				return;
			}
			
			// already recycled
			if(hideList.Contains(_obj))
			{
				return;
			}
			
			hideList.Add(_obj);
			_obj.SetActive(false);
			// Detaching puts the hidden object at the scene root, so destroying its old parent
			// does not destroy it.
			_obj.transform.parent = null;
		}
		
		public GameObject Require(GameObject _parent, GameObject _prefab, bool _resetPos = true)
		{
			GameObject result = null;

			// HideCount also prunes destroyed hidden objects, so index 0 is a live object.
			if(HideCount > 0)
			{
				result = hideList[0];
				hideList.RemoveAt(0);

				// With a null parent a reused object stays at the scene root and keeps its last
				// local transform.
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
				result = NGUITools.AddChild(_parent, _prefab);
				if(result == null)
				{
					Debug.LogError("the Component doesn't exist,should create the label");
					return null;
				}
				
				// Only newly created objects are added here; reused ones are already in the list.
				gameObjecPool.Add(result);
			}
			
			displayList.Add(result);
			result.gameObject.SetActive(true);
			
			return result;
		}

		/// <summary>
		/// Affects only objects currently handed out; hidden ones stay inactive.
		/// </summary>
		public void ToggleDisplay(bool _open)
		{
			foreach(GameObject cp in displayList)
			{
				if (cp == null)
					continue;
				cp.SetActive(_open);
			}
		}

		public void ToggleDisplay(GameObject go, bool _open)
		{
			go.SetActive(_open);
		}

		/// <summary>
		/// Destroys displayed objects as well as hidden ones, so callers must not keep using
		/// anything they required.
		/// </summary>
		public void Clear()
		{
			foreach (GameObject cp in gameObjecPool)
			{
				if (cp == null)
					continue;

				GameObject.Destroy(cp);
			}

			gameObjecPool.Clear();
			displayList.Clear();
			hideList.Clear();
		}

		/// <summary>
		/// Used by RemoveAll; true for null and for destroyed Unity objects.
		/// </summary>
		public static bool Predicate(GameObject _widget)
		{
			if(_widget == null)
			{
				return true;
			}
	        return false;
		}
	}
