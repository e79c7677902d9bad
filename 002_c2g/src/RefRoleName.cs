/*
 * Holds one row of a name-part table, each row giving a prefix, a middle and a suffix string, and
 * builds random role names from the rows kept in the static roleName dictionary keyed by ID.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class RefRoleName : RefBase
{
    public int ID;
    public string PrefixName;
    public string MidName;
    public string SuffixName;

    public RefRoleName()
    {

    }
    //---------------------------静态方法-----------------------------
    public static Dictionary<int, RefRoleName> roleName = new Dictionary<int, RefRoleName>();
    public override string GetFirstKeyName()
    {
        return "ID";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        ID = GetInt("ID");
        PrefixName = GetString("PrefixName");
        MidName = GetString("MidName");
        SuffixName = GetString("SuffixName");
    }


    /// <summary>
    /// Picks three keys independently, so the three parts may come from the same row or from
    /// different rows, and joins prefix, middle and suffix in that order. roleName must hold at
    /// least one entry, because with an empty key list listKey[0] throws.
    /// </summary>
    public static string RandomName()
    {
        List<int> listKey = new List<int>(roleName.Keys);
        int key1 = listKey[UnityEngine.Random.Range(0, listKey.Count)];
        int key2 = listKey[UnityEngine.Random.Range(0, listKey.Count)];
        int key3 = listKey[UnityEngine.Random.Range(0, listKey.Count)];
        string name = roleName[key1].PrefixName + roleName[key2].MidName + roleName[key3].SuffixName;
        return name;
    }
}
