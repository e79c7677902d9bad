/*
 * Resolves dungeon mob spawn points by finding scene objects named by position strings, snapping
 * their positions to the ground with raycasts, and caching the results per dungeon id and object
 * name for the singleton's lifetime. Also filters the static RefRefreshMob table by dungeon, once
 * with a cache, and by dungeon and wave on every call. Spawn helpers read only the first entry of
 * a mob's Pos list.
 */
using UnityEngine;
using System.Collections.Generic;

public class MobRefreshMgr:PluginSingleton<MobRefreshMgr>
{
    /// <summary>
    /// Mobs filtered per dungeon, keyed by mob ID. Each dictionary is built once and handed out
    /// only as copies.
    /// </summary>
    private Dictionary<int, Dictionary<int, RefRefreshMob>> mobTable = new Dictionary<int , Dictionary<int, RefRefreshMob>>();
    /// <summary>
    /// Ground-snapped spawn positions, keyed by dungeon id and then by scene object name.
    /// </summary>
    private Dictionary<int, Dictionary<string , Vector3>> posTable = new Dictionary<int , Dictionary<string, Vector3>>();
    /// <summary>
    /// Rotation table, keyed like posTable and read by GetEularByID.
    /// </summary>
    private Dictionary<int, Dictionary<string, Vector3>> eularTable = new Dictionary<int, Dictionary<string, Vector3>>();
    public MobRefreshMgr()
    {
    }

    /// <summary>
    /// Uses only Pos[0], so a mob with an empty Pos list throws here.
    /// </summary>
    public Vector3 GetRefreshPos(RefRefreshMob _mob)
    {
        Vector3 result = GetPosByID(_mob.DungeonID, _mob.Pos[0]);
        return result;
    }
    public Vector3 GetRefreshEular(RefRefreshMob _mob)
    {
        Vector3 result = GetEularByID(_mob.DungeonID, _mob.Pos[0]);
        return result;
    }


    /// <summary>
    /// On a cache miss, finds the object by name across the whole scene rather than per dungeon,
    /// snaps it to the ground and stores the result. A missing object logs an error, returns
    /// Vector3.zero and is not cached, so the lookup repeats on the next call.
    /// </summary>
    public Vector3 GetPosByID(int _dungeonID, string _pos)
    {
        Vector3 result = Vector3.zero;
        Dictionary<string, Vector3> dungeonPosTable;
        if (!posTable.TryGetValue(_dungeonID,out dungeonPosTable))
        {
            dungeonPosTable = new Dictionary<string, Vector3>();
            posTable.Add(_dungeonID, dungeonPosTable);
        }

        if (!dungeonPosTable.TryGetValue(_pos,out result))
        {
            GameObject obj = GameObject.Find (_pos);
            if( obj == null )
            {
                Debug.LogError (string.Format ("the dungeon \"{0}\" pos \"{1}\" doesn't exist.you must create it.", _dungeonID, _pos));
                return result;
            }

			result = GetHitPos(obj.transform.position);
            dungeonPosTable.Add(_pos, result);
            return result;
        }

        return result;
    }



    /// <summary>
    /// Returns the named object's world euler angles, or Vector3.zero after logging when no object
    /// has that name.
    /// </summary>
    public Vector3 GetEularByID(int _dungeonID, string _pos)
    {
        Vector3 result = Vector3.zero;
        Dictionary<string, Vector3> dungeonEularTable;
        if (!eularTable.TryGetValue(_dungeonID, out dungeonEularTable))
        {
            dungeonEularTable = new Dictionary<string, Vector3>();
            eularTable.Add(_dungeonID, dungeonEularTable);
        }

        if (!dungeonEularTable.TryGetValue(_pos,out result))
        {
            GameObject obj = GameObject.Find(_pos);
            if (obj == null)
            {
                Debug.LogError(string.Format("the dungeon \"{0}\" pos \"{1}\" doesn't exist.you must create it.", _dungeonID, _pos));
                return result;
            }

            result = obj.transform.eulerAngles;
        }

        return result;
    }

    /// <summary>
    /// Same lookup and ground snap as GetPosByID, but with no cache and no dungeon key.
    /// </summary>
    public Vector3 GetPosByName(string _pos)
    {
        Vector3 result = Vector3.zero;
        GameObject obj = GameObject.Find(_pos);
        if (obj == null)
        {
            Debug.LogError(string.Format("GetPosByName pos \"{0}\" doesn't exist.you must create it.", _pos));
            return result;
        }

        result = GetHitPos(obj.transform.position);
        return result;
    }

    /// <summary>
    /// Casts upward first and then downward, each up to 1000 units against the ground layer. A
    /// marker sitting below a ground surface therefore resolves to the surface above it. With no
    /// hit either way, the input position is returned unchanged.
    /// </summary>
    private Vector3 GetHitPos(Vector3 _pos)
    {
        RaycastHit hit;
        if (Physics.Raycast(_pos, Vector3.up, out hit, 1000f, Layer.GroundMask))
        {
            return hit.point;
        }
        else if (Physics.Raycast(_pos, -Vector3.up, out hit, 1000f, Layer.GroundMask))
        {
            return hit.point;
        }

        return _pos;
    }

    public Dictionary<int, RefRefreshMob> GetDungeonMob(int _dungeonID)
    {
        Dictionary<int, RefRefreshMob> retDic;

        if (!mobTable.TryGetValue(_dungeonID,out retDic))
        {
            retDic = new Dictionary<int, RefRefreshMob>();
            List<RefRefreshMob> list = new List<RefRefreshMob>(RefRefreshMob.refreshMob.Values);
            for (int i = 0, iMax = list.Count; i != iMax; ++i)
            {
                if (list[i].DungeonID==_dungeonID)
                {
                    retDic.Add(list[i].ID,list[i]);
                }
            }
            mobTable.Add(_dungeonID, retDic);
        }

        // The copy lets callers add or remove entries without changing the cached dictionary. The
        // RefRefreshMob objects themselves are shared.
        return new Dictionary<int, RefRefreshMob>(retDic);
    }

    /// <summary>
    /// Rescans the whole reference table on every call and caches nothing.
    /// </summary>
    public Dictionary<int, RefRefreshMob> GetDungeonMobWithWave(int _dungeonID, int _wave)
    {
        Dictionary<int, RefRefreshMob> retDict = new Dictionary<int, RefRefreshMob>();
        foreach(RefRefreshMob mob in RefRefreshMob.refreshMob.Values)
        {
            if (mob.DungeonID == _dungeonID && mob.CreatWave == _wave)
            {
                retDict.Add(mob.ID, mob);
            }
        }
        return retDict;
    }
}
