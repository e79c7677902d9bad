/*
 * Holds one row per guild building level and finds the row for a given building type and level.
 * LoadByLine copies columns into fields, and GetBuildingLevelData scans the shared static table,
 * which must be filled before any lookup.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class RefGuildBuildingLevel : RefBase
{
    public int ID;

    public GuildBuildingType Type;

    public int Level;

    public int UpgradeDonate;

    public int BuffLevel;

    public int SkillID;

    public int RewardID;

    public static Dictionary<int, RefGuildBuildingLevel> guildBuildingLevel = new Dictionary<int, RefGuildBuildingLevel>();

    public override string GetFirstKeyName() { return "ID"; }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        ID = GetInt("ID");
        Type = (GuildBuildingType)GetEnum("Type", typeof(GuildBuildingType));
        Level = GetInt("Level");
        // This field is filled from the DonateToNextLevel column, so the column name and the field
        // name differ.
        UpgradeDonate = GetInt("DonateToNextLevel");
        BuffLevel = GetInt("BuffLevel");
        SkillID = GetInt("SkillID");
        RewardID = GetInt("RewardID");
    }

    /// <summary>
    /// Scans every entry, and the first row whose Type and Level both match is returned. When none
    /// matches, it logs an error and returns null, so callers must check the result.
    /// </summary>
    public static RefGuildBuildingLevel GetBuildingLevelData(GuildBuildingType _type, int _level)
    {
        RefGuildBuildingLevel gbl = null;

        foreach(RefGuildBuildingLevel item in guildBuildingLevel.Values)
        {
            if(item.Type == _type && item.Level == _level)
            {
                gbl = item;
                break;
            }
        }

        if (gbl == null)
        {
            Debug.LogError(string.Format("Mika 王八蛋有没有配表 GuildBuildingLevel   {0}   {1} ", _type.ToString(), _level));
        }

        return gbl;
    }
}
