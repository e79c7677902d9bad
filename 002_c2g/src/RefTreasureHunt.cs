/*
 * Holds treasure hunt rows, each filled from one table line: an item ID list with a matching count
 * list, a shown item ID, a title and a click flag. This class defines no lookup, so other code
 * reads the fields directly.
 */
using System.Collections.Generic;

public class RefTreasureHunt : RefBase
{
	public int ID;
	public List<int> ItemIDList;
	public List<int> ItemCountList;
	public int ShowItemID;
	public string Title;
	public bool UseClick;

	public static Dictionary<int, RefTreasureHunt> treasurehunt = new Dictionary<int, RefTreasureHunt>();

	public override string GetFirstKeyName()
	{
		return "ID";
	}

	public override void LoadByLine(Dictionary<string, string> _value, int _line)
	{
		base.LoadByLine(_value, _line);
		ID = GetInt("ID");
		ItemIDList = GetList<int>("ItemIDList", typeof(int));
		ItemCountList = GetList<int>("ItemCountList", typeof(int));
		ShowItemID = GetInt("ShowItemID");
		Title = GetString("Title");
		UseClick = GetBool("UseClick");
	}
}
