/*
 * Holds one step of the tutorial table, keyed by step ID and grouped by TeachGroup. GetTeachList
 * collects every step of one group from RefDataMgr, and GetCommandParam returns the step's
 * parameter either unchanged or as localized text.
 */
using System.Collections.Generic;
/// RefTeach.cs
///Interface section
///新手教学表
public class RefTeach : RefBase
{
    //新手教程步骤ID
    public int ID;
    //教学分组
    public int TeachGroup;
    //教学指令
    public TeachCommand TeachCommand;
    //教学指令参数
    public string CommandParam;
    //对白方式
    public DialogueType DialogueType;
    //该步骤NPC显示对话
    public int TalkCard;
    //触发类型
    public TriggerType TriggerType;
    //触发参数
    public int TriggerParam;
    //步骤结束类型
	public EndType EndType;

    public RefTeach()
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

        TeachGroup = GetInt("TeachGroup");

        TeachCommand = (TeachCommand)GetEnum("TeachCommand", typeof (TeachCommand));

        CommandParam = GetString("CommandParam");

        DialogueType = (DialogueType)GetEnum("DialogueType", typeof (DialogueType));

        TalkCard = GetInt("TalkCard");

        TriggerType = (TriggerType)GetEnum("TriggerType", typeof (TriggerType));

        TriggerParam = GetInt("TriggerParam");

        EndType = (EndType)GetEnum("EndType", typeof (EndType));
    }

    /// <summary>
    /// Steps come back in the order teach.Values enumerates them, with no sorting. A group with no
    /// steps gives an empty list.
    /// </summary>
    public static List<RefTeach> GetTeachList(int _group)
    {
        List<RefTeach> listTeach = new List<RefTeach>();

        foreach (RefTeach item in Singleton<RefDataMgr>.Instance.teach.Values)
        {
            if (item.TeachGroup == _group)
            {
                listTeach.Add(item);
            }
        }
        return listTeach;
    }

    public string GetCommandParam()
    {
        // An empty string or a single digit from 0 to 4 is returned unchanged as a raw value.
        // Anything else is treated as a localization key, so "3" comes back as "3" while a text
        // key comes back translated.
        if (CommandParam == string.Empty ||
            CommandParam == string.Empty ||
            CommandParam == "0" ||
            CommandParam == "1" ||
            CommandParam == "2" ||
            CommandParam == "3" ||
            CommandParam == "4")
        {
            return CommandParam;
        }

        return GameMessage.GetLang(CommandParam);
    }
}
