/*
 * Holds tip texts keyed by string ID and picks one at random.
 */
using System.Collections.Generic;


public class RefDownloadTip : RefBase
{
    public static Dictionary<string, RefDownloadTip> downloadtip = new Dictionary<string, RefDownloadTip>();

    public override string GetFirstKeyName() { return "ID"; }
    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        ID = GetString("ID");
        Tip = GetString("Tip");
    }

    /// <summary>
    /// Random.Range with int bounds excludes its maximum, so the index runs from 0 to Count-1. An
    /// empty table gives null.
    /// </summary>
    public static RefDownloadTip RandomTips()
    {
        RefDownloadTip _tip = null;
        List<RefDownloadTip> _list = new List<RefDownloadTip>(downloadtip.Values);
        if (_list.Count > 0)
            _tip = _list[UnityEngine.Random.Range(0, _list.Count)];
        return _tip;
    }

    public string ID;
    public string Tip;
}
