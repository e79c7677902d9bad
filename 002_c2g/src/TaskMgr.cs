/*
 * Tracks tasks keyed by task id. Init registers the load and update handlers and seeds a
 * zero-progress Task for every reference row, and Clear unregisters both handlers. The load reply
 * resets to that baseline and then overlays the server list, while an update reply merges a single
 * entry. Ids in ingnore never enter or change the dictionary. Both replies send UpdateTaskCount so
 * listeners can recount, and the prize request is checked against local state before it goes to
 * Session.session.
 */
using System.Collections.Generic;
using core;
using UnityEngine;

public class TaskMgr : PluginSingleton<TaskMgr>
{
    public Dictionary<int, Task> tasks = new Dictionary<int, Task>();
    /// <summary>
    /// UpdateTask returns early for ids listed here, including during seeding, so these ids never
    /// enter or change the dictionary.
    /// </summary>
    public List<int> ingnore = new List<int>();


    public void Init()
    {
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(2, 70, OnS0246_LoadTaskList, true);
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(2, 71, OnS0247_UpdateTaskInfo, true);
        InitTestData();
    }

    public void Clear()
    {
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(2, 70, OnS0246_LoadTaskList);
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(2, 71, OnS0247_UpdateTaskInfo);
    }

    private void InitTestData()
    {
        tasks.Clear();
        foreach (var data in RefTaskInfo.taskInfo.Values)
        {
            core.TaskInfo.data tmpData = new core.TaskInfo.data();
            tmpData.taskId = data.ID;
            tmpData.completeCount = 0;
            tmpData.isCompleted = 0;
            UpdateTask(tmpData);
        }
    }

	/// <summary>
	/// Counts tasks in the Reach state that also meet the team-level show condition.
	/// </summary>
	public int GetReachCnt()
	{
		int _cnt=0;
		foreach(Task _task in tasks.Values)
		{
			if(_task.GetState()==TaskStateType.Reach&&_task.CheckShowCondition())
				_cnt++;
		}
		return _cnt;
	}
	

    private void UpdateTask(core.TaskInfo.data data)
    {
        if (ingnore.Contains(data.taskId))
        {
            return;
        }

        Task task = null;
        // A known id only swaps data; Task derives its state on demand, so nothing else needs
        // updating. An unknown id is added only when RefTaskInfo has a row for it.
        if (tasks.TryGetValue(data.taskId, out task))
        {
            task.data = data;
        }
        else
        {
			RefTaskInfo refData =RefTaskInfo.GetRef(data.taskId);
			if(refData==null)
				return;
			
            task = new Task();
			task.refData=refData;
			task.data = data;
            tasks.Add(data.taskId, task);
        }
    }

    #region server events

    private void OnS0246_LoadTaskList(RenreVio.NetworkPacket _msg)
    {
        c2g.S_LoadTaskList.data _pData = _msg.GetPacketData<c2g.S_LoadTaskList.data>();
        
        // Resetting first makes tasks missing from the server list drop back to zero progress.
        InitTestData();
        foreach (core.TaskInfo.data _taskData in _pData.taskList)
        {
            UpdateTask(_taskData);
        }
        WinMsg.SendMsg(WinMsgType.UpdateTaskCount);
    }

    private void OnS0247_UpdateTaskInfo(RenreVio.NetworkPacket _msg)
    {
        c2g.S_UpdateTaskInfo.data _pData = _msg.GetPacketData<c2g.S_UpdateTaskInfo.data>();
        // A failed reply is only logged; the returned taskInfo is still applied.
        if (!_pData.success)
        {
            Debug.Log("OnS0247_UpdateTaskInfo failed: id:" + _pData.taskInfo.taskId);
        }
        UpdateTask(_pData.taskInfo);

        WinMsg.SendMsg(WinMsgType.UpdateTaskCount);
    }

    #endregion

    #region send msg
    public void Send_C0246_LoadTaskList()
    {
        Session.session.Send(make_C0246_LoadTaskList.Make());
    }

    public void Send_C0248_PickUpTaskPrize(int taskID)
    {
        Task task = null;
        // The request is refused locally for unknown ids and for tasks already collected
        // (isCompleted 1).
        if (!tasks.TryGetValue(taskID, out task))
        {
            Debug.LogError("Send_C0248_PickUpTaskPrize not exist ID:" + taskID);
            return;
        }
        if (task.data.isCompleted == 1)
        {
            Debug.LogError("Send_C0248_PickUpTaskPrize has completed ID:" + taskID);
            return;
        }
        Session.session.Send(make_C0248_PickUpTaskPrize.Make(taskID));
    }

    #endregion
}
