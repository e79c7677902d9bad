/*
 * Describes tower floors, each pointing at a battle level with condition and buff IDs, a group, a
 * boss flag and a reward. GetBuffList draws star-matched buffs from RefEndlessStarSkill. The
 * static helpers scan towerLevels, and GetIsSingular and GetEndlessType rely on its enumeration
 * order to number the floors within a group.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class RefLevelTower : RefBase
{
    public int ID;
    public int LevelID;
    public List<int> ConditionIDList;
    public List<int> BuffList;
    public int Group;
    public bool IsBoss;
    public int ActivityCount;
    public int Reward;
    public int ShowLevel;
    public int MonsterLevel;

    public static Dictionary<int, RefLevelTower> towerLevels = new Dictionary<int, RefLevelTower>();

    public override string GetFirstKeyName() { return "ID"; }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        ID = GetInt("ID");
        LevelID = GetInt("LevelID");
        ConditionIDList = GetList<int>("ConditionIDList", typeof(int));
        BuffList = GetList<int>("BuffList", typeof(int));
        Group = GetInt("Group");
        IsBoss = GetBool("IsBoss");
        ActivityCount = GetInt("ActivityCount");
        Reward = GetInt("Reward");
        ShowLevel = GetInt("ShowLevel");
        MonsterLevel = GetInt("MonsterLevel");
    }

    /// <summary>
    /// Collects the buffs whose Star equals the given star, skipping unknown IDs. Up to three
    /// matches are returned as found; otherwise three distinct ones are drawn at random, each
    /// removed once picked. With five matches the picks come from indexes 0 to 4, then 0 to 3, then
    /// 0 to 2.
    /// </summary>
    public List<RefEndlessStarSkill> GetBuffList(int star)
    {
        List<RefEndlessStarSkill> res = new List<RefEndlessStarSkill>();
        List<RefEndlessStarSkill> lists = new List<RefEndlessStarSkill>();

        for (int i = 0, max = BuffList.Count;i < max;i++)
        {
            int buffid = BuffList[i];

            RefEndlessStarSkill skill = RefEndlessStarSkill.GetRef(buffid);

            if(skill == null)
            {
                continue;
            }

            if(skill.Star == star)
            {
                lists.Add(skill);
            }
        }

        if(lists.Count <= 3)
        {
            res = lists;
        }
        else
        {
            for(int i = 0;i < 3;i ++)
            {
                int idx = UnityEngine.Random.Range(0, lists.Count);
                RefEndlessStarSkill skill = lists[idx];
                lists.RemoveAt(idx);

                res.Add(skill);
            }
        }

        return res;
    }
    
    /// <summary>
    /// Returns null silently when the ID is unknown.
    /// </summary>
    public static RefLevelTower GetRef(int ID)
    {
        RefLevelTower res = null;

        towerLevels.TryGetValue(ID, out res);

        return res;
    }

    /// <summary>
    /// Assumes floor IDs are consecutive: a floor is last when no row has the next ID, so ID 10 is
    /// last if 11 is missing.
    /// </summary>
    public static bool IsLastLayer(int _idx)
    {
        RefLevelTower r = GetRef(_idx + 1);

        if(r == null)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Counts the rows of the given group as it scans and records the count on reaching the given
    /// ID. For a row in that group this is its 1-based position, so the second floor gives 2 and
    /// returns false. An unknown ID leaves 0, which is even.
    /// </summary>
    public static bool GetIsSingular(int id, int Group)
    {
        int amount = 0;
        int thisid = 0;
        foreach (RefLevelTower item in towerLevels.Values)
        {
            if(item.Group == Group)
            {
                amount += 1;
            }
            if(item.ID == id)
            {
                thisid = amount;
            }
        }
        return thisid % 2 == 1;
    }

    /// <summary>
    /// Uses the same position count and converts it to EndlessType, so position 1 maps to enum
    /// value 1 and an unknown ID gives value 0.
    /// </summary>
    public static EndlessType GetEndlessType(int id, int Group)
    {
        int amount = 0;
        int thisid = 0;
        foreach (RefLevelTower item in towerLevels.Values)
        {
            if (item.Group == Group)
            {
                amount += 1;
            }
            if (item.ID == id)
            {
                thisid = amount;
            }
        }
        return (EndlessType)System.Enum.ToObject(typeof(EndlessType), thisid);
    }
}
