/*
 * Holds rows mapping a team star range, StarCount to MaxStarCount, to a star addition value, and
 * finds the value for a given star count.
 */
using System.Collections.Generic;

public class RefTrialStarAddition : RefBase
{
	public int StarCount;
	public int MaxStarCount;
	public int StarAddition;

    public static Dictionary<int, RefTrialStarAddition> trialStarAddtion = new Dictionary<int, RefTrialStarAddition>();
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
        // Both bounds are inclusive and the first matching row wins. For example, a row covering
        // 10 to 19 with addition 5 gives 5 for both 15 and 19 stars. A star count that no row
        // covers returns 0.
        foreach (RefTrialStarAddition addition in trialStarAddtion.Values)
        {
            if (_teamStar >= addition.StarCount && _teamStar <= addition.MaxStarCount)
            {
                return addition.StarAddition;
            }
        }
        return 0;
    }
}
