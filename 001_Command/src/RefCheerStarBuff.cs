/*
 * Loads star-amount thresholds, each linked to a skill, and picks the threshold row that applies
 * to a given star count.
 */
using System.Collections.Generic;
using UnityEngine;

public class RefCheerStarBuff : RefBase
{
    public int StarAmount;
    public int SkillID;
    public int NextAmount;

    public override string GetFirstKeyName()
    {
        return "StarAmount";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        StarAmount = GetInt("StarAmount");
        SkillID = GetInt("SkillID");
        NextAmount = GetInt("NextAmount");
    }

    /// <summary>
    /// Picks the row with the largest StarAmount not above _amount. Example: rows 0, 5 and 10 with
    /// _amount 7 give row 5. Ties go to the row enumerated later. A negative StarAmount is never
    /// picked. Null comes back when no threshold fits.
    /// </summary>
    public static RefCheerStarBuff GetBuffByAmount(int _amount)
    {
        RefCheerStarBuff retValue = null;
        int maxAmount = 0;
        foreach (RefCheerStarBuff buff in Singleton<RefDataMgr>.Instance.cheerStarBuff.Values)
        {
            if (_amount >= buff.StarAmount && buff.StarAmount >= maxAmount)
            {
                maxAmount = buff.StarAmount;
                retValue = buff;
            }
        }
        return retValue;
    }
}
