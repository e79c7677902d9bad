/*
 * Holds team level rows keyed by Level and derives level progress from them. GetUpgradeExp gives
 * the experience needed to leave one level, GetTotalExp sums that cost over earlier levels, and
 * GetLevelByExp walks the same costs in reverse. The two open-level helpers map a slot count to an
 * unlock level from RefUnlockFunction, falling back to the table size.
 */
using System.Collections.Generic;

public class RefTeamexp : RefBase
{
	public int Level;
	public int UpExp;
	public int EnergyToExpRate;
	public int AddCurrEnergy;
	public int MaxEnergy;
    public int TokensToGoldRate;
    public int MaxTokens;
    public int LevelRewardID;

    public static Dictionary<int, RefTeamexp> teamexp = new Dictionary<int, RefTeamexp>();

    public override string GetFirstKeyName()
	{
		return "Level";
	}

	public override void LoadByLine(Dictionary<string, string> _value, int _line)
	{
		base.LoadByLine(_value, _line);
		Level = GetInt("Level");
		UpExp = GetInt("UpExp");
		EnergyToExpRate = GetInt("EnergyToExpRate");
		AddCurrEnergy = GetInt("AddCurrEnergy");
		MaxEnergy = GetInt("MaxEnergy");
        TokensToGoldRate = GetInt("TokensToGoldRate");
        MaxTokens = GetInt("MaxTokens");
        LevelRewardID = GetInt("LevelRewardID");
    }

	public static RefTeamexp GetRefTeamexp(int _curLevel)
	{
		RefTeamexp expRef = null;
		// A missing level falls back to the row keyed by the row count, which is the top level
		// when levels are numbered 1 to N; with any other numbering that key can be absent and the
		// indexer throws.
		if (!teamexp.TryGetValue(_curLevel, out expRef))
		{
			expRef = teamexp[teamexp.Count];
		}
		
		return expRef;
	}

	public static int GetUpgradeExp(int _level)
	{
		RefTeamexp expRef = null;
		if (!teamexp.TryGetValue(_level, out expRef))
		{
			// int.MaxValue works as an unreachable cost, which stops GetLevelByExp at the first
			// level without a row.
			return int.MaxValue;
		}
		
		return expRef.UpExp;
	}

    public static int GetTotalExp(int _level)
    {
        int _ret = 0;
        // Sums the costs of levels 1 through _level minus 1, so level 1 gives 0 and level 3 gives
        // UpExp of level 1 plus UpExp of level 2.
        for (int i = 1; i != _level; i++)
        {
            _ret += GetUpgradeExp(i);
        }

        return _ret;
	}

	public static int GetLevelByExp(int _totalExp)
	{
        int _level = 1;
        // Example with UpExp 100 for level 1 and 200 for level 2: a total of 250 loses 100 and
        // reaches level 2, then 150 is below 200, so the result is 2. The loop stops once the
        // level reaches HeroMaxLevel.
        while (_totalExp >= GetUpgradeExp(_level) )
        {
            _totalExp -= GetUpgradeExp(_level);
            _level ++;
            if(_level >= PluginSingleton<GeneralDefine>.Instance.HeroMaxLevel) break;
        }

		return _level;
	}

    public static int GetOpenLittleFriendLevel(int _total)
    {
        // Counts 1 to 3 read the matching reserve unlock level; any other count returns the number
        // of team level rows.
        switch (_total)
        {
            case 1:
                return RefUnlockFunction.GetUnlockData(UnlockType.OpenReserve1).UnlockLevel;
            case 2:
                return RefUnlockFunction.GetUnlockData(UnlockType.OpenReserve2).UnlockLevel;
            case 3:
                return RefUnlockFunction.GetUnlockData(UnlockType.OpenReserve3).UnlockLevel;
            default:
                return teamexp.Count;

        }
    }

    public static int GetOpenBattleLevel(int _total)
    {
        // Counts 1 to 4 read the matching battle unlock level; any other count returns the number
        // of team level rows.
        switch (_total)
        {
            case 1:
                return RefUnlockFunction.GetUnlockData(UnlockType.OpenBattle1).UnlockLevel;
            case 2:
                return RefUnlockFunction.GetUnlockData(UnlockType.OpenBattle2).UnlockLevel;
            case 3:
                return RefUnlockFunction.GetUnlockData(UnlockType.OpenBattle3).UnlockLevel;
            case 4:
                return RefUnlockFunction.GetUnlockData(UnlockType.OpenBattle4).UnlockLevel;
            default:
                return teamexp.Count;

        }
    }

}
