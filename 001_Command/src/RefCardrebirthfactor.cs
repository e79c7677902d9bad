/*
 * Loads rebirth factor rows, each a name with a list of integers, and finds a row by its name.
 */
using System.Collections.Generic;
using UnityEngine;

public class RefCardrebirthfactor : RefBase
{
    public string Name;
    public List<int> ValueList;

    public override string GetFirstKeyName()
    {
        return "Name";
    }
    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        Name = GetString("Name");
        ValueList = GetList<int>("ValueList", typeof(int));
    }

    /// <summary>
    /// Linear scan over all rows comparing Name and returning the first match. A missing name logs
    /// an error and returns a fresh instance whose Name and ValueList are null.
    /// </summary>
    public static RefCardrebirthfactor GetRef(string _name)
    {
        foreach (RefCardrebirthfactor rebirth in Singleton<RefDataMgr>.Instance.cardRebirthFactor.Values)
        {
            if (rebirth.Name == _name)
            {
                return rebirth;
            }
        }
        Debug.LogError("RefCardrebirthfactor doesn't exist ID: " + _name);
        return new RefCardrebirthfactor();
    }
}
