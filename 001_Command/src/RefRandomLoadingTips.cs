/*
 * Loads rows that hold only a TipsID and picks one at random. The id itself is the text that
 * GetTips returns.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class RefRandomLoadingTips : RefBase
{
    public string TipsID;

    public override string GetFirstKeyName()
    {
        return "TipsID";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);

        this.TipsID = this.GetString("TipsID");
    }

    public static RefRandomLoadingTips RandomTips()
    {
        RefRandomLoadingTips tispRef = null;
        Dictionary<string, RefRandomLoadingTips> table = RefDataMgr.Instance.randomLoadingTips;
        // The exclusive upper bound keeps index within 0 to Count-1, and the loop walks
        // enumeration order to that slot. An empty table returns null.
        int index = UnityEngine.Random.Range(0, table.Count);

        int i = 0;
        foreach (KeyValuePair<string, RefRandomLoadingTips> iter in RefDataMgr.Instance.randomLoadingTips)
        {
            if (i == index)
            {
                tispRef = iter.Value;
                break;
            }
            i++;
        }

        return tispRef;
    }

    public string GetTips()
    {
        return this.TipsID;
    }
}
