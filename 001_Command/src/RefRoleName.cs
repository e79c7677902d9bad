/*
 * Holds one row of the role-name table, keyed by ID and read column by column from the row
 * dictionary. RandomName builds a name from the loaded rows. It picks a prefix row, a middle row
 * and a suffix row independently, so one name can mix three rows or reuse the same row.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class RefRoleName : RefBase 
{
	public int ID;

	public string PrefixName;

	public string MidName;

	public string SuffixName;

	public RefRoleName (){}
	
	public override string GetFirstKeyName()
	{
		return "ID";
	}

	public override void LoadByLine (Dictionary<string, string> _value, int _line)
	{
		base.LoadByLine (_value, _line);
		
		ID = GetInt ("ID");
		PrefixName = GetString ("PrefixName");
		MidName = GetString ("MidName");
		SuffixName = GetString ("SuffixName");
	}

	public static string RandomName()
	{
		// The keys are copied into a list so they can be picked by index. Random.Range with int
		// arguments excludes the upper bound, so every key can be chosen. On an empty table
		// keys[0] throws.
		List<int> keys = new List<int>(Singleton<RefDataMgr>.Instance.roleName.Keys);
		int pre = keys[UnityEngine.Random.Range(0, keys.Count)];
		int mid = keys[UnityEngine.Random.Range(0, keys.Count)];
		int suf = keys[UnityEngine.Random.Range(0, keys.Count)];
		string roleName = Singleton<RefDataMgr>.Instance.roleName[pre].PrefixName
			+ Singleton<RefDataMgr>.Instance.roleName[mid].MidName
				+ Singleton<RefDataMgr>.Instance.roleName[suf].SuffixName;
		return roleName;
	}
}
