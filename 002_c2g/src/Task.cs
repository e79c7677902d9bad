/*
 * Pairs one task's server progress (data) with its reference row (refData) and derives
 * description, progress text and state from the two on each call. Both fields must be set before
 * any method runs; TaskMgr sets them when it creates the entry.
 */
using System;
using core;
using UnityEngine;

public class Task
{
    public core.TaskInfo.data data;
    public RefTaskInfo refData;

    public bool IsShow()
    {
        return true;
    }

    //描述
    public String GetDescription()
    {
        string desc = string.Empty;

        if (IsGiverPowerTask())
        {
            // Give-power tasks fill three placeholders from SecondArgsList[0], SecondArgsList[1]
            // and AdditionArgsList[0]; other tasks fill one from ArgsList[0].
            desc = string.Format(refData.GetDescription(), refData.SecondArgsList[0], refData.SecondArgsList[1], refData.AdditionArgsList[0]);
        }
        else
        {
            desc = string.Format(refData.GetDescription(), refData.ArgsList[0]);
        }

        return desc;
    }

    //进度
    public string GetProcess()
    {
        {
            // The count is clamped to the target, so 7 done of 5 shows "5/5".
            int achieveCount = Mathf.Min(data.completeCount, refData.ArgsList[0]);
            string Process = string.Format("{0}/{1}", achieveCount, refData.ArgsList[0]);
            return Process;
        }
    }

    //状态
    public TaskStateType GetState()
    {
        // Collected takes precedence over reached: 5 done of target 3 is Reach unless isCompleted
        // is 1.
        if (data.isCompleted == 1)
        {
            return TaskStateType.Recieved;
        }
        else if (data.completeCount >= refData.ArgsList[0])
        {
            return TaskStateType.Reach;
        }
        else
        {
            return TaskStateType.UnReach;
        }
    }

    public bool CheckShowCondition()
    {
        return Singleton<PlayerInforMgr>.Instance.playerInfo.teamLevel >= refData.Condition;
    }

    public bool IsGiverPowerTask()
    {
        return refData.TaskName == TaskInfo.GivePowerAt12 || TaskInfo.GivePowerAt18 == refData.TaskName;
    }
}
