/*
 * Maps a music name to its file name and start delay, keyed by the Name string, with lookup
 * through GetRef.
 */
using System.Collections.Generic;
using UnityEngine;

public class RefMusic : RefBase
{
    public string Name;
    public string FileName;
    public float Delay;

    public override string GetFirstKeyName()
    {
        return "Name";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);

        this.Name = this.GetString("Name");
        this.FileName = this.GetString("FileName");
        this.Delay = this.GetFloat("Delay");
    }

    public static RefMusic GetRef(string _key)
    {
        RefMusic refMusic;
        RefDataMgr.Instance.music.TryGetValue(_key, out refMusic);
        // A missing key yields null. The error is logged only for non-empty keys, so an empty name
        // returns null without logging.
        if (refMusic == null && _key != string.Empty)
        {
            Debug.LogError("RefMusic error key:" + _key);
        }
        return refMusic;
    }
}
