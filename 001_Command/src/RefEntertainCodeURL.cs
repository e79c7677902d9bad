/*
 * Loads URLs keyed by integer ID for gift codes and returns the URL for an ID.
 */
using System.Collections.Generic;
using UnityEngine;

public class RefEntertainCodeURL : RefBase
{
    public int ID;                   // 链接地址ID
    public string URL;        // 链接地址

    // 获得关键字

    // Get Keys
    public override string GetFirstKeyName()
    {
        return "ID";
    }

    // 载入行

    // Load Line
    public override void LoadByLine(System.Collections.Generic.Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        ID = GetInt("ID");
        URL = GetString("URL");
    }

    // 根据ID去设置Key获取数据
    public static string GetURL(int _Id)
    {
        RefEntertainCodeURL tempValue = null;
        // A missing ID logs an error and returns null, unlike GetClientAddress, which returns an
        // empty string, so callers must check for null.
        if (Singleton<RefDataMgr>.Instance.entertainCodeURL.TryGetValue(_Id, out tempValue) == false)
        {
            Debug.LogError("该表不存在这个ID ： " + _Id);
            return null;
        }
        return tempValue.URL;
    }
}
