/*
 * Holds one row of the achievement table, with its reward IDs, three argument lists, progress
 * values and prerequisite level IDs. LoadByLine fills the fields from a parsed row. The static
 * achivement dictionary serves lookups by ID, and the title and description are turned into
 * display text through RefLanguage.
 */
using System.Collections.Generic;
using UnityEngine;

public class RefAchievement: RefBase
{
	public int ID;
	public List<int> ConditionList;
	public AchieveType AchieveType;
	public Achievement AchieveName;
	public string Icon;
	public List<int> PrizeIDList;
	public string Title;
	public string Description;
	public List<int> FirstArgsList;
	public List<int> SecondArgsList;
	public List<int> ThreeArgsList;
	public List<int> Process;
	public TaskType TaskType;
    public List<int> ConditionPreLevelId = new List<int>();
    public int SortID;
    public int Days;

    /// <summary>
    /// Lookup for GetRef, keyed by ID. No code in this class adds entries.
    /// </summary>
    public static Dictionary <int, RefAchievement> achivement = new Dictionary <int, RefAchievement>();

	public override string GetFirstKeyName ()
	{
		return "ID";
	}

	/// <summary>
	/// The base class runs first. The Get* reads below then take their values from the row it was
	/// given.
	/// </summary>
	public override void LoadByLine (Dictionary<string, string> _value, int _line)
	{
		base.LoadByLine (_value, _line);
		
	ID = GetInt ("ID");
	ConditionList = GetList<int> ("Condition", typeof (int));
	AchieveType = (AchieveType) GetEnum ("AchieveType", typeof (AchieveType));
	AchieveName = (Achievement) GetEnum ("AchieveName", typeof (Achievement));
	Icon = GetString ("Icon");
	PrizeIDList = GetList<int> ("PrizeIDList", typeof (int));
	Title = GetString ("Title");
	Description = GetString ("Description");
	FirstArgsList = GetList<int> ("FirstArgsList", typeof (int));
	SecondArgsList = GetList<int> ("SecondArgsList", typeof (int));
	ThreeArgsList = GetList<int> ("ThreeArgsList", typeof (int));
	Process = GetList<int> ("Process", typeof (int));
	TaskType = (TaskType) GetEnum ("TaskType", typeof (TaskType));
	ConditionPreLevelId =GetList<int> ("ConditionPreLevelId", typeof (int));
    SortID = GetInt("SortID");
    Days = GetInt("Days");
	}

	/// <summary>
	/// Returns null for an unknown ID. Only a nonzero ID logs an error, so 0 can serve as a silent
	/// "none" value.
	/// </summary>
	public static RefAchievement GetRef (int _id)
	{
		RefAchievement re = null;
		achivement.TryGetValue (_id, out re);
		if (re == null && _id != 0) {
			Debug.LogError ("RefAchivement error key:" + _id);
		}

		return re;
	}

	/// <summary>
	/// Title is passed to RefLanguage.GetLang as a key, and the localized text is returned.
	/// GetDescription does the same with Description.
	/// </summary>
	public string GetTitle ()
	{
		return RefLanguage.GetLang (Title);
	}

	public string GetDescription ()
	{
		return RefLanguage.GetLang (Description);
	}
}
