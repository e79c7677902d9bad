/*
 * Holds composition rows, each pairing a prize type and quality with a success rate and cost. Rows
 * can be found by ID or by that pair.
 */
using UnityEngine;
using System.Collections.Generic;

public class RefCompositeitem : RefBase
{
    public static Dictionary<int, RefCompositeitem> compositeitems = new Dictionary<int, RefCompositeitem>();
    public override string GetFirstKeyName() { return "ID"; }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        ID = GetInt("ID");
        Type = (PrizeType)GetEnum("Type", typeof(PrizeType));
        Quality = (CardQuality_Type)GetEnum("Quality", typeof(CardQuality_Type));
        SuccRate = GetInt("SuccRate");
        CostMoney = GetInt("CostMoney");
    }

    /// <summary>
    /// An unknown ID logs an error and returns null.
    /// </summary>
    public static RefCompositeitem GetRef(int _id)
    {
		RefCompositeitem data = null;
		if (compositeitems.TryGetValue(_id, out data) == false)
		{
			Debug.LogError( "RefCompositeitem doesn't exist key : " + string.Format("{0}", _id ));
			return data;
		}

		return data;
    }

    /// <summary>
    /// Returns the rate of the first row in enumeration order matching both type and quality, or 0
    /// when none matches. It uses the same scan as the pair overload of GetRef.
    /// </summary>
    public static int GetSuccRate( PrizeType _type, CardQuality_Type _quality )
    {
        foreach (RefCompositeitem data in compositeitems.Values)
        {
            if( data.Type==_type && data.Quality == _quality)
            {
                return data.SuccRate;
            }
        }
        return 0;
    }

    /// <summary>
    /// Gives the first match in enumeration order, or null with no log.
    /// </summary>
    public static RefCompositeitem GetRef(PrizeType _type, CardQuality_Type _quality)
    {
        foreach (RefCompositeitem data in compositeitems.Values)
        {
            if (data.Type == _type && data.Quality == _quality)
            {
                return data;
            }
        }
        return null;
    }

    public int ID;
    public PrizeType Type;
    public CardQuality_Type Quality;
    public int SuccRate;
    public int CostMoney;
}
