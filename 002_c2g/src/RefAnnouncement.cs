/*
 * Holds one announcement row with an ID, a title and content, parsed in LoadByLine. It also gives
 * a comparison for ordering announcements.
 */
using System;
using System.Collections.Generic;

public class RefAnnouncement: RefBase
{
	public int ID;
	public string Title;
	public string Content;

	public override string GetFirstKeyName ()
	{
		return "ID";
	}

	public override void LoadByLine (Dictionary<string, string> _value, int _line)
	{
		base.LoadByLine (_value, _line);
		
	ID = GetInt ("ID");
	Title = GetString ("Title");
	Content = GetString ("Content");
	}

	public static RefAnnouncement GetRef (int _id)
	{
		RefAnnouncement re = null;
		return re;
	}

	/// <summary>
	/// Compares by ID, so List.Sort with this comparison puts announcements in ascending ID order.
	/// </summary>
	public static int ComparerNotice (RefAnnouncement _x, RefAnnouncement _y)
	{
		return _x.ID.CompareTo (_y.ID);
	}
}
