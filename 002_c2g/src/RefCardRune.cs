/*
 * Maps a rune set ID to its RuneList, which RefCard.GetNeedRuneId reads by position.
 */
using UnityEngine;
using System.Collections.Generic;

public class RefCardRune : RefBase
{
    public static Dictionary<int, RefCardRune> cardrune = new Dictionary<int, RefCardRune>();
    public override string GetFirstKeyName() { return "ID"; }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        ID = GetInt("ID");
        RuneList =  GetList<int>("RuneList",typeof(int));
    }

    /// <summary>
    /// An unknown ID logs an error and returns null.
    /// </summary>
    public static RefCardRune GetRef(int _id)
    {
        RefCardRune runeref = null;

        if (!cardrune.TryGetValue(_id, out runeref))
        {
            Debug.LogError("符文表不存在这个ID ： " + _id);
            return runeref;
        }

        return runeref;
    }

    public int ID;
    public List<int> RuneList;
}
