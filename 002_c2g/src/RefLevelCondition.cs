/*
 * Describes level conditions: a condition type, string arguments, and flags for star, display and
 * failure. It also holds a comment key that GetComment turns into display text.
 */
using System.Collections.Generic;
using UnityEngine;

public class RefLevelCondition : RefBase
{
    public int ID;
    public LevelCondition Condition;
    public List<string> ArgumentList;
    public bool GiveStar;
    public bool IsShow;
    public bool FailCondition;

    /// <summary>
    /// Starts empty, so GetComment returns an empty string for an instance that was never loaded.
    /// </summary>
    public string Comment = string.Empty;

    public static Dictionary<int, RefLevelCondition> levelcondition = new Dictionary<int, RefLevelCondition>();
    
    public override string GetFirstKeyName() { return "ID"; }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        ID = GetInt("ID");
        Condition = (LevelCondition)GetEnum("Condition", typeof(LevelCondition));
        ArgumentList = GetList<string>("ArgumentList", typeof(string));
        Comment = GetString("Comment");
        GiveStar = GetBool("GiveStar");
        IsShow = GetBool("IsShow");
        FailCondition = GetBool("FailCondition");
    }

    /// <summary>
    /// An empty Comment is returned as is. Otherwise up to three arguments fill {0}, {1} and {2} of
    /// the localized text, with missing ones as empty strings; for example, ["30"] with "Win within
    /// {0}s" gives "Win within 30s".
    /// </summary>
    public string GetComment()
    {
        if (Comment == string.Empty)
        {
            return Comment;
        }
        int argumentcount = ArgumentList.Count;
        string a = argumentcount >= 1 ? ArgumentList[0] : string.Empty;
        string b = argumentcount >= 2 ? ArgumentList[1] : string.Empty;
        string c = argumentcount >= 3 ? ArgumentList[2] : string.Empty;
        return string.Format(RefLanguage.GetLang(Comment), a, b, c);
    }

	/// <summary>
	/// Logs an error and returns null when the ID is missing.
	/// </summary>
	public static RefLevelCondition GetRef(int _id)
	{
		RefLevelCondition action = null;
		levelcondition.TryGetValue(_id, out action);
		if (action == null)
		{
			Debug.LogError("error RefLevelCondition key:" + _id);
		}
		return action is RefLevelCondition ? action : null;
	}
}
