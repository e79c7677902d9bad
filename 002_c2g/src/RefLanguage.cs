/*
 * Localizes text: each row maps an ID key to a CN string, and the other tables pass their stored
 * keys through GetLang to get display text.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class RefLanguage : RefBase
{
    public string ID;
    public List<MessageWindowType> Windows;
    public string CN;

    public static Dictionary<string, RefLanguage> language = new Dictionary<string, RefLanguage>();

    public override string GetFirstKeyName() { return "ID"; }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        ID = GetString("ID");
        Windows = GetList<MessageWindowType>("Windows", typeof(MessageWindowType));
        CN = GetString("CN");
    }

    public static string GetLang(string _id)
    {
        RefLanguage lang;

        // Keys are trimmed before lookup. A null, empty or unknown key is returned unchanged, so
        // the raw key shows up as text.
        if (string.IsNullOrEmpty(_id) || !language.TryGetValue(_id.Trim(), out lang))
        {
            return _id;
        }

        string str = GetLanguage(lang);

        if(str != null)
        {
            return str;
        }

        return _id;
    }

    public static string GetLanguage(RefLanguage _lang)
    {
        string str = _lang.CN;
        // An empty CN falls back to the ID. Literal backslash-n pairs from the table become real
        // line breaks.
        string value = string.IsNullOrEmpty(str) ? _lang.ID : str.Replace("\\n", "\n");

        return value;
    }

    /// <summary>
    /// Unlike the single-argument form, a miss here is logged as an error. A found string is filled
    /// with string.Format, so "Lv {0}" with 5 gives "Lv 5".
    /// </summary>
    public static string GetLang(string _id, params object[] _obj)
    {
        RefLanguage lang;

        if (string.IsNullOrEmpty(_id) || !language.TryGetValue(_id.Trim(), out lang))
        {
            Debug.LogError("GetLang can not find id : " + _id);
            return _id;
        }

        string str = GetLanguage(lang);

        if(str == null)
        {
            return str;
        }

        return string.Format(str, _obj);
    }
}
