/*
 * Holds dialogue rows, each a set of lists of types, card IDs, lines and tips under one dialogue
 * ID.
 */
using UnityEngine;
using System.Collections.Generic;

public class RefDialogue : RefBase
{
    public static Dictionary<int, RefDialogue> dialogue = new Dictionary<int, RefDialogue>();

    public override string GetFirstKeyName() { return "ID"; }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        ID = GetInt("ID");
        // global:: is needed because inside this class DialogueType names the field, not the enum.
        DialogueType = GetList<DialogueType>("DialogueType", typeof(global::DialogueType));
        DialogueCard = GetList<int>("DialogueCard",typeof(int));
        DialogueList = GetList<string>("DialogueList",typeof(string));
        OtherTips = GetList<string>("OtherTips",typeof(string));
    }

    /// <summary>
    /// ID 0 returns null without logging; any other unknown ID logs an error before returning null.
    /// </summary>
    public static RefDialogue GetDialogue(int _id)
    {
        RefDialogue refData = null;
        if (_id == 0)
            return refData;

        if(!dialogue.TryGetValue(_id,out refData))
        {
            Debug.LogError("找不到对话内容: " + _id);
            return refData;
        }

        return refData;
    }

    public int ID;
    public List<DialogueType> DialogueType;
    public List<int> DialogueCard;
    public List<string> DialogueList;
    public List<string> OtherTips;
}
