/*
 * Holds one pack row keyed by Date, giving the item ID, amount, original price, final price and
 * name, and looks rows up in the static sevenDayLimitedPack dictionary.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 新服活动表
/// </summary>
public class RefSevenDayLimitedPack : RefBase
{
    public int Date;	        //签到天数
	public int ID;              //物品ID
	public int Amount;          //数量
    public int OriginalPrice;	//原价
    public int FinalPrice;		//现价
    public string Name;			//名字

    public RefSevenDayLimitedPack()
    {
    }

    public static Dictionary<int, RefSevenDayLimitedPack> sevenDayLimitedPack = new Dictionary<int, RefSevenDayLimitedPack>();

    public override string GetFirstKeyName()
    {
        return "Date";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        Date = GetInt("Date");
        ID = GetInt("ID");
        Amount = GetInt("Amount");
        OriginalPrice = GetInt("OriginalPrice");
        FinalPrice = GetInt("FinalPrice");
        Name = GetString("Name");
    }

    /// <summary>
    /// The lookup key is the Date column, not the item ID. A missing key returns null and is logged
    /// only when _id is nonzero.
    /// </summary>
    public static RefSevenDayLimitedPack GetRefSevenDayLimitedPack(int _id)
    {
        RefSevenDayLimitedPack result = null;
        sevenDayLimitedPack.TryGetValue(_id, out result);
        if (result == null && _id != 0)
        {
            Debug.LogError("RefVipAward error key:" + _id);
        }
        return result;
    }
}
