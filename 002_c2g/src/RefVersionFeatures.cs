/*
 * Holds per-language on/off switches for a feature row keyed by Id, with one table column per
 * language code. The static versionFeatures dictionary stores the rows for GetValueByKey and
 * GetRef.
 */
using UnityEngine;
using System.Collections.Generic;

public class RefVersionFeatures : RefBase {
	public static Dictionary<string, RefVersionFeatures> versionFeatures = new Dictionary<string, RefVersionFeatures>();
	/// <summary>
	/// Each code's position is the index that GetValueByKey reads with (int)lang, so this order has
	/// to match ENUM_LANGUAGE's values.
	/// </summary>
	public static string[] STRING_LANGUAGE = new string[] {"CN", "JP", "KR", "EN", "TW"};
	public string Id;
	public bool[] items;

	public override string GetFirstKeyName()
	{
		return "Id";
	}

	public override void LoadByLine(Dictionary<string, string> _value, int _line)
	{
		base.LoadByLine(_value, _line);
		Id = GetString("Id");
		if (items == null) {
			items = new bool[STRING_LANGUAGE.Length];
		}
		items[0] = (GetInt((string)STRING_LANGUAGE.GetValue(0)) == 1 ? true : false);
		for (int i = 1; i < 5; ++i ) {
			// An empty JP, KR, EN or TW cell copies CN's setting; for example, CN=1 with EN blank
			// makes EN true. Only the value 1 counts as on.
			if(GetString((string)STRING_LANGUAGE.GetValue(i)).Equals(string.Empty)) {
				items[i] = items[0];
			} else {
				items[i] = (GetInt((string)STRING_LANGUAGE.GetValue(i)) == 1 ? true : false);
			}
		}
	}

	public static bool GetValueByKey(string _id , ENUM_LANGUAGE lang , ref bool bRtn) {
		bool _isFound = false;
		RefVersionFeatures _instance = null;
		versionFeatures.TryGetValue(_id,out _instance);		
		// When the Id or the language index is missing, the method returns false and bRtn keeps
		// its incoming value.
		if(_instance == null || _instance.items == null) {
			return false;
		}
		if(_instance.items.Length <= (int)lang) {
			return false;
		}
		bRtn = _instance.items[(int)lang];
		_isFound = true;
		return _isFound;
	}

	public static RefVersionFeatures GetRef(string _id)
	{
		RefVersionFeatures _instance = null;
		RefVersionFeatures.versionFeatures.TryGetValue(_id, out _instance);
		if (_instance == null) {
			Debug.LogError("error VersionFeatures key:" + _id);
		}
		return _instance;
	}

}
