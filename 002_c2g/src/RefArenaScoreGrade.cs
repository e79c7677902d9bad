/*
 * Holds one arena score grade row, with the grade, the MaxScore bound and the reward mail ID.
 * GetRef looks up grades in the static dictionary keyed by Grades.
 */
using System.Collections.Generic;
using UnityEngine;

public class RefArenaScoreGrade: RefBase
{
	public int Grades;
	public int MaxScore;

    public int MailID;//玩家得到奖励发送邮件ID

	public static Dictionary <int, RefArenaScoreGrade> arenascoregrade = new Dictionary <int, RefArenaScoreGrade>();

	public override string GetFirstKeyName ()
	{
		return "Grades";
	}

	public override void LoadByLine (Dictionary<string, string> _value, int _line)
	{
		base.LoadByLine (_value, _line);
		
	Grades = GetInt ("Grades");
	MaxScore = GetInt ("MaxScore");
    MailID = GetInt("MailID");
	}

	/// <summary>
	/// Never returns null. A missing key gives a new instance whose fields are all 0, so its MailID
	/// is 0. Only a nonzero key logs an error.
	/// </summary>
	public static RefArenaScoreGrade GetRef (int _id)
	{
		RefArenaScoreGrade re = null;
		arenascoregrade.TryGetValue (_id, out re);
		if (re == null) {
            re = new RefArenaScoreGrade ();
			if (_id != 0) {
                Debug.LogError ("RefArenaScoreGrade error key:" + _id);
            }
		}

		return re;
	}
}
