/*
 * Holds one row of the task table, keyed by ID, with the task type, icon, reward, localization
 * keys and three integer parameter lists. GetRef fetches a row from RefDataMgr, and
 * GetCompleteTitle and GetDescription turn the stored keys into text through GameMessage.GetLang.
 */
using System.Collections.Generic;

/// RefTaskInfo.cs
///Interface section
///任务表
public class RefTaskInfo : RefBase
{
    //ID
    public int ID;
    //完成条件
    public int Condition;
    //任务名称
    public TaskInfo TaskName;
    //任务icon
    public string Icon;
    //奖励ID
    public int PrizeID;
    //完成
    public string CompleteTitle;
    //描述
    public string Description;
    //完成任务步骤
    public List<int> ArgsList;
    //参数列表二
    public List<int> SecondArgsList;
    //附加参数
    public List<int> AdditionArgsList;
    //排序ID
    public int SortID;

    public RefTaskInfo()
    {
    }

    public override string GetFirstKeyName()
    {
        return "ID";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        ID = GetInt("ID");

        Condition = GetInt("Condition");

        TaskName = (TaskInfo)GetEnum("TaskName", typeof (TaskInfo));

        Icon = GetString("Icon");

        PrizeID = GetInt("PrizeID");

        // CompleteTitle and Description store keys that are later passed to GameMessage.GetLang.
        // Use the getters below to get the text shown to the player.
        CompleteTitle = GetString("CompleteTitle");

        Description = GetString("Description");

        ArgsList = GetList<int>("ArgsList", typeof (int));

        SecondArgsList = GetList<int>("SecondArgsList", typeof (int));
        AdditionArgsList = GetList<int>("AdditionArgsList", typeof (int));

        SortID = GetInt("SortID");
    }

    public static RefTaskInfo GetRef(int _id)
    {
        RefTaskInfo info = null;
        Singleton<RefDataMgr>.Instance.taskInfo.TryGetValue(_id, out info);
        // A missing ID 0 gives null without a log. Any other missing ID is logged and also gives
        // null.
        if (info == null && _id != 0)
        {
            UnityEngine.Debug.LogError("RefTaskInfo error key:" + _id);
        }
        return info;
    }

    public string GetCompleteTitle()
    {
        return GameMessage.GetLang(CompleteTitle);
    }

    public string GetDescription()
    {
        return GameMessage.GetLang(Description);
    }
}
