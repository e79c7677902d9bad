/*
 * Loads notification rows: title and content keys, an hour, repeat and state flags, and a type.
 * GetRef looks rows up by ID, and ComparerNotification orders them for sorting.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class RefNotification : RefBase
{
    public int ID;
    public string Title;
    public string Content;
    public int Hour;
    public bool Repeat;
    public bool State;
    public NotificationType Type;

    public override string GetFirstKeyName() { return "ID"; }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);

        ID = GetInt("ID");
        Title = GetString("Title");
        Content = GetString("Content");
        Hour = GetInt("Hour");
        Repeat = GetBool("Repeat");
        State = GetBool("State");
        Type = (NotificationType)GetEnum("Type", typeof(NotificationType));
    }


    public static RefNotification GetRef(int _id)
    {
        RefNotification refNotification = null;
        RefDataMgr.Instance.notification.TryGetValue(_id, out refNotification);
        if (refNotification == null)
        {
            Debug.LogError("GetRef : " + _id + "不存在这个key");
        }
        return refNotification;
    }

    /// <summary>
    /// Orders by Type first and by ID within the same Type, which fits the Comparison&lt;T&gt;
    /// shape taken by List.Sort. For example, (same Type, ID 7) sorts before (same Type, ID 9);
    /// between types, the underlying enum value decides.
    /// </summary>
    public static int ComparerNotification(RefNotification _ref1, RefNotification _ref2)
    {
        int result = _ref1.Type.CompareTo(_ref2.Type);
        if ( result == 0)
        {
            result = _ref1.ID.CompareTo(_ref2.ID);
        }

        return result;
    }

    /// <summary>
    /// Title and Content are localization keys, and each call resolves them through GameMessage.
    /// </summary>
    public string GetTitle()
    {
        return GameMessage.GetLang(this.Title);
    }

    public string GetContent()
    {
        return GameMessage.GetLang(this.Content);
    }
}
