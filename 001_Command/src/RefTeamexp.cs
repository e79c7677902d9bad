/*
 * Holds one row of the team level table, keyed by Level, with that level's upgrade cost and its
 * energy, token and unlock caps. The static helpers read the teamexp table of RefDataMgr:
 * GetUpgradeExp gives one level's cost, GetTotalExp and GetLevelByExp convert between levels and
 * summed costs, and the two GetOpen helpers find the first level whose cap reaches a wanted count.
 */
using System;
using System.Collections.Generic;

/// RefTeamexp.cs
///Interface section
///战队等级表
public class RefTeamexp : RefBase
{
    //战队等级
    public int Level;
    //该等级升级经验
    public int UpExp;
    //体力转换为经验比率
    public int EnergyToExpRate;
    //升级获得体力
    public int AddCurrEnergy;
    //体力上限
    public int MaxEnergy;
    //演武点转换成金币比率
    public int TokensToGoldRate;
    //演武点上限
    public int MaxTokens;
    //小伙伴开放上限
    public int TotalLittleFriend;
    //采矿次数开放上限
    public int TotalBattleNumber;
    //奖励ID 没有则用0
    public int LevelRewardID;

    public RefTeamexp()
    {
    }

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

        TotalLittleFriend = GetInt("TotalLittleFriend");

        TotalBattleNumber = GetInt("TotalBattleNumber");

        LevelRewardID = GetInt("LevelRewardID");
    }

    /// <summary>
    /// Gets the reference teamexp.
    /// </summary>
    /// <returns>The reference teamexp.</returns>
    /// <param name="_curLevel">Current level.</param>
    public static RefTeamexp GetRefTeamexp(int _curLevel)
    {
        RefTeamexp refTeamExp = null;

        // A level not in the table falls back to the row keyed by the row count, which is the top
        // row when levels are numbered 1 to N.
        if (!Singleton<RefDataMgr>.Instance.teamexp.TryGetValue(_curLevel, out refTeamExp))
        {
            refTeamExp = Singleton<RefDataMgr>.Instance.teamexp[Singleton<RefDataMgr>.Instance.teamexp.Count];
        }

        return refTeamExp;
    }

    /// <summary>
    /// Gets the upgrade exp.
    /// </summary>
    /// <returns>The upgrade exp.</returns>
    /// <param name="_level">升级所需经验.</param>
    public static int GetUpgradeExp(int _level)
    {
        RefTeamexp refTeamExp = null;

        if (!Singleton<RefDataMgr>.Instance.teamexp.TryGetValue(_level, out refTeamExp))
        {
            // A missing level costs Int32.MaxValue. For any total below that value, this ends the
            // climb in GetLevelByExp at the end of the table.
            return Int32.MaxValue;
        }

        return refTeamExp.UpExp;
    }

    /// <summary>
    /// Gets the total exp.
    /// </summary>
    /// <returns>The total exp.</returns>
    /// <param name="_level">包含该等级总共所需经验（非升级所需经验）.</param>
    public static int GetTotalExp(int _level)
    {
        int total = 0;

        // Sums the costs of levels 1 to _level - 1, so level 1 gives 0. With costs of 100 and 150
        // for levels 1 and 2, level 3 gives 250.
        for (int i = 1; i != _level; ++i)
        {
            total += GetUpgradeExp(i);
        }

        return total;
    }

    /// <summary>
    /// Gets the level by exp.
    /// </summary>
    /// <returns>The level by exp.</returns>
    /// <param name="_totalExp">根据总经验得到等级.</param>
    public static int GetLevelByExp(int _totalExp)
    {
        int level = 1;

        // With costs of 100 and 150, a total of 260 clears level 1 (160 left) and level 2 (10
        // left), and the method returns 3. The climb also stops once level reaches HeroMaxLevel.
        while (_totalExp >= GetUpgradeExp(level))
        {
            _totalExp -= GetUpgradeExp(level);

            ++level;

            if (level >= Singleton<GeneralDefine>.Instance.HeroMaxLevel)
            {
                break;
            }
        }

        return level;
    }

    public static int GetOpenLittleFriendLevel(int _total)
    {
        // Returns the first level, in teamexp.Values order, whose TotalLittleFriend is at least
        // _total. When no level qualifies, the row count is returned.
        foreach (RefTeamexp _info in Singleton<RefDataMgr>.Instance.teamexp.Values)
        {
            if (_info.TotalLittleFriend >= _total)
            {
                return _info.Level;
            }
        }

        return Singleton<RefDataMgr>.Instance.teamexp.Count;
    }

    public static int GetOpenBattleLevel(int _total)
    {
        // Runs the same search as above on TotalBattleNumber.
        foreach (RefTeamexp _info in Singleton<RefDataMgr>.Instance.teamexp.Values)
        {
            if (_info.TotalBattleNumber >= _total)
            {
                return _info.Level;
            }
        }

        return Singleton<RefDataMgr>.Instance.teamexp.Count;
    }
}
