/*
 * Maps an investment ID to a level and an earnings value. GetLevel and GetEarnings go through
 * GetRef and fall back to 0 when the row is missing.
 */
using System.Collections.Generic;
using UnityEngine;

public class RefInvest : RefBase
{
    public int Id;
    public int level;
    public int earnings;
    public static Dictionary<int, RefInvest> invest = new Dictionary<int, RefInvest>();
    
    public override string GetFirstKeyName() { return "Id"; }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        Id = GetInt("Id");
        level = GetInt("level");
        earnings = GetInt("earnings");
    }

    public static int GetLevel(int _id)
    {
        int value = 0;
        RefInvest action = GetRef(_id);
        if (action != null)
        {
            value = action.level;
        }
        return value;
    }
    public static int GetEarnings(int _id)
    {
        int value = 0;
        RefInvest action = GetRef(_id);
        if (action != null)
        {
            value = action.earnings;
        }
        return value;
    }
    /// <summary>
    /// ID 0 is treated as no investment and returns null without logging. Any other missing ID is
    /// logged as an error before null is returned.
    /// </summary>
    public static RefInvest GetRef(int _id)
    {
        RefInvest action = null;
        invest.TryGetValue(_id, out action);
        if (action == null && _id != 0)
        {
            Debug.LogError("RefInvest error key:" + _id);
        }
        return action is RefInvest ? action : null;
    }
}
