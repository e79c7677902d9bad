/*
 * Loads a string-keyed table of client addresses and returns the address for an ID.
 */
using System.Collections.Generic;
using UnityEngine;

public class RefClientaddress : RefBase
{
    public string ID;                   // 链接地址ID
    public string clientaddress;        // 链接地址


    // 获得关键字

    // Get Keys
    public override string GetFirstKeyName()
    {
        return "ID";
    }

    // 根据ID去设置Key获取数据
    public static string GetClientAddress(string _Id)
    {
        // The key is a string. A missing ID logs an error and returns an empty string instead of
        // null, so the result can be used as text directly.
        RefClientaddress tempValue = null;
        if (Singleton<RefDataMgr>.Instance.clientaddress.TryGetValue(_Id, out tempValue) == false)
        {
            Debug.LogError("该表不存在这个ID ： " + _Id);
            return string.Empty;
        }
        return tempValue.clientaddress;
    }

    // 载入行

    // Load Line
    public override void LoadByLine(System.Collections.Generic.Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        ID = GetString("ID");
        clientaddress = GetString("clientaddress");
    }
}
