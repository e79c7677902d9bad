/*
 * Parses a tagged announcement string from the server into one of three display styles, and maps
 * recharge goods records. Announcement.Init clears earlier state, then picks Title when the text
 * starts with [tag], Img when it contains [img], and plain Lable text otherwise. A jump target or
 * prize id that fails to parse is logged and keeps its default. RechargeInfo.SetData copies a
 * goods record and, for rebate goods, writes the month card kind into static fields shared by all
 * instances.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Announcement
{
    public bool useGoTo = false;

    public SysNoticeStyle style = SysNoticeStyle.None;
    public TextNotice txtNotice = null;
    public string text = string.Empty;
    public List<ImgNotice> imgAnnList = new List<ImgNotice>();

    public void Init(string _strFromServer)
    {
        // Clear runs first, so a null or empty input leaves HasNotice false instead of keeping the
        // previous notice.
        Clear();
        if (string.IsNullOrEmpty(_strFromServer))
        {
            return;
        }

        if (_strFromServer.StartsWith("[tag]"))
        {
            style = SysNoticeStyle.Title;
            // Example: "[tag]A[skip]Arena[/skip][festivalID]5[/festivalID]" splits into "[tag]A",
            // "Arena" and "5". Empty pieces are removed, so an empty [skip] section moves the
            // festival id into keys[1].
            string[] keys = _strFromServer.Split(new string[] { "[skip]", "[/skip]", "[festivalID]", "[/festivalID]" }, StringSplitOptions.RemoveEmptyEntries);
            txtNotice = new TextNotice();
            if (keys.Length > 0)
            {
                // keys[0] still starts with the [tag] marker, because [tag] is not one of the
                // separators, and it is passed whole to the table loader.
                D2TableMgr.LoadByTable<int, RefAnnouncement>(txtNotice.refAnns, D2TableMgr.LoadTableByText("announcement", keys[0], 2, 3));
            }
            if (keys.Length >= 2)
            {
                // Case-insensitive. A name that is not an ActivityType member is logged, and go
                // stays None.
                try
                {
                    txtNotice.go = (ActivityType)Enum.Parse(typeof(ActivityType), keys[1], true);
                }
                catch (Exception e)
                {
                    Debug.LogError(e.ToString());
                }
            }
            if (keys.Length >= 3)
            {
                try
                {
                    // int.Parse throws on non-numeric text; the catch logs the error and
                    // loginPrizeId stays 0.
                    txtNotice.loginPrizeId = int.Parse(keys[2]);
                }
                catch (Exception e)
                {
                    Debug.LogError(e.ToString());
                }
            }
        }
        else if (_strFromServer.Contains("[img]"))
        {
            style = SysNoticeStyle.Img;
            // Each piece left after the split becomes one ImgNotice, including text outside any
            // [img] block, because only empty pieces are dropped.
            string[] strImgAnnList = _strFromServer.Split(new string[] { "[img]", "[/img]" }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < strImgAnnList.Length; ++i)
            {
                string[] keys = strImgAnnList[i].Split(new string[] { "[url]", "[/url]", "[skip]", "[/skip]", "[festivalID]", "[/festivalID]" }, StringSplitOptions.RemoveEmptyEntries);

                ImgNotice imgAnn = new ImgNotice();
                // The notice is added before its fields are filled, so it stays in the list even
                // when its go or prize id cannot be parsed.
                imgAnnList.Add(imgAnn);

                if (keys.Length > 0)
                {
                    imgAnn.url = keys[0];
                }
                if (keys.Length >= 2)
                {
                    try
                    {
                        // This uses the same case-insensitive parse as the title style, and on
                        // failure go keeps its default.
                        imgAnn.go = (ActivityType)Enum.Parse(typeof(ActivityType), keys[1], true);
                    }
                    catch (Exception e)
                    {
                        Debug.LogError(e.ToString());
                    }
                }
                if (keys.Length >= 3)
                {
                    try
                    {
                        imgAnn.loginPrizeId = int.Parse(keys[2]);
                    }
                    catch (Exception e)
                    {
                        Debug.LogError(e.ToString());
                    }
                }
            }
        }
        else
        {
            style = SysNoticeStyle.Lable;
            text = _strFromServer;
        }
    }

    public void Clear()
    {
        imgAnnList.Clear();
        txtNotice = null;
        style = SysNoticeStyle.None;
        useGoTo = false;
        text = string.Empty;
    }

    public IEnumerator Co_LoadImg(string _shortUrl, Action<Texture> _onComplete)
    {
        // This is a coroutine and runs only when started with StartCoroutine. The callback fires
        // only for a download with no error and a non-null texture; otherwise it is never called.
        WWW www = new WWW(_shortUrl);
        yield return www;
        // check for errors
        if (www.error != null) {
            Debug.LogError("WWW download had an error:" + www.error);
            yield break; // stop the coroutine here
        }
        if (www.texture != null) {
            _onComplete(www.texture);
        }
    }

    public bool HasNotice
    {
        get { return style != SysNoticeStyle.None; }
    }
}

public class ImgNotice
{
    public string url;
    public Texture tex;
    public ActivityType go;
    public int loginPrizeId = 0;
}

public class TextNotice
{
    public ActivityType go;
    public int loginPrizeId = 0;
    public Dictionary<int, RefAnnouncement> refAnns = new Dictionary<int, RefAnnouncement>();
}

/// <summary>
/// 玩家充值已购买的充值活动物品信息
/// </summary>
public class RechargeInfo
{
    public int ID;
    public ERechargeActivities rechargeType;
    /// <summary>
    /// 单次钻石数
    /// </summary>
    public int amount;
    public int price;
    /// <summary>
    /// 折扣
    /// </summary>
    public int account;
    public int eventAddition;
    public int eventRemainTime;
    /// <summary>
    /// 月卡的剩余天数
    /// </summary>
    public int monthCardRemainDay;

    /// <summary>
    /// 再次购买的剩余天数
    /// </summary>
    public int buyAgainRemainDays;

    /// <summary>
    /// 月卡特权的天数
    /// </summary>
    public int remainDays;

    /// <summary>
    /// 每天送钻石数
    /// </summary>
    public int dailyCrystals;

    /// <summary>
    /// 购买总次数
    /// </summary>
    public int quota;

    public int doubleCount;

    /// <summary>
    /// 已购买次数
    /// </summary>
    public int buyedCount;

    /// <summary>
    /// 固定时间
    /// </summary>
    public int fiexed;

    /// <summary>
    /// 月卡类型
    /// </summary>
    public MonthCardType monthCardType;

    public string rechargeIcon;
    public string title;
    public string activitieContent;
    public string limitDescription;
    public string activiteName;
    public string productID;
    public int activity;

    public int popupGiftID = 0;

    /// <summary>
    /// These statics are shared by all instances and only SetData on rebate goods writes them, so
    /// they describe the last month card record parsed.
    /// </summary>
    public static int superCardGoodsID = 0;
    public static int generalCardGoodsID = 0;
    public static int generalCardRemainDays = 0;
    public static RechargeInfo generalCard = new RechargeInfo();

    public int ExchangeRate;
    /// <summary>
    /// Sorts by diamond amount in ascending order.
    /// </summary>
    public static int ComparerInstance(RechargeInfo _x, RechargeInfo _y)
    {
        return _x.amount.CompareTo(_y.amount);
    }

    public void SetData(core.CrystalGoodsInfo.data _data, int _serverTime)
    {
        ID = _data.id;
        // Only the first entry of activitieType decides the type.
        rechargeType = (ERechargeActivities)_data.activitieType[0];
        amount = _data.buyCount;
        account = _data.discountPercent;
        eventAddition = _data.costFreeCount;
        monthCardRemainDay = _data.rebateDays;
        monthCardType = MonthCardType.NONE;
        // rebateDays picks the month card kind: a negative value marks the super card, a positive
        // value the general card, and 0 leaves NONE.
        if (rechargeType == ERechargeActivities.REBATE)
        {
            if (_data.rebateDays < 0)
            {
                monthCardType = MonthCardType.SuperCard;
                superCardGoodsID = _data.id;
            }
            else if (_data.rebateDays > 0)
            {
                monthCardType = MonthCardType.GeneralCard;
                generalCardGoodsID = _data.id;
                generalCardRemainDays = _data.remainRebateDays;
                generalCard = this;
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
        // An activitieDuration of -1 means no end, and a sold-out item also gets 0. Otherwise
        // fiexed is the time left counted from _serverTime; for example, duration 5000 with server
        // time 4200 gives 800.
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
