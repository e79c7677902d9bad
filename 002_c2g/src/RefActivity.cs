/*
 * Holds one row of the activity table: an ID, an ActivityType and a name. The static activity
 * dictionary serves lookups by ID.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class RefActivity: RefBase
{
	public int ID;
	public ActivityType Type;
	public string Name;

	public static Dictionary <int, RefActivity> activity = new Dictionary <int, RefActivity>();

	public override string GetFirstKeyName ()
	{
		return "ID";
	}

	public override void LoadByLine (Dictionary<string, string> _value, int _line)
	{
		base.LoadByLine (_value, _line);
		
	ID = GetInt ("ID");
	Type = (ActivityType) GetEnum ("Type", typeof (ActivityType));
	Name = GetString ("Name");
	}

	/// <summary>
	/// Returns null when the ID is not in the dictionary. Only nonzero IDs log an error.
	/// </summary>
	public static RefActivity GetRef (int _id)
	{
		RefActivity re = null;
		activity.TryGetValue (_id, out re);
		if (re == null && _id != 0) {
			Debug.LogError ("RefActivity error key:" + _id);
		}

		return re;
	}
}
