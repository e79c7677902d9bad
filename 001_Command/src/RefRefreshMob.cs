/*
 * Describes one mob spawn entry for a dungeon: mob ids, positions, group, wave, delay and reward
 * id. GetRefreshMob looks entries up by ID in the shared table.
 */
using System.Collections.Generic;
using UnityEngine;

public class RefRefreshMob : RefBase
{
    public int ID;
    public int DungeonID;
    public List<int> MobID;
    public List<string> Pos;
    public int Group;
    public int CreatWave;
    public int CreatDelay;
    public int RewardID;
    
    public override string GetFirstKeyName() { return "ID"; }
    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);

        this.ID = this.GetInt("ID");
        this.DungeonID = this.GetInt("DungeonID");
        this.MobID = this.GetList<int>("MobID", typeof(int));
        // Positions stay as raw strings; this class does not parse them into coordinates.
        this.Pos = this.GetList<string>("Pos", typeof(string));
        this.Group = this.GetInt("Group");
        this.CreatWave = this.GetInt("CreatWave");
        this.CreatDelay = this.GetInt("CreatDelay");
        this.RewardID = this.GetInt("RewardID");
    }

    public static RefRefreshMob GetRefreshMob(int _id)
    {
        RefRefreshMob refRefreshMob = null;
        // An unknown id is logged as an error and null is returned.
        if (!RefDataMgr.Instance.refreshMob.TryGetValue(_id, out refRefreshMob))
        {
            Debug.LogError("RefRefreshMob doesn't exsit id : " + _id);
        }
        return refRefreshMob;
    }
}
