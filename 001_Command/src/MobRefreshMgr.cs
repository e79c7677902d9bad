/*
 * Resolves named scene marker objects to ground-snapped positions and to rotations, and groups mob
 * refresh rows by dungeon id. Markers are found by GameObject.Find and snapped to the ground by
 * raycasts. Positions are cached per dungeon id and then per marker name, so a marker is looked up
 * in the scene only once for each dungeon id. Mob rows are read from RefDataMgr.refreshMob,
 * filtered by dungeon, cached, and handed out as a new dictionary on every call.
 */
using UnityEngine;
using System.Collections.Generic;

public class MobRefreshMgr : Singleton<MobRefreshMgr>
{
	/// <summary>
	/// Dungeon id to (row ID to row), filled lazily by GetDungeonMob; nothing in this class clears
	/// it.
	/// </summary>
	private Dictionary<int,Dictionary<int,RefRefreshMob>> mobTable = new Dictionary<int, Dictionary<int, RefRefreshMob>> ();
	/// <summary>
	/// Dungeon id, then marker name, to snapped position. A cached entry is reused even if the
	/// scene's marker later moves.
	/// </summary>
	private Dictionary<int,Dictionary<string,Vector3>> posTable=new Dictionary<int, Dictionary<string, Vector3>>();
	private Dictionary<int,Dictionary<string,Vector3>> eularTable=new Dictionary<int, Dictionary<string, Vector3>>();

	/// <summary>
	/// Only the first entry of Pos is used, so Pos must not be empty.
	/// </summary>
	public Vector3 GetRefreshPos(RefRefreshMob _mob)
	{
		Vector3 pos=GetPosByID (_mob.DungeonID, _mob.Pos [0]);

		return pos;
	}

	public Vector3 GetRefreshEular(RefRefreshMob _mob)
	{
		Vector3 eu = GetEularByID (_mob.DungeonID, _mob.Pos [0]);
		return eu;
	}

	/// <summary>
	/// A missing marker logs an error and returns Vector3.zero without caching it, so later calls
	/// search the scene again.
	/// </summary>
	public Vector3 GetPosByID (int _dungeonID, string _pos)
	{
		Vector3 pos = Vector3.zero;
		Dictionary<string,Vector3> temp;
		if (!posTable.TryGetValue (_dungeonID, out temp)) {
			temp = new Dictionary<string, Vector3> ();
			posTable.Add (_dungeonID, temp);
		}
		if (!temp.TryGetValue (_pos, out pos)) {
			GameObject go = GameObject.Find (_pos);
			if (go == null) {
				Debug.LogError (string.Format ("the dungeon \"{0}\" pos \"{1}\" doesn't exist.you must create it.", _dungeonID, _pos));
				return pos;
			}
			pos = GetHitPos (go.transform.position);
			temp.Add (_pos, pos);
			return pos;
		}
		return pos;
	}

	/// <summary>
	/// A missing marker logs an error and returns Vector3.zero.
	/// </summary>
	public Vector3 GetEularByID(int _dungeonID, string _pos)
	{
		Vector3 eular = Vector3.zero;
		Dictionary<string,Vector3> temp;
		if (!eularTable.TryGetValue (_dungeonID, out temp)) {
			temp = new Dictionary<string, Vector3> ();
			eularTable.Add (_dungeonID, temp);
		}
		if (!temp.TryGetValue (_pos, out eular)) {
			GameObject go = GameObject.Find (_pos);
			if (go == null) {
				Debug.LogError (string.Format ("the dungeon \"{0}\" pos \"{1}\" doesn't exist.you must create it.", _dungeonID, _pos));
				return eular;
			}
			eular = go.transform.eulerAngles;
		}
		return eular;
	}

	/// <summary>
	/// Not cached: every call searches the scene and raycasts again.
	/// </summary>
	public Vector3 GetPosByName(string _pos){
		Vector3 pos = Vector3.zero;
		GameObject go = GameObject.Find (_pos);
		if (go == null) {
			Debug.LogError (string.Format ("GetPosByName pos \"{0}\" doesn't exist.you must create it.", _pos));
			return pos;
		}
		pos = GetHitPos (go.transform.position);
		return pos;
	}

	/// <summary>
	/// Casts up to 1000 units upward on the ground layer first, then downward, and returns the
	/// first hit. With ground both above and below, the ground above wins; with no hit, the marker
	/// position is returned unchanged.
	/// </summary>
	private Vector3 GetHitPos(Vector3 _pos)
	{
		RaycastHit hit;
		if (Physics.Raycast (_pos, Vector3.up, out hit, 1000, Layer.GroundMask)) {
			return hit.point;
		}
		if (Physics.Raycast (_pos, -Vector3.up, out hit, 1000, Layer.GroundMask)) {
			return hit.point;
		}
		return _pos;
	}

	/// <summary>
	/// The first call for a dungeon id scans every refresh row; later calls reuse the cached map
	/// and return a new dictionary built from it.
	/// </summary>
	public Dictionary<int, RefRefreshMob> GetDungeonMob (int _dungeonID)
	{
		Dictionary<int,RefRefreshMob> mobDic;
		if (!mobTable.TryGetValue (_dungeonID, out mobDic)) {
			mobDic = new Dictionary<int, RefRefreshMob> ();
			List<RefRefreshMob> mobs = new List<RefRefreshMob> (Singleton<RefDataMgr>.Instance.refreshMob.Values);
			for (int i = 0, count = mobs.Count; i != count; ++i) {
				if (mobs [i].DungeonID == _dungeonID) {
					mobDic.Add (mobs [i].ID, mobs [i]);
				}
			}
			mobTable.Add (_dungeonID, mobDic);
		}
		// 这里防止引用修改
		return new Dictionary<int,RefRefreshMob> (mobDic);
	}

	/// <summary>
	/// Not cached: every call scans all rows and keeps those matching both the dungeon id and the
	/// wave.
	/// </summary>
	public Dictionary<int, RefRefreshMob> GetDungeonMobWithWave (int _dungeonID,int _wave)
	{
		Dictionary<int,RefRefreshMob> mobDic=new Dictionary<int, RefRefreshMob>();
		foreach(RefRefreshMob _mob in Singleton<RefDataMgr>.Instance.refreshMob.Values)
		{
			if(_mob.DungeonID == _dungeonID && _mob.CreatWave == _wave) {
				mobDic.Add (_mob.ID, _mob);
			}
		}
		return mobDic;
	}
}
