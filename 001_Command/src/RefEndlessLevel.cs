/*
 * Loads endless tower floors, each with a level, condition list, buff pool, group, boss flag and
 * group name. GetBuffList draws a floor's buff choices. The static helpers look up floors and work
 * out a floor's position within its group from the shared table.
 */
using System.Collections.Generic;
using UnityEngine;

public class RefEndlessLevel : RefBase
{
    public int ID;
    public int LevelID;
    public List<int> ConditionIDList;
    public List<int> EndlessBuffList;
    public int Group;
    public bool IsBoss;//标记是否是boss
    public string GroupName;

    public override string GetFirstKeyName()
    {
        return "ID";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        ID = GetInt("ID");
        LevelID = GetInt("LevelID");
        ConditionIDList = GetList<int>("ConditionIDList", typeof(int));
        EndlessBuffList = GetList<int>("EndlessBuffList", typeof(int));
        Group = GetInt("Group");
        IsBoss = GetBool("IsBoss");
        GroupName = GetString("GroupName");
    }

    /// <summary>
    /// 从此层buff中随机出指定星数的3个
    /// </summary>
    /// <param name="star">此层指定星数</param>
    /// <returns>3个随机的buff</returns>
    public List<RefEndlessStarSkill> GetBuffList(int star)
    {
        // Unknown buff IDs are skipped, and only buffs whose Star equals star go into fixList.
        List<RefEndlessStarSkill> result = new List<RefEndlessStarSkill>();
        List<RefEndlessStarSkill> fixList = new List<RefEndlessStarSkill>();
        for (int i = 0, count = EndlessBuffList.Count; i < count; i++)
        {
            int buffId = EndlessBuffList[i];
            RefEndlessStarSkill buff = RefEndlessStarSkill.GetRef(buffId);
            if (null == buff)
            {
                continue;
            }
            if (buff.Star == star)
            {
                fixList.Add(buff);
            }
        }
        // Three or fewer matches are returned as they are, in table order, so the caller receives
        // fixList itself.
        if (fixList.Count <= 3)
        {
            result = fixList;
        }
        else
        {
            // Draws without replacement: each pick is removed, so the three results differ.
            // Example: five matches give picks from 5, then 4, then 3 remaining.
            for (int i = 0; i < 3; i++)
            {
                int index = UnityEngine.Random.Range(0, fixList.Count);
                RefEndlessStarSkill buff = fixList[index];
                fixList.RemoveAt(index);
                result.Add(buff);
            }
        }
        return result;
    }

    public static RefEndlessLevel GetRef(int ID)
    {
        RefEndlessLevel level = null;
        // A miss returns null without logging; IsLastLayer relies on this.
        Singleton<RefDataMgr>.Instance.endlessLevels.TryGetValue(ID, out level);
        return level;
    }

    /// <summary>
    /// 是否为此组最后一层
    /// </summary>
    public static bool IsLastLayer(int _idx)
    {
        // Only checks whether ID _idx+1 exists, not its Group, so the next group's first ID
        // directly following makes this false.
        RefEndlessLevel nextRef = GetRef(_idx + 1);
        if (nextRef == null)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// num becomes the one-based position of id among Group's rows, in dictionary enumeration
    /// order. Example: group rows 101, 102 and 103 in that order with id 103 give 3, which is odd,
    /// so the result is true. An id not found leaves num 0, which gives false.
    /// </summary>
    public static bool GetIsSingular(int id, int Group)
    {
        int count = 0;
        int num = 0;

        foreach (RefEndlessLevel level in Singleton<RefDataMgr>.Instance.endlessLevels.Values)
        {
            if (level.Group == Group)
            {
                count++;
            }

            if (level.ID == id)
            {
                num = count;
            }
        }

        return (num % 2 == 1);
    }


    /// <summary>
    /// 获得无限塔的关卡
    /// </summary>
    /// <param name="id"></param>
    /// <returns>不存在则返回Normal类型</returns>
    public static EndlessType GetEndlessType(int id, int Group)
    {
        int count = 0;
        int num = 0;

        foreach (RefEndlessLevel level in Singleton<RefDataMgr>.Instance.endlessLevels.Values)
        {
            if (level.Group == Group)
            {
                count++;
            }

            if (level.ID == id)
            {
                num = count;
            }
        }

        // Same position count as GetIsSingular, turned into an enum value; an id not found gives
        // 0, and Enum.ToObject does not reject positions beyond the defined members.
        return (EndlessType)System.Enum.ToObject(typeof(EndlessType), num);
    }
}
