/*
 * Loads composition rows: a prize type and quality with a success rate and a money cost. Rows can
 * be fetched by ID, or by type and quality pair.
 */
using System.Collections.Generic;
using UnityEngine;

public class RefCompositeitem : RefBase
{
    public int ID;
    public PrizeType Type;
    public CardQuality_Type Quality;
    public int SuccRate;
    public int CostMoney;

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
        Type = (PrizeType)GetEnum("Type", typeof(PrizeType));
        Quality = (CardQuality_Type)GetEnum("Quality", typeof(CardQuality_Type));
        SuccRate = GetInt("SuccRate");
        CostMoney = GetInt("CostMoney");
    }

    // 根据ID去设置Key获取数据
    public static RefCompositeitem GetRef(int _id)
    {
        // 查找物品合成配配错了吗
        RefCompositeitem tempValue = null;
        // An unknown ID logs an error and returns null.
        if (Singleton<RefDataMgr>.Instance.compositeitems.TryGetValue(_id, out tempValue) == false)
        {
            Debug.LogError(string.Format("RefCompositeitem doesn't exist key : {0}", _id));
        }
        return tempValue;
    }

    /// <summary>
    /// Scans every row and returns the rate of the first one found with both the type and the
    /// quality; with no match it returns 0, which a caller cannot tell from a stored rate of 0.
    /// </summary>
    public static int GetSuccRate(PrizeType _type, CardQuality_Type _quality)
    {
        foreach (RefCompositeitem tempItem in Singleton<RefDataMgr>.Instance.compositeitems.Values)
        {
            if (tempItem.Type == _type && tempItem.Quality == _quality)
            {
                return tempItem.SuccRate;
            }
        }
        return 0;
    }
	
	/// <summary>
	/// Same scan as GetSuccRate, but returns the whole row, or null without logging.
	/// </summary>
	public static RefCompositeitem GetRef(PrizeType _type, CardQuality_Type _quality)
    {
        foreach (RefCompositeitem tempItem in Singleton<RefDataMgr>.Instance.compositeitems.Values)
        {
            if (tempItem.Type == _type && tempItem.Quality == _quality)
            {
                return tempItem;
            }
        }
        return null;
    }
}
