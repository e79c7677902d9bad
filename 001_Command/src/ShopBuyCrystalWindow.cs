/*
 * Shows the crystal recharge shop: a VIP progress header and a scrolling list of offers, each
 * drawn by a RechargeItemGroup. Opening the window registers network handlers and asks
 * ShopBuyCrystalMgr for the goods list. That list reply refreshes both the header and the grid,
 * later goods or VIP updates refresh only their own part, and closing removes the same handlers.
 * RefreshGrid reuses item groups by index, wires each buy button to OnBuy, and subscribes a
 * one-second timer while any item has time left. Each tick counts those items down, and an item
 * that reaches zero leaves the window's countDownList and redraws itself. OnBuy sends special
 * offer types to their own windows and sends all other purchases through ProcessBuyCrystal.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using RenreVio;

public class ShopBuyCrystalWindow : BaseWindowWrapper<ShopBuyCrystalWindow>
{
	/// <summary>
	/// VIP header widgets, filled by RefreshVipInfo and hidden together when the version has the
	/// VIP view turned off.
	/// </summary>
	UILabelEx lblCurVip;
	UILabelEx lblNextVip;
	UISliderEx sldProgress;
	UILabelEx lblNeed;
	UILabelEx lblMoreNum;

	UIButton btnVipInfo;
    UILabelEx maxLevelTip;
    GameObject rechargeTitle;

	UIPanel panel;
	UITable table;
	GameObject prefabShopItem;

    //关闭的时候注销掉，处理贷款的剩余时间
    public bool isBindPro = false;

    //获奖信息
    RewardStruct rewardStruct = new RewardStruct();
    /// <summary>
    /// Reused for every purchase result: cleared, then given the single crystal reward before it is
    /// handed to the reward window.
    /// </summary>
    List<RewardStruct> rewardList = new List<RewardStruct>();

    /// <summary>
    /// Item groups created on demand by RefreshGrid and kept for reuse; index i always pairs with
    /// the i-th entry of the manager's recharge list, and surplus groups are hidden rather than
    /// destroyed.
    /// </summary>
    List<RechargeItemGroup> activityUIList = new List<RechargeItemGroup>();

    //需要倒计时处理的列表
    public List<RechargeItemGroup> countDownList = new List<RechargeItemGroup>();

    //美术特效添加
    GameObject goRenWu;
    GameObject goKuangKuang;

    /// <summary>
    /// Details of the latest purchase request, written by ProcessBuyCrystal just before the request
    /// is sent.
    /// </summary>
    public static int price = 0;
    public static string billTitle;
    public static int rechargeId;

	/// <summary>
	/// Drops the per-second timer subscription if RefreshGrid made one, so a closed window stops
	/// counting down; resetting the flag lets the next RefreshGrid subscribe again.
	/// </summary>
	protected  override void OnClose()
	{
		base.OnClose ();
		if (isBindPro)
		{
			OnTimeMsg.UnregisterMsg(OnTimeMsgType.Second, UpdateBySecond);
			isBindPro = false;
		}
	}

    protected override void OnOpen()
    {
        // The frame effect plays only when the version's recharge effect switch is off; with it
        // on, RefreshGrid adds effects to month-card buy buttons instead.
        if(Singleton<VersionMgr>.Instance.enRechargeEffect == false)
        {
            UINormalEffect.BeginEffect(this, "UI_Rechargeinterface_1", goKuangKuang, 0, 0, true); //美术说暂时不需要左侧的特效
        }
        UINormalEffect.BeginEffect(this, "UI_Rechargeinterface_2", goRenWu, 0, 0, true);
    }

	protected override void OnPreOpen()
	{
        // Each handler registered here is removed in OnPreClose with the same pair of numbers; the
        // goods list reply, handled by OnStoreGoodsList, is what first fills the window.
        Singleton<ProtolHandler>.Instance.RegisterHandler(9, 112, OnStoreGoodsList, false);
        Singleton<ProtolHandler>.Instance.RegisterHandler(9, 114, OnBuyCrystal, false);
        Singleton<ProtolHandler>.Instance.RegisterHandler(9, 115, OnBuyCrystalRes, false);
        Singleton<ProtolHandler>.Instance.RegisterHandler(9, 113, UpdateCrystalGoodsInfo, false);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 38, OnUpdateVipInfo, false);
		EventDelegate.Add(Launch.OnClickReturn, OnReturn);
		BaseWindowWrapper<PlayerResourceBarWindow>.instance.SwitchWindow(ToggleWindow.Recharge);

		// Sent after the handlers are in place, so the reply reaches OnStoreGoodsList.
		Singleton<ShopBuyCrystalMgr>.Instance.Send_RequireStoreGoodsList();
		base.OnPreOpen ();
	}

	protected override void OnPreClose()
	{
        Singleton<ProtolHandler>.Instance.UnregisterHandler(9, 112, OnStoreGoodsList);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(9, 114, OnBuyCrystal);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(9, 115, OnBuyCrystalRes);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(9, 113, UpdateCrystalGoodsInfo);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 38, OnUpdateVipInfo);
		EventDelegate.Remove(Launch.OnClickReturn, OnReturn);
		base.OnPreClose();
	}
	
	/// <summary>
	/// Looks up child widgets by path once, hides the item template so only clones show, and
	/// prepares the fixed crystal reward entry used by OnBuyCrystalRes.
	/// </summary>
	protected override void OnInitUIControlLogic ()
	{
		base.OnInitUIControlLogic();
        activityUIList.Clear();

        //美术需求，特效更换
        goRenWu = uiPrefab.GetChildControl<Transform>("effect_RenWu").gameObject;
        goKuangKuang = uiPrefab.GetChildControl<Transform>("effect_KuangKuang").gameObject;

        btnVipInfo = uiPrefab.GetChildControl<UIButton>("Btn_CheckVip");

        lblCurVip = uiPrefab.GetChildControl<UILabelEx>("Lbl_VipLevel");
		lblNextVip = uiPrefab.GetChildControl<UILabelEx>("Lbl_VipLevelNext");
        maxLevelTip = uiPrefab.GetChildControl<UILabelEx>("Lbl_MaxLevelTip");
        rechargeTitle = uiPrefab.GetChildControl<Transform>("JapanTitle").gameObject;

        sldProgress = uiPrefab.GetChildControl<UISliderEx>("Slider_vip");
		lblNeed = uiPrefab.GetChildControl<UILabelEx>("Slider_vip/Lbl_Need");

		panel = uiPrefab.GetChildControl<UIPanel>("UISv_Item/Panel");
		table = uiPrefab.GetChildControl<UITable>("UISv_Item/Panel/UIGrid");
		prefabShopItem = uiPrefab.GetChildControl<Transform>("UISv_Item/ShopItem_Template").gameObject;
		// The template stays hidden; RefreshGrid clones it under the table once for each offer.
		prefabShopItem.SetActive(false);

		lblMoreNum = uiPrefab.GetChildControl<UILabelEx>("Lbl_MoreNum");


		subUIPanels.Add(panel);

		// Set replaces any earlier click handler instead of adding one, so the VIP button only
		// opens the VIP window.
		EventDelegate.Set(btnVipInfo.onClick, BaseWindowWrapper<VipWindow>.Open);

		// The reward shown after a purchase is always crystals; only its count changes from one
		// result to the next.
		rewardStruct.ItemType = PrizeType.Crystal;
		rewardStruct.UniformID = 4;
		rewardStruct.ItemID = 0;
		rewardStruct.quality = ItemMgr.GetItemQuality(rewardStruct.ItemType, rewardStruct.ItemID);
		rewardStruct.itemName = ItemMgr.GetItemName(rewardStruct.ItemType, rewardStruct.ItemID);
	}

    void OnUpdateVipInfo(NetworkPacket _msg)
	{
		RefreshVipInfo();
	}

    void UpdateCrystalGoodsInfo(NetworkPacket _msg)
	{
		RefreshGrid();
	}

    void OnBuyCrystalRes(NetworkPacket _msg)
	{
		// A result of 0 shows nothing; any other result opens the reward window with the recharged
		// crystal count.
		var msg = _msg.GetPacketData<c2g.S_NotifyBuyCrystalResult.data>();
		// 获取奖励物品数据
		if (msg.res == 0)
		{
			return;
		}
		
		rewardList.Clear();
		rewardStruct.count = msg.rechargeCount;
		rewardList.Add(rewardStruct);
		BaseWindowWrapper<GetRewardWindow>.Open();
		BaseWindowWrapper<GetRewardWindow>.instance.SetData(rewardList);
	}

    void OnBuyCrystal(NetworkPacket _msg)
	{

	}

    void OnStoreGoodsList(NetworkPacket _msg)
	{
		RefreshWnd();
	}

	/// <summary>
	/// Full refresh used when the goods list arrives: the header first, then the offers.
	/// </summary>
	void RefreshWnd()
	{
		RefreshVipInfo();
		RefreshGrid();
	}

	void RefreshVipInfo()
	{
        // With the VIP view off, the title object replaces the header and every VIP widget is
        // hidden.
        if (Singleton<VersionMgr>.Instance.openVipView)
        {
            lblCurVip.gameObject.SetActive(true);
            btnVipInfo.gameObject.SetActive(true);
            sldProgress.gameObject.SetActive(true);
            rechargeTitle.SetActive(false);
            RefVIP vipInfo = Singleton<PlayerInforMgr>.Instance.GetVipInfo();
            lblCurVip.text = Singleton<GeneralDefine>.Instance.GetVIPIcon(vipInfo.VIPLevel);

            // Looked up even at max level, but read only in the branch that is not max level.
            RefVIP nextVipInfo = RefVIP.GetRefVIPInfo(vipInfo.VIPLevel + 1);

            if (maxLevelTip != null)
                NGUITools.SetActive(maxLevelTip.gameObject, vipInfo.IsMaxLv);
            lblNextVip.SetActive(!vipInfo.IsMaxLv);
            lblMoreNum.SetActive(!vipInfo.IsMaxLv);

            if (vipInfo.IsMaxLv)
            {
                lblNeed.text = string.Empty;
            }
            else
            {
                lblNextVip.text = Singleton<GeneralDefine>.Instance.GetVIPIcon(nextVipInfo.VIPLevel);
                lblNeed.text = string.Format("{0}/{1}", Singleton<PlayerInforMgr>.Instance.vipExp, nextVipInfo.Amount);
                // Progress within the current level, cast to float before dividing so the result
                // is fractional. Example: exp 1500, current level amount 1000 and next amount 2000
                // give (1500-1000)/(2000-1000)=0.5, and lblMoreNum then shows 500.
                sldProgress.value = (float)(Singleton<PlayerInforMgr>.Instance.vipExp - vipInfo.Amount) / (nextVipInfo.Amount - vipInfo.Amount);

                // The current level amount cancels out, leaving the next level amount minus the
                // current exp.
                lblMoreNum.text = (nextVipInfo.Amount - vipInfo.Amount - (Singleton<PlayerInforMgr>.Instance.vipExp - vipInfo.Amount)).ToString();
            }
        }
        else
        {
            if (maxLevelTip != null)
                NGUITools.SetActive(maxLevelTip.gameObject, false);
            lblCurVip.gameObject.SetActive(false);
            lblNextVip.SetActive(false);
            lblMoreNum.SetActive(false);
            btnVipInfo.gameObject.SetActive(false);
            sldProgress.gameObject.SetActive(false);
            rechargeTitle.SetActive(true);
        }
	}

	void RefreshGrid()
	{
		// With no list yet, nothing changes and any groups already shown stay as they are.
		if (Singleton<ShopBuyCrystalMgr>.Instance.rechargeInfoList == null || Singleton<ShopBuyCrystalMgr>.Instance.rechargeInfoList.Count == 0)
		{
			return;
		}
		var dataList = Singleton<ShopBuyCrystalMgr>.Instance.rechargeInfoList;
		int count = dataList.Count;

        countDownList.Clear();

        for (int i = 0; i < count; i++)
        {
            RechargeInfo rechargeInfo = dataList[i];
            // New groups are cloned only when the list has grown beyond the groups that already
            // exist.
            if (activityUIList.Count <= i)
            {
                var cloneGo = NGUITools.AddChild(table.gameObject, prefabShopItem);
                RechargeItemGroup group = new RechargeItemGroup();
                group.InitGroup(cloneGo);
                activityUIList.Add(group);
            }

            // A popup gift is hidden once its bought count reaches its amount; every other entry
            // is shown.
            activityUIList[i].Show(rechargeInfo.rechargeType == ERechargeActivities.KR_POPUPGIFT && rechargeInfo.buyedCount >= rechargeInfo.amount ? false : true);
            activityUIList[i].SetGroupValue(rechargeInfo);
            // Set replaces the handler left by an earlier refresh of this reused group. Because
            // rechargeInfo is declared inside the loop, each closure buys its own entry.
            EventDelegate.Set(activityUIList[i].btnBuy.onClick, () =>
            {
                OnBuy(rechargeInfo);
            });

            // SetGroupValue has just copied the entry's remaining time into fixedTime, so only
            // items with time left join the countdown.
            if (activityUIList[i].fixedTime > 0)
                countDownList.Add(activityUIList[i]);
        }

        //剩余的隐藏
        for (int i = count; i < activityUIList.Count; i++)
        {
            activityUIList[i].Show(false);
        }

        //要处理时间的列表
        if (!isBindPro && countDownList.Count > 0)
        {
            // Subscribes only once; the flag stops a second registration when RefreshGrid runs
            // again.
            OnTimeMsg.RegisterMsg(OnTimeMsgType.Second, UpdateBySecond);
            isBindPro = true;
        }

        if (isBindPro && countDownList.Count <= 0)
        {
            // With nothing left to count, the subscription is dropped.
            OnTimeMsg.UnregisterMsg(OnTimeMsgType.Second, UpdateBySecond);
            isBindPro = false;
        }

        // Asks the table to lay itself out again after groups were shown or hidden.
        table.repositionNow = true;

        if (Singleton<VersionMgr>.Instance.enRechargeEffect == true)
        {
            for (int i = 0; i < count; i++)
            {
                // Month-card buy buttons get an extra effect only when the version's recharge
                // effect switch is on.
                if (dataList[i].monthCardType == MonthCardType.GeneralCard || dataList[i].monthCardType == MonthCardType.SuperCard)
                {
                    //美术需求，月卡类型购买按钮特效展示
                    UINormalEffect.BeginEffect(this, "UI_Rechargeinterface_EN_1", activityUIList[i].btnBuy.gameObject, 0, 0, false);
                }
            }
        }
	}
    void UpdateBySecond(object[] _objs)
    {
        // Walks backwards because OnCountDown can remove the item from countDownList, through the
        // window instance, once its time runs out, which would shift later indexes.
        for (int i = countDownList.Count - 1; i >= 0; i--)
        {
            RechargeItemGroup item = countDownList[i];
            item.OnCountDown();
        }
    }

    void OnBuy(RechargeInfo _rechargeInfo)
    {
        // Popup gifts and any-amount offers open their own windows; every other type buys directly
        // with the entry's price and a localized title.
        if (_rechargeInfo.rechargeType == ERechargeActivities.KR_POPUPGIFT)
        {
            BaseWindowWrapper<CrystalSureBuyWindow>.instance.OpenWnd(_rechargeInfo);
        }
        else if (_rechargeInfo.rechargeType == ERechargeActivities.ANY_AMOUNT)
        {
            BaseWindowWrapper<BuyAnyCrystalWindow>.instance.OpenWindow(_rechargeInfo);
        }
        else
        {
            ProcessBuyCrystal(_rechargeInfo, _rechargeInfo.price, GameMessage.GetLang(_rechargeInfo.title, _rechargeInfo.amount));
        }

    }

    /// <summary>
    /// 充值接口 （自定义充值，用按钮形式）
    /// </summary>
    /// <param name="_price"></param>
    /// <param name="_title"></param>
    public void ProcessBuyCrystal(RechargeInfo _rechargeInfo, int _price, string _title)
    {
        // A rebate offer cannot be bought again while more days remain than buyAgainRemainDays.
        // For example, 10 days left against a limit of 5 shows a tip and sends nothing.
        if (_rechargeInfo.rechargeType == ERechargeActivities.REBATE)
        {
            if (_rechargeInfo.remainDays > _rechargeInfo.buyAgainRemainDays)
            {
                string text = string.Format(GameMessage.GetLang("RechargeReturnBenefitTips"), _rechargeInfo.amount, _rechargeInfo.buyAgainRemainDays);
                BaseWindowWrapper<CenterTipsWindow>.instance.AddFadeTips(Color.white, text);
                return;
            }
        }

        // Recorded before the request goes out, and only when the rebate check above has let the
        // purchase through.
        price = _price;
        billTitle = _title;
        rechargeId = _rechargeInfo.ID;
        string billno = null;

        string tag = null;

        billno = "j3VLUSjdfTIA";
        tag = "SuperSDKForAndroid";
        // One unit is requested, except for any-amount offers, where the count equals the given
        // price.
        int count = 1;
        //任意金额
        if (_rechargeInfo.rechargeType == ERechargeActivities.ANY_AMOUNT)
        {
            count = _price / 1;
        }


        Singleton<ShopBuyCrystalMgr>.Instance.Send_RequestBuyCrystal(_rechargeInfo.ID, billno, tag, _rechargeInfo.activity, count);
    }
}

//充值物品BOX
public class RechargeItemGroup : UIGroup
{
    /// <summary>
    /// Public so that the window can wire its click to OnBuy and attach effects to it.
    /// </summary>
    public UIButton btnBuy;
    UILabelEx lblPrice;
    UILabelEx lblTile;


    UILabelEx lblDesc;
    UILabelEx lblLimitDesc;
    UISprite sptIcon;
    /// <summary>
    /// Seconds left for this offer, seeded from the entry and decremented once per tick by
    /// OnCountDown; the window also reads it to decide whether the item counts down.
    /// </summary>
    public long fixedTime;//剩余时间
    /// <summary>
    /// Limit text plus a newline, placed before the countdown in the limit label.
    /// </summary>
    string limitBuy;
    UISprite sptRecommend;

    UILabelEx lblName;

    RechargeInfo rechargeInfo;
    /// <summary>
    /// Localized day count, placed between the limit text and the hours in the countdown label.
    /// </summary>
    string days;

    /// <summary>
    /// Resolves the offer's widgets by path under the cloned template; this must run before
    /// SetGroupValue uses them.
    /// </summary>
    public override void InitGroup(GameObject _parent)
    {
        base.InitGroup(_parent);
        btnBuy = _parent.GetChildControl<UIButton>("Btn_Buy");
        lblPrice = _parent.GetChildControl<UILabelEx>("Btn_Buy/Lbl_Content");
        lblTile = _parent.GetChildControl<UILabelEx>("Lbl_Title");
        lblDesc = _parent.GetChildControl<UILabelEx>("Lbl_Content");
        lblLimitDesc = _parent.GetChildControl<UILabelEx>("Lbl_TipDiscount");
        sptIcon = _parent.GetChildControl<UISprite>("Spt_Icon");
        sptRecommend = _parent.GetChildControl<UISprite>("Spt_Recommond");
        lblName = _parent.GetChildControl<UILabelEx>("Spt_Recommond/Lbl_Name");
    }

    public void Show(bool _show)
    {
        parent.gameObject.SetActive(_show);
    }

    /// <summary>
    /// Stores the entry, seeds the countdown, and fills the title, icon and limit text, then lets
    /// OnUpdateData set the price and activity labels.
    /// </summary>
    public void SetGroupValue(RechargeInfo _rechargeInfo)
    {
        rechargeInfo = _rechargeInfo;
        fixedTime = _rechargeInfo.fiexed;

        // Turned back on at every fill because OnUpdateData may have hidden them for an earlier
        // entry in this reused group.
        sptRecommend.gameObject.SetActive(true);
        lblDesc.gameObject.SetActive(true);
        lblLimitDesc.gameObject.SetActive(true);

        lblTile.text = string.Format(GameMessage.GetLang(_rechargeInfo.title), _rechargeInfo.amount);
        RefIcon.SetSprite(sptIcon, _rechargeInfo.rechargeIcon);

        //只作显示，不做数据处理，所以放这里
        if (_rechargeInfo.quota > 0 || _rechargeInfo.monthCardType == MonthCardType.GeneralCard)
        {
            lblLimitDesc.text = string.Format(GameMessage.GetLang(_rechargeInfo.limitDescription), _rechargeInfo.quota);
            limitBuy = lblLimitDesc.text + "\n";
        }
        // Whole days in the remaining seconds: 172800 seconds gives 2, while less than a day
        // leaves the days text unchanged here.
        int countDay = (int)(fixedTime / (24 * 60 * 60));
        if (countDay > 0)
        {
            days = string.Format(GameMessage.GetLang("RechargeDays"), countDay);
        }
        OnUpdateData(_rechargeInfo);
    }

    public void OnCountDown()
    {
        // Builds hours:minutes:seconds after the days text, without zero padding. For 90061
        // seconds, hours are (1501-1440)/60=1, minutes 1501%60=1 and seconds 1, so the tail reads
        // 1:1:1. Popup gifts keep their label unchanged.
        if (rechargeInfo.rechargeType != ERechargeActivities.KR_POPUPGIFT)
            lblLimitDesc.text = limitBuy
            + days
            + (fixedTime / (60) - (fixedTime) / (24 * 60 * 60) * 24 * 60) / (60)
            + ":" + (fixedTime / (60)) % 60 + ":" + (fixedTime) % 60;

        // Decremented after drawing, so the label shows the value from before this tick.
        fixedTime--;
        if (fixedTime <= 0)
        {
            // Leaves the countdown list, then redraws so the price and labels reflect the expired
            // time.
            BaseWindowWrapper<ShopBuyCrystalWindow>.instance.countDownList.Remove(this);

            OnUpdateData(rechargeInfo);
        }
    }

    void OnUpdateData(RechargeInfo _rechargeInfo)
    {
        // This default reads the unscaled price, but every branch below overwrites it with the
        // price divided by 100.
        string str = GameMessage.GetLang("RechargeMoney", _rechargeInfo.price);
        //任意金额
        if (_rechargeInfo.rechargeType == ERechargeActivities.ANY_AMOUNT)
        {
            str = string.Format(GameMessage.GetLang("RechargeMoney"),( _rechargeInfo.price / 100f));
        }
        else if (_rechargeInfo.rechargeType == ERechargeActivities.DISCOUNT)//打折
        {
            //活动结束了就以原钱购买
            if (_rechargeInfo.buyedCount >= _rechargeInfo.quota || (_rechargeInfo.eventRemainTime != -1 && _rechargeInfo.fiexed <= 0))
            {
                // Full price applies once the quota is used up, or once a timed event
                // (eventRemainTime not -1) has no time left.
                str = string.Format(GameMessage.GetLang("RechargeMoney"), ( _rechargeInfo.price / 100f));
            }
            else
            {
                // Discounted price is price/100 times account/100; for example, price 1000 and
                // account 80 give 10 × 80 / 100 = 8.
                str = string.Format(GameMessage.GetLang("RechargeMoney"), ((_rechargeInfo.price / 100f) * (_rechargeInfo.account))/100f);
            }
        }
        else
        {
            str = string.Format(GameMessage.GetLang("RechargeMoney"), (_rechargeInfo.price / 100f));
        }

        lblPrice.text = str;

        //活动结束了处理
        if ((_rechargeInfo.rechargeType != ERechargeActivities.ANY_AMOUNT
            && _rechargeInfo.rechargeType != ERechargeActivities.REBATE)
            && ((_rechargeInfo.eventRemainTime != -1 && fixedTime <= 0)
            || _rechargeInfo.buyedCount >= _rechargeInfo.quota))
        {
            // Ended offers, other than any-amount and rebate, show the manager's shared activity
            // name, hide both description labels and stop counting by zeroing fixedTime. Ended
            // means a timed event with no time left or a used-up quota.
            lblName.text = Singleton<ShopBuyCrystalMgr>.Instance.activiteName;
            lblDesc.gameObject.SetActive(false);
            lblLimitDesc.gameObject.SetActive(false);
            fixedTime = 0;
        }
        else
        {
            lblName.text = GameMessage.GetLang(_rechargeInfo.activiteName);
            // Chooses the description text by offer type, and each type passes different arguments
            // to its format string.
            switch (_rechargeInfo.rechargeType)
            {
                case ERechargeActivities.NORMAL:
                    lblDesc.gameObject.SetActive(false);
                    lblLimitDesc.gameObject.SetActive(false);
                    break;
                case ERechargeActivities.REBATE:
                    if (_rechargeInfo.monthCardType == MonthCardType.GeneralCard)
                    {
                        // A general month card that is not yet bought, or bought with no days
                        // left, shows the offer text and the limit label; while days remain, it
                        // shows those days and hides the limit label.
                        if (_rechargeInfo.buyedCount <= 0)
                        {
                            lblDesc.text = string.Format(GameMessage.GetLang(_rechargeInfo.activitieContent),_rechargeInfo.monthCardRemainDay, _rechargeInfo.dailyCrystals);
                            lblLimitDesc.gameObject.SetActive(true);
                        }
                        else if (_rechargeInfo.buyedCount > 0)
                        {
                            if (_rechargeInfo.remainDays > 0)
                            {
                                lblDesc.text = string.Format(GameMessage.GetLang("RechargeMonthCardRemainDayBuyed"), _rechargeInfo.remainDays);
                                lblLimitDesc.gameObject.SetActive(false);
                            }
                            else if (_rechargeInfo.remainDays <= 0)
                            {
                                lblDesc.text = string.Format(GameMessage.GetLang(_rechargeInfo.activitieContent), _rechargeInfo.monthCardRemainDay, _rechargeInfo.dailyCrystals);
                                lblLimitDesc.gameObject.SetActive(true);
                            }
                        }
                    }else if (_rechargeInfo.monthCardType == MonthCardType.SuperCard)
                    {
                        lblDesc.text = string.Format(GameMessage.GetLang(_rechargeInfo.activitieContent),_rechargeInfo.dailyCrystals);
                        lblLimitDesc.gameObject.SetActive(false);
                    }
                    
                    break;
                case ERechargeActivities.COST_FREE:
                    lblDesc.text = string.Format(GameMessage.GetLang(_rechargeInfo.activitieContent), _rechargeInfo.eventAddition);
                    break;
                case ERechargeActivities.DOUBLE:
                    lblDesc.text = string.Format(GameMessage.GetLang(_rechargeInfo.activitieContent), _rechargeInfo.doubleCount);
                    break;
                case ERechargeActivities.DISCOUNT:
                    // account is divided by 10 for display, so an account of 80 shows as 8.
                    lblDesc.text = string.Format(GameMessage.GetLang(_rechargeInfo.activitieContent), _rechargeInfo.account/10);
                    break;
                case ERechargeActivities.KR_POPUPGIFT:
                    // Popup gifts clear the description but leave the label visible.
                    lblDesc.text =string.Empty;
                    break;
                case ERechargeActivities.ANY_AMOUNT:
                    lblDesc.gameObject.SetActive(false);
                    lblLimitDesc.gameObject.SetActive(false);
                    break;
                default:
                    break;
            }
        }
    }
}
