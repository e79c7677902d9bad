/*
 * Runs the equipment screen for one card: a row of equipment slots, a scrolling list of the
 * equipment that fits the selected slot, a detail panel for the previewed item, and a model view
 * of the card. OpenWnd stores the card, slot and browsable card list before the window opens, and
 * OnOpen then builds everything through RefreshWnd. The shared state is currentCard, cellIndex,
 * viewEquip (the previewed item), equipedEq (the item worn in that slot) and eqInfoList. Button
 * handlers only send requests through ItemMgr, and the screen updates when the response handlers
 * registered in OnPreOpen run. Upgrade tips are queued and shown one at a time from Update.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 武器装备窗口
/// </summary>
public class EquipDetailWindow : BaseWindowWrapper<EquipDetailWindow>
{
    /// <summary>
    /// Effect played when an enhance response carries a single result; EffectName_Multi is used
    /// when it carries several.
    /// </summary>
    const string EffectName_Single = "EquipBagWindow_1";
    const string EffectName_Multi = "EquipBagWindow_2";
    /// <summary>
    /// Asks an open window to jump to a given slot and preview a given equipment id.
    /// OnAutoFindSuitPartHandle is subscribed only between OnPreOpen and OnPreClose, so raising
    /// this while the window is closed does nothing here.
    /// </summary>
    public static System.Action<CardInfo, int, int> onAutoFindSuitPart;

    GameObject effectPlaceGo;
    UILabelEx Lbl_EquipNum;
    UIButton btnAddEquipNum;
    TweenPosition detailGroupPoint;
    TweenPosition viewCardGroupPoint;
    TweenAlpha viewCardAlpha;
    TweenScale viewCardScale;

    UIButton btnPreCard;
    UIButton btnNextCard;
    EquipSlotView slotView = new EquipSlotView();
    ViewCardGroup viewCardGroup = new ViewCardGroup();
    EquipDetailGroup detailGroup = new EquipDetailGroup();

    GameObject EQUIP_GROUP_TEMPLATE;
    UITable table;
    UIScrollView equipScrollView;
    UIPanel equipListPanel;
    List<EquipGroup> equipUIList = new List<EquipGroup>();

    GameObject tipParent;
    GameObject lbllevelTip;
    GameObject lblfadeTip;

    /// <summary>
    /// Countdown to the next tip. Update keeps decreasing it even when the queue is empty, so after
    /// an idle period the first queued tip shows on the next frame.
    /// </summary>
    float currentTime = 0f;
    /// <summary>
    /// Seconds between two shown tips. Three tips queued at once appear at about 0, 0.5 and 1.0
    /// seconds.
    /// </summary>
    float intervalTime = 0.5f;

    /// <summary>
    /// FIFO queue of pending upgrade tips, filled by AddTips and drained by Update.
    /// </summary>
    List<Tip> tips = new List<Tip>();

    /// <summary>
    /// Pop uses the cloned level label with its alpha and scale tweens. FlyUp uses the cloned fade
    /// label with its own tweens and green text.
    /// </summary>
    public enum TipType
    {
        Pop,
        FlyUp
    }

    public class Tip
    {
        public string content;
        public TipType moveType;
        public Tip(string _content, TipType _moveType)
        {
            content = _content;
            moveType = _moveType;
        }
    }

    CardInfo currentCard;
    public CardInfo CurrentCard
    {
        get { return currentCard; }
        set
        {
            // Compares references, so setting the same card object again does not rebuild the
            // window.
            if (!ReferenceEquals(this.currentCard, value))
            {
                this.currentCard = value;
                UINormalEffect.StopEffect(effectPlaceGo);
                // Clearing the preview lets FocusViewEquip choose a fresh item for the new card
                // instead of keeping one from the old card.
                this.viewEquip = null;
                RefreshWnd();
            }
        }
    }

    List<CardInfo> cards = new List<CardInfo>();
    List<EquipInfo> eqInfoList = new List<EquipInfo>();

    int cellIndex;
    public int CellIdx
    {
        get { return cellIndex; }
        set
        {
            if (cellIndex != value)
            {
                cellIndex = value;
                UINormalEffect.StopEffect(effectPlaceGo);
                viewEquip = null;
                // Passing true re-sorts the list, because a new slot means a different equipment
                // type.
                RefreshWnd_IgnoreModel(true);
                slotView.Refresh(currentCard);
            }
        }
    }

    EquipInfo viewEquip;
    public EquipInfo PreViewEquip
    {
        get { return viewEquip; }
        set
        {
            if (!ReferenceEquals(this.viewEquip, value))
            {
                // Puts the old preview's list row and slot icon back to that item's own values
                // before the new item is previewed.
                if (viewEquip != null)
                {
                    EquipGroup eg = GetEquipGroup(viewEquip.sId);
                    if (eg != null)
                    {
                        eg.SetGroupValue(viewEquip, currentCard);
                    }
                    slotView.SetSlotGroup(viewEquip, cellIndex);
                }
                viewEquip = value;
                OnSelectedItem(viewEquip);
                // The worn item is fetched again rather than trusting equipedEq. This needs
                // currentCard to be non-null.
                equipedEq = Singleton<ItemMgr>.Instance.GetEquipInfo(currentCard.sId, cellIndex);
                detailGroup.Refresh(currentCard, viewEquip, this.equipedEq, this.isShowSuit);
            }
        }
    }

    EquipInfo equipedEq;
    bool isShowSuit = false;
    bool isPlayerEffect = false;

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();

        // The lists are cleared here so list rows and cards from an earlier init are not reused.
        equipUIList.Clear();
        this.cards.Clear();
        this.eqInfoList.Clear();

        Lbl_EquipNum = uiPrefab.GetChildControl<UILabelEx>("Lbl_EquipNum");
        btnAddEquipNum = uiPrefab.gameObject.GetChildControl<UIButton>("Lbl_EquipNum/Btn_Add");
        EventDelegate.Set(btnAddEquipNum.onClick, Singleton<PlayerInforMgr>.Instance.PopToBuyEquipNum);

        slotView.InitGroup(uiPrefab.GetChildControl<Transform>("EquipSlots").gameObject);
        detailGroup.Init(uiPrefab.GetChildControl<Transform>("EquipDetial").gameObject, this);
        viewCardGroup.InitGroup(uiPrefab.GetChildControl<Transform>("Prefab_CardView").gameObject);

        btnPreCard = uiPrefab.gameObject.GetChildControl<UIButton>("EquipDetial/Btn_Left");
        btnNextCard = uiPrefab.gameObject.GetChildControl<UIButton>("EquipDetial/Btn_Right");
        EventDelegate.Set(btnPreCard.onClick, OnViewPreCard);
        EventDelegate.Set(btnNextCard.onClick, OnViewNextCard);
        EventDelegate.Set(detailGroup.btnUpgrade.onClick, OnUpgradeEquip);
        EventDelegate.Set(detailGroup.btnAutoUpgrade.onClick, OnAutoUpgradeEquip);
        EventDelegate.Set(detailGroup.btnEquip.onClick, OnEquip);
        EventDelegate.Set(detailGroup.btnUnEquip.onClick, OnUnEquip);
        EventDelegate.Set(detailGroup.btnWash.onClick, OnOpenEquipWashWindow);
        if (PluginSingleton<VersionMgr>.Instance.enOpenChanting)
        {
            EventDelegate.Set(detailGroup.btnChant.onClick, OnOpenEquipChantWindow);
        }
        EventDelegate.Add(detailGroup.btnSuitView.onClick, OnToggleSuitView);
        EventDelegate.Add(detailGroup.btnCloseSuitView.onClick, OnToggleSuitView);

        // The hidden template is cloned into the table by ShowEquipList for each list row.
        EQUIP_GROUP_TEMPLATE = uiPrefab.GetChildControl<Transform>("EquipDetial/UISv_AllWeapon/Spt_EquipTemplate").gameObject;
        EQUIP_GROUP_TEMPLATE.SetActive(false);
        equipListPanel = uiPrefab.GetChildControl<UIPanel>("EquipDetial/UISv_AllWeapon/Panel");
        table = equipListPanel.gameObject.GetComponentInChildrenFast<UITable>();
        this.equipScrollView = this.equipListPanel.gameObject.GetComponentInChildrenFast<UIScrollView>();
        if (table != null)
        {
            // Alphabetic sorting works together with the zero-padded row names set in
            // ShowEquipList, so the table keeps list order.
            table.sorting = UITable.Sorting.Alphabetic;
            // After each table layout the scroll view jumps back to its start position.
            table.onReposition = new UITable.OnReposition(this.equipScrollView.ResetPosition);
        }

        for (int i = 0; i < slotView.slotGroups.Length; i++)
        {
            EquipSlotGroup slot = slotView.slotGroups[i];
            // slot is declared inside the loop body, so each delegate captures its own slot and
            // sets that slot's cellIndex.
            slot.SetOnClickCall(delegate { this.CellIdx = slot.cellIndex; });
        }

        effectPlaceGo = uiPanel.gameObject;
        tipParent = uiPrefab.GetChildControl<Transform>("TipParent").gameObject;
        lbllevelTip = uiPrefab.GetChildControl<Transform>("Lbl_up").gameObject;
        lbllevelTip.SetActive(false);
        lblfadeTip = uiPrefab.GetChildControl<Transform>("Lbl_FateTips").gameObject;
        lblfadeTip.SetActive(false);

        // These tweens are cached so that TweensReverse can play them back on close without
        // looking them up again.
        detailGroupPoint = this.detailGroup.suitView.parent.GetComponent<TweenPosition>();
        viewCardGroupPoint = this.viewCardGroup.parent.GetComponent<TweenPosition>();
        viewCardAlpha = this.viewCardGroup.parent.GetComponent<TweenAlpha>();
        viewCardScale = this.viewCardGroup.parent.GetComponent<TweenScale>();

        subUIPanels.Add(this.equipListPanel);
        subUIPanels.Add(this.detailGroup.suitView.itemPanel);
        // This is registered once at init, not per open, so the preview is also dropped while the
        // window is closed.
        WinMsg.RegisterMsg(WinMsgType.ClearPlayerCache, OnClearPlayerCache);
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        BaseWindowWrapper<PlayerResourceBarWindow>.instance.SwitchWindow(ToggleWindow.EquipBag);

        EventDelegate.Add(Launch.OnClickReturn, OnReturn);
        // Each handler pair registered here has a matching UnregisterHandler in OnPreClose. A new
        // handler must be added in both places, or it keeps firing after close or fires twice
        // after reopening.
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(0x08, 0x49, S0849_EnhanceEquip);
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(0x02, 0x03, OnPlayerMoneyChange);
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(0x0B, 0x06, OnBuyGridLimit);
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(0x08, 0x48, OnTakedownEquip);
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(0x08, 0x47, OnPutonEquip);
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(0x08, 0x50, OnS0850_PutonEquipSpecial);
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(0x11, 0x11, S1111_WashEquipAccept);
        if (PluginSingleton<VersionMgr>.Instance.enOpenChanting)
        {
            // The chant handler is registered only when chanting is enabled. The same flag guards
            // its binding in Init and its removal in OnPreClose.
            PluginSingleton<ProtolHandler>.Instance.RegisterHandler(0x11, 0x12, S1112_ChantEquip);
        }
        EventDelegate.Add(WindowManager.Instance.onUpdate, Update);
        EquipDetailWindow.onAutoFindSuitPart += OnAutoFindSuitPartHandle;
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        this.PlayOpenAnim();
        // A slot index of 0 is treated as unset and falls back to slot 1.
        if (cellIndex == 0)
        {
            cellIndex = 1;
        }
        // Each open starts with the suit view closed and no upgrade effect marked as playing.
        this.isShowSuit = false;
        this.isPlayerEffect = false;
        this.RefreshWnd();
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
        EventDelegate.Remove(Launch.OnClickReturn, OnReturn);
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(0x08, 0x49, S0849_EnhanceEquip);
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(0x02, 0x03, OnPlayerMoneyChange);
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(0x0B, 0x06, OnBuyGridLimit);
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(0x08, 0x48, OnTakedownEquip);
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(0x08, 0x47, OnPutonEquip);
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(0x08, 0x50, OnS0850_PutonEquipSpecial);
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(0x11, 0x11, S1111_WashEquipAccept);
        if (PluginSingleton<VersionMgr>.Instance.enOpenChanting)
        {
            PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(0x11, 0x12, S1112_ChantEquip);
        }
        // Tells listeners which card was being edited so they can refresh it.
        WinMsg.SendMsg(WinMsgType.ON_EQUIP_CLOSE, this.currentCard);
        EventDelegate.Remove(WindowManager.Instance.onUpdate, Update);
        EquipDetailWindow.onAutoFindSuitPart -= OnAutoFindSuitPartHandle;
        // Plays the open tweens backwards, moving the panels back out.
        TweensReverse();
    }

    public override void OnReturn()
    {
        base.OnReturn();
        WinMsg.SendMsg(WinMsgType.ON_EQUIP_CLOSE, this.currentCard);
    }

    protected override void OnClose()
    {
        base.OnClose();
        this.ClearCardView();
        // Tips still in the queue are dropped so they do not play on the next open.
        this.tips.Clear();
        // Clearing the preview makes the next open choose its item again through FocusViewEquip.
        this.viewEquip = null;
    }

    public void Update()
    {
        currentTime -= RealTime.deltaTime;
        if (this.tips.Count > 0)
        {
            // Only one tip leaves the queue per interval. The timer is reset only when a tip is
            // shown.
            if (currentTime <= 0)
            {
                Tip tip = this.tips[0];
                this.ShowTip(tip);
                currentTime = intervalTime;
                tips.RemoveAt(0);
            }
        }
    }
    public void OpenWnd(CardInfo _card, int _cellIdx, List<CardInfo> _list)
    {
        // The fields are set directly, bypassing the CurrentCard and CellIdx setters, so nothing
        // is refreshed yet. The build happens in OnOpen.
        this.currentCard = _card;
        this.cellIndex = _cellIdx;
        this.cards.Clear();
        // The caller's list is copied, so later changes to it do not affect browsing.
        cards.AddRange(_list);
        WindowManager.Instance.OpenAndRecordAllOpen<EquipDetailWindow>(instance, BaseWindowWrapper<PlayerResourceBarWindow>.instance);
    }

    void RefreshWnd()
    {
        if (currentCard == null)
        {
            return;
        }
        this.slotView.Refresh(currentCard);
        this.slotView.SetSelected(cellIndex);
        int count = cards.Count;
        // Previous and next buttons appear only when there is more than one card to cycle through.
        btnPreCard.gameObject.SetActive(count > 1);
        btnNextCard.gameObject.SetActive(count > 1);
        RefreshViewCard();
        RefreshWnd_IgnoreModel(true);
        RefreshEquipNum();
    }

    /// <summary>
    /// Rebuilds the list and the detail panel without touching the card model view. The focus must
    /// be chosen before the list is drawn, so that OnSelectedItem can highlight the right row.
    /// </summary>
    void RefreshWnd_IgnoreModel(bool _reSort)
    {
        FocusViewEquip(_reSort);
        ShowEquipList(this.eqInfoList);
        // An empty list hides the whole detail panel and shows the no-equipment placeholder
        // instead.
        detailGroup.ShowDetail(this.eqInfoList.Count > 0);
        detailGroup.Refresh(this.currentCard, viewEquip, this.equipedEq, this.isShowSuit);
        OnSelectedItem(viewEquip);
    }

    void RefreshEquipNum()
    {
        int curNum = Singleton<ItemMgr>.Instance.GetAllUnEquipedCount();
        int limit = Singleton<GameSettingMgr>.Instance.limitEquipNum;
        // Uses NGUI colour tags: green while the unequipped count is within the limit, red over
        // it. For example, 30/30 is green and 31/30 is red.
        string color = curNum <= limit ? "[00FF00]" : "[FF0000]";
        Lbl_EquipNum.text = string.Format("{0}{1}[-]/{2}", color, curNum, limit);
    }

    void FocusViewEquip(bool _reSort)
    {
        if (_reSort)
        {
            // The list is rebuilt from every owned item of the slot's type, in the order
            // GetSortedEquipList gives for this card.
            EquipType type = ItemMgr.CellIndexToEquipType(this.cellIndex);
            eqInfoList = ItemMgr.GetSortedEquipList(currentCard, Singleton<ItemMgr>.Instance.GetAllEquipsByType(type));
        }

        this.equipedEq = Singleton<ItemMgr>.Instance.GetEquipInfo(this.currentCard.sId, this.cellIndex);

        // Priority for the preview: the item worn in this slot, then any preview already set, then
        // the first item worn by nobody (equipCardId 0), and last the first item in the list.
        if (this.equipedEq != null)
        {
            this.viewEquip = this.equipedEq;
        }
        else
        {
            if (this.viewEquip == null && this.eqInfoList.Count > 0)
            {
                foreach (EquipInfo item in this.eqInfoList)
                {
                    if (item.equipCardId == 0)
                    {
                        this.viewEquip = item;
                        break;
                    }
                }
                if (this.viewEquip == null)
                {
                    this.viewEquip = this.eqInfoList[0];
                }
            }
        }
    }

    void ShowEquipList(List<EquipInfo> _eqInfoList)
    {
        for (int i = 0; i < _eqInfoList.Count; i++)
        {
            // Row objects form a pool that only grows. New rows are cloned from the template only
            // when the list is longer than any list shown before.
            if (i >= equipUIList.Count)
            {
                EquipGroup eg = new EquipGroup();
                eg.InitGroup(NGUITools.AddChild(table.gameObject, EQUIP_GROUP_TEMPLATE));
                equipUIList.Add(eg);
            }
            equipUIList[i].Show(true);
            // Zero-padded names make alphabetic order match index order. For example, row 10
            // becomes "0000000010" and sorts after "0000000002", where "10" would sort before "2".
            equipUIList[i].parent.name = i.ToString("D10");
            equipUIList[i].SetGroupValue(_eqInfoList[i], currentCard);
        }
        // Rows beyond the current list are hidden, not destroyed, so they can be used again.
        for (int i = _eqInfoList.Count; i < equipUIList.Count; i++)
        {
            equipUIList[i].Show(false);
        }
        // Asks the table to lay out again on its next update, which also resets the scroll view
        // through onReposition.
        table.repositionNow = true;
    }

    void OnSelectedItem(EquipInfo _equip)
    {
        for (int i = 0; i < equipUIList.Count; i++)
        {
            // Exactly the row whose sid matches the item is highlighted. A null item clears every
            // highlight.
            equipUIList[i].OnSelected((_equip != null && _equip.sId == equipUIList[i].sid));
        }
    }

    void RefreshViewCard()
    {
        viewCardGroup.defaultAnim = true;
        viewCardGroup.SetCardGroupValue(currentCard,this);
        viewCardGroup.preview.ClickAvatar(true);
    }

    void ClearCardView()
    {
        // Passing null clears the card model. The suit view uses this when it takes over the area.
        this.viewCardGroup.SetCardGroupValue(null, this);
    }

    void PlayOpenAnim()
    {
        // Each tween is reset to its start before it plays forward, so reopening replays the
        // slide-in from the beginning.
        TweenPosition TP = detailGroup.parent.GetComponent<TweenPosition>();
        TP.ResetToBeginning();
        TP.PlayForward();

        TP = this.viewCardGroup.parent.GetComponent<TweenPosition>();
        TweenAlpha TA = this.viewCardGroup.parent.GetComponent<TweenAlpha>();
        TweenScale TS = this.viewCardGroup.parent.GetComponent<TweenScale>();
        TP.ResetToBeginning();
        TP.PlayForward();
        TA.ResetToBeginning();
        TA.PlayForward();
        TS.ResetToBeginning();
        TS.PlayForward();
    }

    void PlayCloseAnim()
    {
    }

    /// <summary>
    /// Checks run in this order, and the first failure shows a tip or stops without one: a
    /// previewed item, a current card, whether the card can wear equipment, and whether the next
    /// enhance level stays within the team level. With team level 40, an item at +40 is refused
    /// because 41 &gt; 40.
    /// </summary>
    void DoEquipUpgrade(bool _cycle)
    {
        if (viewEquip == null)
        {
            return;
        }

        if (currentCard == null)
        {
            return;
        }

        if (!this.currentCard.IsCanWearEquipment())
        {
            string strPop = GameMessage.GetLang("$Win_WearEquipmentLvlLimt", PluginSingleton<GeneralDefine>.Instance.CardEquipLvLimit);
            BaseWindowWrapper<CenterTipsWindow>.instance.AddFadeTips(Color.white, strPop);
            return;
        }

        int teamLevel = Singleton<PlayerInforMgr>.Instance.playerInfo.teamLevel;
        if (viewEquip.enhanceLevel + 1 > teamLevel)
        {
            BaseWindowWrapper<CenterTipsWindow>.instance.AddFadeTips(Color.white, GameMessage.GetLang("noneEnoughEnhanceLevel"));
            return;
        }

        // The gold check uses the cost of one level, for both single and auto upgrade.
        int cost = EquipInfo.GetEquipUpgradeGoldCost(viewEquip);
        if (ItemMgr.CheckItemCount(PrizeType.Gold, cost, 0, true))
        {
            // Auto upgrade sends the team level as the count, and a normal upgrade sends 1.
            Singleton<ItemMgr>.Instance.Send_EnhanceEquip(viewEquip.sId, _cycle ? teamLevel : 1);
        }
    }

    IEnumerator PlayerUpgradeEffect(c2g.S_EnhanceEquip.data data)
    {
        // The number of results picks the effect: none does nothing, one plays the short effect,
        // and several play the long one.
        if (data.infos.Count == 0)
        {
            yield break;
        }
        if (data.infos.Count == 1)
        {
            // isPlayerEffect stops a second response from starting another effect while one is
            // playing. That response skips the effect and its wait, and goes straight to its tips.
            if (!isPlayerEffect)
            {
                isPlayerEffect = true;
                UINormalEffect effect = UINormalEffect.BeginEffect(this, EffectName_Single, uiPrefab, 0, 1.5f);
                effect.ForceBringToFront(10);
                // The tips and refresh wait until part of the effect has played.
                yield return new WaitForSeconds(0.8f);
                isPlayerEffect = false;
            }
            FlyUpgradeTip(data.infos[0]);
        }
        else
        {
            if (!isPlayerEffect)
            {
                isPlayerEffect = true;
                UINormalEffect effect = UINormalEffect.BeginEffect(this, EffectName_Multi, uiPrefab, 0, 2.5f);
                effect.ForceBringToFront(10);
                yield return new WaitForSeconds(2f);
                isPlayerEffect = false;
            }
            FlyUpgradeTip(data.infos);
        }
        // The detail panel, list row and slot are updated only after the tips are queued.
        RefreshUpgradedEquip(data);
    }

    private void FlyUpgradeTip(core.EnhanceEquipInfo.data _info)
    {
        // A nonzero result adds no tips for this result.
        if (_info.result != 0)
        {
            return;
        }

        int addedEnhanceNum = _info.enhanceLevel - _info.oldEnhanceLevel;
        if (addedEnhanceNum > 0)
        {
            // Queues a Pop tip such as "up3" for three levels gained.
            this.AddTips(new Tip(string.Format("up{0}", addedEnhanceNum), TipType.Pop));
        }

        // Queues up to seven attribute tips. Each shows levels gained times the previewed item's
        // per-level value: three levels with an UpValue of 12 shows +36.
        for (int i = 0; i < 7; i++)
        {
            if (i >= viewEquip.refEquip.AttributeType.Count)
            {
                break;
            }
            float addedAttrNum = addedEnhanceNum * viewEquip.refEquip.UpValue[i];
            BuffType attrType = viewEquip.refEquip.AttributeType[i];
            string content = string.Format("{0}+{1}", GeneralDefine.GetPropName(attrType), addedAttrNum);
            this.AddTips(new Tip(content, TipType.FlyUp));
        }
    }

    private void FlyUpgradeTip(List<core.EnhanceEquipInfo.data> _infoList)
    {
        // Adds up the levels gained over the successful results only. Failed entries are skipped.
        int addedEnhanceNum = 0;
        for (int j = 0; j < _infoList.Count; j++)
        {
            core.EnhanceEquipInfo.data _info = _infoList[j];
            if (_info.result != 0)
            {
                continue;
            }
            addedEnhanceNum += _info.enhanceLevel - _info.oldEnhanceLevel;
        }

        if (addedEnhanceNum > 0)
        {
            // The total is split into digits and each digit gets its own "up" prefix. A total of
            // 12 builds the template "up{0}up{1}" and the text "up1up2".
            char[] tmpGroup = addedEnhanceNum.ToString().ToCharArray();
            object[] numberGroup = new object[tmpGroup.Length];
            string numTemplate = string.Empty;
            for (int i = 0; i < tmpGroup.Length; i++)
            {
                numTemplate += "up{" + i + "}";
                numberGroup[i] = tmpGroup[i];
            }
            this.AddTips(new Tip(string.Format(numTemplate, numberGroup), TipType.Pop));
        }

        // The attribute tips use the combined level total with the same per-level values as the
        // single-result version.
        for (int i = 0; i < 7; i++)
        {
            if (i >= viewEquip.refEquip.AttributeType.Count)
            {
                break;
            }
            float addedAttrNum = addedEnhanceNum * viewEquip.refEquip.UpValue[i];
            BuffType attrType = viewEquip.refEquip.AttributeType[i];
            string content = string.Format("{0}+{1}", GeneralDefine.GetPropName(attrType), addedAttrNum);
            this.AddTips(new Tip(content, TipType.FlyUp));
        }
    }

    void RefreshUpgradedEquip(c2g.S_EnhanceEquip.data data)
    {
        if (currentCard == null)
        {
            return;
        }

        // The item is read back from ItemMgr by the response's sId, so the enhanced values are
        // shown.
        EquipInfo eq = Singleton<ItemMgr>.Instance.GetEquipInfo(data.sId);
        if (eq == null)
        {
            return;
        }

        this.equipedEq = Singleton<ItemMgr>.Instance.GetEquipInfo(currentCard.sId, cellIndex);
        // The detail panel is redrawn only if the enhanced item is still the one being previewed.
        if (this.viewEquip != null && this.viewEquip.sId == data.sId)
        {
            this.detailGroup.Refresh(currentCard, eq, this.equipedEq, this.isShowSuit);
        }

        // The list row is updated only if the item is currently shown in the list, and the slot is
        // always updated.
        EquipGroup group = GetEquipGroup(data.sId);
        if (group != null)
        {
            group.SetGroupValue(eq, currentCard);
        }
        slotView.SetSlotGroup(eq, cellIndex);
    }

    EquipGroup GetEquipGroup(long _sId)
    {
        // Linear search over the pooled rows. It returns null when no row shows this sId, and a
        // hidden pooled row can still match if it kept an old sId.
        for (int i = 0; i < equipUIList.Count; i++)
        {
            if (equipUIList[i].sid == _sId)
            {
                return equipUIList[i];
            }
        }
        return null;
    }

    void TweensReverse()
    {
        this.detailGroupPoint.PlayReverse();
        this.viewCardGroupPoint.PlayReverse();
        this.viewCardAlpha.PlayReverse();
        this.viewCardScale.PlayReverse();
    }

    void AddTips(params Tip[] _tips)
    {
        // Null or empty input is ignored. Otherwise the tips are appended in the order given.
        if (_tips == null || _tips.Length <= 0)
        {
            return;
        }
        for (int i = 0; i < _tips.Length; i++)
        {
            this.tips.Add(_tips[i]);
        }
    }

    void ShowTip(Tip _tip)
    {
        GameObject tipGo=null;
        float duration = 0f;
        // The clone's lifetime is the longer of its tweens' delay plus duration. For example,
        // alpha at 0.2 + 1.0 and scale at 0 + 0.6 give 1.2 seconds.
        switch (_tip.moveType)
        {
            case TipType.Pop:
                tipGo = NGUITools.AddChild(tipParent, lbllevelTip);
                tipGo.SetActive(true);
                tipGo.transform.localPosition = lbllevelTip.transform.localPosition;
                float a1delay = 0f;
                float a2delay = 0f;
                TweenAlpha ta = tipGo.GetComponent<TweenAlpha>();
                if (ta != null)
                {
                    ta.PlayForward();
                    a1delay = ta.delay + ta.duration;
                }
                TweenScale ts = tipGo.GetComponent<TweenScale>();
                if (ts != null)
                {
                    ts.PlayForward();
                    a2delay = ts.delay + ts.duration;
                }
                duration = Mathf.Max(a1delay, a2delay);
                break;
            case TipType.FlyUp:
                // This fixed 1.5 seconds is replaced below by the tween-based lifetime.
                duration = 1.5f;
                tipGo = NGUITools.AddChild(tipParent, lblfadeTip);
                tipGo.SetActive(true);
                tipGo.transform.localPosition = lblfadeTip.transform.localPosition;
                tipGo.ResetTween();
                tipGo.BeginTween(true);
                float a3delay = 0f;
                float apdelay = 0f;
                TweenAlpha afa = tipGo.GetComponent<TweenAlpha>();
                if (afa != null)
                {
                    a3delay = afa.delay + afa.duration;
                }
                TweenPosition tapl = tipGo.GetComponent<TweenPosition>();
                if (tapl != null)
                {
                    apdelay = tapl.delay + tapl.duration;
                }
                duration = Mathf.Max(a3delay, apdelay);
                break;
        }

        // Inactive child labels are included, so every label under the clone gets the text.
        UILabelEx[] lblList = tipGo.GetComponentsInChildren<UILabelEx>(true);
        for (int i = 0; i < lblList.Length; i++)
        {
            lblList[i].text = _tip.content;
            if (_tip.moveType == TipType.FlyUp)
            {
                lblList[i].color = Color.green;
            }
        }

        // The clone is destroyed once its tweens have finished.
        tipGo.Destroy(duration);
    }

    void ResetToStart()
    {
        // Puts the detail panel, card view and arrow buttons at fixed start positions, with the
        // card view shrunk to 0.7 and fully transparent.
        detailGroup.parent.transform.localPosition = new Vector3(-440f, 1100f, 0f);
        viewCardGroup.parent.transform.localPosition = new Vector3(0f, 48f, 0f);
        viewCardGroup.parent.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
        viewCardGroup.parent.GetComponent<UIWidget>().alpha = 0;
        btnNextCard.gameObject.transform.localPosition = new Vector3(1500f, 345f, 0f);
        btnPreCard.gameObject.transform.localPosition = new Vector3(-600f, 345f, 0f);
    }

    void OnClearPlayerCache(params object[] _objs)
    {
        // Drops both cached items so that the next refresh reads them again from ItemMgr.
        this.viewEquip = null;
        this.equipedEq = null;
    }

    /// <summary>
    /// Both the open and the close suit buttons call this method. Showing the suit clears the card
    /// model to make room for it, and hiding it rebuilds the model and empties the suit view.
    /// </summary>
    void OnToggleSuitView()
    {
        this.isShowSuit = !this.isShowSuit;
        if (this.isShowSuit)
        {
            this.ClearCardView();
            // With no previewed item, the flag still flips but the suit view stays empty until a
            // later Refresh fills it.
            if (this.viewEquip != null)
            {
                this.detailGroup.suitView.Refresh(currentCard, this.viewEquip.refEquip.SuitID, this);
            }
        }
        else
        {
            this.RefreshViewCard();
            detailGroup.suitView.Clear();
        }
    }

    void OnViewPreCard()
    {
        // Wraps around. With three cards, index 0 goes to 2. If the current card is not in the
        // list, IndexOf gives -1 and the last card is chosen.
        int index = this.cards.IndexOf(this.currentCard);
        int preIndex = index - 1;
        if (preIndex < 0)
        {
            preIndex = this.cards.Count - 1;
        }
        CurrentCard = this.cards[preIndex];
    }

    void OnViewNextCard()
    {
        // Wraps around. With three cards, index 2 goes to 0. If the current card is not in the
        // list, index -1 becomes 0 and the first card is chosen.
        int index = this.cards.IndexOf(this.currentCard);
        int nextIndex = index + 1;
        if (nextIndex > this.cards.Count - 1)
        {
            nextIndex = 0;
        }
        CurrentCard = this.cards[nextIndex];
    }

    void OnUpgradeEquip()
    {
        DoEquipUpgrade(false);
    }

    void OnAutoUpgradeEquip()
    {
        DoEquipUpgrade(true);
    }

    void OnEquip()
    {
        if (this.viewEquip == null)
        {
            return;
        }
        
        if (!this.currentCard.IsCanWearEquipment())
        {
            string strPop = string.Format(GameMessage.GetLang("$Win_WearEquipmentLvlLimt"), PluginSingleton<GeneralDefine>.Instance.CardEquipLvLimit);
            BaseWindowWrapper<CenterTipsWindow>.instance.AddFadeTips(Color.white, strPop);
            return;
        }

        // An item already worn by this card in this slot needs no request.
        if (this.viewEquip.equipCardId == this.currentCard.sId
            && this.viewEquip.cellIndex == this.cellIndex)
        {
            return;
        }
        
        // An item worn by no card is sent straight to the server. An item worn by another card
        // first needs the player to confirm in a dialog, and Cancel does nothing.
        if (this.viewEquip.equipCardId == 0)
        {
            Singleton<ItemMgr>.Instance.Send_0850_PutonEquipSpecial(this.viewEquip.sId, this.currentCard.sId, this.cellIndex);
        }
        else
        {
            CardInfo otherCard = Singleton<CardListMgr>.Instance.GetPlayerCardInfo((int)this.viewEquip.equipCardId);
            string strPop = string.Format(GameMessage.GetLang("ReplaceEquipTips"), this.viewEquip.refEquip.GetName(),
                otherCard.cardData.GetName());
            BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(
                strPop,
                GameMessage.GetLang("Cancel"), GameMessage.GetLang("OK"),
                () => { },
                () => { Singleton<ItemMgr>.Instance.Send_0850_PutonEquipSpecial(this.viewEquip.sId, this.currentCard.sId, this.cellIndex); });
        }
    }

    void OnUnEquip()
    {
        if (equipedEq == null)
        {
            return;
        }
        // Removes the item worn in the slot, not the previewed one.
        Singleton<ItemMgr>.Instance.Send_TakedownEquip(equipedEq.sId);
    }

    void OnOpenEquipWashWindow()
    {
        if (this.viewEquip == null)
        {
            return;
        }

        if (!Singleton<UnlockFounctionMgr>.Instance.IsReadyOrUnlock(UnlockType.EquipWash))
        {
            return;
        }

        BaseWindowWrapper<EquipWashWindow>.instance.OpenWindow(this.viewEquip);
    }

    void OnOpenEquipChantWindow()
    {
        if (this.viewEquip == null)
        {
            return;
        }

        if (!Singleton<UnlockFounctionMgr>.Instance.IsReadyOrUnlock(UnlockType.EquipChant))
        {
            return;
        }

        // Items with a quality value below 4 are refused with a message.
        if ((int)viewEquip.refEquip.Quality < 4)
        {
            GameMessage.ShowMessage("enChantingQualityLow");
            return;
        }

        BaseWindowWrapper<EquipEnchantingWindow>.instance.OpenWindow(this.viewEquip);
    }

    void S0849_EnhanceEquip(RenreVio.NetworkPacket _msg)
    {
        c2g.S_EnhanceEquip.data data = _msg.GetPacketData<c2g.S_EnhanceEquip.data>();
        if (data.res != core.ProtoEnum.EnhanceEquipResult.EnhanceEquip_Succ)
        {
            return;
        }

        // The effect and tips run as a coroutine on the window, so the handler returns at once.
        // Failed enhances are ignored.
        uiWindow.StartCoroutine(PlayerUpgradeEffect(data));
    }

    void OnPlayerMoneyChange(RenreVio.NetworkPacket _msg)
    {
        // A change in gold may change whether the upgrade cost is affordable, so the cost colour
        // is updated.
        detailGroup.RefreshPriceColor();
    }

    void OnBuyGridLimit(RenreVio.NetworkPacket _packet)
    {
        RefreshEquipNum();
    }

    void S1111_WashEquipAccept(RenreVio.NetworkPacket _msg)
    {
        c2g.S_WashEquipAccept.data data = _msg.GetPacketData<c2g.S_WashEquipAccept.data>();
        if (!data.succ)
        {
            return;
        }

        // Shows the changed item in the detail panel with the worn item fetched again. The preview
        // and the list are left as they are.
        EquipInfo eq = Singleton<ItemMgr>.Instance.GetEquipInfo(data.sid);
        if (eq != null)
        {
            equipedEq = Singleton<ItemMgr>.Instance.GetEquipInfo(currentCard.sId, cellIndex);
            detailGroup.Refresh(currentCard, eq, this.equipedEq, this.isShowSuit);
        }
    }

    void S1112_ChantEquip(RenreVio.NetworkPacket _msg)
    {
        c2g.S_EnchantEquip.data data = _msg.GetPacketData<c2g.S_EnchantEquip.data>();
        if (data.result != core.ProtoEnum.EnchantEquip.SUCC)
        {
            return;
        }

        EquipInfo eq = Singleton<ItemMgr>.Instance.GetEquipInfo(data.sid);
        if (eq != null)
        {
            equipedEq = Singleton<ItemMgr>.Instance.GetEquipInfo(currentCard.sId, cellIndex);
            detailGroup.Refresh(currentCard, eq, this.equipedEq, this.isShowSuit);
        }
    }

    void OnTakedownEquip(RenreVio.NetworkPacket _msg)
    {
        c2g.S_TakedownEquip.data data = _msg.GetPacketData<c2g.S_TakedownEquip.data>();
        // A failed takedown changes nothing and shows no tip. A successful one redraws the slots,
        // re-sorts the list and updates the count.
        if (!data.success)
        {
            return;
        }

        this.slotView.Refresh(currentCard);
        RefreshWnd_IgnoreModel(true);
        RefreshEquipNum();
    }

    void OnPutonEquip(RenreVio.NetworkPacket _msg)
    {
        c2g.S_PutonEquip.data data = _msg.GetPacketData<c2g.S_PutonEquip.data>();
        if (!data.success)
        {
            BaseWindowWrapper<CenterTipsWindow>.instance.AddFadeTips(Color.white, GameMessage.GetLang("TakeOnEquipTipsFail"));
            return;
        }
        this.slotView.Refresh(currentCard);
        RefreshWnd_IgnoreModel(true);
        RefreshEquipNum();
    }

    void OnS0850_PutonEquipSpecial(RenreVio.NetworkPacket _msg)
    {
        c2g.S_PutonEquipSpecial.data data = _msg.GetPacketData<c2g.S_PutonEquipSpecial.data>();
        if (!data.success)
        {
            BaseWindowWrapper<CenterTipsWindow>.instance.AddFadeTips(Color.white, GameMessage.GetLang("TakeOnEquipTipsFail"));
            return;
        }
        this.slotView.Refresh(currentCard);
        RefreshWnd_IgnoreModel(true);
        RefreshEquipNum();
    }

    void OnAutoFindSuitPartHandle(CardInfo _card, int _cellIdx, int _equipId)
    {
        // Asking for the slot that is already selected is ignored, even if a different item id is
        // requested.
        if (cellIndex == _cellIdx)
        {
            return;
        }
        // cellIndex is set directly, so the CellIdx setter's reset and full refresh do not run.
        // The list and selection are rebuilt by hand below.
        cellIndex = _cellIdx;
        EquipType type = ItemMgr.CellIndexToEquipType(this.cellIndex);
        List<EquipInfo> equipList = ItemMgr.GetSortedEquipList(_card, Singleton<ItemMgr>.Instance.GetAllEquipsByType(type));
        ShowEquipList(equipList);
        this.slotView.SetSelected(this.cellIndex);
        this.equipedEq = Singleton<ItemMgr>.Instance.GetEquipInfo(this.currentCard.sId, this.cellIndex);

        // Only items with the requested equipment id are considered. This method expects at least
        // one of them in the list.
        List<EquipInfo> chooseList = new List<EquipInfo>();
        foreach (EquipInfo equip in equipList)
        {
            if (equip.refEquip.EquipId == _equipId)
            {
                chooseList.Add(equip);
            }
        }

        EquipInfo suitEquip = null;
        // The first match that is worn by _card or by nobody wins. If none qualifies, the first
        // match is used even though another card wears it.
        foreach (EquipInfo equip in chooseList)
        {
            if (equip.equipCardId == _card.sId)
            {
                suitEquip = equip;
                break;
            }
            else if (equip.equipCardId == 0)
            {
                suitEquip = equip;
                break;
            }
        }
        if (suitEquip == null)
        {
            suitEquip = chooseList[0];
        }
        // Going through the setter restores the old preview's row and slot, highlights the new
        // item and redraws the detail panel.
        this.PreViewEquip = suitEquip;
    }

    /// <summary>
    /// The detail panel for one previewed item: its name, level, attributes, comparison with the
    /// worn item, upgrade cost, suit button and action buttons. It holds no item state of its own,
    /// because each Refresh is given the card, the previewed item, the worn item and the suit flag.
    /// </summary>
    public class EquipDetailGroup
    {
        public BaseWindow window;
        public GameObject parent;
        public SuitViewGroup suitView = new SuitViewGroup();
        public UIButtonEx btnSuitView;
        public UIButtonEx btnCloseSuitView;

        /// <summary>
        /// The first attribute label's colour at init. Unwashed attributes use it again, and washed
        /// ones turn blue.
        /// </summary>
        Color orgiC;
        UISprite equipType;
        UILabelEx equipName;
        UILabelEx equipLevel;
        UILabelEx heroName;
        UILabelEx lblDesc;
        UISprite contentBg;
        UISprite contentBg2;
        UILabelEx lblNextValueTitle;
        GameObject costParent;
        UILabelEx costValue;
        EquipViewGroup viewEquipUI = new EquipViewGroup();
        /// <summary>
        /// Seven attribute rows, matching the seven-attribute limit used by the upgrade tips. Only
        /// two next-level labels exist.
        /// </summary>
        UILabelEx[] lblBouns = new UILabelEx[7];
        UILabelEx[] lblBounsCompares = new UILabelEx[7];
        UISprite[] sptArrows = new UISprite[7];
        UILabelEx[] nextLvAddAttrLable = new UILabelEx[2];

        public UIButton btnUpgrade;
        public UIButton btnAutoUpgrade;
        public UIButton btnEquip;
        public UIButton btnUnEquip;
        public UIButton btnWash;
        public UIButton btnChant;
        UILabelEx lblWashOpenTip;

        UISprite texIfNoEquip;
        /// <summary>
        /// The suit button's shown height. ShowSuitViewButton hides the button by moving it to y
        /// 1000 and shows it by moving it back here.
        /// </summary>
        float origY;

        public void Init(GameObject _parent, BaseWindow _window)
        {
            this.parent = _parent;
            this.window = _window;
            equipType = _parent.GetChildControl<UISprite>("Spt_Type");
            equipName = _parent.GetChildControl<UILabelEx>("Lbl_Name");
            equipLevel = _parent.GetChildControl<UILabelEx>("Lbl_Name/Lbl_Level");
            viewEquipUI.InitGroup(_parent.GetChildControl<Transform>("Weapon").gameObject);
            suitView.InitGroup(_parent.GetChildControl<Transform>("Container_Suit").gameObject);
            btnSuitView = _parent.GetChildControl<UIButtonEx>("Btn_Suit");
            this.origY = btnSuitView.gameObject.transform.localPosition.y;
            btnCloseSuitView = _parent.GetChildControl<UIButtonEx>("Container_Suit/Btn_Close");

            for (int i = 0; i < 7; i++)
            {
                if (i < 2)
                {
                    nextLvAddAttrLable[i] = _parent.GetChildControl<UILabelEx>(string.Format("Lbl_NextValue{0}", i + 1));
                }
                // Row paths are numbered from 1, for example "EquipEffect/Attr_1".
                string template = string.Format("EquipEffect/Attr_" + (i + 1));
                lblBouns[i] = _parent.GetChildControl<UILabelEx>(template + "/Lbl_EnhanceValue");
                lblBounsCompares[i] = _parent.GetChildControl<UILabelEx>(template + "/Lbl_EffectAfter");
                sptArrows[i] = _parent.GetChildControl<UISprite>(template + "/Spt_Arrow");
            }
            orgiC = lblBouns[0].color;
            lblDesc = _parent.GetChildControl<UILabelEx>("Lbl_Introduce");
            contentBg = _parent.GetChildControl<UISprite>("Container_Bg/Spt_Content");
            contentBg2 = _parent.GetChildControl<UISprite>("Container_Bg/Spt_Content2");
            lblNextValueTitle = _parent.GetChildControl<UILabelEx>("Container_Bg/Lbl_NextValueTitle");

            heroName = _parent.GetChildControl<UILabelEx>("Lbl_HeroName");
            costParent = _parent.GetChildControl<Transform>("Container_Spend").gameObject;
            costValue = _parent.GetChildControl<UILabelEx>("Container_Spend/Lbl_Cost");
            NGUITools.SetActive(btnSuitView.gameObject, true);

            btnUpgrade = _parent.GetChildControl<UIButton>("Btn_Upgrade");
            btnAutoUpgrade = _parent.GetChildControl<UIButton>("Btn_AutoUpgrade");
            btnEquip = _parent.GetChildControl<UIButton>("Btn_Equip");
            btnUnEquip = _parent.GetChildControl<UIButton>("Btn_UnEquip");
            btnWash = _parent.GetChildControl<UIButton>("Btn_Wash");
            lblWashOpenTip = _parent.GetChildControl<UILabelEx>("Wash_OpenLevel");
            NGUITools.SetActive(lblWashOpenTip.gameObject, false);
            texIfNoEquip = _parent.GetChildControl<UISprite>("Tex_IfNoEquip");
            texIfNoEquip.gameObject.SetActive(false);

            // The chant button is found and shown only when chanting is enabled. Otherwise
            // btnChant stays null.
            if (PluginSingleton<VersionMgr>.Instance.enOpenChanting)
            {
                btnChant = _parent.GetChildControl<UIButton>("Btn_Enchanting");
                btnChant.gameObject.SetActive(true);
            }
        }

        public void Refresh(CardInfo _card, EquipInfo _viewEq, EquipInfo _equipedEq, bool _isShowSuit)
        {
            // Does nothing without both a card and a previewed item, so the panel keeps whatever
            // it showed before.
            if (_card == null || _viewEq == null)
            {
                return;
            }
            
            //呈现装备等级
            equipLevel.text = _viewEq.enhanceLevel > 0 ? string.Format("+{0}", _viewEq.enhanceLevel) : string.Empty;
            
            // 强化附加数值
            int index = 0;
            // Labels beyond the item's attribute count are hidden. An item with one attribute
            // shows only the first next-level label.
            int totalCount = _viewEq.refEquip.AttributeType.Count;

            for (; index < 2; index++)
            {
                NGUITools.SetActive(nextLvAddAttrLable[index].gameObject, index < totalCount);

                if (index>=totalCount)
                {
                    continue ;
                }

                BuffType attrType=_viewEq.refEquip.AttributeType[index];
                // Shows the gain of one enhance level for each of the first two attributes.
                nextLvAddAttrLable[index].text = string.Format("{0}+{1}", GeneralDefine.GetPropName(attrType), _viewEq.refEquip.UpValue[index]);

            }

            //属性显示
            List<EquipAttr> attrs = _viewEq.GetAttrsList();
            // At most seven attributes are shown. Rows with no attribute are hidden by the next
            // loop.
            for (int i = 0; i < attrs.Count; i++)
            {
                if (i >= lblBouns.Length)
                {
                    break;
                }
                EquipAttr attr = attrs[i];
                lblBouns[i].SetActive(true);
                lblBouns[i].text = string.Format("{0}+{1}", GeneralDefine.GetPropName(attr.buffType), attr.addValue);
                lblBouns[i].color = attr.washed ? Color.blue : orgiC;
            }
            for (int i = attrs.Count; i < lblBouns.Length; i++)
            {
                lblBouns[i].SetActive(false);
            }

            // All comparison rows are hidden first, so that a comparison from an earlier item
            // never stays visible.
            for (int i = 0; i < 7; i++)
            {
                lblBounsCompares[i].SetActive(false);
                sptArrows[i].gameObject.SetActive(false);
            }
            //聚焦时
            if (_equipedEq != null && _equipedEq.sId != _viewEq.sId)
            {
                List<EquipAttr> cattrs = _equipedEq.GetAttrsList();
                for (int i = 0; i < 7; i++)
                {
                    if (i >= cattrs.Count)
                    {
                        break;
                    }
                    lblBounsCompares[i].SetActive(true);
                    sptArrows[i].gameObject.SetActive(true);
                    EquipAttr attr = cattrs[i];
                    int diff = 0;
                    bool isFind = false;
                    // diff is the previewed value minus the worn value for the same attribute. If
                    // that attribute appears more than once, the last match is used.
                    for (int j = 0; j < attrs.Count; j++)
                    {
                        EquipAttr cattr = attrs[j];
                        if (cattr.buffType == attr.buffType)
                        {
                            isFind = true;
                            diff = cattr.addValue - attr.addValue;
                        }
                    }
                    //对比值
                    if (isFind)
                    {
                        // Zero or a gain shows green with the arrow turned 180 degrees, and a loss
                        // shows red. For example, previewed +50 against worn +30 gives a green 20.
                        if (diff >= 0)
                        {
                            sptArrows[i].color = Color.green;
                            sptArrows[i].gameObject.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 180));
                            lblBounsCompares[i].color = Color.green;
                        }
                        else
                        {
                            sptArrows[i].color = Color.red;
                            sptArrows[i].gameObject.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
                            lblBounsCompares[i].color = Color.red;
                        }
                        lblBounsCompares[i].text = string.Format("{0}{1}", GeneralDefine.GetPropName(attr.buffType), Mathf.Abs(diff).ToString());
                    }
                    else
                    {
                        // An attribute the previewed item lacks counts as a full loss, shown in
                        // red with the worn value.
                        sptArrows[i].color = Color.red;
                        sptArrows[i].gameObject.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
                        lblBounsCompares[i].color = Color.red;
                        lblBounsCompares[i].text = string.Format("{0}{1}", GeneralDefine.GetPropName(attr.buffType), attr.addValue);
                    }
                }
            }

            RefIcon.SetSprite(equipType, GeneralDefine.GetEqTypeIconName(_viewEq.refEquip.Index));
            viewEquipUI.SetGroupValue(_viewEq);
            viewEquipUI.Show(true);
            equipName.text = _viewEq.refEquip.GetName();
            lblDesc.text = _viewEq.refEquip.GetDescription();
            string color = string.Empty;
            // The wearer's name is coloured by their card quality. If the wearing card cannot be
            // found, the colour string stays empty.
            if (_viewEq.equipCardId > 0)
            {
                CardInfo card = Singleton<CardListMgr>.Instance.GetPlayerCardInfo((int)_viewEq.equipCardId);
                if (card != null)
                {
                    string _c = PluginSingleton<GeneralDefine>.Instance.GetCardQualityColor(card.quality);
                    color = UnityEngineExtends.FormatColorString(card.cardData.GetName(), _c);
                }
            }
            heroName.text = _viewEq.equipCardId != 0 ? GameMessage.GetLang("EquipBy", color) : string.Empty;

            // The cost is stored as label text, which RefreshPriceColor later parses back into a
            // number.
            costValue.text = EquipInfo.GetEquipUpgradeGoldCost(_viewEq).ToString();
            RefreshPriceColor();

            //刷新套装预览
            RefreshEquipSuitView(_card, _viewEq, _isShowSuit);
            SetEquipBtnState(_viewEq, _equipedEq);
        }

        public void SetEquipBtnState(EquipInfo _viewEq, EquipInfo _equipedEq)
        {
            bool state = true;
            // Equip shows when nothing is worn and an item is previewed, or when the previewed
            // item differs from the worn one. Unequip shows when the worn item itself is
            // previewed.
            if (_equipedEq == null)
            {
                state &= (_viewEq != null);
            }
            else
            {
                state &= (_viewEq.sId != _equipedEq.sId);
            }
            btnEquip.gameObject.SetActive(state);
            btnUnEquip.gameObject.SetActive(!state);
            // A locked wash feature hides the wash button and shows the unlock level instead. When
            // unlocked, the button is enabled only if the item meets the normal-wash quality
            // requirement.
            bool isWash = Singleton<UnlockFounctionMgr>.Instance.IsReadyOrUnlock(UnlockType.EquipWash, false);
            NGUITools.SetActive(lblWashOpenTip.gameObject, !isWash);
            lblWashOpenTip.text = GameMessage.GetLang("OpenPositionLevel", RefUnlockFunction.GetUnlockData(UnlockType.EquipWash).UnlockLevel);
            btnWash.gameObject.SetActive(isWash);
            if (isWash)
            {
                btnWash.isEnabled = _viewEq != null && _viewEq.CheckWashQualityRequire(EquipWashType.WashTypeNormal);
            }
        }

        public void RefreshPriceColor()
        {
            // An empty cost label means no cost has been set yet, so the colour is left as it is.
            if (string.IsNullOrEmpty(costValue.text))
            {
                return;
            }

            int cost = int.Parse(costValue.text);
            bool isCanBuy = ItemMgr.CheckItemCount(PrizeType.Gold, cost, 0, false);
            // White when the player's gold covers the cost, red when it does not.
            costValue.color = isCanBuy ? Color.white : Color.red;
        }

        public void ShowDetail(bool _show)
        {
            equipType.gameObject.SetActive(_show);
            equipName.SetActive(_show);
            equipLevel.SetActive(_show);
            lblDesc.SetActive(_show);
            heroName.SetActive(_show);
            costParent.SetActive(_show);
            viewEquipUI.Show(_show);
            for (int i = 0; i < 7; i++)
            {
                if (i < 2)
                {
                    nextLvAddAttrLable[i].SetActive((_show));
                }
                lblBouns[i].SetActive(_show);
                sptArrows[i].gameObject.SetActive(_show);
                lblBounsCompares[i].SetActive(_show);
            }
            contentBg.gameObject.SetActive(_show);
            this.contentBg2.gameObject.SetActive(_show);
            btnUpgrade.gameObject.SetActive(_show);
            btnAutoUpgrade.gameObject.SetActive(_show);
            btnEquip.gameObject.SetActive(_show);
            btnUnEquip.gameObject.SetActive(_show);
            btnWash.gameObject.SetActive(_show);
            texIfNoEquip.gameObject.SetActive(_show);
            lblNextValueTitle.SetActive(_show);
            lblWashOpenTip.gameObject.SetActive(_show);
            ShowSuitViewButton(_show);
            // This overrides the assignment above, so the no-equipment placeholder is visible
            // exactly when the details are hidden.
            texIfNoEquip.gameObject.SetActive(!_show);
        }

        void RefreshEquipSuitView(CardInfo _card, EquipInfo _eq, bool _isShowSuit)
        {
            if (_eq == null)
            {
                return;
            }
            // SuitID 0 means the item belongs to no suit, and then the suit button is hidden.
            bool isSuit = _eq.refEquip.SuitID != 0;
            ShowSuitViewButton(isSuit);
            if (_isShowSuit)
            {
                // If the suit view is open but the new item has no suit, a click is sent to the
                // suit button. The toggle handler wired to it then turns the suit view off.
                if (!isSuit)
                {
                    this.btnSuitView.SendMessage("OnClick");
                }
                else if (_eq != null)
                {
                    suitView.Refresh(_card, _eq.refEquip.SuitID, this.window);
                }
            }
        }

        void ShowSuitViewButton(bool isSuit)
        {
            // Hides the button by moving it to y 1000 instead of deactivating it.
            this.btnSuitView.gameObject.transform.localPosition = Unity.SetY(this.btnSuitView.gameObject.transform.localPosition, (isSuit) ? origY : 1000f);
        }
    }
}
