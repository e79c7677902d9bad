/*
 * Keeps one Task per reference task definition, keyed by task id. InitTestData seeds them with
 * zeroed records, and the list-load and update handlers overwrite them with server records, each
 * followed by an UpdateTaskCount broadcast. Ids in ingnore are never created or updated. Init
 * registers the handlers and seeds; Clear only unregisters. Prize claim requests are checked
 * against local state before sending.
 */
using System.Collections.Generic;
using core;
using RenreVio;
 
/// <summary>
/// 任务管理器
/// </summary>
public class TaskMgr : Singleton<TaskMgr>
{
    /// <summary>
    ///  key 为 taskId
    /// </summary>
    public Dictionary<int, Task> tasks = new Dictionary<int, Task>();

    /// <summary>
    /// 放弃改任务的ID
    /// </summary>
    public List<int> ingnore = new List<int>();

    public void Init()
    {
        Singleton<ProtolHandler>.Instance.RegisterHandler(
           2,
           70, OnS0246_LoadTaskList, true);

        Singleton<ProtolHandler>.Instance.RegisterHandler(
            2,
           71, OnS0247_UpdateTaskInfo, true);

        InitTestData();
    }

    public void Clear()
    {
        Singleton<ProtolHandler>.Instance.UnregisterHandler(
            2,
            70, OnS0246_LoadTaskList);

        Singleton<ProtolHandler>.Instance.UnregisterHandler(
        2,
        71, OnS0247_UpdateTaskInfo);
    }
    
    private void InitTestData()
    {
        tasks.Clear();
        foreach (var refTask in Singleton<RefDataMgr>.Instance.taskInfo.Values)
        {
            core.TaskInfo.data data = new core.TaskInfo.data();
            data.taskId = refTask.ID;
            data.completeCount = 0;
            data.isCompleted = 0;

            // 创建数据
            UpdateTask(data);
        }
    }

    /// <summary>
    /// Counts tasks that are in Reach state and visible at the player's current team level.
    /// </summary>
    public int GetReachCnt()
    {
        int count = 0;
        foreach (var taskItem in tasks.Values)
        {
            Task task = taskItem as Task;
            if (task.GetState() == TaskStateType.Reach && task.CheckShowCondition())
            {
                count = count + 1;
            }
        }

        return count;
    }
    
    private void UpdateTask(core.TaskInfo.data data)
    {
        // Checked first, so an ignored id is neither added nor updated, including during the
        // zeroed seeding.
        if (ingnore.Contains(data.taskId))
        {
            return;
        }

        Task task = null;
        // An existing task keeps its object and only swaps data. Ids without a reference
        // definition are dropped.
        if (tasks.TryGetValue(data.taskId, out task))
        {
            task.data = data;
        }
        else
        {
            RefTaskInfo refTask = RefTaskInfo.GetRef(data.taskId);
            if (refTask == null)
                return;

            task = new Task();
            task.refData = refTask;
            task.data = data;
            tasks.Add(data.taskId, task);
        }    
        
    }

     
    
    #region 处理命令
    /// <summary>
    /// 任务
    /// </summary>
    /// <param name="_msg"></param>
    private void OnS0246_LoadTaskList(NetworkPacket _msg)
    {
        c2g.S_LoadTaskList.data data = _msg.GetPacketData<c2g.S_LoadTaskList.data>();
        // Rebuilding defaults first means tasks absent from the packet revert to zeroed records.
        InitTestData();
        foreach (var item in data.taskList)
        {
            UpdateTask(item);
        }

        WinMsg.SendMsg(WinMsgType.UpdateTaskCount);
    }

    private void OnS0247_UpdateTaskInfo(NetworkPacket _msg)
    {
        c2g.S_UpdateTaskInfo.data data = _msg.GetPacketData<c2g.S_UpdateTaskInfo.data>();
        // A failed update is only logged; its record is still applied below.
        if (!data.success)
        {
            UnityEngine.Debug.Log("OnS0247_UpdateTaskInfo failed: id:" + data.taskInfo.taskId);
        }
        UpdateTask(data.taskInfo);
        WinMsg.SendMsg(WinMsgType.UpdateTaskCount);
    }
    #endregion

    #region 请求

    /// <summary>
    /// 请求 任务列表
    /// </summary>
    public void Send_C0246_LoadTaskList()
    {
        Launch.session.Send(make_C0246_LoadTaskList.Make());
    }

    /// <summary>
    /// 请求领取任务奖励
    /// </summary>
    public void Send_C0248_PickUpTaskPrize(int taskID)
    {
        Task task = null;
        if (!tasks.TryGetValue(taskID, out task))
        {
            UnityEngine.Debug.LogError("Send_C0248_PickUpTaskPrize not exist ID:" + taskID);
            return;
        }

        // Already-claimed tasks are not sent again; Reach state is not checked locally, so the
        // server decides whether a claim is valid.
        if (task.data.isCompleted == 1)
        {
            UnityEngine.Debug.LogError("Send_C0248_PickUpTaskPrize has completed ID:" + taskID);
            return;
        }
        
        Launch.session.Send(make_C0248_PickUpTaskPrize.Make(taskID));
    }
    #endregion
}
