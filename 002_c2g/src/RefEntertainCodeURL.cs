/*
 * Maps an ID to a code redemption URL; GetURL reads the static entertainCodeURL map.
 */
using System.Collections.Generic;

public class RefEntertainCodeURL : RefBase
{
	public static Dictionary<int, RefEntertainCodeURL> entertainCodeURL = new Dictionary<int, RefEntertainCodeURL>();
	
	/// <summary> 编号 </summary>
	public int ID;
	/// <summary> 兑换的地址 </summary>
	public string URL;

	/// <summary> 获取主键的字段名 </summary>
	public override string GetFirstKeyName()
	{
		return "ID";
	}
	
	public override void LoadByLine(Dictionary<string, string> _value, int _line)
	{
		base.LoadByLine(_value, _line);
		this.ID = this.GetInt("ID");
		this.URL = this.GetString("URL");
	}

	public static string GetURL(int _Id)
	{
	    RefEntertainCodeURL entertainCodeUrlRef = null;
	    // An unknown ID logs an error and returns null, so callers must check before using the
	    // address.
	    if (!entertainCodeURL.TryGetValue(_Id, out entertainCodeUrlRef))
	    {
	        UnityEngine.Debug.LogError("该表不存在这个ID ： " + _Id);
	        return null;
	    }
	    return entertainCodeUrlRef.URL;
	}
}
