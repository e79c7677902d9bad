/*
 * Holds camp skill rows, each tying a camp to a skill that is granted once an obtained count is
 * reached. GetCampSkill filters rows by camp, sorts them by ObtainedCount and picks one tier. The
 * display methods defer to RefSkillInfo through SkillId.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class RefCampSkill: RefBase
{
	public int ID;
	public CampType Camp;
	public int BuffLevel;
	public int SkillId;
	public int ObtainedCount;

	public static Dictionary <int, RefCampSkill> campskills = new Dictionary <int, RefCampSkill>();

	public override string GetFirstKeyName ()
	{
		return "ID";
	}

	public override void LoadByLine (Dictionary<string, string> _value, int _line)
	{
		base.LoadByLine (_value, _line);
		
	ID = GetInt ("ID");
	Camp = (CampType) GetEnum ("Camp", typeof (CampType));
	BuffLevel = GetInt ("BuffLevel");
	SkillId = GetInt ("SkillId");
	ObtainedCount = GetInt ("ObtainedCount");
	}

	public static RefCampSkill GetRef (int _id)
	{
		RefCampSkill re = null;
		campskills.TryGetValue (_id, out re);
		if (re == null && _id != 0) {
			Debug.LogError ("RefCampSkill error key:" + _id);
		}

		return re;
	}

	/// <summary>
	/// Makes a fresh list on each call, so the caller's sort does not touch the dictionary.
	/// </summary>
	private static List <RefCampSkill> GetCampskillList (CampType _Camp)
	{
		List <RefCampSkill> temp = new List <RefCampSkill> ();

		foreach (RefCampSkill c in  campskills.Values) {
			if (c.Camp == _Camp) {
				temp.Add (c);
			}
		}

		return temp;
	}

	/// <summary>
	/// With thresholds 0, 3 and 6, a count of 4 fails the first two checks. At i = 1, 3 &lt;= 4
	/// &lt; 6 holds, so it returns the 6 row, the next tier not yet reached. A count below the
	/// first threshold returns the first row, and a count at or above the last returns the last
	/// row. CampType.None returns null without a lookup.
	/// </summary>
	public static RefCampSkill GetCampSkill (CampType _camp, int _obtainedCount)
	{
		if (_camp == CampType.None) {
			return null;
		}
		List <RefCampSkill> temp = GetCampskillList (_camp);
		int len = temp.Count;
		if (len == 0) {
			Debug.LogError ("没有阵营类型" + _camp.ToString () + "对应的阵营bufff数据");
			return null;
		}

		temp.Sort (Sort);

		if (_obtainedCount < temp [0].ObtainedCount) {
			return temp [0];
		} 

		if (_obtainedCount >= temp [len - 1].ObtainedCount) {
			return temp [len - 1];
		}
		for (int i = 0; i < len; i++) {
			// i + 1 stays in range because counts at or above the last threshold have already
			// returned.
			if (_obtainedCount >= temp [i].ObtainedCount && _obtainedCount < temp [i + 1].ObtainedCount) {
				return temp [i + 1];
			}
		}

		return null;
	}

	private static int Sort (RefCampSkill x, RefCampSkill y)
	{
		return x.ObtainedCount.CompareTo (y.ObtainedCount);
	}

	/// <summary>
	/// Returns an empty string when SkillId has no RefSkillInfo row. GetDesc and GetName handle a
	/// missing row the same way.
	/// </summary>
	public string GetIconId ()
	{
		RefSkillInfo r = RefSkillInfo.GetRefSkillInfo (SkillId);
		if (r == null) {
			return string.Empty;
		}
		return r.IconId;
	}

	/// <summary>
	/// The description is always taken at skill level 1.
	/// </summary>
	public string GetDesc ()
	{
		RefSkillInfo r = RefSkillInfo.GetRefSkillInfo (SkillId);
		if (r == null) {
			return string.Empty;
		}
		return r.GetSkillDesc (1);
	}

	public string GetName ()
	{
		RefSkillInfo r = RefSkillInfo.GetRefSkillInfo (SkillId);
		if (r == null) {
			return string.Empty;
		}
		return r.GetSkillName ();
	}
}
