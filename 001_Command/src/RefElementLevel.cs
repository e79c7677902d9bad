/*
 * Loads element tower stages: element, difficulty, level, reward list, level limit and group. Rows
 * are fetched by ID, and stages are ordered by ID.
 */
using System.Collections.Generic;
using UnityEngine;

public class RefElementLevel : RefBase
{
    public int ID;
    public ElementType Element;
    public int Diff;
    public int LevelID;
    public List<int> RewardIDList;
    public int LvLimit;
    public int Group;


    public override string GetFirstKeyName()
    {
        return "ID";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        ID = GetInt("ID");
        Element = (ElementType)GetEnum("Element", typeof(ElementType));
        Diff = GetInt("Diff");
        LevelID = GetInt("LevelID");
        RewardIDList = GetList<int>("RewardIDList", typeof(int));
        LvLimit = GetInt("LvLimit");
        Group = GetInt("Group");
    }

    public static RefElementLevel GetRef(int _id)
    {
        RefElementLevel refData = null;
        if (Singleton<RefDataMgr>.Instance.elementLevels.TryGetValue(_id, out refData))
        {
            return refData;
        }
        // Logs an error on a miss; refData is still null here, so the return is null.
        Debug.LogError(string.Format("RefElementLevel doesn't exist key : {0}", _id));
        return refData;
    }

    /// <summary>
    /// 元素塔关卡排序
    /// </summary>
    public static int ComparerLevel(RefElementLevel c1, RefElementLevel c2)
    {
        return c1.ID.CompareTo(c2.ID);
    }
}
