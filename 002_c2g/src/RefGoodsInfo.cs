/*
 * Defines shop goods: what is sold (GoodsType and GoodsID), what pays for it (MoneyType and
 * Price), and the discount settings. GetRefGoodsInfo looks a good up by ID in the static goods
 * map.
 */
using System.Collections.Generic;
using UnityEngine;

public class RefGoodsInfo : RefBase
{
    public static Dictionary<int, RefGoodsInfo> goods = new Dictionary<int, RefGoodsInfo>();

    /// <summary> 商品ID  </summary>
    public int ID;
    /// <summary> 时间限时活动，活动信息（文本位置）  </summary>
    public string Title;
    /// <summary> 奖励类型(装备、卡片...) </summary>
    public PrizeType GoodsType;
    /// <summary> 具体奖励(装备ID或卡片碎片ID..) </summary>
    public int GoodsID;
    /// <summary> 消耗类型(钻石、人民币、金币..) </summary>
    public PrizeType MoneyType;
    /// <summary> 消耗数量 (根据MoneyType类型确定消耗的内容)</summary>
    public int Price;
    /// <summary> 折扣百分比 </summary>
    public int Discount;
    /// <summary> 折扣类型 </summary>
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
        // The goods and the payment both use PrizeType, so one enum names both what is bought and
        // what it is paid with.
        this.GoodsType = (PrizeType)GetEnum("GoodsType", typeof(PrizeType));
        GoodsID = GetInt("GoodsID");
        this.MoneyType = (PrizeType) GetEnum("MoneyType", typeof(PrizeType));
        Price = GetInt("Price");
        Discount = GetInt("Discount");
        this.DiscountType = (DiscountType) GetEnum("DiscountType", typeof(DiscountType));
    }

    public static RefGoodsInfo GetRefGoodsInfo(int _id)
    {
        RefGoodsInfo _goodsinfo = null;
        // Only found rows take the early return; a miss logs the key and returns null.
        if (goods.TryGetValue(_id ,out _goodsinfo ))
        {
            return _goodsinfo;
        }
        Debug.LogError(string.Format("RefGoodsInfo doesn't exist key : {0}", _id));
        return _goodsinfo;
    }
}
