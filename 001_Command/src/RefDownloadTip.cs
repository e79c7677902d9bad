/*
 * Loads string-keyed download tips and chooses one at random.
 */
using System.Collections.Generic;
using UnityEngine;

public class RefDownloadTip : RefBase
{
    public string ID;                   // ID
    public string Tip;                  // 提示

    // 获得关键字

    // Get Keys
    public override string GetFirstKeyName()
    {
        return "ID";
    }

    // 载入行

    // Load Line
    public override void LoadByLine(System.Collections.Generic.Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        ID = GetString("ID");
        Tip = GetString("Tip");
    }

    /// <summary>
    /// 随机出一个游戏提示
    /// </summary>
    public static RefDownloadTip RandomTips()
    {
        RefDownloadTip refDownload = null;
        List<RefDownloadTip> valueList = new List<RefDownloadTip>(Singleton<RefDataMgr>.Instance.downloadtip.Values);
        if (valueList.Count > 0)
        {
            // The integer form of Random.Range excludes its upper bound, so every index from 0 to
            // Count-1 can be drawn; an empty table returns null.
            refDownload = valueList[UnityEngine.Random.Range(0, valueList.Count)];
        }
        return refDownload;
    }

}
