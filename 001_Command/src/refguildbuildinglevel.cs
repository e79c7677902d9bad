/*
 * Describes one level of one guild building type: the donation needed to upgrade, a buff level, a
 * passive skill ID and a reward ID. GetBuildingLevelData finds a row by type and level, not by its
 * ID key.
 */
using System.Collections.Generic;

public class RefGuildBuildingLevel : RefBase
{
	public int ID;
    public GuildBuildingType Type;
	//建筑等级
    public int Level;
	//升级所需捐献值
    public int UpgradeDonate;
	//buff等级
    public int BuffLevel;
	//被动技能ID
    public int SkillID;
	//升级的奖励ID
    public int RewardID;
	
    public override string GetFirstKeyName()
    {
        return "ID";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        ID = GetInt("ID");
        Type = (GuildBuildingType)GetEnum("Type", typeof(GuildBuildingType));
        Level = GetInt("Level");
        // The field name differs from its column, which is DonateToNextLevel.
        UpgradeDonate = GetInt("DonateToNextLevel");
		BuffLevel = GetInt("BuffLevel");
        SkillID = GetInt("SkillID");
        RewardID = GetInt("RewardID");
    }

    public static RefGuildBuildingLevel GetBuildingLevelData(GuildBuildingType _type, int _level)
    {
        RefGuildBuildingLevel data = null;
        // A linear scan over every row, stopping at the first one that matches both type and
        // level. The dictionary's ID key plays no part in the search.
        foreach (RefGuildBuildingLevel temp in Singleton<RefDataMgr>.Instance.guildBuildingLevel.Values)
        {
            if (temp.Type == _type && temp.Level == _level)
            {
                data = temp;
                break;
            }
        }
        // If no row matched, an error naming the type and level is logged and null is returned.
        if (data == null)
        {
            UnityEngine.Debug.LogError(string.Format("jdoe 王八蛋有没有配表 GuildBuildingLevel   {0}   {1} ", _type.ToString(), _level));
        }

        return data;
    }
}
