/*
 * Holds one row of the sky-arena gift table, keyed by ID, which pairs a count with its reward.
 */
using System.Collections.Generic;
using UnityEngine;

/// RefTJArenaGift.cs
///Interface section
///天空竞技场福利表
public class RefTJArenaGift : RefBase
{
    //ID
    public int ID;
    //次数 
    public ushort Num;
    //奖励
    public int Reward;

    public RefTJArenaGift()
    {
    }

    public override string GetFirstKeyName()
    {
        return "ID";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        ID = GetInt("ID");

        // The column is read as an int and then narrowed to ushort.
        Num = (ushort)GetInt("Num");

        Reward = GetInt("Reward");
    }
    
    public static RefTJArenaGift GetRef(int _id)
    {
        RefTJArenaGift refData;
        // A missing ID is logged and gives null, so callers have to check the result before using
        // it.
        if (!Singleton<RefDataMgr>.Instance.tjarenagift.TryGetValue(_id, out refData))
        {
            Debug.LogError("RefSkyArena -> GetRef no ref id is: " + _id);
            return null;
        }
        return refData;
    }
}
