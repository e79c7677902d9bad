/*
 * Holds one VIP award row, a VIP level with parallel item id and item count lists, read by column
 * name in LoadByLine and fetched by id from the RefDataMgr vipaward dictionary.
 */
using UnityEngine;
using System.Collections.Generic;

public class RefVipAward :RefBase
{
    public int ID;
    public int VipLV;

  //ItemList
  //物品列表
    public List<int> ItemList;

  //ItemCountList
  //物品数量列表
    public List<int> ItemCountList;

    public static Dictionary<int, RefVipAward> vipAwards = new Dictionary<int, RefVipAward>();

    public override string GetFirstKeyName()
    {
        return "ID";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        ID = GetInt("ID");
        VipLV = GetInt("VipLV");
        ItemList = GetList<int>("ItemList", typeof(int));
        ItemCountList = GetList<int>("ItemCountList", typeof(int));
    }

    public static RefVipAward GetVipAward(int _id)
    {
        RefVipAward _ref = null;
        Singleton<RefDataMgr>.Instance.vipaward.TryGetValue(_id, out _ref);
        // A missing id of 0 returns null without logging, while any other missing id logs an error
        // and also returns null.
        if (_ref == null && _id != 0)
            Debug.LogError("RefVipAward error key:" + _id);
        return _ref;
    }
}
