/*
 * Hands out increasing ids from two separate counters. Each counter starts at 100, so the first id
 * from either one is 101.
 */
using UnityEngine;

public class SidCreatMgr : Singleton<SidCreatMgr>
{
    private int sidSeed = 100;
    private int dungeonSidSeed = 100;
    public SidCreatMgr()
    { 
    
    }

    public int GetSid()
    {
        sidSeed++;
        return sidSeed;
    }

    public int GetDungeonSid()
    {
        dungeonSidSeed++;
        return dungeonSidSeed;
    }
}
