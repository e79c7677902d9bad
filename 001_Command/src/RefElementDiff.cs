/*
 * Loads element difficulty rows (name key, icon, color) and returns a row by ID or its localized
 * name.
 */
using System.Collections.Generic;
using UnityEngine;

public class RefElementDiff : RefBase
{
    public int ID;
    public string Name;
    public string Icon;
    public string Color;


    public override string GetFirstKeyName()
    {
        return "ID";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        ID = GetInt("ID");
        Name = GetString("Name");
        Icon = GetString("Icon");
        Color = GetString("Color");
    }

    public static RefElementDiff GetRef(int _id)
    {
        RefElementDiff refData = null;
        if (Singleton<RefDataMgr>.Instance.elementDiffs.TryGetValue(_id, out refData))
        {
            return refData;
        }
        // A missing ID logs an error and returns null.
        Debug.LogError(string.Format("RefElementDiff doesn't exist key : {0}", _id));
        return null;
    }

    public string GetName()
    {
        // Name is a language key passed to GameMessage.GetLang.
        return GameMessage.GetLang(Name);
    }
}
