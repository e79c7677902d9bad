/*
 * Holds help entries, each with a title, content and a label string, in a static table keyed by an
 * int.
 */
using System.Collections.Generic;
using UnityEngine;

public class RefHelpSystem : RefBase
{
    public string Title;
    public string isLable;
    public string Content;
    public static Dictionary<int, RefHelpSystem> helpsystem = new Dictionary<int, RefHelpSystem>();
    
    public override string GetFirstKeyName() { return "ID"; }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        // isLable is filled from the IsLab column.
        isLable = GetString("IsLab");
        Title = GetString("Title");
        Content = GetString("Content");
    }
}
