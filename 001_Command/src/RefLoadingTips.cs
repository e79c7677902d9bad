/*
 * Loads loading-screen tip rows keyed by the TipsID string, each with a background name and tip
 * text, and picks one at random for display.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class RefLoadingTips : RefBase
{
    public string TipsID;
    public string BGName;
    public string Tips;

    public override string GetFirstKeyName()
    {
        return "TipsID";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);

        this.TipsID = this.GetString("TipsID");
        this.BGName = this.GetString("BGName");
        this.Tips = this.GetString("Tips");
    }

    public static RefLoadingTips RandomTips()
    {
        RefLoadingTips tispRef = null;
        Dictionary<string, RefLoadingTips> table = RefDataMgr.Instance.loadingTips;
        // Random.Range with int bounds excludes the upper bound, so index runs from 0 to Count-1,
        // and the loop walks dictionary enumeration order to that slot. With an empty table the
        // loop has nothing to visit and the method returns null.
        int index = UnityEngine.Random.Range(0, table.Count);

        int i = 0;
        foreach (KeyValuePair<string, RefLoadingTips> iter in RefDataMgr.Instance.loadingTips)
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
        return this.Tips;
    }
}
