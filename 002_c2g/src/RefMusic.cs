/*
 * One row of the music table, keyed by Name; GetRef looks rows up by that name in the static music
 * dictionary.
 */
using UnityEngine;
using System.Collections.Generic;

public class RefMusic : RefBase
{
    public string Name;
    public string FileName;
    public float Delay;
    public static Dictionary<string, RefMusic> music = new Dictionary<string, RefMusic>();
    public override string GetFirstKeyName()
    {
        return "Name";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        Name = GetString("Name");
        FileName = GetString("FileName");
        Delay = GetFloat("Delay");
    }
    public static RefMusic GetRef(string _key)
    {
        RefMusic _ref = null;
        music.TryGetValue(_key, out _ref);
        // An empty key returns null without logging, while any other unknown key returns null and
        // is logged.
        if (_ref == null && _key != string.Empty)
        {
            UnityEngine.Debug.LogError("RefMusic error key:" + _key);
        }

        return _ref;
    }
}
