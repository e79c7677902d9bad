/*
 * Holds one row of a reference table keyed by its Id column; LoadByLine fills Id and Url from the
 * Id and URL columns.
 */
using UnityEngine;
using System.Collections.Generic;

public class RefWriteCommentUrlList : RefBase
{
    public int Ranking;
    public int MaxRanking;
    public int MailID;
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
        Url = GetString("URL");
    }

    public static RefWriteCommentUrlList GetRef(string _id)
    {
        RefWriteCommentUrlList rwcul = null;
        // A missing id logs an error and returns null, so callers must check the result.
        Singleton<RefDataMgr>.Instance.writeCommentUrlList.TryGetValue(_id, out rwcul);
        if (null == rwcul)
        {
            Debug.LogError("error VersionFeatures key:" + _id);
        }
        return rwcul;
    }
}
