/*
 * Drives card draws: it stores the server's draw state, works out free-draw availability from
 * countdown times, checks costs before sending draw requests, and stores drawn cards. Init
 * registers two handlers and loads the four RefRandomCard configs that the draw methods read. When
 * the info message arrives, DivinationData turns remaining seconds into absolute times, and the
 * two Update methods compute normalFree and rareFree, then are hooked to WindowManager's onUpdate
 * so they rerun on every update. Draw methods pass a type (0 gold, 1 crystal, 3 magic, 4
 * activity), a free flag and a single-or-ten flag to Send_RequireDrawCard, and results come back
 * in OnGetDrawCardResult.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using c2g;
using core;
using core.ProtoEnum;
using RenreVio;

public class LotteryMgr : Singleton<LotteryMgr>
{
    /// <summary>
    /// 抽卡信息，来自服务器
    /// </summary>
    public class DivinationData
    {
        public int alreadyGoldFree = 0;            // 已经拥有的金币免费次数
        public int alreadyCrystalFree = 0;         // 已经拥有的水晶免费次数
        public DateTime normalCompleteTime = DateTime.Now;  // 下一个时候能抽取安息金币宝箱
        public DateTime rareCompleteTime = DateTime.Now;    // 下一个时候能抽取安息水晶宝箱
        public int rareSurplusTime = 0;            // 安息水晶下次出传说卡牌的剩余次数
        public int legendRate = 0;                 // 水晶占卜出传说的几率
        public bool hasFirstTenCrystalDraw = false; // 是否今天有首次10连安息水晶占卜

		public int  specialRate = 0;               // 魔神占卜出传说的几率
		public DateTime specialBeginDate = DateTime.Now;// 魔神占卜的开启时间
		public DateTime specialEndDate = DateTime.Now;  // 魔神占卜的结束时间
		public bool specialOpen = false;                // 是否开启魔神占卜

		public List<CardInfo> drawCards = new List<CardInfo>();// 魔神占卜奖励给的卡牌

        /// <summary>
        /// Remaining seconds are added to the local DateTime.Now, so completion times are measured
        /// against the device clock. The magic-draw dates are multiplied by 1000 before being
        /// passed to TimeUtil.FromUTC.
        /// </summary>
        public void SetData(core.RandomCardInfo.data _data)
        {
            alreadyGoldFree = _data.goldFreeDraw;
            normalCompleteTime = DateTime.Now.AddSeconds (_data.goldFreeDrawRemainTime);
            alreadyCrystalFree = _data.crystalFreeDraw;
            rareCompleteTime = DateTime.Now.AddSeconds (_data.crystalFreeDrawRemainTime);
            rareSurplusTime = _data.nextDrawRareCardTimes;
            legendRate = _data.crystalDrawCardRate;

            specialRate = _data.magicDrawCardRate;
			specialBeginDate = TimeUtil.FromUTC(_data.magicDrawBeginDate * 1000L);
			specialEndDate = TimeUtil.FromUTC(_data.magicDrawEndDate * 1000L);
            specialOpen = _data.isMagicDrawOpen;
			
			// drawCards is rebuilt on every message; ids with no RefUniformItem are logged and
			// skipped.
			drawCards.Clear ();
			for(int i=0; i<_data.magicDrawCards.Count; i++)
			{
				CardInfo cardInfo = new CardInfo();
				RefUniformItem refItem = RefUniformItem.GetRef(_data.magicDrawCards[i]);

				if(refItem == null)
				{
					Debug.LogError("魔神占卜配置奖励卡牌请配置总表ID");
					continue;
				}

				cardInfo.SetRefData(refItem.ItemID, 1);
                // With this VersionMgr flag on, a card whose cardData ID is already listed is
                // added and then removed again, so each ID appears once; for example, ids 5, 5, 7
                // yield 5, 7. With the flag off, duplicates are kept.
                if (Singleton<VersionMgr>.Instance.enSpecialDivLegendCardShowOne)
                {
                    drawCards.Add(cardInfo);
                    int count = 0;
                    for (int m = 0; m < drawCards.Count; m++)
                    {
                        if (drawCards[m].cardData.ID == cardInfo.cardData.ID)
                            count++;
                    }

                    if (count >= 2)
                        drawCards.Remove(cardInfo);
               }
                else
                {
                    drawCards.Add(cardInfo);
                }
            }

            hasFirstTenCrystalDraw = _data.hasFirstTenCrystalDraw;
        }
    }

    // data
    public bool normalFree = false;             // 能否免费抽取普通卡牌
    public bool rareFree = false;               // 能否免费抽取稀有卡牌
    public int drawType = 0;                    // 0：普通卡牌，1：稀有卡牌
    public bool once = true;                    // 是否是单抽
    public DivinationData divinationData = new DivinationData ();
    public RefRandomCard normalRandom;        // 普通卡牌的随机信息
    public RefRandomCard rareRandom;          // 稀有卡牌的随机信息
    /// <summary>
    /// Configs for type 3 (magic) and type 4 (activity) draws.
    /// </summary>
    public RefRandomCard magicRandom;   
    public RefRandomCard activityRandom;   

    public List<CardInfo> drawCardResult = new List<CardInfo> ();          // 抽卡的结果
    /// <summary>
    /// One amount per prize in the last successful result, in message order.
    /// </summary>
    public List<int> drawCount = new List<int>();  // 稀有占卜抽取卡牌数量

    // 事件回调
    public List<EventDelegate> GetInfoCallback = new List<EventDelegate> ();       // 获得服务器信息后的更新 
    public List<EventDelegate> NormalTimeOverCall = new List<EventDelegate> ();    // 普通随机到时刷新消息
    public List<EventDelegate> RareTimeOverCall = new List<EventDelegate> ();      // 稀有随机到时刷新消息

    // functions
    public void Init()
    {
        Singleton<ProtolHandler>.Instance.RegisterHandler (3, 32, OnGetDrawCardInfo, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler (3, 34, OnGetDrawCardResult, true);
        normalRandom = RefRandomCard.GetRandomCardInfo (RandomCard_Type.Normal);
        rareRandom = RefRandomCard.GetRandomCardInfo (RandomCard_Type.Rare);
        magicRandom = RefRandomCard.GetRandomCardInfo (RandomCard_Type.Magic);
        activityRandom = RefRandomCard.GetRandomCardInfo (RandomCard_Type.Activity);
    }

    public void Clear()
    {
        Singleton<ProtolHandler>.Instance.UnregisterHandler (3, 32, OnGetDrawCardInfo);
        Singleton<ProtolHandler>.Instance.UnregisterHandler (3, 34, OnGetDrawCardResult);
    }

    // 更新能否免费抽取信息 
    void UpdateGoldFree()
    {
        // Seconds left until the gold countdown ends, truncated to int; zero or less means the
        // countdown is over.
        int currentValue = (int)divinationData.normalCompleteTime.Subtract (DateTime.Now).TotalSeconds;

        // 没有剩余时间
        if (currentValue <= 0) 
        {
            // Once hooked to onUpdate, this runs on every update, so NormalTimeOverCall fires each
            // update for as long as the countdown stays expired, not just once.
            EventDelegate.Execute (NormalTimeOverCall);	// 执行回调
            // 当前次数没达到免费次数，免费没达到
            if (divinationData.alreadyGoldFree < normalRandom.FreeTimes)
            {
                // Free only when the countdown has ended and fewer free draws than FreeTimes are
                // used; for example, FreeTimes 3 with 3 used keeps this false.
                normalFree = true;
                return;
            }
        }

        normalFree = false;
    }

    // 更新能否免费抽取信息
    void UpdateCrystalFree()
    {
        int currentValue = (int)divinationData.rareCompleteTime.Subtract (DateTime.Now).TotalSeconds;

        // 没有剩余时间
        if (currentValue <= 0) 
        {
            // Same repeated firing as the gold path, using rareCompleteTime and RareTimeOverCall.
            EventDelegate.Execute (RareTimeOverCall);   // 执行回调
            // 当前次数没达到免费次数，免费没达到
            if (divinationData.alreadyCrystalFree < rareRandom.FreeTimes)
            {
                rareFree = true;
                return;
            }
        }

        rareFree = false;
    }

    public void GoldDrawOnce()
    {
        // A free single draw skips the cost check entirely; otherwise OneCost of the configured
        // item must be held.
        RefUniformItem odItem = RefUniformItem.GetRef (normalRandom.CostItemID);
        // 有免费，或者单抽消耗的物品符合
        if ( normalFree || ItemMgr.CheckItemCount(odItem.ItemType, normalRandom.OneCost, odItem.ItemID, true) )
        {
            Send_RequireDrawCard(0, normalFree, true);
        }
    }

    public void GoldDrawTenTimes()
    {
        RefUniformItem odItem = RefUniformItem.GetRef (normalRandom.CostItemID);

        // 十连消耗的物品符合
        if (ItemMgr.CheckItemCount (odItem.ItemType, normalRandom.TenCost,odItem.ItemID, true)) 
        {
            Send_RequireDrawCard(0, false, false);
        }
    }


    public void CrystalDrawOnce()
    {
        RefUniformItem ssItem = RefUniformItem.GetRef (rareRandom.CostItemID);
        // When the YYBDrawCard activity icon is shown, the cost is scaled by its discount percent.
        // The int cast truncates, so a discount of 75 on a OneCost of 290 gives 217.5, which is
        // checked as 217.
        float cost = Singleton<ActivityMgr>.Instance.GetIconShowType(ActivityType.YYBDrawCard) != IconShowType.HIDE ? Singleton<ActivityMgr>.Instance.divinationRebate.discount / 100f * rareRandom.OneCost : rareRandom.OneCost;
        // 有免费，或者单抽消耗的物品符
        if (rareFree || ItemMgr.CheckItemCount (ssItem.ItemType, (int)cost, ssItem.ItemID, true)) 
        {
            // The request carries only the type, the free flag and the single flag, not the
            // computed cost.
            Send_RequireDrawCard(1, rareFree, true);
        }
    }

    public void CrystalDrawTenTimes()
    {
        RefUniformItem ssItem = RefUniformItem.GetRef (rareRandom.CostItemID);
        float cost = Singleton<ActivityMgr>.Instance.GetIconShowType(ActivityType.YYBDrawCard) != IconShowType.HIDE ? Singleton<ActivityMgr>.Instance.divinationRebate.discount / 100f * rareRandom.TenCost : rareRandom.TenCost;
        // 十连消耗的物品符合
        if (ItemMgr.CheckItemCount (ssItem.ItemType, (int)cost, ssItem.ItemID, true)) 
        {
            Send_RequireDrawCard(1, false, false);
        }
    }

    public void MagicDrawOnce()
    {
        // 判断活动有没有开启
        if (!divinationData.specialOpen)
        {
            // Magic draws are refused with a message while specialOpen from the last info message
            // is false; they have no free path.
            GameMessage.ShowMessage ("ActivityTimeOut");
            return;
        }

        RefUniformItem ssItem = RefUniformItem.GetRef (magicRandom.CostItemID);
        // 单抽消耗的物品符合
        if (ItemMgr.CheckItemCount (ssItem.ItemType, magicRandom.OneCost, ssItem.ItemID, true)) 
        {
            Send_RequireDrawCard(3, false, true);
        }
    }

    public void MagicDrawTenTimes()
    {
        //判断活动有没有开启
        if (!divinationData.specialOpen)
        {
            GameMessage.ShowMessage ("ActivityTimeOut");
            return;
        }

        RefUniformItem ssItem = RefUniformItem.GetRef (magicRandom.CostItemID);
        // 十连消耗的物品符合
        if (ItemMgr.CheckItemCount (ssItem.ItemType, magicRandom.TenCost, ssItem.ItemID, true)) 
        {
            Send_RequireDrawCard(3, false, false);
        }
    }

    public void ActivityDrawOnce()
    {
        // Activity draws are allowed only while the TimeLimitDrawCard icon is not hidden.
        if (Singleton<ActivityMgr>.Instance.GetIconShowType(ActivityType.TimeLimitDrawCard) == IconShowType.HIDE)
        {
            GameMessage.ShowMessage ("ActivityTimeOut");
            return;
        }

        if (Singleton<ActivityMgr>.Instance.HasFreeTry == 1)
        {
            // HasFreeTry equal to 1 sends a free single draw with no cost check.
            Send_RequireDrawCard(4, true, true);
            return;
        }

        RefUniformItem ssItem = RefUniformItem.GetRef (activityRandom.CostItemID);
        // 单抽消耗的物品符合
        if (ItemMgr.CheckItemCount (ssItem.ItemType, activityRandom.OneCost, ssItem.ItemID, true)) 
        {
            Send_RequireDrawCard(4, false, true);
        }
    }

    public void ActivityTenTimes()
    {
        if (Singleton<ActivityMgr>.Instance.GetIconShowType(ActivityType.TimeLimitDrawCard) == IconShowType.HIDE)
        {
            GameMessage.ShowMessage("ActivityTimeOut");
            return;
        }
        
        RefUniformItem ssItem = RefUniformItem.GetRef (activityRandom.CostItemID);
        // 十连消耗的物品符合
        if (ItemMgr.CheckItemCount (ssItem.ItemType, activityRandom.TenCost, ssItem.ItemID, true))
        {
            Send_RequireDrawCard(4, false, false);
        }
    }

    #region 服务器消息
    void OnGetDrawCardInfo(NetworkPacket _msg)
    {
        c2g.S_DrawRandomCardInfo.data msg = _msg.GetPacketData<c2g.S_DrawRandomCardInfo.data> ();
        // Free flags are computed at once, then hooked to onUpdate so they follow the countdowns.
        divinationData.SetData (msg.randomCardInfo);
        UpdateGoldFree();
        UpdateCrystalFree();
        EventDelegate.Add (WindowManager.Instance.onUpdate, UpdateGoldFree);
        EventDelegate.Add (WindowManager.Instance.onUpdate, UpdateCrystalFree);
        // GetInfoCallback runs last, so its listeners see the updated data and free flags.
        EventDelegate.Execute (GetInfoCallback);
    }
    void OnGetDrawCardResult(NetworkPacket _msg)
    {
        c2g.S_DrawRandomCards.data msg = _msg.GetPacketData<c2g.S_DrawRandomCards.data> ();

        switch (msg.res) 
        {
		    // 成功
		    case GeneralErrorResult.GENERAL_SUCCESS:
            {
                // On success, the previous result lists are replaced with this message's content.
                drawType = msg.type;
                once = msg.once;

			    drawCardResult.Clear ();
                drawCount.Clear();

                for (int i = 0; i < msg.cards.Count; i++) 
                {
                    // Card prizes are built with SetRefData and chip prizes with SetChipData.
                    // Other prize types add nothing to drawCardResult, while drawCount gets an
                    // amount for every prize of any type.
                    core.FightPrize.data cardData = msg.cards [i];

                    if (cardData.prizeType == (int)PrizeType.Card)
                    {
                        CardInfo info = new CardInfo ();
                        info.SetRefData (cardData.prizeID, 1);
                        drawCardResult.Add (info);
                    }
                    else if (cardData.prizeType == (int)PrizeType.Cardchip)
                    {
                        CardInfo info = new CardInfo ();
                        info.SetChipData (cardData.prizeID);
                        drawCardResult.Add (info);
                    }

                    drawCount.Add (cardData.amount);
                }

			    break;
            }

		    // 失败，重新请求占卜信息
		    default:
			    // On any failure, draw info is requested again to refresh local state, and the
			    // result code's enum name is passed to GameMessage.ShowMessage.
			    Send_RequireDrawCardInfo ();
			    GameMessage.ShowMessage(msg.res.ToString());
			    break;
        }
    }

    // 发送消息
    // 请求安息占卜信息
    public void Send_RequireDrawCardInfo()
    {
		Launch.session.Send( make_C0320_DrawRandomCardInfo.Make() );
    }

    // 请求占卜
    // drawType 宝箱类型， free 是否免费，once 是否抽取1次，非1就是10次
    public void Send_RequireDrawCard(int _type, bool _free, bool _once)
    {
        // 试炼状态不许行动
        if (Singleton<CardListMgr>.Instance.CheckLimitCard(true))
        {
            // Every draw request, including free ones, is blocked while CheckLimitCard(true)
            // returns true.
            return;
        }

		Launch.session.Send( make_C0322_DrawRandomCards.Make(_type, _free, _once) );
    }

    #endregion
}
