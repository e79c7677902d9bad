/*
 * Holds one row of the storyline trigger table, keyed by its ID column and filled field by field
 * from a parsed row by LoadByLine.
 */
using System.Collections.Generic;

///剧情触发表
public class RefStorylineData : RefBase
{
    //剧情ID
    public int ID;
    //触发关卡ID
    public int LevelID;
    //触发条件
    public WinMsgType TriggerCondition;
    //是否暂停游戏
    public bool PauseGame;
    //剧情中断后对应的对话ID
    public int DialogueID;
    
    public RefStorylineData()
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
        
        LevelID = GetInt("LevelID");
        
        PauseGame = GetBool("PauseGame");
        
        // GetEnum reads this column against the WinMsgType type, and the result is cast to that
        // enum.
        TriggerCondition = (WinMsgType)GetEnum("TriggerCondition", typeof (WinMsgType));
        
        DialogueID = GetInt("DialogueID");
    }
}
