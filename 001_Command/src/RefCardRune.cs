/*
 * Loads the card rune table, where each ID maps to a list of rune values, and fetches rows by ID.
 */
using System.Collections.Generic;
using UnityEngine;

// 卡符文表
public class RefCardRune : RefBase
{

    // 符文ID
    public int ID;
    // 符文列表
    public List<int> RuneList;

    // 获得关键字

    // Get Keys
    public override string GetFirstKeyName()
    {
        return "ID";
    }

    // 载入行

    // Load Line
    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);

        ID = GetInt("ID");
        RuneList = GetList<int>("RuneList", typeof(int));
    }

    // 获得符文数据
    public static RefCardRune GetRef(int _id)
    {
        // 查找卡牌符文配表填表错了吗
        RefCardRune tempValue = null;
        // An unknown ID logs an error and returns null.
        if (Singleton<RefDataMgr>.Instance.cardrune.TryGetValue(_id, out tempValue) == false)
        {
            Debug.LogError("符文表不存在这个ID ： " + _id);
        }
        return tempValue;
    }
}
