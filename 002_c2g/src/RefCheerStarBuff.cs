/*
 * Maps star thresholds to the buff skill that applies once a star total reaches them.
 */
using System.Collections.Generic;

public class RefCheerStarBuff : RefBase
{
    public static Dictionary<int, RefCheerStarBuff> cheerStarBuff = new Dictionary<int, RefCheerStarBuff>();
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
    /// Picks the row with the largest StarAmount not above _amount. With rows 0, 5 and 10, an
    /// amount of 7 gives the 5 row. Returns null when no row has a StarAmount from 0 to _amount.
    /// </summary>
    public static RefCheerStarBuff GetBuffByAmount(int _amount)
    {
        RefCheerStarBuff refData = null;
        int curStarAmount = 0;
        foreach (var item in cheerStarBuff.Values)
        {
            if (_amount >= item.StarAmount && item.StarAmount >= curStarAmount)
            {
                curStarAmount = item.StarAmount;
                refData = item;
            }
        }

        return refData;
    }

    public int StarAmount;
    public int SkillID;
    public int NextAmount;
}
