/*
 * Runs the fate-draw activity panel. The player picks a hero card, eight reward slots are shown,
 * shuffled and then flipped one at a time for a crystal price. Button handlers send requests
 * through ActivityMgr, and four packet handlers react to the replies by redrawing from
 * ActivityMgr's state. Opening registers those handlers and asks for the draw info, whose reply
 * runs RefreshPanel; closing unregisters them. RefreshStatus derives button and label visibility
 * from tmpCard and drawNum, while drawIndexes pairs each draw reply with the slot that was
 * clicked.
 */
using c2g;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using core;

public class ActivityFate : ActivitySubWindow
{
    /// <summary>
    /// Every per-slot array below is indexed by the same slot number 0..7, and slot i is bound to
    /// the child path Reward{i+1}.
    /// </summary>
    BagItemGroup[] itemList = new BagItemGroup[MAX_FATE_COUNT];

    /// <summary>
    /// Back and Front rotations of each slot; TurnTheCard uses the front duration to stagger the
    /// back flips, and the front's finish event opens the reward window after a draw.
    /// </summary>
    TweenRotation[] trBack = new TweenRotation[MAX_FATE_COUNT];
    TweenRotation[] trFront = new TweenRotation[MAX_FATE_COUNT];

    /// <summary>
    /// Play triggers for each slot's back and front; they start disabled, and only a successful
    /// draw reply re-enables the pair for its slot, though Play is also called on them directly.
    /// </summary>
    UIPlayTween[] upt = new UIPlayTween[MAX_FATE_COUNT];
    UIPlayTween[] uptFront = new UIPlayTween[MAX_FATE_COUNT];

    /// <summary>
    /// Move tween of the whole slot, played forward and in reverse for the shuffle; slot 0's
    /// duration sets the pacing of both coroutines.
    /// </summary>
    TweenTransform[] tt = new TweenTransform[MAX_FATE_COUNT];

    UIEventTrigger[] et = new UIEventTrigger[MAX_FATE_COUNT];

    /// <summary>
    /// Also the draw count that ends a run: RefreshStatus and S0cae_FateDrawCard compare drawNum
    /// with a literal 8.
    /// </summary>
    private const int MAX_FATE_COUNT = 8;

    private UILabelEx remainTime;

    private UIButton selectBtn;
    private UISprite sptAdd;

    /// <summary>
    /// tipOne shows while no card is chosen, tipTwo with a card before the first draw, and
    /// tipFinish once eight draws are done.
    /// </summary>
    private GameObject tipOne;
    private GameObject tipTwo;
    private GameObject tipFinish;

    private UILabelEx cost;
    private UILabelEx refreshCost;

    private UIButton refreshBtn;
    private UIButton resetBtn;
    private UIButton goBtn;

    private UIPanel selectPanel;

    private GameObject selectHero;
    UIBaseCardGroup hero;

    /// <summary>
    /// The hero card of the current run, or null when none; most buttons and RefreshStatus branch
    /// on it.
    /// </summary>
    private CardInfo tmpCard;

    /// <summary>
    /// These copies are read from ActivityMgr when the object is created and re-read only in
    /// RefreshPanel; the other methods read ActivityMgr directly.
    /// </summary>
    public int currDrawCardSid = PluginSingleton<ActivityMgr>.Instance.currDrawCardSid;
    public int drawNum = PluginSingleton<ActivityMgr>.Instance.drawNum;
    public List<RewardStruct> fateAwards = PluginSingleton<ActivityMgr>.Instance.fateAwards;
    public List<core.UniformItem.data> fateUniformItems = PluginSingleton<ActivityMgr>.Instance.fateUniformItems;
    public int currentRefreshNum = PluginSingleton<ActivityMgr>.Instance.currentRefreshNum;

    /// <summary>
    /// Slot whose draw reply is being shown; it stays -1 until the first reply dequeues a slot.
    /// </summary>
    public int index = -1;
    // The slot of each draw sent and not yet answered, oldest first: each draw reply turns the slot
    // its request named.
    private Queue<int> drawIndexes = new Queue<int>();
    public int awardIndex = -1;
    /// <summary>
    /// Set to true by both animation coroutines and back to false when their last tween finishes.
    /// </summary>
    private bool isTurn = false;
    /// <summary>
    /// Binds every child control by path once. The go button starts ShuffleTheCards as a coroutine,
    /// since the method is an iterator and does nothing when called plainly.
    /// </summary>
    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        remainTime = uiPrefab.GetChildControl<UILabelEx>("Lbl_Time");
        tipOne = uiPrefab.GetChildControl<Transform>("Lbl_Tip1").gameObject;
        tipTwo = uiPrefab.GetChildControl<Transform>("Lbl_Tip2").gameObject;
        cost = uiPrefab.GetChildControl<UILabelEx>("Lbl_Cost");
        tipFinish = uiPrefab.GetChildControl<Transform>("Lbl_TipFinish").gameObject;

        selectBtn = uiPrefab.GetChildControl<UIButton>("Btn_Select");
        refreshBtn = uiPrefab.GetChildControl<UIButton>("Container_Btn/Btn_Refresh");
        resetBtn = uiPrefab.GetChildControl<UIButton>("Container_Btn/Btn_Reset");
        goBtn = uiPrefab.GetChildControl<UIButton>("Container_Btn/Btn_Go");


        EventDelegate.Add(selectBtn.onClick, OnSelectHero);
        EventDelegate.Add(refreshBtn.onClick, OnRefreshFateItem);
        EventDelegate.Add(resetBtn.onClick, OnResetSelect);
        EventDelegate.Add(goBtn.onClick, delegate() { CoDelegator.Coroutine(ShuffleTheCards()); });

        sptAdd = uiPrefab.GetChildControl<UISprite>("Btn_Select/Spt_Add");
        refreshCost = uiPrefab.GetChildControl<UILabelEx>("Container_Btn/Btn_Refresh/Lbl_Cost");
        selectHero = uiPrefab.GetChildControl<Transform>("Btn_Select/Spt_Card/Prefab_OwnCard").gameObject;
        selectPanel = uiPrefab.GetChildControl<UIPanel>("Btn_Select");
        hero = new UIBaseCardGroup();
        hero.InitGroup(selectHero);

        selectHero.SetActive(false);

        for (int i = 0; i < itemList.Length; i++)
        {
            itemList[i] = new BagItemGroup();
            string path = string.Format("Reward/Reward{0}", i + 1);
            itemList[i].InitGroup(uiPrefab.GetChildControl<Transform>(path + "/Front/Prefab_Reward").gameObject);
            trBack[i] = uiPrefab.GetChildControl<TweenRotation>(path + "/Back");
            trFront[i] = uiPrefab.GetChildControl<TweenRotation>(path + "/Front");
            upt[i] = uiPrefab.GetChildControl<UIPlayTween>(path + "/Back");
            uptFront[i] = uiPrefab.GetChildControl<UIPlayTween>(path + "/Front");
            // Both triggers start disabled so a slot isn't flipped until a draw succeeds.
            upt[i].enabled = false;
            uptFront[i].enabled = false;
            tt[i] = uiPrefab.GetChildControl<TweenTransform>(path);
            et[i] = uiPrefab.GetChildControl<UIEventTrigger>(path + "/Back");
            // Each iteration copies i into its own local so each click delegate keeps its own slot
            // number; a for loop's variable is shared by all iterations, so capturing i directly
            // would leave every slot at 8.
            int temp = 0;
            temp = i;
            EventDelegate.Add(et[i].onClick, delegate() {  CanTheFlop(temp); });
        }

        subUIPanels.Add(selectPanel);
    }

    /// <summary>
    /// Handlers are registered before the info request goes out so that its reply reaches
    /// S0cb0_FateDrawInfo. The slot queue is emptied because replies that arrived while the panel
    /// was closed were never handled, and their slots would otherwise pair with later replies.
    /// </summary>
    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(12, 176, S0cb0_FateDrawInfo, false);
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(12, 173, S0cad_RequestFateAwardList, false);
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(12, 174, S0cae_FateDrawCard, false);
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(12, 175, S0caf_EndFateDrawCard, false);
        WinMsg.RegisterMsg(WinMsgType.UpdateFateHero, OnSelectedCardChanged);
        drawIndexes.Clear();

        PluginSingleton<ActivityMgr>.Instance.Send_C0cb0_FateDrawInfo();
    }

    /// <summary>
    /// Removes the same four handlers and the card message, so replies that arrive while the panel
    /// is closed aren't handled here.
    /// </summary>
    protected override void OnPreClose()
    {
        base.OnPreClose();
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(12, 176, S0cb0_FateDrawInfo);
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(12, 173, S0cad_RequestFateAwardList);
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(12, 174, S0cae_FateDrawCard);
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(12, 175, S0caf_EndFateDrawCard);
        WinMsg.UnregisterMsg(WinMsgType.UpdateFateHero, OnSelectedCardChanged);
    }

    /// <summary>
    /// Derives every label and button state from tmpCard and ActivityMgr's counters. For example,
    /// with a card chosen and drawNum 3, both tips hide, cost shows, refresh and go hide and reset
    /// shows; at drawNum 8 cost hides and tipFinish shows.
    /// </summary>
    void RefreshStatus()
    {
        // The remaining draw count is wrapped in red color markup when it is zero.
        string color = PluginSingleton<ActivityMgr>.Instance.remainDrawNum == 0 ?
            string.Format("[FF0000]{0}[-]", PluginSingleton<ActivityMgr>.Instance.remainDrawNum) :
            PluginSingleton<ActivityMgr>.Instance.remainDrawNum.ToString();
        remainTime.text = GameMessage.GetLang("FateDrawRemainTime", color);

        // The refresh price is looked up by the number of refreshes made and the draw price by the
        // number of draws made; each turns red when the player's crystal is below it.
        RefCrystalPrice crystalPrice = RefCrystalPrice.GetRefCrystalPrice(PluginSingleton<ActivityMgr>.Instance.currentRefreshNum);
        refreshCost.text = Singleton<PlayerInforMgr>.Instance.playerInfo.crystal >= crystalPrice.FateAwardRefresh ? crystalPrice.FateAwardRefresh.ToString() : string.Format("[FF0000]{0}[-]", crystalPrice.FateAwardRefresh);

        crystalPrice = RefCrystalPrice.GetRefCrystalPrice(PluginSingleton<ActivityMgr>.Instance.drawNum);
        cost.text = Singleton<PlayerInforMgr>.Instance.playerInfo.crystal >= crystalPrice.FateDrawAward ? crystalPrice.FateDrawAward.ToString() : string.Format("[FF0000]{0}[-]", crystalPrice.FateDrawAward);

        bool isSelected = tmpCard != null;
        bool isDrawOne = (PluginSingleton<ActivityMgr>.Instance.drawNum > 0);

        tipOne.SetActive(!isSelected);
        tipTwo.SetActive(isSelected && !isDrawOne);
        // Cost shows only mid-run, from the first draw up to, but not at, the eighth.
        cost.SetActive(isSelected && isDrawOne && PluginSingleton<ActivityMgr>.Instance.drawNum < 8);

        refreshBtn.gameObject.SetActive(!isDrawOne);
        goBtn.gameObject.SetActive(!isDrawOne);
        refreshBtn.isEnabled = isSelected;
        goBtn.isEnabled = isSelected;
        resetBtn.gameObject.SetActive(isSelected && isDrawOne);

        sptAdd.gameObject.SetActive(!isSelected);
        tipFinish.SetActive(PluginSingleton<ActivityMgr>.Instance.drawNum == 8);
    }

    /// <summary>
    /// 确认选择
    /// </summary>
    void OnSelectHero()
    {
        // With no card, it opens the hero picker unless no draws remain. With a card, confirming
        // sends the end-draw request, whose reply clears the card and reopens the picker. In both
        // cases zero remaining draws offers the crystal shop instead.
        if (tmpCard == null)
        {
            if (PluginSingleton<ActivityMgr>.Instance.remainDrawNum == 0)
            {
                BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("FateDrawNotEnough"),
                    GameMessage.GetLang("Cancel"), GameMessage.GetLang("OK"), delegate() {  }, delegate() { WindowManager.Instance.OpenAndRecordAllOpen<ShopBuyCrystalWindow>(BaseWindowWrapper<ShopBuyCrystalWindow>.instance, BaseWindowWrapper<PlayerResourceBarWindow>.instance); });
            }
            else 
            {
                BaseWindowWrapper<FateSelectHeroWindow>.Open();  
            }
        }
        else
        {
            if (PluginSingleton<ActivityMgr>.Instance.remainDrawNum == 0)
            { 
                BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("FateDrawNotEnough"),
                    GameMessage.GetLang("Cancel"), GameMessage.GetLang("OK"), delegate() { }, delegate() { WindowManager.Instance.OpenAndRecordAllOpen<ShopBuyCrystalWindow>(BaseWindowWrapper<ShopBuyCrystalWindow>.instance, BaseWindowWrapper<PlayerResourceBarWindow>.instance); });
            }
            else
            {
                BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("FateDrawGiveUp"),
                    GameMessage.GetLang("Cancel"), GameMessage.GetLang("OK"), delegate() { }, delegate() { PluginSingleton<ActivityMgr>.Instance.Send_C0caf_EndFateDrawCard(); });
            }
        }
    }

    /// <summary>
    /// 重置选择
    /// </summary>
    void OnResetSelect()
    {
        // Restarts the run for the same card: confirming requests a new award list for tmpCard,
        // whose reply replays TurnTheCard. It reads tmpCard, so it needs a selected card;
        // RefreshStatus shows the reset button only when one is set.
        if (PluginSingleton<ActivityMgr>.Instance.remainDrawNum == 0)
        {
            BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("FateDrawNotEnough"),
                GameMessage.GetLang("Cancel"), GameMessage.GetLang("OK"), delegate () { }, delegate () { WindowManager.Instance.OpenAndRecordAllOpen<ShopBuyCrystalWindow>(BaseWindowWrapper<ShopBuyCrystalWindow>.instance, BaseWindowWrapper<PlayerResourceBarWindow>.instance); });
        }
        else
        {
            BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("$ActFate_RestartTip", GameMessage.GetLang(tmpCard.cardData.Name)),
                GameMessage.GetLang("Cancel"), GameMessage.GetLang("OK"), delegate() { }, delegate() { PluginSingleton<ActivityMgr>.Instance.Send_C0cad_RequestFateAwardList(tmpCard.sId, false, true); });
        }
    }

    /// <summary>
    /// 刷新剩余物品
    /// </summary>
    void OnRefreshFateItem()
    {
        // Priced by the refresh count; the request goes out only when CheckCurrency passes, and it
        // names the selected card's sId.
        RefCrystalPrice crystalPrice = RefCrystalPrice.GetRefCrystalPrice(PluginSingleton<ActivityMgr>.Instance.currentRefreshNum);
        if (Singleton<PlayerInforMgr>.Instance.CheckCurrency(PrizeType.Crystal, crystalPrice.FateAwardRefresh, true))
        {
            PluginSingleton<ActivityMgr>.Instance.Send_C0cad_RequestFateAwardList(tmpCard.sId, true, false);
        }
    }

    /// <summary>
    /// 展开卡片
    /// </summary>
    IEnumerator TurnTheCard()
    {
        // Plays each slot's front tween one frame apart, slides the slots out and back, loads the
        // new rewards while they are in motion, then plays the back flips in slot order. Refresh,
        // go and select stay disabled until the last slot's back flip finishes.
        refreshBtn.isEnabled = false;
        goBtn.isEnabled = false;
        selectBtn.isEnabled = false;
        isTurn = true;
        for (int i = 0; i < itemList.Length; i++)
        {
            uptFront[i].Play(true);
            yield return null;
        }
        // Slot 0's move duration is the time unit: with 0.5 s this waits 1 s, then 2 s after
        // moving out, then 1 s after moving back.
        yield return new WaitForSeconds(tt[0].duration * 2);
        for (int i = 0; i < itemList.Length; i++)
        {
            tt[i].PlayForward();            
        }
        yield return new WaitForSeconds(tt[0].duration * 4);
        for (int i = 0; i < itemList.Length; i++)
        {
            tt[i].PlayReverse();
        }
        // Rewards are swapped in as the slots start moving back, before any slot is flipped to
        // show them.
        RefreshRewardView();

        yield return new WaitForSeconds(tt[0].duration * 2);

        for (int i = 0; i < itemList.Length; i++)
        {
            // Slot i gets a delay of i front-flip durations for this Play, and the delay is reset
            // to zero afterwards.
            trBack[i].delay = trFront[i].duration * i;
            upt[i].Play(true);
            trBack[i].delay = 0f;
        }
        // Restores the buttons and isTurn when the last slot's back flip finishes.
        EventDelegate.Add(upt[itemList.Length - 1].onFinished, delegate() { refreshBtn.isEnabled = true;
                                                                            goBtn.isEnabled = true;
                                                                            selectBtn.isEnabled = true;
                                                                            isTurn = false;
        });
    }

    /// <summary>
    /// 打乱操作
    /// </summary>
    IEnumerator ShuffleTheCards()
    {
        // Runs the same front-tween and slide sequence as TurnTheCard, but without reloading
        // rewards or flipping them back. It switches to the in-draw layout itself, with reset and
        // cost shown and refresh and go hidden, because RefreshStatus only does so once drawNum is
        // above zero.
        refreshBtn.gameObject.SetActive(false);
        goBtn.gameObject.SetActive(false);
        resetBtn.gameObject.SetActive(true);
        tipTwo.SetActive(false);
        cost.SetActive(true);
        isTurn = true;
        for (int i = 0; i < itemList.Length; i++)
        {
            uptFront[i].Play(true);
            yield return null; 
        }
        yield return new WaitForSeconds(tt[0].duration * 2);
        for (int i = 0; i < itemList.Length; i++)
        {
            tt[i].PlayForward();            
        }
        yield return new WaitForSeconds(tt[0].duration * 4);
        for (int i = 0; i < itemList.Length; i++)
        {
            tt[i].PlayReverse();
        }
        // isTurn is cleared when the last slot finishes moving back.
        EventDelegate.Add(tt[itemList.Length - 1].onFinished, delegate() { isTurn = false; });
    }

    /// <summary>
    /// 检查是否有物品被翻开
    /// </summary>
    bool CheckIsAnyTrun()
    {
        // True as soon as any entry of ActivityMgr's fateAwardStatus is positive; an empty list
        // gives false.
        foreach(int state in PluginSingleton<ActivityMgr>.Instance.fateAwardStatus)
        {
            if(state > 0)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Fills slots in list order from ActivityMgr's award list; that list must hold no more than
    /// eight entries, since itemList has only eight.
    /// </summary>
    void RefreshRewardView()
    {
        for (int i = 0; i < PluginSingleton<ActivityMgr>.Instance.fateAwards.Count; i++)
        {
            itemList[i].SetData(PluginSingleton<ActivityMgr>.Instance.fateAwards[i], false);
            itemList[i].UseItemTips(UIWidget.Pivot.Right);
        }
    }

    /// <summary>
    /// Handler for UpdateFateHero: takes the first argument as the chosen card, and a non-CardInfo
    /// argument leaves tmpCard null. It doesn't redraw; the next RefreshStatus call picks the
    /// change up.
    /// </summary>
    void OnSelectedCardChanged(params object[] obj)
    {
        tmpCard = obj[0] as CardInfo;
    }

    /// <summary>
    /// 刷新页面
    /// </summary>
    void RefreshPanel()
    {
        // Rebuilds the panel after the info reply. With a run in progress and no draws yet, every
        // award is loaded and flipped up; after some draws only won slots are shown. With no card,
        // every slot plays its front tween and both its triggers are disabled.
        currDrawCardSid = PluginSingleton<ActivityMgr>.Instance.currDrawCardSid;
        drawNum = PluginSingleton<ActivityMgr>.Instance.drawNum;
        fateAwards = PluginSingleton<ActivityMgr>.Instance.fateAwards;
        fateUniformItems = PluginSingleton<ActivityMgr>.Instance.fateUniformItems;
        currentRefreshNum = PluginSingleton<ActivityMgr>.Instance.currentRefreshNum;
        if (currDrawCardSid > 0)
        {
            tmpCard = new CardInfo();
            // When this lookup yields null, the preview is hidden, but SetCardGroupValue still
            // receives the null.
            tmpCard = Singleton<CardListMgr>.Instance.GetPlayerCardInfo(currDrawCardSid);
            if (tmpCard == null)
                selectHero.SetActive(false);
            else
                selectHero.SetActive(true);

            hero.SetCardGroupValue(tmpCard);
            if (drawNum == 0)
            {
                for (int i = 0; i < fateAwards.Count; i++)
                {
                    itemList[i].SetData(fateAwards[i], false);
                    itemList[i].UseItemTips(UIWidget.Pivot.Right);
                    upt[i].Play(true);
                }
            }
            else
            {
                for (int i = 0; i < fateUniformItems.Count; i++)
                {
                    // limit is a 1-based slot number, so limit 3 fills itemList[2]; entries whose
                    // limit is 0 are skipped.
                    if (fateUniformItems[i].limit > 0)
                    {
                        RewardStruct reward = new RewardStruct(RefUniformItem.GetRef(fateUniformItems[i].itemID), fateUniformItems[i].count);
                        itemList[fateUniformItems[i].limit - 1].SetData(reward, false);
                        itemList[fateUniformItems[i].limit - 1].UseItemTips(UIWidget.Pivot.Right);
                        upt[fateUniformItems[i].limit - 1].Play(true);
                    }
                }
            }
        }
        else
        {
            tmpCard = null;
            selectHero.SetActive(false);
            for (int i = 0; i < itemList.Length; i++)
            {
                uptFront[i].Play(true);
                upt[i].enabled = false;
                uptFront[i].enabled = false;
            }
        }

        RefreshStatus();
    }

    /// <summary>
    /// Click handler for a slot's back. Every slot's triggers are disabled first, and
    /// S0cae_FateDrawCard re-enables only the answered slot. A draw needs a card and
    /// goBtn.isEnabled, which TurnTheCard clears until its last flip ends. The price comes from
    /// drawNum, confirmation is asked only when it is positive, and the slot is queued before
    /// sending and sent 1-based, so clicking slot 0 sends 1.
    /// </summary>
    void CanTheFlop(int _index)
    {
        for (int i = 0; i < MAX_FATE_COUNT; i++)
        {
            upt[i].enabled = false;
            uptFront[i].enabled = false;
        }
        if (tmpCard != null)
        {
            if (goBtn.isEnabled)
            {
                RefCrystalPrice crystalPrice = RefCrystalPrice.GetRefCrystalPrice(PluginSingleton<ActivityMgr>.Instance.drawNum);
                if (Singleton<PlayerInforMgr>.Instance.CheckCurrency(PrizeType.Crystal, crystalPrice.FateDrawAward, true))
                {
                    if (crystalPrice.FateDrawAward > 0)
                    {
                        BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(
                            string.Format(GameMessage.GetLang("IsCostCrystalFateOpen"), crystalPrice.FateDrawAward), GameMessage.GetLang("Cancel"),
                            GameMessage.GetLang("OK"), delegate() { }, delegate() { drawIndexes.Enqueue(_index); PluginSingleton<ActivityMgr>.Instance.Send_C0cae_FateDrawCard(_index + 1); });
                    }
                    else
                    {
                        drawIndexes.Enqueue(_index);
                        PluginSingleton<ActivityMgr>.Instance.Send_C0cae_FateDrawCard(_index + 1);
                    }
                }
                else
                {
                    for (int i = 0; i < MAX_FATE_COUNT; i++)
                    {
                        upt[i].enabled = false;
                        uptFront[i].enabled = false;
                    }
                }
            }
        }
        else
        {
            // Without a card, the click only restarts and plays tipOne's tween.
            tipOne.gameObject.ResetTween(true);
            tipOne.gameObject.BeginTween(true, true);
        }
    }

    /// <summary>
    /// The packet isn't read; RefreshPanel works from ActivityMgr's state.
    /// </summary>
    void S0cb0_FateDrawInfo(RenreVio.NetworkPacket _msg)
    {
        RefreshPanel();
    }

    /// <summary>
    /// On success it updates the hero preview and labels, then plays TurnTheCard; a failed reply
    /// changes nothing here.
    /// </summary>
    void S0cad_RequestFateAwardList(RenreVio.NetworkPacket _msg)
    {
        var data = _msg.GetPacketData<c2g.S_RequestFateAwardList.data>();
        if (data.ret == core.ProtoEnum.GeneralErrorResult.SUCCEED)
        {
            if (tmpCard == null)
                selectHero.SetActive(false);
            else
                selectHero.SetActive(true);
            hero.SetCardGroupValue(tmpCard);

            RefreshStatus();

            CoDelegator.Coroutine(TurnTheCard());
        }
    }

    void S0cae_FateDrawCard(RenreVio.NetworkPacket _msg)
    {
        var data = _msg.GetPacketData<c2g.S_FateDrawCard.data>();
        // A draw sent before the panel last opened has no slot queued; its reply keeps the last one.
        if (drawIndexes.Count > 0)
            index = drawIndexes.Dequeue();
        if (data.ret == core.ProtoEnum.GeneralErrorResult.SUCCEED)
        {
            // The server picks which reward was won: awardIndex chooses the reward, while index is
            // the slot the player clicked for this draw.
            itemList[index].SetData(PluginSingleton<ActivityMgr>.Instance.fateAwards[PluginSingleton<ActivityMgr>.Instance.awardIndex], false);
            itemList[index].UseItemTips(UIWidget.Pivot.Right);

            // Re-prices the next draw from the updated drawNum, in red when unaffordable.
            RefCrystalPrice crystalPrice = RefCrystalPrice.GetRefCrystalPrice(PluginSingleton<ActivityMgr>.Instance.drawNum);
            cost.text = Singleton<PlayerInforMgr>.Instance.playerInfo.crystal >= crystalPrice.FateDrawAward ? "" + crystalPrice.FateDrawAward : string.Format("[FF0000]{0}[-]", crystalPrice.FateDrawAward);

            // Re-enables only this slot's triggers and plays its flip.
            upt[index].enabled = true;
            uptFront[index].enabled = true;
            upt[index].Play(true);

            // The final true makes this handler one-shot, so the reward window opens once when
            // this slot's front flip finishes.
            EventDelegate.Add(trFront[index].onFinished, delegate() { BaseWindowWrapper<GetRewardWindow>.Open();
                BaseWindowWrapper<GetRewardWindow>.instance.SetData(new RewardStruct[1]{ PluginSingleton<ActivityMgr>.Instance.fateAwards[PluginSingleton<ActivityMgr>.Instance.awardIndex] });}, true);
            // At the eighth draw, tipFinish appears and the cost label hides.
            tipFinish.SetActive(PluginSingleton<ActivityMgr>.Instance.drawNum == 8);
            cost.SetActive(PluginSingleton<ActivityMgr>.Instance.drawNum > 0 && PluginSingleton<ActivityMgr>.Instance.drawNum < 8);
        }
    }

    /// <summary>
    /// On success it clears the card in the picker, in drawNum and in tmpCard, redraws the labels
    /// and reopens the picker for a new choice.
    /// </summary>
    void S0caf_EndFateDrawCard(RenreVio.NetworkPacket _msg)
    {
        var data = _msg.GetPacketData<c2g.S_EndFateDrawCard.data>();
        if (data.ret == core.ProtoEnum.GeneralErrorResult.SUCCEED)
        {
            BaseWindowWrapper<FateSelectHeroWindow>.instance.CurrentCard = null;
            PluginSingleton<ActivityMgr>.Instance.drawNum = 0;
            tmpCard = null;
            selectHero.gameObject.SetActive(false);
            RefreshStatus();
            BaseWindowWrapper<FateSelectHeroWindow>.Open();
        }
    }
} 
