/*
 * Holds one row of the NPC guide table: its ID, the PreID and GuideGroupID links, a WinMsgType
 * begin condition with its string value, and a dialogue key.
 */
using System.Collections.Generic;

public class RefNpcGuide : RefBase
{
    public int ID;
    public int PreID;
    public int GuideGroupID;
    public WinMsgType BeginCondition;
    public string BeginConditionValue;
    public string Dialogue;

    /// <summary>
    /// The dictionary is keyed by string while ID is an int, so any lookup passes the id as a
    /// string.
    /// </summary>
    public static Dictionary<string, RefNpcGuide> npcGuide = new Dictionary<string, RefNpcGuide>();
    public override string GetFirstKeyName() 
    {
        return "ID";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        ID = GetInt("ID");
        GuideGroupID = GetInt("GuideGroupID");
        PreID = GetInt("PreID");
        BeginCondition = (WinMsgType)GetEnum("BeginCondition", typeof(WinMsgType));
        BeginConditionValue = GetString("BeginConditionValue");
        Dialogue = GetString("Dialogue");
    }
}
