/*
 * Holds rows with a name key, an icon and a color string, looked up by ID.
 */
using UnityEngine;
using System.Collections.Generic;

public class RefElementDiff : RefBase
{
    public static Dictionary<int, RefElementDiff> elementDiffs = new Dictionary<int, RefElementDiff>();
    public override string GetFirstKeyName() { return "ID"; }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        ID = GetInt("ID");
        Name = GetString("Name");
        Icon = GetString("Icon");
        Color = GetString("Color");
    }


    /// <summary>
    /// An unknown ID logs an error and returns null.
    /// </summary>
    public static RefElementDiff GetRef(int _id)
	{
        RefElementDiff data = null;
        if (elementDiffs.TryGetValue(_id, out data))
		{
			return data;
		}

        Debug.LogError("RefElementDiff doesn't exist key : " + string.Format("{0}", _id ));
		return null;
	}

    /// <summary>
    /// Name is a language key resolved through RefLanguage.
    /// </summary>
    public string GetName()
    {
        return RefLanguage.GetLang(Name);
    }

    public int ID;
    public string Name;
    public string Icon;
    public string Color;
}
