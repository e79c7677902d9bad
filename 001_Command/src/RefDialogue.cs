/*
 * Loads dialogue rows made of lists of dialogue types, card IDs, lines and extra tips, and fetches
 * one row by ID.
 */
using System.Collections.Generic;
using UnityEngine;

public class RefDialogue : RefBase
{
    public int ID;
    public List<DialogueType> DialogueType;
    public List<int> DialogueCard;
    public List<string> DialogueList;
    public List<string> OtherTips;

    // 获得关键字

    // Get Keys
    public override string GetFirstKeyName()
    {
        return "ID";
    }

    // 载入行

    // Load Line
    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);                
        ID = GetInt("ID");        
        DialogueType = GetList<DialogueType>("DialogueType", typeof(DialogueType));
        DialogueCard = GetList<int>("DialogueCard", typeof(int));
        DialogueList = GetList<string>("DialogueList", typeof(string));
        OtherTips = GetList<string>("OtherTips", typeof(string));
    }

    public static RefDialogue GetDialogue(int _id)
    {
        RefDialogue dialogue = null;
        // ID 0 returns null without logging, so callers can treat it as having no dialogue; an
        // unknown nonzero ID logs an error and still returns null.
        if (_id != 0)
        {
            if (Singleton<RefDataMgr>.Instance.dialogue.TryGetValue(_id, out dialogue) == false)
            {
                Debug.LogError("找不到对话内容: " + _id);
            }
        }
        return dialogue;
    }
}
