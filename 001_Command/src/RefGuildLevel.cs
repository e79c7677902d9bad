/*
 * Maps each guild level to its upgrade requirement and member cap. MaxLevel counts the loaded
 * rows, and GetGuildLevelInfo returns a blank row for an unknown level.
 */
using System.Collections.Generic;

public class RefGuildLevel : RefBase
{
    //公会等级最大等级
    public static int MaxLevel
    {
        get 
        {
            // The row count equals the highest level only if levels run from 1 without gaps. For
            // example, rows for levels 1 to 10 give 10.
            return Singleton<RefDataMgr>.Instance.guildLevel.Count;
        }
    }

    //公会等级
    public int Level;
	
    //升级需求
    public int UpgradeValue;

	//最大成员数量
	public int MaxMemberAmount;

    public override string GetFirstKeyName()
    {
        return "Level";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        Level = GetInt("Level");
        UpgradeValue = GetInt("UpgradeValue");
        MaxMemberAmount = GetInt("MaxMemberAmount");
    }

    /// <summary>
    /// 获取公会信息
    /// </summary>
    public static RefGuildLevel GetGuildLevelInfo(int _level)
	{
        RefGuildLevel data = null;
        // An unknown level logs an error and returns a blank row with UpgradeValue 0 and
        // MaxMemberAmount 0.
        if (!Singleton<RefDataMgr>.Instance.guildLevel.TryGetValue(_level, out data))
		{
        	UnityEngine.Debug.LogError("公会等级数据不存在  等级:" + _level);
        	data = new RefGuildLevel();
        }

        return data;		
    }
}
