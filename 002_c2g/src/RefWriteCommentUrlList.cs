/*
 * Maps a string Id to a URL, and the rows are stored in the static writeCommentUrlList dictionary.
 */
using UnityEngine;
using System.Collections.Generic;

public class RefWriteCommentUrlList : RefBase
{
    public static Dictionary<string, RefWriteCommentUrlList> writeCommentUrlList = new Dictionary<string, RefWriteCommentUrlList>();
    public string Id;
    public string Url;

    public override string GetFirstKeyName()
    {
        return "Id";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        Id = GetString("Id");
        // The column is named URL in upper case, while the field is Url.
        Url = GetString("URL");
    }

    public static RefWriteCommentUrlList GetRef(string _id)
    {
        RefWriteCommentUrlList _instance = null;
        // A missing Id logs an error, and the caller receives null.
        RefWriteCommentUrlList.writeCommentUrlList.TryGetValue(_id, out _instance);
        if (_instance == null)
        {
            Debug.LogError("error VersionFeatures key:" + _id);
        }
        return _instance;
    }
}
