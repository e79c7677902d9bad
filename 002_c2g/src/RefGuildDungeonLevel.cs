/*
 * Describes per-level data for guild dungeons, held in a static table keyed by ID and read through
 * GetGuildDungeonLevel.
 */
using System.Collections.Generic;
using UnityEngine;

public class RefGuildDungeonLevel : RefBase
{
    public int ID;
    public int PassMailID;
    public int FightRewardDonate;
    public int TotalRewardDonate;
    public int DonateLimit;
    public int PrepareTime;
    public int CombatTime;

    public static Dictionary<int, RefGuildDungeonLevel> guildDungeonLevel = new Dictionary<int, RefGuildDungeonLevel>();

    public override string GetFirstKeyName() { return "ID"; }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        ID = GetInt("ID");
        PassMailID = GetInt("PassMailID");
        FightRewardDonate = GetInt("FightRewardDonate");
        TotalRewardDonate = GetInt("TotalRewardDonate");
        DonateLimit = GetInt("DonateLimit");
        PrepareTime = GetInt("PrepareTime");
        CombatTime = GetInt("CombatTime");
    }

    /// <summary>
    /// A missing ID is logged as an error and answered with a fresh instance whose fields are all
    /// 0. Callers therefore get zero rewards and zero times rather than null.
    /// </summary>
    public static RefGuildDungeonLevel GetGuildDungeonLevel(int _id)
    {
        RefGuildDungeonLevel gdl;
        if (!guildDungeonLevel.TryGetValue(_id, out gdl))
        {
            Debug.LogError("不存在这个公会副本.");
            gdl = new RefGuildDungeonLevel();
        }
        return gdl;
    }
}
