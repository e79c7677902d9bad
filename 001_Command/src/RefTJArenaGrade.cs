/*
 * Holds one row of the sky-arena grade table, keyed by Grade rather than an ID, which pairs a
 * win-count range with a reward ID.
 */
using System.Collections.Generic;
using UnityEngine;

/// RefTJArenaGrade.cs
///Interface section
///天空竞技场段位表
public class RefTJArenaGrade : RefBase
{
    //段位
    public int Grade;
    //最小胜利次数
    public int MinWin;
    //最大胜利次数
    public int MaxWin;
    //奖励
    public int RewardID;

    public RefTJArenaGrade()
    {
    }

    public override string GetFirstKeyName()
    {
        return "Grade";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        Grade = GetInt("Grade");

        MinWin = GetInt("MinWin");

        MaxWin = GetInt("MaxWin");

        RewardID = GetInt("RewardID");
    }
    
    /// <summary>
    /// A missing grade is logged and gives a fresh empty instance instead of null. Callers
    /// therefore see Grade, MinWin, MaxWin and RewardID all at 0.
    /// </summary>
    public static RefTJArenaGrade GetRef(int _grade)
    {
        RefTJArenaGrade refData;
        if (!Singleton<RefDataMgr>.Instance.tjarenaGrade.TryGetValue(_grade, out refData))
        {
            Debug.LogError("RefSkyArena -> GetRef no ref id is: " + _grade);
            return new RefTJArenaGrade();
        }
        return refData;
    }
}
