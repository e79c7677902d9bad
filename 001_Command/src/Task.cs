/*
 * Pairs one server task record with its reference definition and derives the description, progress
 * fraction and claim state from them. The state is Recieved once isCompleted is 1, Reach once
 * completeCount meets ArgsList[0], and UnReach otherwise.
 */
using core;
using UnityEngine;

/// <summary>
/// 服务器任务信息
/// </summary>
public class Task
{
    public core.TaskInfo.data data;
    public RefTaskInfo refData;

    /// <summary>
    /// 是否显示
    /// </summary>
    /// <returns></returns>
    public bool IsShow()
    {
        // 加载之后就显示， 如xml中处理
        return true;
    }

    /// <summary>
    /// 获取描述文本内容
    /// </summary>
    /// <returns></returns>
    public string GetDescription()
    {
        string desc = string.Empty;
        // Give-power tasks fill three placeholders from SecondArgsList and AdditionArgsList; all
        // other tasks use the first target value.
        if (IsGiverPowerTask())
        {
            desc = string.Format(refData.GetDescription(), refData.SecondArgsList[0], refData.SecondArgsList[1], refData.AdditionArgsList[0]);
        }
        else
        {
            desc = string.Format(refData.GetDescription(), refData.ArgsList[0]);
        }
        return desc;
    }

    /// <summary>
    /// 获取进度
    /// </summary>
    /// <returns></returns>
    public string GetProcess()
    {
        // The count is clamped to the target: target 3 and count 5 shows "3/3".
        int curValue = Mathf.Min(data.completeCount, refData.ArgsList[0]);
        string temp = string.Format("{0}/{1}", curValue, refData.ArgsList[0]);
        return temp;    
    }

    /// <summary>
    /// 当前任务状态
    /// </summary>
    /// <returns></returns>
    public TaskStateType GetState()
    {
        if (data.isCompleted == 1)
        {
            return TaskStateType.Recieved;
        }

        // isCompleted is checked first, so a claimed task never reports Reach.
        if (data.completeCount >= refData.ArgsList[0])
        {
            return TaskStateType.Reach;
        }

        return TaskStateType.UnReach;
    }

    public bool CheckShowCondition()
    {
        return Singleton<PlayerInforMgr>.Instance.playerInfo.teamLevel >= refData.Condition;
    }

    public bool IsGiverPowerTask()
    {
        return refData.TaskName == TaskInfo.GivePowerAt12
            || TaskInfo.GivePowerAt18 == refData.TaskName;
    }
}
