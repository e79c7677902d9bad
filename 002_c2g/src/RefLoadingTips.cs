/*
 * Holds loading-screen tips keyed by TipsID, each with a background name and tip text, and picks
 * one at random.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class RefLoadingTips : RefBase
{
    public string TipsID;
    public string BGName;
    public string Tips;

    public static Dictionary<string, RefLoadingTips> loadingTips = new Dictionary<string, RefLoadingTips>();

    public override string GetFirstKeyName() { return "TipsID"; }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        TipsID = GetString("TipsID");
        BGName = GetString("BGName");
        Tips = GetString("Tips");
    }

    /// <summary>
    /// Draws an index in [0, Count) and walks the table to that position, so each row is equally
    /// likely. An empty table returns null, since nothing is enumerated.
    /// </summary>
    public static RefLoadingTips RandomTips()
    {
        RefLoadingTips r = null;

        Dictionary<string, RefLoadingTips> dict = loadingTips;

        int _idx = UnityEngine.Random.Range(0, dict.Count);

        int i = 0;
        foreach(KeyValuePair<string, RefLoadingTips> item in loadingTips)
        {
            if (i == _idx)
            {
                r = item.Value;

                break;
            }
            i++;
        }

        return r;
    }

    /// <summary>
    /// Returns the tip text as stored, without passing it through RefLanguage.
    /// </summary>
    public string GetTips()
    {
        return Tips;
    }
}
