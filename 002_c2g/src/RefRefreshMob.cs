/*
 * One row of the mob refresh table: a DungeonID, lists of MobID and Pos, a Group, CreatWave,
 * CreatDelay and a RewardID. GetRefreshMob fetches a row by ID from the static dictionary, logging
 * and returning null when it is absent.
 */
using System.Collections.Generic;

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
    public static Dictionary<int, RefRefreshMob> refreshMob = new Dictionary<int, RefRefreshMob>();

    public override string GetFirstKeyName()
    {
        return "ID";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        ID = GetInt("ID");
        DungeonID = GetInt("DungeonID");
        // MobID and Pos are parsed from separate columns, so their lengths are not checked against
        // each other.
        MobID = GetList<int>("MobID", typeof(int));
        Pos = GetList<string>("Pos",typeof(string));
        Group = GetInt("Group");
        CreatWave = GetInt("CreatWave");
        CreatDelay = GetInt("CreatDelay");
        RewardID = GetInt("RewardID");
    }

    public static RefRefreshMob GetRefreshMob(int _id)
    {
        RefRefreshMob _ref = null;
        if(!refreshMob.TryGetValue(_id,out _ref))
            UnityEngine.Debug.LogError("RefRefreshMob doesn't exsit id : "+_id);

        return _ref;
    }


}
