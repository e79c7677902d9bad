/*
 * Client-side models for activity and reward screens. Most classes are filled from one server
 * record by a SetData overload or a constructor: scalar fields are copied, integer status codes
 * are cast to FetchStatus, server timestamps are multiplied by 1000 and passed to
 * TimeUtil.FromUTC, and item lists are resolved through RefReward or RefUniformItem. Some types
 * build child lists. TreasureInfo and RankActivityInfo expand rank ranges into one RankRewardInfo
 * per rank. CrystalDrawInfo numbers its grid cells, LimitGroupInfo builds GiftPackageItem entries
 * with their BonusItem lists, and ExchangeInfo indexes ExchangeReward entries by id. The static
 * Sort methods are Comparison delegates passed to List.Sort.
 */
using System;

using System.Collections.Generic;

using UnityEngine;



/// <summary>
/// One reward tier of a staged activity. Each SetData overload maps a different server record onto
/// the same fields, and stage takes whichever threshold that record carries (num, teamLv or
/// recharge).
/// </summary>
public class StageRewardInfo

{

    public int rewardID;

    public int stage;

    public FetchStatus status;

    public List<RewardStruct> rwdItemList = new List<RewardStruct>();



    /// <summary>
    /// Leaves rewardID untouched, so it stays 0 on a new instance.
    /// </summary>
    public void SetData(core.TreasureHuntActivity.huntNumAward _data)

    {

        stage = _data.num;

        rwdItemList = RefReward.GetRewardList(_data.itemList);

        status = (FetchStatus)_data.fetchStatus;

    }



    public void SetData(core.IPActivityAward.data _data)

    {

        rewardID = _data.awardID;

        status = (FetchStatus)_data.status;

        stage = _data.teamLv;

        rwdItemList = RefReward.GetRewardList(_data.itemList);

    }



    public void SetData(core.ARActivityAward.data _data)

    {

        rewardID = _data.awardID;

        status = (FetchStatus)_data.status;

        stage = _data.recharge;

        rwdItemList = RefReward.GetRewardList(_data.itemList);

    }



    /// <summary>
    /// Sets no stage, so stage keeps its previous value (0 on a new instance).
    /// </summary>
    public void SetData(core.CUActivityAward.data _data)

    {

        rewardID = _data.awardID;

        status = (FetchStatus)_data.status;

        rwdItemList = RefReward.GetRewardList(_data.itemList);

    }



    /// <summary>
    /// Builds one line per field. The stage is labelled teamLevel whichever overload filled it.
    /// </summary>
    public string GetInfoString()

    {

        string str = string.Empty;

        str += "rewardId:  " + rewardID;

        str += "\nstatus:  " + status;

        str += "\nteamLevel: " + stage;

        str += "\nrwdItemList.Count:  " + rwdItemList.Count;

        return str;

    }



    /// <summary>
    /// Orders by stage ascending. TreasureInfo sorts with this and then treats the last entry as
    /// its highest stage.
    /// </summary>
    public static int Sort(StageRewardInfo s1, StageRewardInfo s2)

    {

        return s1.stage.CompareTo(s2.stage);

    }

}



public class OnceRechargeRwdInfo : StageRewardInfo

{

    /// <summary>

    /// 可领的条数，但最终获取个数在领取之后确认！！

    /// </summary>

    public int selectedItem = 0;



    /// <summary>
    /// Same as the recharge overload of the base class, plus selectedItem taken from the record's
    /// selectItem.
    /// </summary>
    public void SetData(core.ORActivityAward.data _data)

    {

        rewardID = _data.awardID;

        status = (FetchStatus)_data.status;

        stage = _data.recharge;

        selectedItem = _data.selectItem;

        rwdItemList = RefReward.GetRewardList(_data.itemList);

    }

}



/// <summary>
/// Base for timed activities. beginTime and endTime start at the creation time and keep it until a
/// subclass SetData overwrites them; LimitGroupInfo, for example, sets only endTime.
/// </summary>
public class ActivityInfo

{

    public int aId;

    /// <summary>

    /// 活动标题

    /// </summary>

    public string title;

    public System.DateTime beginTime = System.DateTime.Now;

    public System.DateTime endTime = System.DateTime.Now;

}



public class ConsumeRewardInfo

{

    public bool isOpen = false;

    public string title = string.Empty;

    public string name = string.Empty;

    public string explain = string.Empty;

    public int beginMonth;

    public int beginDay;

    public int endMonth;

    public int endDay;

    public int leftSeconds;

    public int consumeValues = 0;

}



public class RankRewardInfo

{

    /// <summary>
    /// Start of the rank span, or -1 for the catch-all row TreasureInfo appends.
    /// </summary>
    public int rank;

    /// <summary>
    /// End of the span, set only by the range overloads; the single-rank overloads leave it at 0.
    /// </summary>
    public int rankOver = 0;

    public List<RewardStruct> rewardList = new List<RewardStruct>();



    public void SetData(List<core.UniformItem.data> _prize, int _rank)

    {

        rewardList = RefReward.GetRewardList(_prize);

        rank = _rank;

    }



    public void SetData(List<RewardStruct> _rewardList, int _rank)

    {

        // Keeps a reference to the caller's list rather than building a new one, so later changes
        // to that list show up here.
        rewardList = _rewardList;

        rank = _rank;

    }



    // 排序规则优先级（排名升序）

    public static int SortDivinationReward(RankRewardInfo c1, RankRewardInfo c2)

    {

        // Ascending rank. A row with rank -1 would sort to the front, which is why TreasureInfo
        // appends its -1 row only after sorting.
        return c1.rank.CompareTo(c2.rank);

    }



    public void SetData(int _rewardID, int _begin, int _end)

    {

        rewardList = RefReward.GetRewardList(_rewardID);

        rank = _begin;

        rankOver = _end;

    }



    public void SetData(List<core.UniformItem.data> _prize, int _begin, int _end)

    {

        rewardList = RefReward.GetRewardList(_prize);

        rank = _begin;

        rankOver = _end;

    }

}



public class PlayerReturnRwdInfo

{

    public int dayIdx;



    public FetchStatus status = FetchStatus.Cannot;

    /// <summary>
    /// The constructor does not set this field, so it stays eLBT_TomorrowDay until other code
    /// assigns it.
    /// </summary>
    public eLoginBtnType btnStatus = eLoginBtnType.eLBT_TomorrowDay;

    public List<RewardStruct> rwdItemList = new List<RewardStruct>();



    /// <summary>
    /// Copies the day index and status, and resolves the prize list from the record's prizeList.
    /// </summary>
    public PlayerReturnRwdInfo(core.PrizeGroup.data _data)

    {

        dayIdx = _data.days;

        status = (FetchStatus)_data.status;

        rwdItemList = RefReward.GetRewardList(_data.prizeList);

    }

}



public class DrawItemInfo

{

    /// <summary>
    /// Cell position in the draw grid. The lottery overloads take it from the record; the
    /// UniformItem overload takes it from the caller.
    /// </summary>
    public int grid;

    public RewardStruct reward;

    public int pondNum = 0;



    public void SetData(core.RLActivityLottery.data _data)

    {

        grid = _data.grid;

        reward = new RewardStruct(RefUniformItem.GetRef(_data.itemID), _data.itemCount);

        pondNum = _data.pondNum;

    }



    public void SetData(core.CLActivityLottery.data _data)

    {

        grid = _data.grid;

        reward = new RewardStruct(RefUniformItem.GetRef(_data.itemID), _data.itemCount);

        pondNum = _data.pondNum;

    }



    /// <summary>
    /// Leaves pondNum at its current value (0 on a new instance).
    /// </summary>
    public void SetData(core.UniformItem.data _data, int _grid)

    {

        grid = _grid;

        reward = new RewardStruct(RefUniformItem.GetRef(_data.itemID), _data.count);

    }

}



public class NewServerTaskInfo

{

    public int awardID;

    public int openDay;

    public RefAchievement achieve;

    public int achieveCount;

    public int curCount;



    public FetchStatus status = FetchStatus.Cannot;

    public List<RewardStruct> rwdItemList = new List<RewardStruct>();



    public void SetData(core.NS7ActivityAward.data _data)

    {

        awardID = _data.awardID;

        status = (FetchStatus)_data.status;

        openDay = _data.openDay;

        // Resolves the achievement definition from achieveID; achieveCount and curCount are copied
        // as sent.
        achieve = RefAchievement.GetRef(_data.achieveID);

        achieveCount = _data.achieveCount;

        curCount = _data.curCount;

        rwdItemList = RefReward.GetRewardList(_data.itemList);

    }



    public static int Sort(NewServerTaskInfo c1, NewServerTaskInfo c2)

    {

        // Orders tasks by openDay ascending.
        return (c1.openDay.CompareTo(c2.openDay));

    }

}



public class FCStatusInfo

{

    public int collectId;

    public List<RewardStruct> condition = new List<RewardStruct>();

    public List<RewardStruct> itemList = new List<RewardStruct>();

    public int remainTimes = 0;



    /// <summary>
    /// Builds the collection condition from item ids, keeping only entries that resolve to a
    /// PrizeType.Item definition. The reward list and remaining times are copied as sent.
    /// </summary>
    public FCStatusInfo(core.FestivalCollectStatus.data _data)

    {

        collectId = _data.refid;



        condition.Clear();

        for (int i = 0; i < _data.conditon.Count; i++)

        {

            var data = RefUniformItem.GetRef(_data.conditon[i]);

            // Ids with no definition are dropped without logging, so condition can be shorter than
            // _data.conditon.
            if (data == null)

            {

                continue;

            }

            // A resolved entry of any other prize type is logged as a configuration error and
            // skipped instead of shown.
            if (data.ItemType != PrizeType.Item)

            {

                Debug.LogError("新春兑换,收集物品类型配置错误,PrizeType:  " + data.ItemType);

                continue;

            }

            // Each collected item counts as a quantity of 1, whatever the record says.
            RewardStruct rwd = new RewardStruct(data, 1);

            condition.Add(rwd);

        }



        itemList = RefReward.GetRewardList(_data.rewards);

        remainTimes = _data.remainTimes;

    }

}



/// <summary>

/// 兑换奖励信息,活动数据下发结构

/// </summary>

public class ExchangeRwdInfo

{

    public int refId;//兑换活动ID

    public int recieved;//已兑换次数

    public int recieveLimit;//已兑换次数上限



    public List<RewardStruct> condition = new List<RewardStruct>();//兑换所需物品ID列表

    public List<RewardStruct> itemList = new List<RewardStruct>();//兑换物品ID列表



    public void SetData(core.ExchangeRewardInfo.data _data)

    {

        refId = _data.refid;

        recieved = _data.recieved;

        recieveLimit = _data.recieveLimit;



        // The condition and reward lists are both resolved by RefReward.GetRewardList, just like
        // the reward side.
        condition = RefReward.GetRewardList(_data.conditon);

        itemList = RefReward.GetRewardList(_data.rewards);



    }

}



#region 运营活动



public class OpenServer7DayInfo : ActivityInfo

{

    /// <summary>

    /// 对应天数

    /// </summary>

    public int day;



    public void SetData(c2g.S_OpenServer7DaysInfo.data _data)

    {

        // 1000L keeps the multiplication in long arithmetic before the value is passed to
        // TimeUtil.FromUTC.
        beginTime = TimeUtil.FromUTC(_data.beginTime * 1000L);

        endTime = TimeUtil.FromUTC(_data.endTime * 1000L);

        // aId and title are not set by this record and keep their defaults.
        day = _data.day;

    }

}



public class LimitGetInfo : ActivityInfo

{

    public System.DateTime rewardGetBegin;

    public System.DateTime rewardGetEnd;

    public List<RewardStruct> itemList = new List<RewardStruct>();

    public FetchStatus status;



    /// <summary>
    /// Everything except status comes from the nested awards object. The claim window
    /// (rewardGetBegin to rewardGetEnd) is kept apart from the activity window (beginTime to
    /// endTime).
    /// </summary>
    public void SetData(c2g.S_SignPrizePannel.data _data)

    {

        aId = _data.awards.aid;

        title = _data.awards.title;

        beginTime = TimeUtil.FromUTC(_data.awards.beginTime * 1000L);

        endTime = TimeUtil.FromUTC(_data.awards.endTime * 1000L);

        rewardGetBegin = TimeUtil.FromUTC(_data.awards.acceptBeginTime * 1000L);

        rewardGetEnd = TimeUtil.FromUTC(_data.awards.acceptEndTime * 1000L);

        itemList = RefReward.GetRewardList(_data.awards.awards);

        status = (FetchStatus)_data.fetchStatus;

    }

}



public class CollectGiftInfo

{

    public int aId;

    public string describe;

    public List<RewardStruct> condition = new List<RewardStruct>();

    public List<RewardStruct> itemList = new List<RewardStruct>();

    public FetchStatus status;



    public CollectGiftInfo(core.CollectRewardInfo.data _data)

    {

        aId = _data.aid;

        describe = _data.describe;

        // Condition and rewards both go through RefReward.GetRewardList, so they share the
        // RewardStruct form.
        condition = RefReward.GetRewardList(_data.conditon);

        itemList = RefReward.GetRewardList(_data.rewards);

        status = (FetchStatus)_data.status;

    }

}



public class CollectAchieveInfo

{

    /// <summary>

    /// 与活动无关

    /// </summary>

    public int aId;

    public string describe;

    public List<RewardStruct> itemList = new List<RewardStruct>();

    public int needTimes;//计数要求

    public int sumTimes;//当前计数

    public FetchStatus status;



    public CollectAchieveInfo(core.CollectAchieveInfo.data _data)

    {

        aId = _data.aid;

        describe = _data.describe;

        itemList = RefReward.GetRewardList(_data.rewards);

        // needTimes is the required count and sumTimes the current count, both copied without
        // checks.
        needTimes = _data.needTimes;

        sumTimes = _data.sumTimes;

        status = (FetchStatus)_data.status;

    }

}



public class TreasureInfo : ActivityInfo

{

    public int huntedNum;//本活动已寻宝次数  只用于执行挖宝操作

    public int freeNum;//次数 < 0 代表不限

    public int maxStage;

    public List<StageRewardInfo> numAwards = new List<StageRewardInfo>();

    public List<RankRewardInfo> rankAwards = new List<RankRewardInfo>();

    /// <summary>
    /// Rebuilds the staged rewards sorted by stage. It then rebuilds the rank rewards as one row
    /// per rank, appends a final rank -1 row built from _otherPrize, and takes maxStage from the
    /// highest stage.
    /// </summary>
    public void SetData(core.TreasureHuntActivity.info _data, List<core.UniformItem.data> _otherPrize)

    {

        aId = _data.aid;

        title = _data.title;

        beginTime = TimeUtil.FromUTC(_data.beginTime * 1000L);

        endTime = TimeUtil.FromUTC(_data.endTime * 1000L);



        // Both lists are cleared first, so calling SetData again on an update replaces the entries
        // instead of adding to them.
        numAwards.Clear();

        for (int i = 0; i < _data.numAwards.Count; i++)

        {

            StageRewardInfo info = new StageRewardInfo();

            info.SetData(_data.numAwards[i]);

            numAwards.Add(info);

        }

        numAwards.Sort(StageRewardInfo.Sort);



        rankAwards.Clear();

        for (int i = 0; i < _data.rankAwards.Count; i++)

        {

            core.TreasureHuntActivity.huntRankAward rank = _data.rankAwards[i];

            // Caps each range at the global ActivityMaxReward. With minRank 4, maxRank 10 and a
            // cap of 8, ranks 4 to 8 give five rows; a minRank above the cap gives none.
            int maxRank = Mathf.Min(rank.maxRank, PluginSingleton<GeneralDefine>.Instance.ActivityMaxReward);

            for (int j = rank.minRank; j <= maxRank; j++)

            {

                RankRewardInfo rewardInfo = new RankRewardInfo();

                rewardInfo.SetData(rank.itemList, j);

                rankAwards.Add(rewardInfo);

            }

        }

        // Sorting happens before the extra row is added, so the rank -1 row stays last instead of
        // moving to the front.
        rankAwards.Sort(RankRewardInfo.SortDivinationReward);

        {

            RankRewardInfo rewardInfo = new RankRewardInfo();

            rewardInfo.SetData(_otherPrize, -1);

            rankAwards.Add(rewardInfo);

        }



        huntedNum = _data.huntedNum;

        freeNum = _data.freeNum;

        // After the ascending sort the last entry holds the largest stage. With stages 1, 3 and 5
        // this gives 5; with no staged rewards it falls back to 1.
        maxStage = (numAwards.Count > 0) ? numAwards[numAwards.Count - 1].stage : 1;//根据配表的最后key来端上定义最大阶段

    }

}



public class CrystalDrawInfo : ActivityInfo

{

    public int pond;//奖池数额

    public int freeDrawNum;//免费次数 <0 不限

    public int onceCrystalConsume;//单抽水晶消耗

    public int tenCrystalConsume;//十连抽水晶消耗

    public string lastWinner;//据上次过去24小时内大奖



    //九宫格

    public List<DrawItemInfo> drawItemList = new List<DrawItemInfo>();

    public List<core.CrystalDrawAwarded.data> awardedList = new List<core.CrystalDrawAwarded.data>();



    /// <summary>
    /// Copies the pool, draw counts and costs. It rebuilds the grid in record order and takes the
    /// awarded list from the record.
    /// </summary>
    public void SetData(core.CrystalDrawLottery.data _data)

    {

        aId = _data.aid;

        title = _data.title;

        beginTime = TimeUtil.FromUTC(_data.beginTime * 1000L);

        endTime = TimeUtil.FromUTC(_data.endTime * 1000L);

        pond = _data.pond;

        freeDrawNum = _data.freeDrawNum;

        onceCrystalConsume = _data.onceCrystalConsume;

        tenCrystalConsume = _data.tenCrystalConsume;

        lastWinner = _data.lastPrizeWinner;

        drawItemList.Clear();

        for (int i = 0; i < _data.gridAwardList.Count; i++)

        {

            DrawItemInfo item = new DrawItemInfo();

            // The grid index is the item's position in gridAwardList, so the first entry is cell
            // 0.
            item.SetData(_data.gridAwardList[i], i);

            drawItemList.Add(item);

        }

        awardedList = _data.awardedList;

    }



    /// <summary>
    /// Scans the grid in order and returns the cell of the first reward whose UniformID is 15, or
    /// -1 if there is none.
    /// </summary>
    public int GetFullPondGrid()

    {

        for (int i = 0; i < drawItemList.Count; i++)

        {

            if (drawItemList[i].reward.UniformID == 15)

            {

                return drawItemList[i].grid;

            }

        }

        return -1;

    }

}



public class VipGiftInfo

{

    public int rewardID;

    public int price;

    public int rebatePrice;

    public List<RewardStruct> rwdItemList = new List<RewardStruct>();



    /// <summary>
    /// Resolves the reward list and copies both prices as sent.
    /// </summary>
    public void SetData(core.VipActivityAward.data _data)

    {

        rewardID = _data.awardID;

        rwdItemList = RefReward.GetRewardList(_data.itemList);

        price = _data.price;

        rebatePrice = _data.rebatePrice;

    }



    /// <summary>

    /// 比较方法，vip礼包按awardId从大到小排列(需求文档对应的是按vip等级从大到小)

    ///  最新的理财活动调整为按awardId从大到小排列

    /// </summary>

    public static int SortByLevel(VipGiftInfo infoA, VipGiftInfo infoB)

    {

        // Larger rewardID sorts first. With ids 5 and 3 this returns -1, so 5 comes before 3.
        // Equal ids return 1, never 0.
        if (infoA.rewardID > infoB.rewardID)

            return -1;

        else

            return 1;

    }

}



public class SignRwdInfo

{

    public int month;

    public int cardId;

    public List<RewardStruct> itemList = new List<RewardStruct>();



    /// <summary>
    /// month is filled from the record's aid field. The items go through GetRewardList_Unstacked
    /// instead of GetRewardList.
    /// </summary>
    public void SetData(core.SignInPrize.data _data)

    {

        month = _data.aid;

        itemList = RefReward.GetRewardList_Unstacked(_data.itemList);

        cardId = _data.cardID;

    }

}



public class RankActivityInfo : ActivityInfo

{

    public int myRank;

    public int myScore;

    public List<ArenaOpponentInfo> rankList = new List<ArenaOpponentInfo>();

    public List<RankRewardInfo> rewardList = new List<RankRewardInfo>();



    /// <summary>
    /// Level ranking: myScore holds the player's level. The ranking list is rebuilt in server
    /// order, and prize ranges are expanded per rank exactly as in TreasureInfo, capped at
    /// ActivityMaxReward. aId and title are not set here.
    /// </summary>
    public void SetData(c2g.S_LevelCompeteInfo.data data)

    {

        beginTime = TimeUtil.FromUTC(data.startTime * 1000L);

        endTime = TimeUtil.FromUTC(data.endTime * 1000L);

        myRank = data.rank;

        myScore = data.level;



        rankList.Clear();

        for (int i = 0; i < data.rankList.Count; i++)

        {

            ArenaOpponentInfo info = new ArenaOpponentInfo();

            info.SetData(data.rankList[i]);

            rankList.Add(info);

        }



        rewardList.Clear();

        for (int i = 0; i < data.prizeList.Count; i++)

        {

            core.RankPrizeInfo.data reward = data.prizeList[i];

            int maxRank = Mathf.Min(reward.toRank, PluginSingleton<GeneralDefine>.Instance.ActivityMaxReward);

            for (int j = reward.fromRank; j <= maxRank; j++)

            {

                RankRewardInfo rewardInfo = new RankRewardInfo();

                // Each prize is found through its mail definition: mailID leads to RefMail's
                // PrizeID, which RefReward turns into the reward list. Every rank in one range
                // therefore gets an equal but separately built list.
                rewardInfo.SetData(RefReward.GetRewardList(RefMail.GetRef(reward.mailID).PrizeID), j);

                rewardList.Add(rewardInfo);

            }

        }

        // Sorted by rank ascending, so the list runs from the best rank down whatever order the
        // ranges arrived in.
        rewardList.Sort(RankRewardInfo.SortDivinationReward);

    }



    /// <summary>
    /// Same as the level overload, except myScore holds power instead of level.
    /// </summary>
    public void SetData(c2g.S_FightPowerCompeteInfo.data data)

    {

        beginTime = TimeUtil.FromUTC(data.startTime * 1000L);

        endTime = TimeUtil.FromUTC(data.endTime * 1000L);

        myRank = data.rank;

        myScore = data.power;



        rankList.Clear();

        for (int i = 0; i < data.rankList.Count; i++)

        {

            ArenaOpponentInfo info = new ArenaOpponentInfo();

            info.SetData(data.rankList[i]);

            rankList.Add(info);

        }



        rewardList.Clear();

        for (int i = 0; i < data.prizeList.Count; i++)

        {

            core.RankPrizeInfo.data reward = data.prizeList[i];

            int maxRank = Mathf.Min(reward.toRank, PluginSingleton<GeneralDefine>.Instance.ActivityMaxReward);

            for (int j = reward.fromRank; j <= maxRank; j++)

            {

                RankRewardInfo rewardInfo = new RankRewardInfo();

                rewardInfo.SetData(RefReward.GetRewardList(RefMail.GetRef(reward.mailID).PrizeID), j);

                rewardList.Add(rewardInfo);

            }

        }

        rewardList.Sort(RankRewardInfo.SortDivinationReward);

    }

}





public class RebateStoreInfo : ActivityInfo

{

    public DateTime beginRebate;

    public DateTime endRebate;

    public StoreType storeType;

    /// <summary>
    /// The raw record is kept as well as the unpacked fields below.
    /// </summary>
    public core.RSActivityInfo.data data;

    public int discount;

    public List<int> goodTypes = new List<int>();



    public void SetData(core.RSActivityInfo.data _data)

    {

        data = _data;

        aId = _data.aid; ;

        title = _data.title;

        beginTime = TimeUtil.FromUTC(_data.beginTime * 1000L);

        endTime = TimeUtil.FromUTC(_data.endTime * 1000L);



        beginRebate = TimeUtil.FromUTC(_data.beginRebate * 1000L);

        endRebate = TimeUtil.FromUTC(_data.endRebate * 1000L);



        storeType = (StoreType)_data.store;

        discount = _data.discount;

        goodTypes.Clear();

        // goodTypes is cleared before refilling, so a repeated SetData does not pile up duplicate
        // types.
        goodTypes.AddRange(_data.goodTypes);

    }



    /// <summary>
    /// True only while the current time lies inside the rebate window, both ends included. The time
    /// comes from VersionMgr.Now instead of DateTime.Now.
    /// </summary>
    public bool IsDiscountTime

    {

        get

        {

            System.DateTime now = PluginSingleton<VersionMgr>.Instance.Now;

            return now >= beginRebate && now <= endRebate;

        }

    }

}



public class LimitGroupInfo : ActivityInfo


{

    public List<GiftPackageItem> giftPackageItemList = new List<GiftPackageItem>();



    /// <summary>
    /// Sets only endTime, plus a title from the ActName_eAT_GroupBuyingActivity language key;
    /// beginTime keeps its construction time. The package list is rebuilt with one GiftPackageItem
    /// per record.
    /// </summary>
    public void SetData(long _endTime, List<core.GroupBuyingActivity.data> _data)

    {

        endTime = TimeUtil.FromUTC(_endTime * 1000L);

        title = GameMessage.GetLang("ActName_eAT_GroupBuyingActivity");



        giftPackageItemList.Clear();

        for (int i = 0; i < _data.Count; i++)

        {

            GiftPackageItem item = new GiftPackageItem();

            item.SetData(_data[i]);

            // Contains compares through GiftPackageItem's equality, and no override of it appears
            // here.
            if (!giftPackageItemList.Contains(item))

            {

                giftPackageItemList.Add(item);

            }

        }

    }

}



public class GiftPackageItem

{

    public int gid = 1;

    public string icon = "Hero_10114";

    public string name = "2";

    public List<RewardStruct> rewardList = new List<RewardStruct>();

    public List<BonusItem> bonusList = new List<BonusItem>();

    public int price = 4;

    public int sold = 5;

    public int max = 7;

    public int purchase = 6;



    /// <summary>
    /// Replaces the default field values with the record's values. Each good is resolved through
    /// RefUniformItem and each bonus record becomes a BonusItem.
    /// </summary>
    public void SetData(core.GroupBuyingActivity.data _data)

    {

        gid = _data.gid;

        name = _data.name;

        price = _data.price;

        sold = _data.sold;

        max = _data.max;

        purchase = _data.purchase;

        icon = _data.icon;



        // Goods and bonuses are appended to the lists already present, so the item should come
        // from a fresh instance, as in LimitGroupInfo.SetData.
        for (int i = 0; i < _data.goods.Count; i++)

        {

            RefUniformItem refItem = RefUniformItem.GetRef(_data.goods[i].itemID);

            RewardStruct reward = new RewardStruct(refItem, _data.goods[i].count);

            rewardList.Add(reward);

        }

        for (int i = 0; i < _data.bonus.Count; i++)

        {

            BonusItem item = new BonusItem();

            item.SetData(_data.bonus[i]);

            bonusList.Add(item);

        }

    }

}



public class BonusItem

{

    public bool canGet = false;

    public int count = 1;

    public List<RewardStruct> bonuslist = new List<RewardStruct>();

    public int hasGot = 3;



    /// <summary>
    /// canGet is not set here and stays false. Each bonus good is resolved through RefUniformItem
    /// with its own count.
    /// </summary>
    public void SetData(core.GroupBuyingBonus.data _bonus)

    {

        count = _bonus.count;

        hasGot = _bonus.hasGot;

        for (int i = 0; i < _bonus.bonusGoods.Count; i++)

        {

            RefUniformItem refItem = RefUniformItem.GetRef(_bonus.bonusGoods[i].itemID);

            RewardStruct reward = new RewardStruct(refItem, _bonus.bonusGoods[i].count);

            bonuslist.Add(reward);

        }

    }

}



/// <summary>

/// 兑换物品，活动数据下发结构

/// </summary>

public class ExchangeInfo

{

    public int groupId;

    public int recieved = 0;//已兑换次数

    public int recieveLimit;//已兑换次数上限



    public Dictionary<int, ExchangeReward> exchangedRewardList = new Dictionary<int, ExchangeReward>();



    /// <summary>
    /// Remaining exchanges, limit minus received. A negative result is logged as bad server data
    /// and clamped to 0; for example a limit of 3 with 5 received gives 0.
    /// </summary>
    public int RemainTimes

    {

        get

        {

            int result = recieveLimit - recieved;

            if (result < 0)

            {

                Debug.LogError("服务器下发数据有错！recieveLimit: " + recieveLimit + "\trecieved: " + recieved);

                result = 0;

            }

            return result;

        }

    }



    /// <summary>

    /// 每组兑换物品的名字

    /// </summary>

    public string Name

    {

        get

        {

            // Looks up a per-group language key; groupId 3 reads ExchangeAct_Category_3.
            return GameMessage.GetLang(string.Format("ExchangeAct_Category_{0}", groupId));

        }

    }



    /// <summary>
    /// Rebuilds the dictionary keyed by exchangeId. Dictionary.Add throws if two records share an
    /// exchangeId.
    /// </summary>
    public void SetData(core.ExchangeRewardInfo.data _data)

    {

        groupId = _data.refid;

        recieved = _data.recieved;

        recieveLimit = _data.recieveLimit;

        exchangedRewardList.Clear();

        for (int i = 0; i < _data.exchangeRewards.Count; i++)

        {

            ExchangeReward exchange = new ExchangeReward(_data.exchangeRewards[i]);

            exchangedRewardList.Add(exchange.exchangeId, exchange);

        }

    }



    /// <summary>
    /// Returns a new list, so callers can change it without touching the stored itemList. An
    /// unknown id gives an empty list instead of null.
    /// </summary>
    public List<RewardStruct> GetRewardItemList(int _exchangeId)

    {

        List<RewardStruct> list = new List<RewardStruct>();

        ExchangeReward rewardData = null;

        exchangedRewardList.TryGetValue(_exchangeId, out rewardData);

        if (rewardData != null)

        {

            list.AddRange(rewardData.itemList);

        }

        return list;

    }



    public static int Sort(ExchangeInfo x, ExchangeInfo y)

    {

        // Orders groups by groupId ascending.
        return x.groupId.CompareTo(y.groupId);

    }



}



public class ExchangeReward

{

    public int exchangeId;

    public List<RewardStruct> condition = new List<RewardStruct>();//兑换所需物品ID列表

    public List<RewardStruct> itemList = new List<RewardStruct>();//兑换物品ID列表



    public ExchangeReward(core.ExchangeReward.data _data)

    {

        exchangeId = _data.exchangeId;

        condition = RefReward.GetRewardList(_data.conditon);

        itemList = RefReward.GetRewardList(_data.rewards);

    }



    public static int Sort(ExchangeReward x, ExchangeReward y)

    {

        // Orders entries by exchangeId ascending.
        return x.exchangeId.CompareTo(y.exchangeId);

    }



    /// <summary>

    /// 获取第二个条件(默认的)

    /// </summary>

    /// <returns></returns>

    public RewardStruct GetSecondCondition()

    {

        // Returns the last condition, which is the second one when there are exactly two. An empty
        // condition list makes the index -1 and throws.
        return condition[condition.Count - 1];

    }

}



#endregion
