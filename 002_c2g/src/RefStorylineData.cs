/*
 * Holds storyline trigger rows, each filled from one table line; a row ties a LevelID and a
 * WinMsgType trigger to a DialogueID, with a flag for pausing the game.
 */
using System.Collections.Generic;

public class RefStorylineData : RefBase
{
	public int ID;
	public int LevelID;
	public WinMsgType TriggerCondition;
	public bool PauseGame;
	public int DialogueID;

	public static Dictionary<int, RefStorylineData> storyline = new Dictionary<int, RefStorylineData>();

	public override string GetFirstKeyName()
	{
		return "ID";
	}

	public override void LoadByLine(Dictionary<string, string> _value, int _line)
	{
		base.LoadByLine(_value, _line);
		ID = GetInt("ID");
		LevelID = GetInt("LevelID");
		PauseGame = GetBool("PauseGame");
		TriggerCondition = (WinMsgType)GetEnum("TriggerCondition", typeof(WinMsgType));
		DialogueID = GetInt("DialogueID");
	}
}
