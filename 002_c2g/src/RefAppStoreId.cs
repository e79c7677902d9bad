/*
 * Maps a table Id to an app store application ID. The static appStoreId dictionary is the table,
 * and GetAPPId reads from it.
 */
using System.Collections.Generic;
using UnityEngine;

public class RefAppStoreId: RefBase
{
	public int Id;
	public int APPId;

	public static Dictionary <int, RefAppStoreId> appStoreId = new Dictionary <int, RefAppStoreId>();

	public override string GetFirstKeyName ()
	{
		return "Id";
	}

	/// <summary>
	/// For a missing Id it logs an error and returns 0, so callers get 0 rather than null or an
	/// exception.
	/// </summary>
	public static int GetAPPId (int _Id)
	{
		RefAppStoreId r = null;
		if (!appStoreId.TryGetValue (_Id, out r))

		{
			Debug.LogError ("该表不存在这个ID ： " + _Id);
			return 0;
		}

		return r.APPId;
	}

	public override void LoadByLine (Dictionary<string, string> _value, int _line)
	{
		base.LoadByLine (_value, _line);
		
	Id = GetInt ("Id");
	APPId = GetInt ("APPId");
	}
}
