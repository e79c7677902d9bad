/*
 * Holds named integer lists in a map keyed by string.
 */
using UnityEngine;
using System.Collections.Generic;

public class RefCardrebirthfactor : RefBase
{
    public static Dictionary<string, RefCardrebirthfactor> cardRebirthFactor = new Dictionary<string, RefCardrebirthfactor>();
    public override string GetFirstKeyName() { return "Name"; }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        Name = GetString("Name");
        ValueList = GetList<int>("ValueList",typeof(int));
    }

    /// <summary>
    /// Scans the values for a matching Name instead of using the key. On a miss it logs an error
    /// and returns a new instance whose Name and ValueList are null, so check ValueList before use.
    /// </summary>
    public static RefCardrebirthfactor GetRef(string _name)
    {
        foreach( var item in cardRebirthFactor.Values )
        {
            if (item.Name == _name)
            {
                return item;
            }
        }

        Debug.LogError("RefCardrebirthfactor doesn't exist ID: " + _name);
        return new RefCardrebirthfactor();
    }

    public string Name;
    public List<int> ValueList;

}
