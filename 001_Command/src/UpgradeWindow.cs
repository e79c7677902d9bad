/*
 * Runs a card upgrade screen with two ways to feed exp into a chosen card: consume up to 10 other
 * cards, or spend exp dust. The shared card list first works as a target picker, and after a
 * selection its filter, sort and click handlers are swapped so it works as a fodder picker. The
 * fields addExp, currentAddExp, spendCardList and selectCard carry the pending upgrade between the
 * handlers. In card mode a per-frame update eases a preview of the next level, while dust mode
 * computes the preview once. Confirming sends a rank-up request, and the success reply starts a
 * chain of effects that ends by refreshing the selected card.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using core;
using c2g;

public class UpgradeWindow : BaseWindowWrapper<UpgradeWindow>
{
    /// <summary>
    /// 强化界面大容器
    /// </summary>
    private GameObject containerUpgrade;
    /// <summary>
    /// 选择的卡牌容器
    /// </summary>
    private UIEventTrigger triggerSelect;
    /// <summary>
    /// 选择的卡牌
    /// </summary>
    private UISprite sptPortraitSelect;
    /// <summary>
    /// 选择卡牌的品质
    /// </summary>
    private UISprite sptQualitySelect;
    /// <summary>
    /// 当前等级
    /// </summary>
    private CardExpGroup cardLevel;
    /// <summary>
    /// 升级后等级
    /// </summary>
    private CardExpGroup nextCardLevel;
    /// <summary>
    /// 用于移动的卡牌
    /// </summary>
    private CardExpGroup moveCardLevel;
    /// <summary>
    /// 要添加的经验
    /// </summary>
    private float addExp = 0;
    /// <summary>
    /// 当前添加的经验
    /// </summary>
    private float currentAddExp = 0;
    /// <summary>
    /// 经验条
    /// </summary>
    private UIProgressBarEx cardExp;


    /// <summary>
    /// 用于升级的卡牌
    /// </summary>
    private Dictionary<int, SpendCard> spendCardList = new Dictionary<int, SpendCard>();
    /// <summary>
    /// 消耗卡片容器
    /// </summary>
    private UIEventTrigger buttonSpend;
    /// <summary>
    /// Holds one child per chosen fodder card, each cloned from spendTemplate; smooth animation is
    /// turned off in init so Reposition places entries at once.
    /// </summary>
    private UIGrid spendGrid;
    /// <summary>
    /// Hidden at init and used only as the prefab for NGUITools.AddChild in ToggleUseUpgrade.
    /// </summary>
    private GameObject spendTemplate;
    /// <summary>
    /// Shows "count/10" for the fodder slots and turns red when all 10 are used.
    /// </summary>
    private UILabelEx lblSpendCount;
    /// <summary>
    /// ConfirmUpgrade parses this label's text back with int.Parse to get the gold cost, so every
    /// writer must leave an integer string in it.
    /// </summary>
    private UILabelEx lblSpendGold;
    /// <summary>
    /// Its isEnabled flag is read as state as well as shown: QuickPutIn stops clicking cards as
    /// soon as ToggleUseUpgrade or CheckQuickPutIn disables it.
    /// </summary>
    private UIButton btnQuickPutin;
    private UIButton useCardUpgrade;

    /// <summary>
    /// Filled by RefreshSpendCountColor only while the dust toggle is on.
    /// </summary>
    private UILabelEx allDustCount;
    private UILabelEx costDustCount;
    private UIButton useDustUpgrade;
    /// <summary>
    /// Upgrades five levels at once; UpdateUseDustExp enables it only when CheckDustUpgrade(5)
    /// passes without popups.
    /// </summary>
    private UIButton useDustMultiUpgrade;


    /// <summary>
    /// One list view serves both modes: RefreshWindow installs the target-pick callbacks and
    /// SelectUpgradeCard installs the fodder-pick callbacks.
    /// </summary>
    private WrapCardListViewer<UITeamCardGroup> cardListView = new WrapCardListViewer<UITeamCardGroup>();
    /// <summary>
    /// 切换按钮
    /// </summary>
    private UIToggle toggleCard;
    /// <summary>
    /// toggleCard and toggleDust select the feeding mode; their onChange listeners are attached
    /// only while a target card is selected.
    /// </summary>
    private UIToggle toggleDust;

    private UILabelEx cardAmount;

    /// <summary>
    /// moveFrom and moveTo are the start and end local positions of the level panel that slides
    /// across in ShowSuccessTips.
    /// </summary>
    Vector3 moveFrom = new Vector3(84, -230, 0);
    Vector3 moveTo = new Vector3(-187, -230, 0);

    /// <summary>
    /// Null means no target chosen. UpdateUseCardExp, CheckQuickPutIn, PredicateTeamCard and
    /// CheckConsumeCard read it without a null check, so they must only run while it is set.
    /// </summary>
    CardInfo selectCard;
    /// <summary>
    /// Rebuilt from a clone of selectCard on every preview, holding the predicted level and the exp
    /// left over within that level.
    /// </summary>
    CardInfo nextCard;

    /// <summary>
    /// Finds each control by its path under the prefab and binds the button handlers, then calls
    /// ResetState so the upgrade container starts with its tween reset and empty icons.
    /// </summary>
    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();

		containerUpgrade = uiPrefab.GetChildControl<Transform>("Content_UpGrade").gameObject;
		sptPortraitSelect = uiPrefab.GetChildControl<UISprite>("Content_UpGrade/Container_Role/Spt_Portrait");
		sptQualitySelect = uiPrefab.GetChildControl<UISprite>("Content_UpGrade/Container_Role/Spt_Quality");
        triggerSelect = uiPrefab.GetChildControl<Transform>("Content_UpGrade/Container_Role").gameObject.AddMissingComponent<UIEventTrigger>();
        // Clicking the selected card's portrait drops the selection and puts the list back into
        // target-pick mode.
        EventDelegate.Set(triggerSelect.onClick, () => { RefreshWindow(null); });

		cardLevel = new CardExpGroup();
		cardLevel.InitGroup(uiPrefab.GetChildControl<Transform>("Content_UpGrade/Container_Select/BeforCardInfo").gameObject);
		nextCardLevel = new CardExpGroup();
		nextCardLevel.InitGroup(uiPrefab.GetChildControl<Transform>("Content_UpGrade/Container_Select/AfterCardInfo").gameObject);

        moveCardLevel = new CardExpGroup();
        moveCardLevel.InitGroup(uiPrefab.GetChildControl<Transform>("Content_UpGrade/Container_Select/MoveCardInfo").gameObject);
        // Starts cleared; it only shows a card during the level-up slide in ShowSuccessTips.
        moveCardLevel.SetCardGroupValue(null);

        cardExp = uiPrefab.GetChildControl<UIProgressBarEx>("Content_UpGrade/Container_Select/UIPrg_Exp");

        spendTemplate = uiPrefab.GetChildControl<Transform>("Content_UpGrade/Template/SpendCard").gameObject;
        spendTemplate.SetActive(false);
        spendGrid = uiPrefab.GetChildControl<UIGrid>("Content_UpGrade/Container_Select/Container_UseCard/SelectCard/UIGrid");
        spendGrid.animateSmoothly = false;
        buttonSpend = uiPrefab.GetChildControl<Transform>("Content_UpGrade/Container_Select/Container_UseCard/SelectCard").gameObject.AddMissingComponent<UIEventTrigger>();
        EventDelegate.Set(buttonSpend.onClick, CancelUseCard);
		btnQuickPutin = uiPrefab.GetChildControl<UIButton>("Content_UpGrade/Container_Select/Container_UseCard/Btn_QuickPutIn");
        EventDelegate.Set(btnQuickPutin.onClick, QuickPutIn);
		useCardUpgrade = uiPrefab.GetChildControl<UIButton>("Content_UpGrade/Container_Select/Container_UseCard/Btn_Upgrade");
        EventDelegate.Set(useCardUpgrade.onClick, ConfirmUpgrade);

		allDustCount = uiPrefab.GetChildControl<UILabelEx>("Content_UpGrade/Container_Select/Container_ExpDust/Lbl_ExpDustCount");
		costDustCount = uiPrefab.GetChildControl<UILabelEx>("Content_UpGrade/Container_Select/Container_ExpDust/Lbl_CostExpDust");
        useDustUpgrade = uiPrefab.GetChildControl<UIButton>("Content_UpGrade/Container_Select/Container_ExpDust/Btn_Upgrade");
        EventDelegate.Set(useDustUpgrade.onClick, ConfirmDustUpgrade);
        useDustMultiUpgrade = uiPrefab.GetChildControl<UIButton>("Content_UpGrade/Container_Select/Container_ExpDust/Btn_MultiUpgrade");
        EventDelegate.Set(useDustMultiUpgrade.onClick, ConfirmDustMultiUpgrade);

		lblSpendCount = uiPrefab.GetChildControl<UILabelEx>("Content_UpGrade/Container_Select/Container_UseCard/Lbl_CardNumber");
        lblSpendCount.SetActive(true);
		lblSpendGold = uiPrefab.GetChildControl<UILabelEx>("Content_UpGrade/Container_Select/Lbl_SpendGold");

        //卡牌列表
        cardListView.Init(uiPrefab.GetChildControl<UIPanel>("UISv_CardList/Panel"));
        toggleCard = uiPrefab.GetChildControl<UIToggle>("Tge_EatHero");
        toggleDust = uiPrefab.GetChildControl<UIToggle>("Tge_Exp");

        cardAmount = uiPrefab.GetChildControl<UILabelEx>("Lbl_CardAmount");

        subUIPanels.Add(cardListView.cardListPanel);
        ResetState();
    }

    /// <summary>
    /// Each handler registered here has a matching unregister with the same ids in OnPreClose. Two
    /// currency ids go to the same handler so that both recolor the cost labels.
    /// </summary>
    protected override void OnPreOpen()
    {
        ProtolHandler.Instance.RegisterHandler(3, 17, OnCardLevelUp, false);
        ProtolHandler.Instance.RegisterHandler(2, 3, OnPlayerCurrencyChange, false);
        ProtolHandler.Instance.RegisterHandler(2, 14, OnPlayerCurrencyChange, false);

        WinMsg.RegisterMsg(WinMsgType.UpdateUniformItem, RefreshCardCount);
        EventDelegate.Add(Launch.OnClickReturn, OnReturn);

        base.OnPreOpen();
        BaseWindowWrapper<PlayerResourceBarWindow>.instance.SwitchWindow(ToggleWindow.UpgradeCard);
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // Reuses selectCard, which OpenUpgradeWindow may have set before the window opened, so
        // that card is preselected.
        RefreshWindow(selectCard);
        RefreshCardCount(null);
    }

    protected override void OnPreClose()
    {
        ProtolHandler.Instance.UnregisterHandler(3, 17, OnCardLevelUp);
        ProtolHandler.Instance.UnregisterHandler(2, 3, OnPlayerCurrencyChange);
        ProtolHandler.Instance.UnregisterHandler(2, 14, OnPlayerCurrencyChange);

        WinMsg.UnregisterMsg(WinMsgType.UpdateUniformItem, RefreshCardCount);
        EventDelegate.Remove(Launch.OnClickReturn, OnReturn);

        base.OnPreClose();
        ResetState();
    }

    protected override void OnClose()
    {
        base.OnClose();
        // Destroys pending fodder entries and unhooks the per-frame preview so that it does not
        // keep running after close.
        ClearAllSpend();
        EventDelegate.Remove(WindowManager.Instance.onUpdate, UpdateUseCardExp);
    }

    /// <summary>
    /// Snaps the slide panel back to its start position and clears it before another slide begins.
    /// </summary>
    void ResetMoveCardInfoPos()
    {
        moveCardLevel.parent.transform.localPosition = moveFrom;
        moveCardLevel.SetCardGroupValue(null);
    }

    /// <summary>
    /// Puts the list into target-pick mode: no filter, CompareCard ordering, and selection and
    /// max-icon callbacks. It then clicks _selectCard. When nothing was passed and the init card
    /// has a visible group, a FocusCard message is sent with that group's parent object.
    /// </summary>
    public void RefreshWindow(CardInfo _selectCard)
    {
        cardListView.Sort = CardInfo.CompareCard;
        cardListView.Predicate = null;
        cardListView.ItemClickEvent = OnSelectEvent;
        cardListView.ItemWrapEnterEvent = OnCardEnterEvent;
        cardListView.ItemWrapOutEvent = OnCardOutEvent;
        cardListView.RefreshListView();
        cardListView.ClickItem(_selectCard);

        CardInfo _card = CardListMgr.Instance.GetInitCard();
        if (_selectCard == null && _card != null)
        {
            UITeamCardGroup _cardGroup = cardListView.GetCardGroup(_card);
            if (_cardGroup != null)
            {
                GameObject _focusButton = cardListView.GetCardGroup(_card).parent;
                WinMsg.SendMsg(WinMsgType.FocusCard, new object[] { _focusButton });
            }
        }
    }

    /// <summary>
    /// 点击选取卡牌进行升级事件
    /// </summary>
    /// <param name="_cardGroup"></param>
    /// <param name="_card"></param>
    void OnSelectEvent(UITeamCardGroup _cardGroup, CardInfo _card, int _index)
    {
        selectCard = _card;
        SelectUpgradeCard();
    }

    /// <summary>
    /// 光标移入卡牌事件
    /// </summary>
    /// <param name="_cardGroup"></param>
    /// <param name="_card"></param>
    void OnCardEnterEvent(UITeamCardGroup _cardGroup, CardInfo _card, int _index)
    {
        // Marks cards that have already reached their upgrade cap with the max icon as they scroll
        // into view.
        _cardGroup.SetCheckSprite(_card.CheckUpgradeMax() ? "MaxIcon" : string.Empty);
    }

    /// <summary>
    /// 光标移出卡牌事件
    /// </summary>
    /// <param name="_cardGroup"></param>
    /// <param name="_card"></param>
    void OnCardOutEvent(UITeamCardGroup _cardGroup, CardInfo _card, int _index)
    {
    }

    /// <summary>
    /// 重置界面状态
    /// </summary>
    public void ResetState()
    {
        // Clears both selected-card icons and replays the container tween from its reset state.
        RefIcon.SetSprite(sptQualitySelect, string.Empty);
        RefIcon.SetSprite(sptPortraitSelect, string.Empty);
        containerUpgrade.BeginTween(true, true);
        containerUpgrade.ResetTween(true);
    }

    /// <summary>
    /// Fodder-mode click handler that adds or removes the card in spendCardList by sId and changes
    /// addExp by the card's GetSpendExp. It does nothing while dust mode is on.
    /// </summary>
    void ToggleUseUpgrade(UITeamCardGroup _cardGroup, CardInfo _card, int _index)
    {
        if (toggleDust.value)
        {
            return;
        }

        CardInfo removeCard = _card;
        if (spendCardList.ContainsKey(_card.sId))
        {
            // Only cards inside the wrap grid's visible index range have a live group to update;
            // off-screen cards get their icon from OnUseCardEnterEvent when they scroll in.
            if (_index >= cardListView.wrapGrid.FirstItemIndex && _index < cardListView.wrapGrid.LastItemIndex)
            {
                _cardGroup.SetCheckSprite(string.Empty);
            }
            UnityEngineExtends.Destroy(spendCardList[_card.sId].parent);
            spendCardList.Remove(_card.sId);

            // Subtracts the same spend exp that was added, so addExp stays the sum over the
            // entries in spendCardList.
            addExp -= removeCard.GetSpendExp();
        }
        else
        {
            // Hard cap of 10 fodder cards. Hitting it also disables quick put-in, which ends a
            // running QuickPutIn loop.
            if (spendCardList.Count >= 10)
            {
                GameMessage.ShowSystemNotice(GameMessage.GetLang("MoreThanMax"), MessageWindowType.FlyUp);
                btnQuickPutin.isEnabled = false;
                return;
            }
            // Rejects the add once the pending total reaches one below the total exp of team level
            // + 1. For example, with a total of 900, addExp 80 and a threshold of 1000, 980 < 999,
            // so the add goes ahead; a 50-exp card then makes 1030, and the next add is refused.
            // The check runs before adding, so the last card may overshoot.
            if (addExp + selectCard.GetTotalExp() >= RefCardExp.GetTotalExp(PlayerInforMgr.Instance.playerInfo.teamLevel + 1) - 1)
            {
                GameMessage.ShowSystemNotice(GameMessage.GetLang("ExpReachMax"), MessageWindowType.FlyUp);
                btnQuickPutin.isEnabled = false;
                return;
            }

            if (_index >= cardListView.wrapGrid.FirstItemIndex && _index < cardListView.wrapGrid.LastItemIndex)
            {
                _cardGroup.SetCheckSprite("SelectIcon");
            }

            addExp += removeCard.GetSpendExp();

            GameObject _spend = NGUITools.AddChild(spendGrid.gameObject, spendTemplate);
            SpendCard _s = new SpendCard();
            _s.InitGroup(_spend);
            _s.SetCardGroupValue(removeCard);
            // Takes the next free depth under the grid's parent; SetDepth then stacks background,
            // portrait and quality at +1, +2 and +3 so the new entry draws above the existing
            // ones.
            int _depth = NGUITools.CalculateNextDepth(spendGrid.transform.parent.gameObject);
            _s.SetDepth(_depth);
            spendCardList.Add(_card.sId, _s);
        }

        // Refreshes the cost colors, the upgrade button, the counter text and color, the grid
        // layout and the quick put-in state after every add or remove.
        RefreshSpendCountColor();
        useCardUpgrade.gameObject.SetActive(spendCardList.Count > 0);
        lblSpendCount.text = string.Format("{0}/{1}", spendCardList.Count, 10);
        lblSpendCount.color = spendCardList.Count == 10 ? Color.red : Color.white;
        spendGrid.Reposition();
        CheckQuickPutIn();
    }

    /// <summary>
    /// 鼠标移入用于升级的卡牌
    /// </summary>
    /// <param name="_cardGroup"></param>
    /// <param name="_card"></param>
    private void OnUseCardEnterEvent(UITeamCardGroup _cardGroup, CardInfo _card, int _index)
    {
        // In dust mode fodder portraits are tinted gray, because clicks are ignored there.
        _cardGroup.portraitSprite.color = toggleDust.value ? Color.gray : Color.white;
        _cardGroup.SetCheckSprite(spendCardList.ContainsKey(_card.sId) ? "SelectIcon" : string.Empty);
    }

    private void OnUseCardOutEvent(UITeamCardGroup _cardGroup, CardInfo _card, int _index)
    {
    }

    /// <summary>
    /// 刷新经验石和金币消耗颜色
    /// </summary>
    void RefreshSpendCountColor()
    {
        if (selectCard == null)
        {
            return;
        }
        if (toggleDust.value)
        {
            int _haveAmount = PlayerInforMgr.Instance.playerInfo.expDust;
            allDustCount.text = _haveAmount.ToString();
            // Dust cost equals the pending exp, shown with no decimals; it turns red when the
            // player holds fewer dust than that.
            costDustCount.text = addExp.ToString("F0");
            costDustCount.color = _haveAmount >= addExp ? Color.green : Color.red;
        }

        int _spendprice = (int)(addExp * GeneralDefine.Instance.GoldExpendFactor);
        lblSpendGold.text = _spendprice.ToString("F0");
        lblSpendGold.color = PlayerInforMgr.Instance.playerInfo.money >= _spendprice ? Color.white : Color.red;
    }

    /// <summary>
    /// 刷新卡牌升级信息,用于刷新高亮
    /// </summary>
    void UpdateUseCardExp()
    {
        currentAddExp = NGUIMath.SpringLerp(currentAddExp, addExp, 3, RealTime.deltaTime);
        // Adds the rounded animated pending exp to the card's total exp; level and in-level exp
        // are then derived from this sum.
        int _addExp = selectCard.GetTotalExp() + Mathf.RoundToInt(currentAddExp);

        nextCard = selectCard.Clone();
        // The level comes from the cumulative total, and exp is the remainder above that level's
        // total. For example, if level 5 starts at 400 total and the sum is 450, the preview shows
        // level 5 with 50 exp.
        nextCard.level = RefCardExp.GetLevelByExp(_addExp);
        nextCard.exp = _addExp - RefCardExp.GetTotalExp(nextCard.level);

        int _uplv = RefCardExp.GetUpgradeExp(nextCard.level);
        cardExp.value = nextCard.exp / (float)_uplv;
        cardExp.content.text = string.Format("{0}/{1}", nextCard.exp, _uplv);

        // At or beyond the team-level ceiling, the bar is forced full with the "Max" text and the
        // preview level is clamped to the team level.
        if (_addExp >= RefCardExp.GetTotalExp(PlayerInforMgr.Instance.playerInfo.teamLevel + 1) - 1)
        {
            cardExp.value = 1f;
            cardExp.content.text = GameMessage.GetLang("Max");
            nextCard.level = PlayerInforMgr.Instance.playerInfo.teamLevel;
        }

        nextCardLevel.SetCardGroupValue(nextCard);
        // The after panel shows only when the predicted level text differs from the current one.
        nextCardLevel.parent.SetActive(nextCardLevel.cardLevel.text != cardLevel.cardLevel.text);
        lblSpendGold.SetActive(_addExp > 0);
        useCardUpgrade.gameObject.SetActive(spendCardList.Count > 0);
    }

    /// <summary>
    /// 刷新经验石升级信息,用于刷新高亮
    /// </summary>
    void UpdateUseDustExp()
    {
        int _upExp = RefCardExp.GetUpgradeExp(selectCard.level);
        currentAddExp = addExp = _upExp - selectCard.exp;

        int _addExp = selectCard.GetTotalExp() + Mathf.RoundToInt(currentAddExp);

        nextCard = selectCard.Clone();
        nextCard.level = RefCardExp.GetLevelByExp(_addExp);
        nextCard.exp = _addExp - RefCardExp.GetTotalExp(nextCard.level);

        cardExp.value = selectCard.exp / (float)_upExp;
        cardExp.content.text = string.Format("{0}/{1}", selectCard.exp, _upExp);

        nextCardLevel.SetCardGroupValue(nextCard); ;
        nextCardLevel.parent.SetActive(true);
        lblSpendGold.SetActive(true);

        int _cost;
        // Checks the five-level upgrade without popups, only to set the button state; the computed
        // cost is thrown away.
        useDustMultiUpgrade.isEnabled = CheckDustUpgrade(5, false, out _cost);

        RefreshSpendCountColor();
    }

    /// <summary>
    /// 清除已经选择的升级卡片
    /// </summary>
    void ClearAllSpend()
    {
        //移除已经选择的卡牌
        foreach (SpendCard _s in spendCardList.Values)
        {
            GameObject.Destroy(_s.parent);
        }
        spendCardList.Clear();
        lblSpendCount.text = string.Format("{0}/{1}", 0, 10);
        addExp = 0;
        currentAddExp = 0;

        lblSpendGold.text = "0";
        lblSpendCount.color = Color.white;
    }

    /// <summary>
    /// 选择需要升级的卡片
    /// </summary>
    void SelectUpgradeCard()
    {
        if (selectCard != null && selectCard.CheckUpgradeMax())
        {
            GameMessage.ShowSystemNotice(GameMessage.GetLang("ExpReachMax2"), MessageWindowType.FlyUp);
            return;
        }

        ClearAllSpend();
        bool _activeUseCard = selectCard != null;
        toggleCard.gameObject.SetActive(_activeUseCard);
        toggleDust.gameObject.SetActive(_activeUseCard);
        lblSpendCount.SetActive(_activeUseCard);
        btnQuickPutin.gameObject.SetActive(_activeUseCard);

        if (selectCard == null)
        {
            containerUpgrade.BeginTween(false, true);
            RefIcon.SetSprite(sptQualitySelect, string.Empty);
            RefIcon.SetSprite(sptPortraitSelect, string.Empty);
            useCardUpgrade.gameObject.SetActive(false);
            EventDelegate.Remove(WindowManager.Instance.onUpdate, UpdateUseCardExp);
            EventDelegate.Remove(toggleCard.onChange, ChangeForUseCard);
            EventDelegate.Remove(toggleDust.onChange, ChangeForUseDust);
        }
        else
        {
            EventDelegate.Add(WindowManager.Instance.onUpdate, UpdateUseCardExp);
            containerUpgrade.BeginTween(true, true);
            lblSpendCount.SetActive(true);
            RefIcon.SetSprite(sptPortraitSelect, selectCard.cardData.ID);
            RefIcon.SetSprite(sptQualitySelect, selectCard.cardData.IsAwaken ? "FightAwakeIcon" : GeneralDefine.Instance.GetCardQualityIcon(selectCard.quality));
            EventDelegate.Add(toggleCard.onChange, ChangeForUseCard);
            EventDelegate.Add(toggleDust.onChange, ChangeForUseDust);
            // The toggle listeners are attached just before this so the value change can run
            // ChangeForUseCard.
            toggleCard.value = true;

            cardListView.Predicate = PredicateTeamCard;
            cardListView.Sort = CardInfo.CompareSpendCard;
            cardListView.ItemClickEvent = ToggleUseUpgrade;
            cardListView.ItemWrapEnterEvent = OnUseCardEnterEvent;
            cardListView.ItemWrapOutEvent = OnUseCardOutEvent;
            cardListView.RefreshListView();
            // CheckQuickPutIn false means no eligible fodder (or a cap already reached), so dust
            // mode is selected instead.
            if (!CheckQuickPutIn())
            {
                toggleDust.value = true;
            }
        }

        RefreshSelectCardInfo();
    }

    /// <summary>
    /// 刷新选择卡牌的信息
    /// </summary>
    void RefreshSelectCardInfo()
    {
        if (selectCard == null)
        {
            cardLevel.SetCardGroupValue(null);
            nextCardLevel.SetCardGroupValue(null);
            return;
        }
        if (selectCard.CheckUpgradeMax())
        {
            RefreshWindow(null);
        }
        else
        {
            if (toggleDust.value)
            {
                UpdateUseDustExp();
            }
            if (toggleCard.value)
            {
                CheckQuickPutIn();
            }
        }

        cardLevel.SetCardGroupValue(selectCard);
    }

    /// <summary>
    /// 筛选队伍在使用的卡牌
    /// </summary>
    /// <param name="_card"></param>
    /// <returns></returns>
    bool PredicateTeamCard(CardInfo _card)
    {
        return (CardTeamMgr.Instance.IsExistTeamBySid(_card.sId) ||
            GuildTDMgr.Instance.IsExistTDDefenceTeamBySid(_card.sId) ||
            GuildMercenaryMgr.Instance.GetMercenaryCardInfo(_card.sId) != null ||
            _card.sId == selectCard.sId ||
            _card.sId == PlayerInforMgr.Instance.playerInfo.initCardSid);
    }

    /// <summary>
    /// Acts only when card mode becomes active: it restores the per-frame preview, redraws every
    /// list entry so tints and check icons match, and zeroes the pending exp.
    /// </summary>
    void ChangeForUseCard()
    {
        if (toggleCard.value)
        {
            EventDelegate.Add(WindowManager.Instance.onUpdate, UpdateUseCardExp);
            for (int i = 0; i < cardListView.wrapData.Count; i++)
            {
                cardListView.RefreshCardView(cardListView.wrapData[i]);
            }
            currentAddExp = addExp = 0f;
            CheckQuickPutIn();
        }
    }

    /// <summary>
    /// Entering dust mode drops all fodder and stops the per-frame preview, since UpdateUseDustExp
    /// sets a fixed preview itself.
    /// </summary>
    void ChangeForUseDust()
    {
        if (toggleDust.value)
        {
            EventDelegate.Remove(WindowManager.Instance.onUpdate, UpdateUseCardExp);
            ClearAllSpend();
            UpdateUseDustExp();
            for (int i = 0; i < cardListView.wrapData.Count; i++)
            {
                cardListView.RefreshCardView(cardListView.wrapData[i]);
            }

        }
    }

    /// <summary>
    /// 取消已经选取的
    /// </summary>
    void CancelUseCard()
    {
        if (spendCardList.Count <= 0)
        {
            return;
        }
        List<int> _keys = new List<int>(spendCardList.Keys);
        CardInfo _card = CardListMgr.Instance.GetPlayerCardInfo(_keys[_keys.Count - 1]);
        cardListView.ClickItem(_card);
    }

    /// <summary>
    /// 检测是否有可堆叠卡片并显示quickputin按钮开关状态
    /// </summary>
    bool CheckQuickPutIn()
    {
        bool _enable = true;
        if (spendCardList.Count >= 10)
        {
            _enable = false;
        }
        else if (spendCardList.Count >= cardListView.wrapData.Count)
        {
            _enable = false;
        }
        else if (selectCard.GetTotalExp() + addExp >= RefCardExp.GetTotalExp(PlayerInforMgr.Instance.playerInfo.teamLevel + 1) - 1)
        {
            _enable = false;
        }
        else
        {
            for (int i = 0, max = cardListView.wrapData.Count; i != max; i++)
            {
                CardInfo _card2 = cardListView.wrapData[i];
                if (spendCardList.ContainsKey(_card2.sId))
                    continue;
                if (CheckConsumeCard(_card2))
                {
                    _enable = true;
                    break;
                }
                _enable = false;
            }
        }
        btnQuickPutin.isEnabled = _enable;
        return _enable;
    }

    /// <summary>
    /// 快速放入卡牌按钮事件
    /// </summary>
    void QuickPutIn()
    {
        //遍历用来升级的卡牌
        for (int i = 0, max = cardListView.wrapData.Count; i != max; i++)
        {
            if (!btnQuickPutin.isEnabled)
                break;
            CardInfo _card2 = cardListView.wrapData[i];
            if (spendCardList.ContainsKey(_card2.sId))
                continue;
            if (!CheckConsumeCard(_card2))
                continue;
            cardListView.ClickItem(_card2);
        }
        if(btnQuickPutin.isEnabled)
        {
            BaseWindowWrapper<CenterTipsWindow>.instance.AddFadeTips(Color.white, GameMessage.GetLang("ManualAddCard"));
        }
    }
    /// <summary>
    /// 确认升级
    /// </summary>
    void ConfirmUpgrade()
    {
        int _cost = int.Parse(lblSpendGold.text);
        //检测金币
        if (!ItemMgr.CheckItemCount(PrizeType.Gold, _cost, 0, true))
        {
            return;
        }
        
        List<int> cards = new List<int>(spendCardList.Keys);
        for (int i = 0; i < cards.Count; i++)
        {
            CardInfo _spendCard = CardListMgr.Instance.GetPlayerCardInfo(cards[i]);

            //比星，品质，更高级
            if (_spendCard.starLevel > selectCard.starLevel 
                || _spendCard.quality > selectCard.quality 
                || _spendCard.level > selectCard.level
                || (_spendCard.cardData.StarLevel.Count >= 2 && _spendCard.cardData.StarLevel[1] >= 6))
            {
                BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("DevourSeniorCard"), () =>
                {
                    CardListMgr.Instance.Send_CardRankUp(selectCard.sId, cards, 0);
                }, UnityEngineExtends.DoNothing);
                return;
            }
        }

        CardListMgr.Instance.Send_CardRankUp(selectCard.sId, cards, 0);
    }

    /// <summary>
    /// 经验石升级按钮事件
    /// </summary>
    void ConfirmDustUpgrade()
    {
        int _cost;
        if (CheckDustUpgrade(1, true, out _cost))
        {
            CardListMgr.Instance.Send_CardRankUp(selectCard.sId, new List<int>(), _cost);
        }
    }

    void ConfirmDustMultiUpgrade()
    {
        int _cost;
        if (CheckDustUpgrade(5, true, out _cost))
        {
            CardListMgr.Instance.Send_CardRankUp(selectCard.sId, new List<int>(), _cost);
        }
    }

    /// <summary>
    /// 检测经验石升级
    /// </summary>
    /// <param name="_pop"></param>
    /// <param name="_cost"></param>
    /// <returns></returns>
    bool CheckDustUpgrade(int _upLevel, bool _pop, out int _cost)
    {
        _cost = 0;
        // Refuses any upgrade that would take the card past the team level.
        if (selectCard.level + _upLevel > PlayerInforMgr.Instance.playerInfo.teamLevel)
        {
            if (_pop)
            {
                GameMessage.ShowSystemNotice(GameMessage.GetLang("ExpReachMax2"), MessageWindowType.FlyUp);
            }
            return false;
        }

        int _exp = RefCardExp.GetUpgradeExp(selectCard.level) - selectCard.exp;
        for (int i = 1; i < _upLevel; i++)
        {
            _exp += RefCardExp.GetUpgradeExp(selectCard.level + i);
        }
        int _spendBar = _exp;
        //检测经验石数量
        if (!ItemMgr.CheckItemCount(PrizeType.ExpDust, _spendBar, 0, _pop))
        {
            return false;
        }

        //计算系统币数量
        int _price = (int)(_exp * GeneralDefine.Instance.GoldExpendFactor);

        //检测金币
        if (!ItemMgr.CheckItemCount(PrizeType.Gold, _price, 0, _pop))
        {
            return false;
        }
        // _cost is set only on success; every failure path leaves it at 0.
        _cost = _spendBar;
        return true;
    }

    /// <summary>
    /// 检测卡牌是否可进行升级
    /// </summary>
    bool CheckConsumeCard(CardInfo _card)
    {
        if (_card.quality > selectCard.quality || _card.quality > 2)
        {
            return false;
        }
        if (_card.starLevel > selectCard.starLevel || _card.starLevel > 3)
        {
            return false;
        }
        if (_card.cardData.StarLevel.Count >= 2 && _card.cardData.StarLevel[1] >= 6)
        {
            return false;
        }
        if (_card.level > 1)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// 升级成功
    /// </summary>
    void CardLevelUpSuccess()
    {
        addExp = 0;
        currentAddExp = 0;
        UIEffectControl.Instance.ShadeNGUI(true);

        if(toggleCard.value)
        {
            //被消耗的卡片淡出
            foreach (SpendCard _card in spendCardList.Values)
            {
                _card.FadeOut(1f, 0.5f);
            }
            //播放升级吸收特效
            UINormalEffect _bag =  UINormalEffect.BeginEffect(this, "UI_Card_LevelUp_S", buttonSpend.gameObject, 0f, 0.9f, true);
            EventDelegate.Add(_bag.OnFinished, FlyEffect);
        }
        else if(toggleDust.value)
        {
            UIPathEffect _lv = UIPathEffect.BeginEffect(this, "UI_Card_EXP_Dust_1", buttonSpend.gameObject, iTween.Hash("path", iTweenPath.GetPath("CardLevelUpPath"), "time", 1f), true);
            EventDelegate.Add(_lv.OnFinished, PlayerEffect);
        }
    }

    /// <summary>
    /// 飞行特效
    /// </summary>
    void FlyEffect()
    {
        UIPathEffect _lv = UIPathEffect.BeginEffect(this, "UI_Card_LevelUp_M", buttonSpend.gameObject, iTween.Hash("path", iTweenPath.GetPath("CardLevelUpPath"), "time", 1f), true);
        EventDelegate.Add(_lv.OnFinished, PlayerEffect);
        EventDelegate.Add(_lv.OnFinished, RemoveSpendCards);
    }

    /// <summary>
    /// 字体特效
    /// </summary>
    public void PlayerEffect()
    {
        UIEffectControl.Instance.ShadeNGUI(true);

        string _effectPath = toggleDust.value ? "UI_Card_EXP_Dust_2" : "UI_Card_LevelUp_F";
        UINormalEffect _lv = UINormalEffect.BeginEffect(this, _effectPath, triggerSelect.gameObject, 0f, 1f, true);
        EventDelegate.Add(_lv.OnFinished, ShowSuccessTips);
    }

    /// <summary>
    /// 升级成功提示
    /// </summary>
    public void ShowSuccessTips()
    {
        UIEffectControl.Instance.ShadeNGUI(false);

        if (nextCardLevel.parent.activeSelf)
        {
            ResetMoveCardInfoPos();
            useCardUpgrade.gameObject.SetActive(false);
            cardLevel.SetCardGroupValue(null);
            nextCardLevel.parent.SetActive(false);
            moveCardLevel.SetCardGroupValue(selectCard);
            UITweener tw = TweenPosition.Begin(moveCardLevel.parent, 0.3f, moveTo);
            // Registered as a one-shot listener, so the refresh runs once per slide.
            EventDelegate.Add(tw.onFinished, () =>
            {
                moveCardLevel.SetCardGroupValue(null);
                RefreshSelectCardInfo();
            }
            , true);
        }
        else
        {
            RefreshSelectCardInfo();
        }
		WinMsg.SendMsg(WinMsgType.FocusButton, new object[] { uiPrefab });
        lblSpendCount.text = string.Format("{0}/{1}", spendCardList.Count, 10);
        lblSpendCount.color = spendCardList.Count == 10 ? Color.red : Color.white;
        lblSpendGold.text = "0";
    }

    private void RefreshCardCount(object[] _objs)
    {
        cardAmount.text = CardListMgr.Instance.CardCountView();
    }

    /// <summary>
    /// Only a success reply for the current target starts the effect chain; other results and other
    /// cards are ignored here.
    /// </summary>
    private void OnCardLevelUp(RenreVio.NetworkPacket _msg)
    {
        c2g.S_CardRankUp.data _recvPak = _msg.GetPacketData<c2g.S_CardRankUp.data>();
        core.ProtoEnum.RankUpResult _result = _recvPak.result;
        if (_result == core.ProtoEnum.RankUpResult.RANK_UP_SUCCESS)
        {
            if (_recvPak.sId == selectCard.sId)
            {
                CardLevelUpSuccess();
            }
        }
    }

    private void OnPlayerCurrencyChange(RenreVio.NetworkPacket _packet)
    {
        RefreshSpendCountColor();
    }


    /// <summary>
    /// Shows a card's level, HP, attack and defence, using Normal team stats with no decimals.
    /// </summary>
    private class CardExpGroup : UIGroup, CardGroupInterface
    {
        /// <summary>
        /// 等级
        /// </summary>
        public UILabelEx cardLevel;
        /// <summary>
        /// 体力
        /// </summary>
        public UILabelEx cardHp;
        /// <summary>
        /// 攻击
        /// </summary>
        public UILabelEx cardAtk;
        /// <summary>
        /// 防御
        /// </summary>
        public UILabelEx cardDef;

        public override void InitGroup(GameObject _parent)
        {
            base.InitGroup(_parent);
            cardLevel = _parent.GetChildControl<UILabelEx>("Lbl_RoleLevel");
            cardHp = _parent.GetChildControl<UILabelEx>("Lbl_HPValve");
            cardAtk = _parent.GetChildControl<UILabelEx>("Lbl_ATKValve");
            cardDef = _parent.GetChildControl<UILabelEx>("Lbl_DEFValve");
        }
        protected override void ClearGroup()
        {
            base.ClearGroup();
            cardLevel.text = string.Empty;
            cardHp.text = string.Empty;
            cardAtk.text = string.Empty;
            cardDef.text = string.Empty;
        }
        public void SetCardGroupValue(CardInfo _card)
        {
            // A null card stores sid 0 and clears every label.
            sid = _card != null ? _card.sId : 0;
            if (_card == null)
            {
                ClearGroup();
                return;
            }

            cardLevel.text = _card.level.ToString();
            cardHp.text = _card.GetCardHp(TeamType.Normal).ToString("F0");
            cardAtk.text = _card.GetCardAtk(TeamType.Normal).ToString("F0");
            cardDef.text = _card.GetCardDef(TeamType.Normal).ToString("F0");
        }
    }

    /// <summary>
    /// One fodder slot in the spend grid, made from spendTemplate; the click trigger is added to
    /// its root object.
    /// </summary>
    private class SpendCard : UIGroup, CardGroupInterface
    {
        public UISprite portrait;
        public UISprite quality;
        public UISprite sptBg;

        public override void InitGroup(GameObject _parent)
        {
            base.InitGroup(_parent);
            groupButton = _parent.AddMissingComponent<UIEventTrigger>();
            portrait = _parent.GetChildControl<UISprite>("Spt_Portrait");
            quality = _parent.GetChildControl<UISprite>("Spt_Quality");
            sptBg = _parent.GetChildControl<UISprite>("Spt_Bg");
        }
        public void SetCardGroupValue(CardInfo _card)
        {
            sid = _card != null ? _card.sId : 0;
            if (_card == null)
            {
                ClearGroup();
                return;
            }

            parent.SetActive(true);

            RefIcon.SetSprite(portrait, _card.cardData.ID);
            RefIcon.SetSprite(quality, _card.cardData.IsAwaken ? "FightAwakeIcon" : GeneralDefine.Instance.GetCardQualityIcon(_card.quality));
            sptBg.gameObject.SetActive(true);
        }
        protected override void ClearGroup()
        {
            base.ClearGroup();
            RefIcon.SetSprite(portrait, string.Empty);
            RefIcon.SetSprite(quality, string.Empty);
            sptBg.gameObject.SetActive(false);
        }
        /// <summary>
        /// Stacks the three sprites just above the given base depth, so later slots draw over
        /// earlier ones.
        /// </summary>
        public void SetDepth(int _depth)
        {
            sptBg.depth = _depth + 1;
            portrait.depth = _depth + 2;
            quality.depth = _depth + 3;
        }

        /// <summary>
        /// Tweens the slot's alpha to 0 over _duration after _delay seconds; the objects themselves
        /// are destroyed later by RemoveSpendCards.
        /// </summary>
        public void FadeOut(float _delay, float _duration)
        {
            TweenAlpha _t = TweenAlpha.Begin(parent, _duration, 0);
            _t.delay = _delay;
        }
    }

    /// <summary>
    /// Destroys the slots immediately rather than at frame end, then rebuilds the list so the
    /// consumed cards are gone from it.
    /// </summary>
    private void RemoveSpendCards()
    {
        foreach (SpendCard _s in spendCardList.Values)
        {
            UnityEngine.Object.DestroyImmediate(_s.parent);
        }
        spendCardList.Clear();
        cardListView.RefreshListView();
    }
    /// <summary>
    /// Sets the target before opening, so OnOpen's RefreshWindow preselects it.
    /// </summary>
    public void OpenUpgradeWindow(int _cardSid)
    {
        selectCard = CardListMgr.Instance.GetPlayerCardInfo(_cardSid);
        WindowManager.Instance.OpenAndRecordAllOpen<UpgradeWindow>(
            this,
            BaseWindowWrapper<PlayerResourceBarWindow>.instance);
    }
}
