/*
 * Tracks feature unlocks by player level in three lists: unlockList holds unlocked functions,
 * readyUnlock holds those newly reached and awaiting FinishUnlock, and levelUpUnlock holds the
 * part of the latest level-up meant for display. Init rebuilds unlockList from a level and
 * registers OnReachLevel once. Each ReachLevel message adds newly eligible functions to
 * readyUnlock, and FinishUnlock later moves a type from ready to unlocked. The query methods read
 * these lists without changing them.
 */
using System.Collections.Generic;
using UnityEngine;

public class UnlockFounctionMgr : PluginSingleton<UnlockFounctionMgr>
{
	private List<RefUnlockFunction> unlockList=new List<RefUnlockFunction>();
	private List<RefUnlockFunction> readyUnlock=new List<RefUnlockFunction>();
	public List<RefUnlockFunction> levelUpUnlock=new List<RefUnlockFunction>();
	private bool reachLevelRegistered=false;
	
	public void Init(int _level)
	{
		unlockList.Clear();
		readyUnlock.Clear();

		// Init admits functions by level alone, without the NeedFunction check that OnReachLevel
		// applies.
		foreach(RefUnlockFunction _func in RefUnlockFunction.unlockFunction.Values)
		{
			if(_level>=_func.UnlockLevel)
				unlockList.Add(_func);
		}
		
		// OnReachLevel is registered only once, even if Init is called again.
		if(!reachLevelRegistered)
		{
			WinMsg.RegisterMsg(WinMsgType.ReachLevel, OnReachLevel);
			reachLevelRegistered=true;
		}
	}
	
	/// <summary>
	/// Orders by ascending UnlockLevel, so index 0 is the lowest-level entry.
	/// </summary>
	static int SortUnlock(RefUnlockFunction s1,RefUnlockFunction s2)
	{
		return s1.UnlockLevel.CompareTo(s2.UnlockLevel);
	}
	
	private void OnReachLevel(params object[] _objs)
	{
		// The level comes from the message's second argument; _objs[0] is not read.
		int _level	=(int)_objs[1];

		// levelUpUnlock describes only this level-up, while readyUnlock keeps accumulating until
		// FinishUnlock.
		levelUpUnlock.Clear();
		
		foreach(RefUnlockFunction _func in RefUnlockFunction.unlockFunction.Values)
		{
			// The Contains checks stop a function from being queued twice or re-queued once
			// unlocked.
			if(_func.NeedFunction&&_level>=_func.UnlockLevel&&!readyUnlock.Contains(_func) && !unlockList.Contains(_func))
			{
				readyUnlock.Add(_func);
				// Recycle, Shop and Challenge are still queued as ready but are left out of the
				// level-up list.
				if( _func.UnlockType != UnlockType.Recycle 
					&& _func.UnlockType != UnlockType.Shop
					&& _func.UnlockType != UnlockType.Challenge)
				{
					levelUpUnlock.Add(_func);
				}
			}
		}
		
		readyUnlock.Sort(SortUnlock);
		levelUpUnlock.Sort(SortUnlock);
	}
	
	public UnlockType GetUnlockType()
	{
		// Skips a leading HappySevenDay entry: with ready types [HappySevenDay, Shop], Shop is
		// returned. A lone HappySevenDay gives None.
		if (readyUnlock.Count > 0 && readyUnlock[0].UnlockType != UnlockType.HappySevenDay)		//过滤掉快乐七日
		    return readyUnlock[0].UnlockType;
		else if (readyUnlock.Count >=2)
			return readyUnlock[1].UnlockType;

        return UnlockType.None;
	}

	public bool CheckUnlock(UnlockType _type)
	{
		for(int _i=0;_i<unlockList.Count;_i++)
		{
			if(unlockList[_i].UnlockType==_type)
				return true;
		}
		return false;
	}
	
	public bool IsReadyOrUnlock(UnlockType _type,bool _pop=false)
	{
		return IsReadyUnlock(_type)||CheckUnlock(_type);
	}

	public bool IsReadyUnlock(UnlockType _type)
	{
		for(int _i=0;_i<readyUnlock.Count;_i++)
		{
			if(readyUnlock[_i].UnlockType==_type)
				return true;
		}
		return false;
	}
	
	public UnlockType PullReadyUnlock(List<UnlockType> _checkList)
	{
		if(readyUnlock.Count==0)
			return UnlockType.None;
		
		// Returns the lowest-level ready type that appears in _checkList, without removing it.
		for(int _i=0;_i<readyUnlock.Count;_i++)
		{
			if(_checkList.Contains(readyUnlock[_i].UnlockType))
				return readyUnlock[_i].UnlockType;
		}
		return UnlockType.None;
	}
	
	public void FinishUnlock(UnlockType _type)
	{
		// Unknown types are ignored, and removing a type that is not ready does nothing.
		RefUnlockFunction _data=RefUnlockFunction.GetUnlockData(_type);
		
		if(_data!=null)
		{
			if(!unlockList.Contains(_data))
				unlockList.Add(_data);
			readyUnlock.Remove(_data);
		}
		
	}
}
