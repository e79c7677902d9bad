/*
 * Holds grade rows keyed by Grade, each with MinWin and MaxWin bounds and a reward ID.
 */
using System.Collections.Generic;

public class RefTJArenaGrade : RefBase
{
	public int Grade;
	public int MinWin;
	public int MaxWin;
	public int RewardID;

    public static Dictionary<int, RefTJArenaGrade> tjarenaGrade = new Dictionary<int, RefTJArenaGrade>();

    public override string GetFirstKeyName()
	{
		return "Grade";
	}

	public override void LoadByLine(Dictionary<string, string> _value, int _line)
	{
		base.LoadByLine(_value, _line);
		Grade = GetInt("Grade");
		MinWin = GetInt("MinWin");
		MaxWin = GetInt("MaxWin");
		RewardID = GetInt("RewardID");
	}

    public static RefTJArenaGrade GetRef(int _grade)
	{
        RefTJArenaGrade _ref = null;
        if (!tjarenaGrade.TryGetValue(_grade, out _ref))
		{
            UnityEngine.Debug.LogError("RefSkyArena -> GetRef no ref id is: " + _grade);
            // A missing grade returns a fresh instance with every field zero rather than null.
            // Callers can read its fields without a null check, but they get Grade 0 and RewardID
            // 0.
            return new RefTJArenaGrade();
		}

		return _ref;
	}
}
