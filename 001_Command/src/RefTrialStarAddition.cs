/*
 * Holds one row of the trial star bonus table, which is a star range from StarCount to
 * MaxStarCount and the bonus, in ten-thousandths, that applies inside it.
 */
using System.Collections.Generic;

/// RefTrialStarAddition.cs
///Interface section
///试炼英雄星级加成
public class RefTrialStarAddition : RefBase
{
    //最小星数
    public int StarCount;
    //最大星数
    public int MaxStarCount;
    //星级万分比加成
    public int StarAddition;

    public RefTrialStarAddition()
    {
    }

    public override string GetFirstKeyName()
    {
        return "StarCount";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        StarCount = GetInt("StarCount");

        MaxStarCount = GetInt("MaxStarCount");

        StarAddition = GetInt("StarAddition");
    }

    public static int GetHeroStarAddtion(int _teamStar)
    {
        foreach (RefTrialStarAddition _info in Singleton<RefDataMgr>.Instance.trialStarAddtion.Values)
        {
            // Both ends of the range are inclusive and the first matching row wins, so a row
            // covering 5 to 9 matches both 5 and 9. A star total that falls in no range gets 0.
            if (_teamStar >= _info.StarCount && _teamStar <= _info.MaxStarCount)
            {
                return _info.StarAddition;
            }
        }
        return 0;
    }
}
