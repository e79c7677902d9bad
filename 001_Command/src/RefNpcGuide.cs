/*
 * Holds one NPC guide step: its ID, the PreID step before it, its guide group, the WinMsgType
 * condition that begins it with that condition's value kept as text, and a dialogue string.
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

    public override string GetFirstKeyName() { return "ID"; }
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
