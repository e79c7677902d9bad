/*
 * Runs the divination screen and its three draw cards: a gold card paid with an item, a crystal
 * card, and a special card shown only while that mode is open. OnInitUIControlLogic finds the
 * labels and buttons by prefab path and binds the draw buttons to LotteryMgr. OnPreOpen registers
 * the network handlers, the per-frame callbacks and the item-change message, OnOpen lines up panel
 * depths and does the first full refresh, and OnPreClose removes those subscriptions again. The
 * label text comes from LotteryMgr, ActivityMgr and PlayerInforMgr state. A price label turns
 * yellow when the player holds enough of the cost and red otherwise.
 */
using System;
using UnityEngine;
using core.ProtoEnum;

/// <summary>
/// 占卜
/// </summary>
public class DivinationWindow : BaseWindowWrapper<DivinationWindow>
{
    /// <summary>
    /// Grid holding the draw cards; RefreshSpecial changes its scale and cell width depending on
    /// whether the special card is shown.
    /// </summary>
    UIGrid drawCardGrid;

    #region common
    UIPanel normalPanelFront, normalPanelBehind;
    UILabelEx showNormalFree;
    UIButton drawOneByNormal, drawTenByNormal;
    UILabelEx normalItemCount, normalOneTimesPrice, normalTenTimesPrice;
    UILabelEx ownNormalCount, showNormalPrice;
    UILabelEx normalExpDust;
    #endregion
    #region rare
    UIPanel rarePanelBehind;
    UILabelEx showRareFreeTime;
    UIButton drawOneBySpecial, drawTenBySpecial;
    UILabelEx surplusTimes1, rareOneTimesPrice, rareTenTimesPrice;
    GameObject rebateGroup;
    UILabelEx rebateTime, oneTimePriceBefore, oneTimePriceNow, tenTimePriceBefore, tenTimePriceNow;
    GameObject firstTip;
    #endregion
    #region special
    UIPanel rarePanelFront;
    UILabelEx showFreeTimes, showRarePrice, surplusTimes2;
    GameObject rareTag, showRebateGroup;
    UILabelEx showOneTimePriceBefore, showOneTimePriceNow, rareExpDust;
    GameObject legendTips;
    UILabelEx legendRate;
    #endregion
    #region magic
    GameObject specialGo;
    UIPanel specialPanel;
    UIEventTrigger specialEvent;
    UILabelEx specialTime, luckValue, specialPrice, specialExpDust;
    #endregion

    /// <summary>
    /// How many of the gold card's cost item the player holds. OnUpdateItem sets it and
    /// UpdateGoldFree reads it every frame to color the one-draw price, so it stays 0 or keeps an
    /// older count until OnUpdateItem runs.
    /// </summary>
    int curCostNum;


    #region override
    /// <summary>
    /// Each path is relative to the window prefab root, so a renamed or moved node in the prefab
    /// must be changed here too.
    /// </summary>
    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();

        drawCardGrid = uiPrefab.GetChildControl<UIGrid>("Grid");

        normalPanelFront = uiPrefab.GetChildControl<UIPanel>("Grid/Container_Normal/Btn_Front/Panel");
        normalPanelBehind = uiPrefab.GetChildControl<UIPanel>("Grid/Container_Normal/Btn_Reverse/Panel");
        showNormalFree = uiPrefab.GetChildControl<UILabelEx>("Grid/Container_Normal/Btn_Reverse/Panel/Lbl_Time");
        drawOneByNormal = uiPrefab.GetChildControl<UIButton>("Grid/Container_Normal/Btn_Reverse/Panel/Btn_DrawOnce");
        drawTenByNormal = uiPrefab.GetChildControl<UIButton>("Grid/Container_Normal/Btn_Reverse/Panel/Btn_DrawTen"); // 十连抽
        normalItemCount = uiPrefab.GetChildControl<UILabelEx>("Grid/Container_Normal/Btn_Reverse/Panel/Lbl_LastNumber");
        normalOneTimesPrice = uiPrefab.GetChildControl<UILabelEx>("Grid/Container_Normal/Btn_Reverse/Panel/Lbl_SpendOne");
        normalTenTimesPrice = uiPrefab.GetChildControl<UILabelEx>("Grid/Container_Normal/Btn_Reverse/Panel/Lbl_SpendTen");
        // The draw buttons call LotteryMgr directly; this window only reacts to the server replies
        // through the handlers registered in OnPreOpen. EventDelegate.Set replaces any delegates
        // already on the button.
        EventDelegate.Set(drawOneByNormal.onClick, Singleton<LotteryMgr>.Instance.GoldDrawOnce);// 金币单抽
        EventDelegate.Set(drawTenByNormal.onClick, Singleton<LotteryMgr>.Instance.GoldDrawTenTimes);

        ownNormalCount = uiPrefab.GetChildControl<UILabelEx>("Grid/Container_Normal/Btn_Front/Panel/Lbl_CardNum");
        showNormalPrice = uiPrefab.GetChildControl<UILabelEx>("Grid/Container_Normal/Btn_Front/Panel/Lbl_SpendNum");
        normalExpDust = uiPrefab.GetChildControl<UILabelEx>("Grid/Container_Normal/Btn_Front/Panel/Lbl_ExpDust");


        rarePanelFront = uiPrefab.GetChildControl<UIPanel>("Grid/Container_Rare/Btn_Front/Panel");
        rarePanelBehind = uiPrefab.GetChildControl<UIPanel>("Grid/Container_Rare/Btn_Reverse/Panel");
        // Shown by OnUpdateItem only until the player has done a first ten-draw with crystals.
        firstTip = uiPrefab.GetChildControl<Transform>("Grid/Container_Rare/Btn_Front/Panel/Lbl_FristTenTip").gameObject;
        showRareFreeTime = uiPrefab.GetChildControl<UILabelEx>("Grid/Container_Rare/Btn_Reverse/Panel/Lbl_Time");
        drawOneBySpecial = uiPrefab.GetChildControl<UIButton>("Grid/Container_Rare/Btn_Reverse/Panel/Btn_DrawOnce");
        drawTenBySpecial = uiPrefab.GetChildControl<UIButton>("Grid/Container_Rare/Btn_Reverse/Panel/Btn_DrawTen"); // 十连抽

        surplusTimes1 = uiPrefab.GetChildControl<UILabelEx>("Grid/Container_Rare/Btn_Reverse/Panel/Lbl_BottomTips");
        rareOneTimesPrice = uiPrefab.GetChildControl<UILabelEx>("Grid/Container_Rare/Btn_Reverse/Panel/Lbl_SpendOne");
        rareTenTimesPrice = uiPrefab.GetChildControl<UILabelEx>("Grid/Container_Rare/Btn_Reverse/Panel/Lbl_SpendTen");
        EventDelegate.Set(drawOneBySpecial.onClick, Singleton<LotteryMgr>.Instance.CrystalDrawOnce);// 水晶单抽 
        EventDelegate.Set(drawTenBySpecial.onClick, Singleton<LotteryMgr>.Instance.CrystalDrawTenTimes);

        showFreeTimes = uiPrefab.GetChildControl<UILabelEx>("Grid/Container_Rare/Btn_Front/Panel/Lbl_Time");
        showRarePrice = uiPrefab.GetChildControl<UILabelEx>("Grid/Container_Rare/Btn_Front/Panel/Lbl_SpendNum");
        surplusTimes2 = uiPrefab.GetChildControl<UILabelEx>("Grid/Container_Rare/Btn_Front/Panel/Lbl_BottomTips");
        rareTag = uiPrefab.GetChildControl<Transform>("Grid/Container_Rare/Btn_Front/Panel/Spt_Tag").gameObject;
        legendTips = uiPrefab.GetChildControl<Transform>("Grid/Container_Rare/Container_Tips").gameObject;
        legendRate = uiPrefab.GetChildControl<UILabelEx>("Grid/Container_Rare/Container_Tips/Lbl_LegendRate");
        rareExpDust = uiPrefab.GetChildControl<UILabelEx>("Grid/Container_Rare/Btn_Front/Panel/Lbl_ExpDust");
        // The discount containers and the plain price labels are toggled in opposite directions by
        // RefreshRebareView.
        showRebateGroup = uiPrefab.GetChildControl<Transform>("Grid/Container_Rare/Btn_Front/Panel/Container_DisCount").gameObject;
        showOneTimePriceBefore = uiPrefab.GetChildControl<UILabelEx>("Grid/Container_Rare/Btn_Front/Panel/Container_DisCount/Lbl_SpendBefore");
        showOneTimePriceNow = uiPrefab.GetChildControl<UILabelEx>("Grid/Container_Rare/Btn_Front/Panel/Container_DisCount/Lbl_SpendNow");


        rebateGroup = uiPrefab.GetChildControl<Transform>("Grid/Container_Rare/Btn_Reverse/Panel/Container_DisCount").gameObject;
        rebateTime = uiPrefab.GetChildControl<UILabelEx>("Grid/Container_Rare/Btn_Reverse/Panel/Container_DisCount/Lbl_Time");
        oneTimePriceBefore = uiPrefab.GetChildControl<UILabelEx>("Grid/Container_Rare/Btn_Reverse/Panel/Container_DisCount/Lbl_SpendBefore");
        oneTimePriceNow = uiPrefab.GetChildControl<UILabelEx>("Grid/Container_Rare/Btn_Reverse/Panel/Container_DisCount/Lbl_SpendNow");
        tenTimePriceBefore = uiPrefab.GetChildControl<UILabelEx>("Grid/Container_Rare/Btn_Reverse/Panel/Container_DisCount/Lbl_SpendBeforeTen");
        tenTimePriceNow = uiPrefab.GetChildControl<UILabelEx>("Grid/Container_Rare/Btn_Reverse/Panel/Container_DisCount/Lbl_SpendNowTen");

        specialGo = uiPrefab.GetChildControl<Transform>("Grid/Container_Special").gameObject;
        specialPanel = uiPrefab.GetChildControl<UIPanel>("Grid/Container_Special/Btn_Front/Panel");
        // AddMissingComponent makes sure the front button has an event trigger, and Add keeps any
        // click handlers already on it, so tapping the special card opens the special divination.
        specialEvent = uiPrefab.GetChildControl<Transform>("Grid/Container_Special/Btn_Front").gameObject.AddMissingComponent<UIEventTrigger>();
        EventDelegate.Add(specialEvent.onClick, DefaultOpen.OpenSpecialDivination);
        specialTime = uiPrefab.GetChildControl<UILabelEx>("Grid/Container_Special/Btn_Front/Panel/Lbl_OpenTime");
        luckValue = uiPrefab.GetChildControl<UILabelEx>("Grid/Container_Special/Btn_Front/Panel/Lbl_LuckValue");
        specialPrice = uiPrefab.GetChildControl<UILabelEx>("Grid/Container_Special/Btn_Front/Panel/Lbl_SpendNum");
        specialExpDust = uiPrefab.GetChildControl<UILabelEx>("Grid/Container_Special/Btn_Front/Panel/Lbl_ExpDust");

        subUIPanels.Add(specialPanel);
        subUIPanels.Add(specialPanel);
    }

    /// <summary>
    /// Every registration here has a matching removal in OnPreClose; one without the other would
    /// keep calling into this window after it closes. Message (3,32) refreshes the layout, (3,34)
    /// handles draw results, and (12,17) and (12,144) both refresh the rebate view.
    /// </summary>
    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        Singleton<ProtolHandler>.Instance.RegisterHandler(3, 32, OnGetDrawCardInfo, false);
        Singleton<ProtolHandler>.Instance.RegisterHandler(3, 34, OnGetDrawCardResult, false);
        Singleton<ProtolHandler>.Instance.RegisterHandler(12, 17, RefreshRebareView, false);
        Singleton<ProtolHandler>.Instance.RegisterHandler(12, 144, RefreshRebareView, false);
        EventDelegate.Add(WindowManager.Instance.onUpdate, UpdateGoldFree);
        EventDelegate.Add(WindowManager.Instance.onUpdate, UpdateCrystalFree);

        // While the rare draw is not free, ask the server for fresh draw info once its countdown
        // ends. The true argument makes the callback one-shot, so it is dropped after firing once.
        if (!Singleton<LotteryMgr>.Instance.rareFree)
        {
            EventDelegate.Add(Singleton<LotteryMgr>.Instance.RareTimeOverCall, Singleton<LotteryMgr>.Instance.Send_RequireDrawCardInfo, true);
        }
        if (!Singleton<LotteryMgr>.Instance.normalFree)
        {
            EventDelegate.Add(Singleton<LotteryMgr>.Instance.NormalTimeOverCall, Singleton<LotteryMgr>.Instance.Send_RequireDrawCardInfo, true);
        }
        WinMsg.RegisterMsg(WinMsgType.UpdateUniformItem, OnUpdateItem);

        // Puts the shared resource bar into its divination layout.
        BaseWindowWrapper<PlayerResourceBarWindow>.instance.SwitchWindow(ToggleWindow.Divination);

        EventDelegate.Add(Launch.OnClickReturn, OnReturn);
    }

    /// <summary>
    /// Gives the gold and crystal panels the special panel's depth and sorting order, so all cards
    /// draw on the same layer.
    /// </summary>
    protected override void OnOpen()
    {
        base.OnOpen();

        normalPanelFront.sortingOrder = normalPanelFront.depth = normalPanelBehind.sortingOrder = normalPanelBehind.depth = specialPanel.depth;

        rarePanelFront.sortingOrder = rarePanelFront.depth = rarePanelBehind.sortingOrder = rarePanelBehind.depth = specialPanel.depth;

        // RefreshSpecial sets the layout, OnUpdateItem fills curCostNum and the fixed labels, and
        // RefreshRebareView toggles the discount groups. Null is passed because none of these
        // reads its argument.
        RefreshSpecial();
        OnUpdateItem(null);
        RefreshRebareView(null);

        UIWidgetEffect.BeginEffect(this, "UI_Divination_StarSky", uiPrefab, true);
        
        // Loads the two divine effects by name up front, before any draw starts.
        Singleton<LocalAssetMgr>.Instance.Load_UIEffect("movie_Divine_1");
        Singleton<LocalAssetMgr>.Instance.Load_UIEffect("movie_Divine_2");
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
        Singleton<ProtolHandler>.Instance.UnregisterHandler(3, 32, OnGetDrawCardInfo);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(3, 34, OnGetDrawCardResult);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(12, 17, RefreshRebareView);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(12, 144, RefreshRebareView);
        WinMsg.UnregisterMsg(WinMsgType.UpdateUniformItem, OnUpdateItem);
        EventDelegate.Remove(WindowManager.Instance.onUpdate, UpdateGoldFree);
        EventDelegate.Remove(WindowManager.Instance.onUpdate, UpdateCrystalFree);
        EventDelegate.Remove(Singleton<LotteryMgr>.Instance.RareTimeOverCall, Singleton<LotteryMgr>.Instance.Send_RequireDrawCardInfo);
        EventDelegate.Remove(Singleton<LotteryMgr>.Instance.NormalTimeOverCall, Singleton<LotteryMgr>.Instance.Send_RequireDrawCardInfo);
        EventDelegate.Remove(Launch.OnClickReturn, OnReturn);
        // RefreshRebateTime is only added by RefreshRebareView while a rebate shows, but it is
        // removed here in every case.
        EventDelegate.Remove(WindowManager.Instance.onUpdate, RefreshRebateTime);
    }
    #endregion

    /// <summary>
    /// With the special card open, three cards share the grid at 0.9 scale with 710-unit cells;
    /// otherwise two cards use full scale and 850-unit cells. Reposition re-lays the children after
    /// the width change.
    /// </summary>
    void RefreshSpecial()
    {
        UIWidgetEffect.BeginEffect(this, "UI_OtsugeUranainandesu_1", normalPanelFront.gameObject, false);
        UIWidgetEffect.BeginEffect(this, "UI_OtsugeUranainandesu_2", rarePanelFront.gameObject, false);
        specialGo.SetActive(Singleton<LotteryMgr>.Instance.divinationData.specialOpen);
        if (Singleton<LotteryMgr>.Instance.divinationData.specialOpen)
        {
            drawCardGrid.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
            UIWidgetEffect.BeginEffect(this, "UI_OtsugeUranainandesu_3", specialPanel.gameObject, false);
            drawCardGrid.cellWidth = 710;
        }
        else
        {
            drawCardGrid.transform.localScale = Vector3.one;
            UIWidgetEffect.StopEffect(specialPanel.gameObject);
            drawCardGrid.cellWidth = 850;
        }
        drawCardGrid.Reposition();
    }

    #region update
    /// <summary>
    /// Called every frame. It picks one of three states: a running cooldown shows a countdown and
    /// the item price; used-up free draws show the price; otherwise it shows the remaining free
    /// draws and "Free". Example: FreeTimes 5, alreadyGoldFree 2 and no cooldown gives "3/5".
    /// </summary>
    void UpdateGoldFree()
    {
        RefRandomCard goldCard = Singleton<LotteryMgr>.Instance.normalRandom;
        // Whole seconds until the free draw is ready, measured against local DateTime.Now; the int
        // cast truncates, so 0.9 seconds left already counts as 0 and leaves the countdown branch.
        int goldTime = (int)Singleton<LotteryMgr>.Instance.divinationData.normalCompleteTime.Subtract(DateTime.Now).TotalSeconds;
        if (goldTime > 0)
        {
            string goldcd = TimeUtil.SecondsToTime_Twe(goldTime);
            showNormalFree.text = GameMessage.GetLang("$freetimeCD", goldcd);
            normalOneTimesPrice.text = goldCard.OneCost.ToString();
            normalOneTimesPrice.color = curCostNum >= goldCard.OneCost ? Color.yellow : Color.red;
        }
        else if (Singleton<LotteryMgr>.Instance.divinationData.alreadyGoldFree >= goldCard.FreeTimes)
        {//免费次数用完
            // With FreeTimes 0 this branch is always taken once there is no cooldown, and the
            // label is cleared instead of showing the run-out text.
            showNormalFree.text = (goldCard.FreeTimes != 0 ? "$freetimeout" : string.Empty);
            normalOneTimesPrice.text = goldCard.OneCost.ToString();
            normalOneTimesPrice.color = curCostNum >= goldCard.OneCost ? Color.yellow : Color.red;
        }
        else
        {//卡牌免费次数内
            int freeTimes = goldCard.FreeTimes - Singleton<LotteryMgr>.Instance.divinationData.alreadyGoldFree;
            string showGoldFree = freeTimes.ToString() + "/" + goldCard.FreeTimes.ToString();
            showNormalFree.text = GameMessage.GetLang("$surplusfree", showGoldFree);
            normalOneTimesPrice.text = GameMessage.GetLang("Free");
            normalOneTimesPrice.color = Color.yellow;
            return;
        }
    }

    /// <summary>
    /// Called every frame. The same free-draw text goes to both the front and reverse crystal
    /// labels, and prices are then shown as paid or as "Free" by the same condition as the text.
    /// </summary>
    void UpdateCrystalFree()
    {
        RefRandomCard crystalCard = Singleton<LotteryMgr>.Instance.rareRandom;
        var active = Singleton<ActivityMgr>.Instance.divinationRebate;
        // Rebate price is the discount percent times the one-draw cost, truncated. Example:
        // discount 75 and OneCost 150 give 112.5, shown as 112.
        int discountPrice = (int)((active.discount / 100f) * crystalCard.OneCost);
        int crystalTime = (int)Singleton<LotteryMgr>.Instance.divinationData.rareCompleteTime.Subtract(DateTime.Now).TotalSeconds;
        if (crystalTime > 0)
        {
            string crystalcd = TimeUtil.SecondsToTime_Twe(crystalTime);
            showFreeTimes.text = showRareFreeTime.text = GameMessage.GetLang("$freetimeCD", crystalcd);
        }
        else if (Singleton<LotteryMgr>.Instance.divinationData.alreadyCrystalFree >= crystalCard.FreeTimes)
        {
            showFreeTimes.text = showRareFreeTime.text = crystalCard.FreeTimes != 0 ? "$freetimeout" : string.Empty;
        }
        else
        {
            int freeTimes = crystalCard.FreeTimes - Singleton<LotteryMgr>.Instance.divinationData.alreadyCrystalFree;
            string showCrystalFree = freeTimes.ToString() + "/" + crystalCard.FreeTimes.ToString();
            showFreeTimes.text = showRareFreeTime.text = GameMessage.GetLang("$surplusfree", showCrystalFree);
        }
        // A paid draw applies when a cooldown is running or the free draws are used up. Then the
        // real and discounted prices are shown, each colored against the player's crystals, and
        // the free tag is hidden.
        if (crystalTime > 0 || Singleton<LotteryMgr>.Instance.divinationData.alreadyCrystalFree >= crystalCard.FreeTimes)
        {
            showOneTimePriceNow.text = oneTimePriceNow.text = discountPrice.ToString();
            showOneTimePriceNow.color = oneTimePriceNow.color = Singleton<PlayerInforMgr>.Instance.playerInfo.crystal >= discountPrice ? Color.yellow : Color.red;
            showRarePrice.text = rareOneTimesPrice.text = crystalCard.OneCost.ToString();
            showRarePrice.color = rareOneTimesPrice.color = Singleton<PlayerInforMgr>.Instance.playerInfo.crystal >= crystalCard.OneCost ? Color.yellow : Color.red;
            rareTag.SetActive(false);
        }
        else
        {
            rareOneTimesPrice.text = showRarePrice.text = showOneTimePriceNow.text = oneTimePriceNow.text = GameMessage.GetLang("Free");
            rareOneTimesPrice.color = showRarePrice.color = showOneTimePriceNow.color = oneTimePriceNow.color = Color.yellow;
            rareTag.SetActive(true);
        }
    }

    /// <summary>
    /// Called every frame once RefreshRebareView has added it. It colors and fills the rebate
    /// countdown from the activity's end time.
    /// </summary>
    void RefreshRebateTime()
    {
        var active = Singleton<ActivityMgr>.Instance.divinationRebate;
        // The 1000L factor makes the multiply run in long arithmetic when turning the stored
        // seconds into the milliseconds FromUTC takes.
        DateTime beginTime = TimeUtil.FromUTC(active.beginTime * 1000L);
        DateTime endTime = TimeUtil.FromUTC(active.endTime * 1000L);
        TimeSpan span = endTime - DateTime.Now;
        // Reset to yellow on each call so the red warning does not stay once the warning branch no
        // longer applies.
        rebateTime.color = Color.yellow;
        //需求：结束前6小时，红色提示
        if (span.TotalHours <= 6 && span.TotalHours >= 0)
        {
            rebateTime.color = Color.red;
            // Inside this branch the total is at most 6 hours, so span.Hours holds the whole hour
            // count. Example: 5h 30m 10s left gives 5, 30, 10 in red.
            rebateTime.text = GameMessage.GetLang("WorldBossFightLeft", span.Hours, span.Minutes, span.Seconds);
        }
        else if (span.TotalHours < 0)
        {
            rebateTime.text = GameMessage.GetLang("$Win_Act_End");
        }
        else
        {
            rebateTime.text = TimeUtil.GetActivityTime(active.beginTime, active.endTime);
        }
    }
    #endregion

    #region waiter
    /// <summary>
    /// A draw-info reply only re-runs the layout, because the other labels read live state every
    /// frame or on item updates.
    /// </summary>
    void OnGetDrawCardInfo(RenreVio.NetworkPacket _msg)
    {
        RefreshSpecial();
    }

    /// <summary>
    /// A failed draw returns without any UI change. A successful one opens the result window first
    /// and then starts its effect on the opened instance.
    /// </summary>
    void OnGetDrawCardResult(RenreVio.NetworkPacket _msg)
    {
        c2g.S_DrawRandomCards.data res = _msg.GetPacketData<c2g.S_DrawRandomCards.data>();
        GeneralErrorResult errorCode = res.res;
        if (GeneralErrorResult.GENERAL_SUCCESS != errorCode)
        {
            return;
        }
        WindowManager.Instance.OpenAndRecordAllOpen<DivinationResultWindow>(BaseWindowWrapper<DivinationResultWindow>.instance);
        BaseWindowWrapper<DivinationResultWindow>.instance.PlayEffect();

    }

    /// <summary>
    /// The rebate shows when the YYBDrawCard activity icon is not HIDE. The discount groups then
    /// replace the plain crystal price labels; otherwise the plain labels come back and the method
    /// stops before any per-frame timer is added.
    /// </summary>
    void RefreshRebareView(RenreVio.NetworkPacket _msg)
    {
        bool show = Singleton<ActivityMgr>.Instance.GetIconShowType(ActivityType.YYBDrawCard) != IconShowType.HIDE;
        showRebateGroup.SetActive(show);
        rebateGroup.SetActive(show);
        showRarePrice.SetActive(!show);
        rareOneTimesPrice.SetActive(!show);
        rareTenTimesPrice.SetActive(!show);
        if (!show) return;
        var active = Singleton<ActivityMgr>.Instance.divinationRebate;
        float discount = active.discount / 100f;
        // Reads the crystal card's costs for the rebate labels. The discounted one-draw price is
        // written every frame by UpdateCrystalFree, not here.
        RefRandomCard goldCard = Singleton<LotteryMgr>.Instance.rareRandom;
        showOneTimePriceBefore.text = goldCard.OneCost.ToString();
        oneTimePriceBefore.text = goldCard.OneCost.ToString();
        tenTimePriceBefore.text = goldCard.TenCost.ToString();
        // Ten-draw rebate price is the discount fraction times TenCost, truncated. Example:
        // discount 90 and TenCost 2500 give 2250.
        tenTimePriceNow.text = ((int)(discount * goldCard.TenCost)).ToString();
        rebateTime.text = TimeUtil.GetActivityTime(active.beginTime, active.endTime);
        EventDelegate.Add(WindowManager.Instance.onUpdate, RefreshRebateTime);
    }
    #endregion

    #region msg 
    /// <summary>
    /// Runs from OnOpen and on every UpdateUniformItem message. It fills item counts, ten-draw
    /// prices, dust numbers, the legend rate and the special card's dates and price.
    /// </summary>
    void OnUpdateItem(object[] _objs)
    {
        bool b = !Singleton<LotteryMgr>.Instance.divinationData.hasFirstTenCrystalDraw;
        firstTip.SetActive(b);

        RefRandomCard goldCard = Singleton<LotteryMgr>.Instance.normalRandom;
        var itemRef = RefUniformItem.GetRef(goldCard.CostItemID);
        // Reads the held count once here so that UpdateGoldFree can compare it with costs every
        // frame without a new lookup.
        curCostNum = ItemMgr.GetItemCount(itemRef.ItemType, itemRef.ItemID);
        normalItemCount.text = curCostNum.ToString();//更新道具信息需要同步到卡牌占卜界面
        ownNormalCount.text = curCostNum.ToString();
        showNormalPrice.text = "x" + goldCard.OneCost.ToString();
        normalTenTimesPrice.text = goldCard.TenCost.ToString();
        normalTenTimesPrice.color = curCostNum >= goldCard.TenCost ? Color.yellow : Color.red;
        // The dust amount is spelled as one token per digit. Example: ExtraExpDust 120 becomes
        // "Divine1Divine2Divine0". The same loop is repeated below for the crystal and special
        // cards.
        string taplecostNum = goldCard.ExtraExpDust.ToString();
        string getTaplecostNum = string.Empty;
        for (int i = 0; i < taplecostNum.Length; i++)
        {
            string temp;
            temp = "Divine" + taplecostNum[i];
            getTaplecostNum = getTaplecostNum + temp;
        }
        normalExpDust.text = getTaplecostNum;

        RefRandomCard crystalCard = Singleton<LotteryMgr>.Instance.rareRandom;
        rareTenTimesPrice.text = crystalCard.TenCost.ToString();
        rareTenTimesPrice.color = Singleton<PlayerInforMgr>.Instance.playerInfo.crystal >= crystalCard.TenCost ? Color.yellow : Color.red;

        surplusTimes1.text = Singleton<LotteryMgr>.Instance.divinationData.rareSurplusTime.ToString();
        surplusTimes2.text = Singleton<LotteryMgr>.Instance.divinationData.rareSurplusTime.ToString();

        // The legend tips show only when the rate is above 1. Its digits are spelled the same way,
        // so a rate of 3 gives "LegendXLegend3".
        legendTips.SetActive(Singleton<LotteryMgr>.Instance.divinationData.legendRate > 1);
        string legend = Singleton<LotteryMgr>.Instance.divinationData.legendRate.ToString();
        string legendRateshow = "LegendX";
        for (int i = 0; i < legend.Length; i++)
        {
            legendRateshow = legendRateshow + "Legend" + legend[i];
        }
        legendRate.text = legendRateshow;

        taplecostNum = crystalCard.ExtraExpDust.ToString();
        getTaplecostNum = string.Empty;
        for (int i = 0; i < taplecostNum.Length; i++)
        {
            string temp;
            temp = "Divine" + taplecostNum[i];
            getTaplecostNum = getTaplecostNum + temp;
        }
        rareExpDust.text = getTaplecostNum;

        RefRandomCard magicCard = Singleton<LotteryMgr>.Instance.magicRandom;
        DateTime begin = Singleton<LotteryMgr>.Instance.divinationData.specialBeginDate;
        DateTime end = Singleton<LotteryMgr>.Instance.divinationData.specialEndDate;
        // The European format passes a month enum and the day for each end of the range; the other
        // format also passes the hour for each end.
        if (Singleton<VersionMgr>.Instance.europeandateformat)
        {
            specialTime.text = GameMessage.GetLang("$Win_Act_Time", (EURMonth)begin.Month, begin.Day, (EURMonth)end.Month, end.Day);
        }
        else
        {
            specialTime.text = GameMessage.GetLang("$Win_Act_Time", begin.Month, begin.Day, begin.Hour, end.Month, end.Day, end.Hour);
        }
        // The special rate is shown as a plain number followed by a percent sign.
        luckValue.text = Singleton<LotteryMgr>.Instance.divinationData.specialRate + "%";
        specialPrice.text = magicCard.OneCost.ToString();
        specialPrice.color = Singleton<PlayerInforMgr>.Instance.playerInfo.crystal >= magicCard.OneCost ? Color.yellow : Color.red;
        taplecostNum = magicCard.ExtraExpDust.ToString();
        getTaplecostNum = string.Empty;
        for (int i = 0; i < taplecostNum.Length; i++)
        {
            string temp;
            temp = "Divine" + taplecostNum[i];
            getTaplecostNum = getTaplecostNum + temp;
        }
        specialExpDust.text = getTaplecostNum;


    }
    #endregion
    /// <summary>
    /// Starts and resets the prefab tween before opening, then opens this window together with the
    /// resource bar.
    /// </summary>
    public void OpenDivinationWindow()
    {
        uiPrefab.BeginTween(true, false);
        uiPrefab.ResetTween(false);
        WindowManager.Instance.OpenAndRecordAllOpen<DivinationWindow>(BaseWindowWrapper<DivinationWindow>.instance, BaseWindowWrapper<PlayerResourceBarWindow>.instance);
    }
}
