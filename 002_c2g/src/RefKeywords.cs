/*
 * Holds a list of keywords, keyed by the word itself, and tests names against them.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class RefKeywords : RefBase
{
    public string Word;

    public static Dictionary<string, RefKeywords> keywords = new Dictionary<string, RefKeywords>();

    public override string GetFirstKeyName() { return "Word"; }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);

        Word = GetString("Word");
    }

    /// <summary>
    /// Returns true as soon as any keyword appears anywhere inside the name, using case-sensitive
    /// ordinal matching; for example, keyword "ab" matches "xaby". An empty table returns false.
    /// </summary>
    public static bool CheckRoleName(string _value)
    {
        foreach(string item in keywords.Keys)
        {
            if(_value.Contains(item))
            {
                return true;
            }
        }

        return false;
    }
}
