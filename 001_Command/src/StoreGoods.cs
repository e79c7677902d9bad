using UnityEngine;
using System;
using System.Collections.Generic;
using RenreVio;


/// <summary>
/// 兑换商店数据
/// </summary>
public class StoreGoods {

    public int goodsIdx = 0;
    public StoreType storeType = StoreType.LimitedStore;
    public int gId;
    public int origPrice;
    public PrizeType moneyType = PrizeType.None;
    public RewardStruct item;
    public DiscountType discountType = DiscountType.None;

    int oldDiscountPrice = 0;

    /// <summary>
    /// A time-limited offer's id and the local time (ms) it ends; 0 for store goods.
    /// </summary>
    public int uniqueId;
    public long endTimeMs;

    /// <summary>
    /// A group-buying pack's rewards, sprite and count sold; empty for store goods.
    /// </summary>
    public List<RewardStruct> packRewards = new List<RewardStruct>();
    public string packIcon = string.Empty;
    public int packSold;

    public StoreGoods()
    {
    }

    /// <summary>
    /// Makes these goods a group-buying pack: of no store (StoreType.None, which the store's buy
    /// call sends as a group-buying purchase), goodsIdx the pack id, item.count the packs left
    /// to buy.
    /// </summary>
    public void SetGroupBuyInfoData(List<RewardStruct> _rewards, string _name, long _price, int _remain, int _gid, PrizeType _moneyType, string _icon, int _sold)
    {
        storeType = StoreType.None;
        gId = _gid;
        goodsIdx = _gid;
        packRewards = _rewards;
        packIcon = _icon;
        packSold = _sold;
        item = new RewardStruct();
        item.ItemType = PrizeType.None;
        item.itemName = _name;
        item.count = _remain;
        moneyType = _moneyType;
        discountType = DiscountType.None;
        origPrice = (int)_price;
        oldDiscountPrice = origPrice;
    }

    /// <summary>
    /// The unit price paid now.
    /// </summary>
    public int CurrentPrice
    {
        get { return DiscountPrice; }
    }

    /// <summary>
    /// Seconds left of a time-limited offer, 0 once it has ended.
    /// </summary>
    public int GetRemainTime()
    {
        long remain = (endTimeMs - TimeUtil.GetNowTimeMs()) / 1000;
        return remain > 0 ? (int)remain : 0;
    }


    /// <summary>
    /// Caches the effective non-event price: a table Discount of 0 means the goods are not
    /// discounted, so the list price is used.
    /// </summary>
    public StoreGoods(RewardStruct _item, RefGoodsInfo _refGoods, StoreType _storeType = StoreType.LimitedStore, int _goodsIdx = 0)
    {
        gId = _refGoods.ID;
        goodsIdx = _goodsIdx;
        item = _item;
        storeType = _storeType;
        discountType = _refGoods.DiscountType;
        moneyType = _refGoods.MoneyType;
        // For example, Price 100 with Discount 0 gives 100, and Price 100 with Discount 80 gives
        // 80.
        oldDiscountPrice = (_refGoods.Discount == 0 ? _refGoods.Price : _refGoods.Discount);
        origPrice = _refGoods.Price;
    }

    /// <summary>
    /// 折扣 比例 10折 8.5折 根据限时折扣
    /// </summary>
    public float Discount
    {
        get
        {
            // An active time-limited event overrides the table price. The event discount is a
            // percentage, so 85 becomes 0.85.
            if (CheckHasTimeLimitDiscount())
            {
                return Singleton<ActivityMgr>.Instance.rebateStoreInfo.discount / 100.0f;
            }

            // Without an event, the ratio comes from the table prices, for example 80 / 100 = 0.8.
            return (float)oldDiscountPrice / origPrice;
        }
    }
 

    /// <summary>
    /// 现价，根据限时折扣
    /// </summary>
    public int DiscountPrice
    {
        get
        {

            if (CheckHasTimeLimitDiscount())
            {
                // Rounds half up to a whole price. For example, 99 * 0.85 = 84.15, plus 0.5 is
                // 84.65, which floors to 84.
                return Mathf.FloorToInt(origPrice * Discount + 0.5f);
            }

            // Without an event, the table price is returned unchanged rather than recomputed from
            // the ratio.
            return oldDiscountPrice;
        }
    }


    /// <summary>
    /// y有打折
    /// </summary>
    public bool HasDiscount
    {
        // Compares against the list price, so an event discount of 100 counts as no discount.
        get { return DiscountPrice < origPrice; }
    }

    /// <summary>
    /// 打折字符串
    /// </summary>
    public string DiscountStr
    {
        get
        {
            float discount = Mathf.Round(Discount * 100) / 10f;

            // A whole value such as 10 prints as "10". Any fractional part prints with one decimal.
            int discountInt = (int)discount;

            if (discount - discountInt > 0)
            {
                return discount.ToString("0.0");
            }
            return discountInt.ToString();
        }
    }


    /// <summary>
    /// 描述
    /// </summary>
    /// <returns></returns>
    public string GetDesc()
    {
        return ItemMgr.GetItemDescribe(item.ItemType, item.ItemID);
    }

    /// <summary>
    /// 图片ID
    /// </summary>
    /// <returns></returns>
    public string GetIconID()
    {
        if (!string.IsNullOrEmpty(packIcon))
            return packIcon;
        return ItemMgr.GetItemIconID(item.ItemType, item.ItemID);
    }



    /// <summary>
    /// 计算是否有商品限时打折
    /// </summary>
    /// <returns></returns>
    public bool CheckHasTimeLimitDiscount()
    {
        // All three must hold: the event targets this goods' store type, lists its discount type,
        // and the event is currently in its discount time.
        StoreType store = (StoreType)Singleton<ActivityMgr>.Instance.rebateStoreInfo.store;
        bool hasType = Singleton<ActivityMgr>.Instance.rebateStoreInfo.goodTypes.Contains((int)discountType);

        return store == storeType && hasType && Singleton<ActivityMgr>.Instance.isDiscountTime;
    } 


    /// <summary>
    /// Comparison for List.Sort that orders goods by ascending gId.
    /// </summary>
    public static int Sort(StoreGoods x, StoreGoods y)
    {
        int value = x.gId.CompareTo(y.gId);
        return value;
    }

    public string GetPrintString()
    {
        string stoneStr = GameMessage.GetLang("GoodInfo");
        stoneStr += "goodsIdx:  " + goodsIdx + "\n";
        stoneStr += "商店类型:  " + storeType + "\n";
        stoneStr += "商店名字:  " + item.itemName + "\n";
        stoneStr += "物品ID:  " + gId + "\n";
        stoneStr += "商品折扣类型:  " + discountType + "\n";
        stoneStr += "count:  " + item.count + "\n";
        stoneStr += "item.ItemType:  " + item.ItemType + "\n";
        stoneStr += "item.UniformID:  " + item.UniformID + "\n";
        stoneStr += "item.ItemID:  " + item.ItemID + "\n";
        stoneStr += "item.quality:  " + item.quality + "\n";
        stoneStr += "原价origPrice： " + origPrice + "\n";
        stoneStr += "折扣Discount： " + Discount + "\n";
        stoneStr += "折扣价DiscountPrice： " + DiscountPrice + "\n";

        return stoneStr;
    }



}
