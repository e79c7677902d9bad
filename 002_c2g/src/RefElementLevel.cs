/*
 * Holds rows tying an element, a Diff value and a LevelID to reward IDs, a level limit and a
 * group, looked up by ID.
 */
using UnityEngine;
using System.Collections.Generic;


public class RefElementLevel : RefBase
{
    public static Dictionary<int, RefElementLevel> elementLevels = new Dictionary<int, RefElementLevel>();
    public override string GetFirstKeyName() { return "ID"; }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        ID = GetInt("ID");
        // Parsed as ElementType, the same enum that RefCard.GetAttachType reduces to a plain
        // element.
        Element = (ElementType)GetEnum("Element", typeof(ElementType));
        Diff = GetInt("Diff");
        LevelID = GetInt("LevelID");
        RewardIDList = GetList<int>("RewardIDList", typeof(int));
        LvLimit = GetInt("LvLimit");
        Group = GetInt("Group");
    }

    /// <summary>
    /// An unknown ID logs an error and returns null.
    /// </summary>
    public static RefElementLevel GetRef(int _id)
    {
        RefElementLevel data = null;
        if (elementLevels.TryGetValue(_id, out data) )
        {
            return data;
        }

        Debug.LogError("RefElementLevel doesn't exist key : " + string.Format("{0}", _id));
        return data;
    }

    /// <summary>
    /// Ascending by ID, suited to List.Sort, so ID 3 sorts before ID 7.
    /// </summary>
    public static int ComparerLevel(RefElementLevel c1, RefElementLevel c2)
    {
        return c1.ID.CompareTo(c2.ID);
    }

    public int ID;
    public ElementType Element;
    public int Diff;
    public int LevelID;
    public List<int> RewardIDList;
    public int LvLimit;
    public int Group;
}
