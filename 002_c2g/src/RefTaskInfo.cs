/*
 * Holds task definition rows and resolves their text. GetRef looks a task up by ID, while
 * GetCompleteTitle and GetDescription pass the stored keys through RefLanguage.GetLang to produce
 * display strings. The three argument lists are kept as read and are not interpreted here.
 */
using System.Collections.Generic;

public class RefTaskInfo : RefBase
{
	public int ID;
	public int Condition;
	public TaskInfo TaskName;
	public string Icon;
	public int PrizeID;
	public string CompleteTitle;
	public string Description;
	public List<int> ArgsList;
	public List<int> SecondArgsList;
	public List<int> AdditionArgsList;
	public int SortID;

	public static Dictionary<int, RefTaskInfo> taskInfo = new Dictionary<int, RefTaskInfo>();

	public override string GetFirstKeyName()
	{
		return "ID";
	}

	public override void LoadByLine(Dictionary<string, string> _value, int _line)
	{
		base.LoadByLine(_value, _line);
		ID = GetInt("ID");
		Condition = GetInt("Condition");
		TaskName = (TaskInfo)GetEnum("TaskName", typeof(TaskInfo));
		Icon = GetString("Icon");
		PrizeID = GetInt("PrizeID");
		CompleteTitle = GetString("CompleteTitle");
		Description = GetString("Description");
		ArgsList = GetList<int>("ArgsList", typeof(int));
		SecondArgsList = GetList<int>("SecondArgsList", typeof(int));
		AdditionArgsList = GetList<int>("AdditionArgsList", typeof(int));
        SortID = GetInt("SortID");
	}

	public static RefTaskInfo GetRef(int _id)
	{
		RefTaskInfo ret = null;
		taskInfo.TryGetValue(_id, out ret);
		// ID 0 returns null without logging; any other missing ID logs an error and also returns
		// null.
		if (ret == null && _id != 0) {
			UnityEngine.Debug.LogError("RefTaskInfo error key:" + _id);
		}
		return ret;
	}

	/// <summary>
	/// CompleteTitle and Description are passed to RefLanguage.GetLang as keys, so show text
	/// through these methods rather than reading the fields directly.
	/// </summary>
	public string GetCompleteTitle()
	{
		return RefLanguage.GetLang(CompleteTitle);
	}

	public string GetDescription()
	{
		return RefLanguage.GetLang(Description);
	}
}
