/*
 * Keeps the live battle actors in one dictionary keyed by sid and answers lookups by sid, by type
 * and by faction. Callers add and remove actors, and Clear only empties the registry without
 * destroying anything.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjectViewMgr : Singleton<ObjectViewMgr>
{
	public Dictionary<int, BaseObject> objectViewList = new Dictionary<int, BaseObject>(); //按照sid来存储角色对象
	
	//消除战斗时的所有角色
	public void Clear()
	{
		objectViewList.Clear();
	}

	//添加角色对象到视野中
	public void AddObject( BaseObject _object)
	{
		BaseObject temp;

		// A duplicate sid is logged and rejected, and the first actor is kept.
		if( objectViewList.TryGetValue(_object.sid, out temp) )
		{
			Debug.LogError("Failed to add object " + _object.name + " id = " + _object.gameObject.GetInstanceID());
			return ;
		}

		objectViewList.Add( _object.sid, _object);
	}

    /// <summary>
    /// Returns a new list of the actors of type T in the given faction, empty when none match.
    /// </summary>
    public List<T> GetGroupList<T>(FightGroupType _groupType) where T : BaseObject
    {
        List<T> outList = new List<T>();
        foreach(var item in objectViewList.Values)
        {
            if (item is T && item.groupType == _groupType && item != null)
                outList.Add(item as T);
        }
        return outList;
    }

	//从视野中移除角色对象
	public void RemoveObject(int _sid)
	{
		// Logs when no actor had that sid.
		if(!RemoveActorNoCheck(_sid))
		{
			Debug.LogError("Failed to remove object sid: " + _sid);
			return;
		}
	}
	
	// Remove the actor without checking whether the actor exists or not.
	protected bool RemoveActorNoCheck(int _sid)
	{
		bool ans = objectViewList.Remove(_sid);
		return ans;
	}
	
	//通过服务器的id来获取角色
	public BaseObject GetObject(int _sid)
	{
		BaseObject ob;
		if(objectViewList.TryGetValue(_sid, out ob))
		{
			return ob;
		}
		return null;
	}

	/// <summary>
	/// Returns null both when the sid is unknown and when the actor is not a T.
	/// </summary>
	public T GetObject<T>(int _sid) where T : BaseObject
	{
		BaseObject ob;
		if(objectViewList.TryGetValue(_sid, out ob))
		{
			T actor = ob as T;
			if(null != actor)
			{
				return actor;
			}
		}
		return null;
	}

	/// <summary>
	/// Collects every registered actor that is a T into a new list.
	/// </summary>
	public List<T> GetObjects<T>() where T : BaseObject
	{
		List<T> actors = new List<T>();
		foreach(var ob in objectViewList.Values)
		{
			T actor = ob as T;
			if(null != actor)
			{
				actors.Add(actor);
			}
		}
		return actors;
	}
}
