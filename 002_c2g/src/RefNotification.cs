/*
 * One row of the notification table, keyed by ID, with Title and Content held as language keys.
 * GetTitle and GetContent turn those keys into text through RefLanguage. ComparerNotification
 * gives a sort order over rows, by Type and then by ID.
 */
using UnityEngine;
using System.Collections.Generic;

public class RefNotification : RefBase
{
    public int ID;
    public string Title;
    public string Content;
    public int Hour;
    public bool Repeat;
    public bool State;
    public NotificationType Type;

    public static Dictionary<int, RefNotification> notification = new Dictionary<int, RefNotification>();
    public override string GetFirstKeyName()
    {
        return "ID";
    }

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
        RefNotification _ref = null;
        notification.TryGetValue(_id, out _ref);
        if (_ref == null)
        {
            Debug.LogError("GetRef : "+_id+"不存在这个key");
        }
        return _ref;
    }

    /// <summary>
    /// Fits List.Sort as a Comparison: enum CompareTo orders by underlying value, and ID only
    /// breaks ties. For example, two rows of equal Type with IDs 7 and 3 compare as 1, so ID 3
    /// sorts first.
    /// </summary>
    public static int ComparerNotification(RefNotification _ref1, RefNotification _ref2)
    {
        int _int = _ref1.Type.CompareTo(_ref2.Type);
        if (_int == 0)
        {
            _int = _ref1.ID.CompareTo(_ref2.ID);
        }

        return _int;
    }

    public string GetTitle()
    {
        string title = RefLanguage.GetLang(Title);
        return title;
    }
    
    public string GetContent()
    {
        string content = RefLanguage.GetLang(Content);
        return content;
    }
}
