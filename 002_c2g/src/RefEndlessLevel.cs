/*
 * Describes endless-mode stages, each with its level, prerequisite stages, bonus buff pool and
 * group. GetRef and IsLastLayer look stages up by ID. GetBuffList draws up to three star bonuses
 * from the pool through RefEndlessStarSkill. GetIsSingular and GetEndlessType find a stage's
 * position within its group by walking the static endlessLevels map in enumeration order.
 */
using System.Collections.Generic;
using UnityEngine;

public class RefEndlessLevel : RefBase
{
    public static Dictionary<int, RefEndlessLevel> endlessLevels = new Dictionary<int, RefEndlessLevel>();
    public int ID;                                                   //编号
    public int LevelID;                                             //关卡ID;
    public List<int> ConditionIDList;                               //前置关卡ID
    public List<int> EndlessBuffList;                               //奖励BuffID
    public int Group;                                               //组
    public bool IsBoss;                                             //是否是Boss战
    public string GroupName;                                        //组的名称

    public override string GetFirstKeyName()
    {
        return "ID";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        this.ID = GetInt("ID");
        this.LevelID = GetInt("LevelID");
        this.ConditionIDList = GetList<int>("ConditionIDList", typeof(int));
        this.EndlessBuffList = GetList<int>("EndlessBuffList", typeof(int));
        this.Group = GetInt("Group");
        this.IsBoss = GetBool("IsBoss");
        this.GroupName = GetString("GroupName");
    }

    /// <summary>
    /// Keeps pool entries whose Star equals star and skips IDs that RefEndlessStarSkill cannot
    /// resolve. Three or fewer matches are returned as they are; with more, three are drawn at
    /// random without repeats.
    /// </summary>
    public List<RefEndlessStarSkill> GetBuffList(int star)
    {
        List<RefEndlessStarSkill> outList = new List<RefEndlessStarSkill>();
        List<RefEndlessStarSkill> list = new List<RefEndlessStarSkill>();
        for (int i = 0, n = EndlessBuffList.Count; i < n; i++)
        {
            int _id = EndlessBuffList[i];
            RefEndlessStarSkill _restrict = RefEndlessStarSkill.GetRef(_id);
            if (_restrict == null) continue;
            if (_restrict.Star == star)
            {
                list.Add(_restrict);
            }
        }
        if (list.Count <= 3)
        {
            outList = list;
        }
        else
        {
            for (int i = 0; i < 3; i++)
            {
                // Random.Range with int bounds excludes the max, so index stays inside list.
                // Removing each pick prevents drawing it twice: five matches give draws from 5,
                // then 4, then 3 entries.
                int index = UnityEngine.Random.Range(0, list.Count);
                RefEndlessStarSkill _entity = list[index];
                list.RemoveAt(index);
                outList.Add(_entity);
            }
        }
        return outList;
    }

    public static RefEndlessLevel GetRef(int ID)
    {
        RefEndlessLevel _entity = null;
        endlessLevels.TryGetValue(ID, out _entity);
        return _entity;
    }

    /// <summary>
    /// True when no stage has ID _idx + 1, so stage IDs are expected to run consecutively. With
    /// stages 1 to 10, IsLastLayer(10) is true and IsLastLayer(9) is false.
    /// </summary>
    public static bool IsLastLayer(int _idx)
    {
        RefEndlessLevel next = RefEndlessLevel.GetRef(_idx + 1);
        if (next == null)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Count is a running tally of group rows seen so far, and BossCount takes that tally when id
    /// is reached, giving id's 1-based position in the group in enumeration order. Example: group
    /// rows with IDs 5, 6, 7 seen in that order and id 6 give 2, so the result is false. An id that
    /// is never found leaves 0, which is also false.
    /// </summary>
    public static bool GetIsSingular(int id, int Group)
    {
        int Count = 0;
        int BossCount = 0;
        foreach (var VARIABLE in endlessLevels.Values)
        {
            if (VARIABLE.Group == Group)
            {
                Count++;
            }

            if (VARIABLE.ID == id)
            {
                BossCount = Count;
            }
        }
        bool n = BossCount % 2 == 1;
        return n;
    }

    public static EndlessType GetEndlessType(int id, int Group)
    {
        int Count = 0;//组内关卡总数
        int BossCount = 0;       //当前关卡在第几关
        foreach (var VARIABLE in endlessLevels.Values)
        {
            if (VARIABLE.Group == Group)
            {
                Count++;
            }
            //计算所在层的位数
            if (VARIABLE.ID == id)
            {
                BossCount = Count;
            }
        }
        // Enum.ToObject does not check that the position is a defined EndlessType member, and an
        // id that is never found maps to the value 0.
        EndlessType type = (EndlessType)System.Enum.ToObject(typeof(EndlessType), BossCount);
        return type;
    }
}
