/*
 * Holds tutorial step rows grouped by TeachGroup. GetTeachList collects one group's steps, and
 * GetCommandParam returns a step's parameter either as raw text or localized.
 */
using System.Collections.Generic;

public class RefTeach : RefBase
{
	public int ID;
	public int TeachGroup;
	public TeachCommand TeachCommand;
	public string CommandParam;
	public DialogueType DialogueType;
	public int TalkCard;
	public TriggerType TriggerType;
	public int TriggerParam;
	public EndType EndType;

	public static Dictionary<int, RefTeach> teach = new Dictionary<int, RefTeach>();

	public override string GetFirstKeyName()
	{
		return "ID";
	}

	public override void LoadByLine(Dictionary<string, string> _value, int _line)
	{
		base.LoadByLine(_value, _line);
		ID = GetInt("ID");
		TeachGroup = GetInt("TeachGroup");
		TeachCommand = (TeachCommand)GetEnum("TeachCommand", typeof(TeachCommand));
		CommandParam = GetString("CommandParam");
		DialogueType = (DialogueType)GetEnum("DialogueType", typeof(DialogueType));
		TalkCard = GetInt("TalkCard");
		TriggerType = (TriggerType)GetEnum("TriggerType", typeof(TriggerType));
		TriggerParam = GetInt("TriggerParam");
		EndType = (EndType)GetEnum("EndType", typeof(EndType));
	}

	/// <summary>
	/// Returns a new list, empty if no step has that group. Steps come in dictionary enumeration
	/// order rather than sorted by ID, so callers that need step order must sort the list
	/// themselves.
	/// </summary>
	public static List<RefTeach> GetTeachList(int _group)
	{
		List<RefTeach> res = new List<RefTeach>();
		foreach (RefTeach iter in teach.Values)
		{
			if(iter.TeachGroup == _group)
			{
				res.Add(iter);
			}
		}
		
		return res;
	}

	public string GetCommandParam()
	{
		// Empty text and the single digits 0 to 4 are returned unchanged, so "3" stays "3". Every
		// other parameter is passed to RefLanguage.GetLang as a language key.
		if (CommandParam == string.Empty || 
		    CommandParam == string.Empty || 
		    CommandParam == "0" || 
		    CommandParam == "1" || 
		    CommandParam == "2" || 
		    CommandParam == "3" || 
		    CommandParam == "4") {
			return CommandParam;
		}
		return RefLanguage.GetLang(this.CommandParam);
	}

}
