/*
 * Turns one server recharge-goods record into a flat RechargeInfo for the recharge shop. As a side
 * effect, it registers month-card goods with the ShopBuyCrystalMgr singleton so the manager can
 * find and filter them. SetData must run before the manager's card checks read superCardGoodsID,
 * generalCardGoodsID or generalCard.
 */
using MuGame;
using System;
using UnityEngine;
using core;
using c2g;

public class RechargeInfo
{
    public int ID;
    public ERechargeActivities rechargeType;
    public int amount;
    public int price;
    public int account;
    public int eventAddition;
    public int eventRemainTime;
    public int monthCardRemainDay;
    public int buyAgainRemainDays;
    public int remainDays;
    public int dailyCrystals;
    public int quota;
    public int doubleCount;
    public int buyedCount;
    public int fiexed;
    public MonthCardType monthCardType;
    public string rechargeIcon;
    public string title;
    public string activitieContent;
    public string limitDescription;
    public string activiteName;
    public string productID;
    public int activity;
    public int popupGiftID;
    public int ExchangeRate;

    public RechargeInfo()
    {
    }

    /// <summary>
    /// Comparison for List.Sort that orders by amount ascending, e.g. amounts 60, 6, 30 sort to 6,
    /// 30, 60.
    /// </summary>
    public static int ComparerInstance(RechargeInfo _x, RechargeInfo _y)
    {
        return _x.amount.CompareTo(_y.amount);
    }

    public void SetData(core.CrystalGoodsInfo.data _data, int _serverTime)
    {
        ID = _data.id;
        // Only the first entry of activitieType is read, so the list must hold at least one value.
        rechargeType = (ERechargeActivities)_data.activitieType[0];
        amount = _data.buyCount;
        account = _data.discountPercent;
        eventAddition = _data.costFreeCount;
        monthCardRemainDay = _data.rebateDays;
        monthCardType = MonthCardType.NONE;
        // For REBATE goods the sign of rebateDays picks the card: below zero is the super card,
        // above zero the general card, and zero leaves NONE. Every other type stays NONE whatever
        // rebateDays holds.
        if (rechargeType == ERechargeActivities.REBATE)
        {
            if (_data.rebateDays < 0)
            {
                monthCardType = MonthCardType.SuperCard;
                Singleton<ShopBuyCrystalMgr>.Instance.superCardGoodsID = _data.id;
            }
            else if (_data.rebateDays > 0)
            {
                monthCardType = MonthCardType.GeneralCard;
                Singleton<ShopBuyCrystalMgr>.Instance.generalCardGoodsID = _data.id;
                Singleton<ShopBuyCrystalMgr>.Instance.generalCardRemainDays = _data.remainRebateDays;
                // The manager keeps this instance so it can put the general card back into its
                // table after having removed it.
                Singleton<ShopBuyCrystalMgr>.Instance.generalCard = this;
            }
        }

        buyAgainRemainDays = _data.rebateBuyAgainRemainDays;
        dailyCrystals = _data.rebateDailyCrystals;
        quota = _data.buyTimes;
        doubleCount = _data.doubleCount;
        buyedCount = _data.activitiesBuyCounts;
        remainDays = _data.remainRebateDays;
        eventRemainTime = _data.activitieDuration;
        title = _data.title;
        limitDescription = _data.limitDescription;
        activitieContent = _data.activitieContent;
        activiteName = _data.activitieName;
        popupGiftID = _data.popupGiftID;


        // fiexed is the end value minus server time, e.g. 1000 − 400 = 600, in the units of both
        // inputs. It is 0 when the duration is -1 or the quota is used up; with quota 0 and no
        // purchases, 0 < 0 fails, so it is 0 as well.
        if (_data.activitieDuration != -1 && buyedCount < quota)
        {
            fiexed = _data.activitieDuration - _serverTime;
        }
        else
        {
            fiexed = 0;
        }

        price = _data.price;
        rechargeIcon = _data.rechargeIcon;
        productID = _data.productID;
        activity = _data.activity;
        ExchangeRate = _data.excessMoneyProportion;

    }

}
