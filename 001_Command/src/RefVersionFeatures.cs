/*
 * Loads one row of a per-language feature table, turning the CN, JP, KR and EN columns into on/off
 * flags in items. LoadByLine fills the flags, and GetValueByKey and GetRef read rows held in the
 * RefDataMgr versionFeatures dictionary by Id.
 */
using UnityEngine;
using System.Collections.Generic;

public class RefVersionFeatures : RefBase
{
    public string Id;
    /// <summary>
    /// Column names in index order, so a name's position here is its slot in items.
    /// </summary>
    public static string[] STRING_LANGUAGE = new string[] { "CN", "JP", "KR", "EN" };

    // bool
    public bool[] items;

    public override string GetFirstKeyName()
    {
        return "Id";
    }
    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        Id = GetString("Id");
        // The array is only allocated when missing, so a reloaded row reuses it and every slot is
        // overwritten below.
        if (items == null)
        {
           items = new bool[STRING_LANGUAGE.Length];
        }

        items[0] = GetInt(STRING_LANGUAGE[0]) == 1 ? true : false;
        // A blank later column inherits the CN flag, so with CN = 1 and KR empty, items[2] is
        // true; a non-blank value other than 1 gives false.
        for (int i = 1; i < 4; i++)
        {
           if ( GetString(STRING_LANGUAGE[i]).Equals( string.Empty ) ) 
           {
               items[i] = items[0];
           }
           else
           {
               items[i] = GetInt(STRING_LANGUAGE[i]) == 1 ? true : false;
           }
        }
    }
    
    /// <summary>
    /// Writes bRtn and returns true only when the row exists and the language's integer value is
    /// inside items; otherwise bRtn keeps the caller's value.
    /// </summary>
    public static bool GetValueByKey(string _id, ENUM_LANGUAGE lang, ref bool bRtn) {
        bool bSuccess = false;
        
        RefVersionFeatures cRef = null;
        Singleton<RefDataMgr>.Instance.versionFeatures.TryGetValue(_id, out cRef);
        if (cRef == null || cRef.items == null)
           return false;

        if (cRef.items.Length <= (int) lang)
           return false;

        bRtn = cRef.items[(int)lang];
        bSuccess = true;

        return bSuccess;
    }

    public static RefVersionFeatures GetRef(string _id)
    {
        RefVersionFeatures tRef = null;
        Singleton<RefDataMgr>.Instance.versionFeatures.TryGetValue(_id, out tRef);
        if (tRef == null)
        {
            Debug.LogError("error VersionFeatures key:" + _id);
        }
        return tRef;
    }
}
