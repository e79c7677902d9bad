/*
 * Loads a list of keyword strings. CheckRoleName reports whether a given name contains any loaded
 * keyword as a substring.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class RefKeywords : RefBase
{	
    public string Word;

    public override string GetFirstKeyName()
    {
		return "Word";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
	
        Word = GetString("Word");
	}

    public static bool CheckRoleName(string _value)
	{
        // The dictionary keys are searched, and the first match ends the loop. string.Contains
        // compares ordinally and is case-sensitive. For example, keyword "abc" matches "xabcx" but
        // not "xABCx".
        foreach (string keyword in Singleton<RefDataMgr>.Instance.keywords.Keys)
		{
            if (_value.Contains(keyword))
			{
			    return true;
			}
		}
        return false;
	}

}
