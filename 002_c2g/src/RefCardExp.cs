/*
 * Looks up the experience each level needs and converts between a level and the total experience
 * that reaches it.
 */
using System.Collections.Generic;

public class RefCardExp : RefBase
{
    public static Dictionary<int, RefCardExp> cardexp = new Dictionary<int, RefCardExp>();

    public override string GetFirstKeyName() { return "Level"; }
    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        Level = GetInt("Level");
        UpExp = GetInt("UpExp");
    }
	/// <summary>
	/// A missing level gives int.MaxValue, which no total can reach, so GetLevelByExp stops there.
	/// </summary>
	public static int GetUpgradeExp( int _level )
	{
        RefCardExp date = null;
        if (!cardexp.TryGetValue(_level, out date))
		{
			return int.MaxValue;
		}
		return date.UpExp;
	}

	/// <summary>
	/// Sums UpExp for levels 1 to _level-1. With costs 100 and 200, level 3 needs 300 and level 1
	/// needs 0.
	/// </summary>
	public static int GetTotalExp( int _level )
	{
		int totalExp = 0;
		for( int index = 1; index != _level; ++index )
		{
			totalExp += GetUpgradeExp( index );
		}
		return totalExp;
	}

	//totalExp-cur_total>=upexp level+1
	public static int GetLevelByExp( int _totalExp )
	{
		// Subtracts each level's cost while the remainder covers it, and stops at HeroMaxLevel.
		int level = 1;
		while ( _totalExp >= GetUpgradeExp( level ) )
		{
			_totalExp = _totalExp - GetUpgradeExp( level );
			level++;
			if(level >= PluginSingleton<GeneralDefine>.Instance.HeroMaxLevel)
			{
				break;
			}
		}
		return level;
	}

	public int Level;
	public int UpExp;
}
