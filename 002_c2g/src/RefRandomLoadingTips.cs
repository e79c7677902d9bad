/*
 * Holds loading tips keyed by TipsID; RandomTips picks one row at random, and GetTips returns the
 * stored TipsID string as is.
 */
using UnityEngine;
using System.Collections.Generic;
public class RefRandomLoadingTips : RefBase
{
    public string TipsID;
    public static Dictionary<string, RefRandomLoadingTips> randomLoadingTips = new Dictionary<string, RefRandomLoadingTips>();
    public override string GetFirstKeyName()
    {
        return "TipsID";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        TipsID = GetString("TipsID");
    }

    public static RefRandomLoadingTips RandomTips()
    {
        RefRandomLoadingTips refInfo = null;
        var randomLoadTips = randomLoadingTips;
        // Random.Range with int arguments excludes the maximum, so for 3 tips the index is 0, 1 or
        // 2, and the walk below stops at that position in enumeration order. With no tips the loop
        // never runs and null is returned.
        int randomindex = Random.Range(0, randomLoadTips.Count);
        int i = 0;
        foreach (KeyValuePair<string, RefRandomLoadingTips> pair in randomLoadingTips)
        {
            if (i == randomindex)
            {
                refInfo = pair.Value;
                break;
            }
            i++;
        }
        return refInfo;
    }

    public string GetTips()
    {
        return TipsID;
    }
}
