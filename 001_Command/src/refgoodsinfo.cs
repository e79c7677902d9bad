/*
 * Describes one shop entry keyed by ID. It names the goods by type and ID, the currency type, the
 * price, and a discount value with its kind. GetRefGoodsInfo fetches it from RefDataMgr.goods.
 */
using System.Collections.Generic;

public class RefGoodsInfo : RefBase
{
    public int ID;
	public string Title;
	public PrizeType GoodsType;
	public int GoodsID;
	public PrizeType MoneyType;
	public int Price;
	public int Discount;
	public DiscountType DiscountType;

    public override string GetFirstKeyName()
    {
        return "ID";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        ID = GetInt("ID");
		Title = GetString("Title");
		// GoodsType and MoneyType share the PrizeType enum, so both the goods and the currency are
		// named the same way.
		GoodsType = (PrizeType)GetEnum("GoodsType", typeof(PrizeType));
		GoodsID = GetInt("GoodsID");
		MoneyType = (PrizeType)GetEnum("MoneyType", typeof(PrizeType));
		Price = GetInt("Price");
		Discount = GetInt("Discount");
		DiscountType = (DiscountType)GetEnum("DiscountType", typeof(DiscountType));
    }
    
    public static RefGoodsInfo GetRefGoodsInfo(int _id)
    {
        RefGoodsInfo info = null;
        // A hit returns early. A miss logs the key and returns null.
        if (Singleton<RefDataMgr>.Instance.goods.TryGetValue(_id, out info))
        {
            return info;
        }
        UnityEngine.Debug.LogError(string.Format("RefGoodsInfo doesn't exist key : {0}", _id));
        return info;
    }

}
