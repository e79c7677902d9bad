/*
 * Drives the equipment screen for hero cards. The window has two view states: a card list, and a
 * card detail view. In the detail view, one of six equipment slots is chosen, its candidate items
 * are listed, and one item is previewed next to what the card already wears. The shared fields
 * currentCard, cellIndex, viewEquip, equipedEq and eqInfoList are read by almost every refresh
 * method, and the property setters for the card, slot and preview trigger the matching redraws.
 * Player actions become requests through ItemMgr. The server's replies arrive in packet handlers
 * that are registered in OnPreOpen and removed in OnPreClose, and each reply redraws the list, the
 * slots and the item counter. ToggleViewState and RefreshWnd choose between the list and detail
 * layouts and run the tweens between them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using c2g;
using RenreVio;
using core;

/// <summary>
/// Window controller built on BaseWindowWrapper, which supplies the static instance used in
/// OpenWindow. Every control is looked up by its child path once, in OnInitUIControlLogic, and
/// reused each time the window opens.
/// </summary>
public class EquipWindow : BaseWindowWrapper<EquipWindow>
{
    /// <summary>
    /// ToggleViewState rejects None, so only CardList and CardDetail are ever switched to after
    /// opening.
    /// </summary>
    public enum ViewState
    {
        None,
        CardList,
        CardDetail,
    }

    /// <summary>
    /// Raised from outside the window. It is subscribed in OnPreOpen and removed in OnPreClose, so
    /// it only has an effect while the window is open. The handler keeps the current slot.
    /// </summary>
    public static System.Action<CardInfo> onToggleCardDetail;
    /// <summary>
    /// Arguments are a card, a slot cell index and an equip template id. The handler ignores the
    /// call unless the window is in CardDetail.
    /// </summary>
    public static System.Action<CardInfo, int, int> onAutoFindSuitPart;

    /// <summary>
    /// Default bonus text color, read from the first bonus label during init. Unwashed attributes
    /// are drawn in this color and washed ones in blue.
    /// </summary>
    public UnityEngine.Color orgiC;
    /// <summary>
    /// Each of the four attribute rows has a bonus label, a comparison label and an arrow, all at
    /// the same index, so at most four attributes of an item are shown.
    /// </summary>
    private UILabelEx[] lblBouns = new UILabelEx[4];
    private UILabelEx[] lblBounsCompares = new UILabelEx[4];
    private UISprite[] sptArrows = new UISprite[4];
    /// <summary>
    /// Only two labels, so only the first two attribute types of an item show their per-level
    /// increase.
    /// </summary>
    private UILabelEx[] nextLvAddAttrLable = new UILabelEx[2];

    /// <summary>
    /// The window panel's game object, passed to UINormalEffect.StopEffect whenever the card,
    /// preview or view changes.
    /// </summary>
    private GameObject effectPlaceGo;

    /// <summary>
    /// Pool of rows for the candidate list. ShowEquipList grows it as needed and hides surplus
    /// rows, and this class never destroys them.
    /// </summary>
    List<EquipGroup> equipUIList = new List<EquipGroup>();

    /// <summary>
    /// Slot groups: the group at index i holds cellIndex i + 1. Lookups by cell index therefore use
    /// cellIndex - 1.
    /// </summary>
    EquipSlotGroup[] equipView = new EquipSlotGroup[6];
    UIToggle[] tgeSlot = new UIToggle[6];

    SuitViewGroup suitView = new SuitViewGroup();

    /// <summary>
    /// Effect played on the window after a successful enhance: the Single effect for one result,
    /// the Multi effect for several.
    /// </summary>
    public const string EffectName_Suit = "UI_FullStar";
    const string EffectName_Single = "EquipBagWindow_1";
    const string EffectName_Multi = "EquipBagWindow_2";

    //card list view
    Equip_CardListViewer cardListViewer;
    /// <summary>
    /// Looked up but deactivated during init.
    /// </summary>
    UIButton btnChange;

    // card detail view
    ViewCardGroup viewCardGroup;
    UIButton btnPreCard;
    UIButton btnNextCard;
    GameObject detailParent;
    UILabelEx Lbl_EquipNum;

    // detail infos
    EquipViewGroup viewEquipUI;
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

    UIButton btnUpgrade;
    UIButton btnAutoUpgrade;
    UILabelEx lblIfNoEquip;
    UIButton btnEquip;
    UIButton btnUnEquip;
    UIButton btnWash;
    UILabelEx lblWashOpenTip;

    // equip list
    GameObject EQUIP_GROUP_TEMPLATE;
    UITable table;
    UIScrollView equipScrollView;
    UIPanel equipListPanel;
    UISprite texIfNoEquip;
    UILabelEx lblCurHeroName;
    UILabelEx lblWearEquipmentTip;

    // all of detail buttons
    UIButton btnTakeOffAll;
    UIButton btnPutOnAll;
    UIButton btnAddEquipNum;

    UIButtonEx btnSuitView;
    /// <summary>
    /// Home height of the suit button. ShowViewSuitButton hides the button by moving it to y = 1000
    /// and shows it by moving it back to this height, so the button stays active throughout.
    /// </summary>
    float origY;
    UIButtonEx btnCloseSuitView;

    ViewState state;
    /// <summary>
    /// True while the suit panel is open. Code that closes the panel sends OnClick to the button,
    /// so the flag always flips through OnToggleSuitView.
    /// </summary>
    bool isShowSuit;
    /// <summary>
    /// Reset to false on open. The first CardList refresh takes mode A and sets it to true, and
    /// later list refreshes take mode B, which tweens back from the detail view.
    /// </summary>
    bool needFadeIn;
    /// <summary>
    /// True when the window was opened straight into CardDetail. The first return to the list then
    /// resets the card list viewer once.
    /// </summary>
    bool openStartDetail;
    GameObject cardListParent;

    GameObject cardListBg;
    CardInfo currentCard;
    /// <summary>
    /// Assigning the same reference does nothing. A new card updates the hero name label, redraws
    /// the six slots and stops the current effect, and in CardDetail it also re-sorts the candidate
    /// list and refreshes the detail view.
    /// </summary>
    public CardInfo CurrentCard
    {
        get { return currentCard; }
        set
        {
            if (!ReferenceEquals(currentCard, value))
            {
                currentCard = value;
                if (null != currentCard)
                    lblCurHeroName.text = currentCard.cardData.GetName();
                RefreshCurCardSlots();
                UINormalEffect.StopEffect(effectPlaceGo);
                if (state == ViewState.CardDetail)
                    RefreshDetailStateWnd(true);
            }
        }
    }

    EquipInfo viewEquip;
    /// <summary>
    /// Before switching, the old preview's list row is redrawn, and so is its slot when the current
    /// card wears it in the current slot. Assigning null stops the effect but leaves the detail
    /// panel as it was. A non-null item is highlighted in the list and shown in detail.
    /// </summary>
    public EquipInfo PreViewEquip
    {
        get { return viewEquip; }
        set
        {
            if (!ReferenceEquals(viewEquip, value))
            {
                if (null != viewEquip)
                {
                    EquipGroup unEquipedEq = GetEquipGroup(viewEquip.sId);
                    if (null != unEquipedEq)
                        unEquipedEq.SetGroupValue(viewEquip, currentCard);
                    if (viewEquip.equipCardId == currentCard.sId &&
                        equipView[cellIndex - 1].sid == viewEquip.sId  )
                        equipView[cellIndex - 1].SetGroupValue(viewEquip, currentCard);
                }
                UINormalEffect.StopEffect(effectPlaceGo);
                viewEquip = value;
                if (null != viewEquip)
                {
                    OnSelectedItem(viewEquip);
                    RefreshEquipDetail(viewEquip);
                }
            }
        }
    }

    /// <summary>
    /// The item the current card wears in slot cellIndex, or null. It is the baseline for the stat
    /// comparison and decides between showing the equip and unequip buttons.
    /// </summary>
    EquipInfo equipedEq;
    /// <summary>
    /// Sorted candidates for the current slot. It is rebuilt only when FocusViewEquip is called
    /// with a re-sort request.
    /// </summary>
    List<EquipInfo> eqInfoList = new List<EquipInfo>();

    /// <summary>
    /// One-based slot number, 1 to 6 for the six slot groups. The value 0 only reaches
    /// ToggleCardDetail as the request for the default slot.
    /// </summary>
    int cellIndex;
    /// <summary>
    /// Changing the slot clears the preview first, so FocusViewEquip picks a new item for the new
    /// slot. The candidate list is then rebuilt with a re-sort, and the slots are redrawn.
    /// </summary>
    public int CurCellIndex
    {
        get { return cellIndex; }
        set
        {
            if (cellIndex != value)
            {
                cellIndex = value;
                PreViewEquip = null;
                RefreshWnd_IgnoreModel(true);
                RefreshCurCardSlots();
            }
        }
    }

    /// <summary>
    /// ClearEquipDetail runs last because it touches controls that InitEquipDetailGroup and
    /// InitEquipSlotCtrl have only just looked up.
    /// </summary>
    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        equipUIList.Clear();
        eqInfoList.Clear();

        btnSuitView = uiPrefab.gameObject.GetChildControl<UIButtonEx>("EquipDetial/Btn_Suit");
        // Read before ShowViewSuitButton ever moves the button, so it captures the layout height.
        origY = btnSuitView.gameObject.transform.localPosition.y;
        btnCloseSuitView = uiPrefab.gameObject.GetChildControl<UIButtonEx>("EquipDetial/Container_Suit/Btn_Close");
        // The open button and the close button both call the same toggle, so isShowSuit stays the
        // single source of the panel state.
        EventDelegate.Add(btnSuitView.onClick, OnToggleSuitView);
        EventDelegate.Add(btnCloseSuitView.onClick, OnToggleSuitView);
        NGUITools.SetActive(btnSuitView.gameObject, true);
        suitView.InitGroup(uiPrefab.GetChildControl<Transform>("EquipDetial/Container_Suit").gameObject);
        subUIPanels.Add(suitView.itemPanel);
        subUIPanels.Add(uiPrefab.GetChildControl<UIPanel>("EquipList"));

        viewCardGroup = new ViewCardGroup();
        viewCardGroup.InitGroup(uiPrefab.GetChildControl<Transform>("Prefab_CardView").gameObject);
        btnPreCard = uiPrefab.gameObject.GetChildControl<UIButton>("EquipDetial/Btn_Left");
        btnNextCard = uiPrefab.gameObject.GetChildControl<UIButton>("EquipDetial/Btn_Right");
        btnAddEquipNum = uiPrefab.gameObject.GetChildControl<UIButton>("Lbl_EquipNum/Btn_Add");
        EventDelegate.Set(btnPreCard.onClick, OnViewPreCard);
        EventDelegate.Set(btnNextCard.onClick, OnViewNextCard);
        // Buys more equipment capacity. The reply handler registered as (11, 6) refreshes the
        // counter label.
        EventDelegate.Set(btnAddEquipNum.onClick, Singleton<PlayerInforMgr>.Instance.PopToBuyEquipNum);
        Lbl_EquipNum = uiPrefab.GetChildControl<UILabelEx>("Lbl_EquipNum");
        InitEquipDetailGroup();
        InitEquipSlotCtrl();

        cardListParent = uiPrefab.GetChildControl<Transform>("Container_HeroList").gameObject;
        UIPanel panel = uiPrefab.GetChildControl<UIPanel>("Container_HeroList/UISv_HeroList1/Panel");
        subUIPanels.Add(panel);
        GameObject cardContainer = uiPrefab.GetChildControl<Transform>("Container_HeroList/UISv_HeroList1/Panel").gameObject;
        cardListViewer = new Equip_CardListViewer();
        cardListViewer.Init(cardContainer, this);

        btnChange = uiPrefab.GetChildControl<UIButton>("Container_HeroList/Btn_Change");
        btnChange.gameObject.SetActive(false);
        ClearEquipDetail();
    }

    void InitEquipDetailGroup()
    {
        detailParent = uiPrefab.GetChildControl<Transform>("EquipDetial").gameObject;
        equipType = uiPrefab.gameObject.GetChildControl<UISprite>("EquipDetial/Spt_Type");
        equipName = uiPrefab.gameObject.GetChildControl<UILabelEx>("EquipDetial/Lbl_Name");
        equipLevel = uiPrefab.gameObject.GetChildControl<UILabelEx>("EquipDetial/Lbl_Name/Lbl_Level");

        GameObject viewEqGroupObj = uiPrefab.GetChildControl<Transform>("EquipDetial/Weapon").gameObject;
        viewEquipUI = new EquipViewGroup();
        viewEquipUI.InitGroup(viewEqGroupObj);
        // Paths are numbered from 1, so i = 0 reads Attr_1. Only i = 0 and i = 1 also fetch a
        // next-level label.
        for (int i = 0; i < 4; ++i)
        {
            if (i < 2)
                nextLvAddAttrLable[i] = uiPrefab.GetChildControl<UILabelEx>(string.Format("EquipDetial/Lbl_NextValue{0}", (i + 1)));
            string attr_base_tar = string.Format("EquipDetial/EquipEffect/Attr_{0}", (i + 1));
            lblBouns[i] = uiPrefab.gameObject.GetChildControl<UILabelEx>(attr_base_tar + "/Lbl_EnhanceValue");
            lblBounsCompares[i] = uiPrefab.gameObject.GetChildControl<UILabelEx>(attr_base_tar + "/Lbl_EffectAfter");
            sptArrows[i] = uiPrefab.GetChildControl<UISprite>(attr_base_tar + "/Spt_Arrow");
        }
        orgiC = lblBouns[0].color;
        lblDesc = uiPrefab.gameObject.GetChildControl<UILabelEx>("EquipDetial/Lbl_Introduce");
        contentBg = uiPrefab.gameObject.GetChildControl<UISprite>("EquipDetial/Container_Bg/Spt_Content");
        contentBg2 = uiPrefab.gameObject.GetChildControl<UISprite>("EquipDetial/Container_Bg/Spt_Content2");
        lblNextValueTitle = uiPrefab.gameObject.GetChildControl<UILabelEx>("EquipDetial/Container_Bg/Lbl_NextValueTitle");
        heroName = uiPrefab.gameObject.GetChildControl<UILabelEx>("EquipDetial/Lbl_HeroName");

        costParent = uiPrefab.GetChildControl<Transform>("EquipDetial/Container_Spend").gameObject;
        costValue = uiPrefab.gameObject.GetChildControl<UILabelEx>("EquipDetial/Container_Spend/Lbl_Cost");

        btnUpgrade = uiPrefab.gameObject.GetChildControl<UIButton>("EquipDetial/Btn_Upgrade");
        btnAutoUpgrade = uiPrefab.gameObject.GetChildControl<UIButton>("EquipDetial/Btn_AutoUpgrade");
        btnEquip = uiPrefab.gameObject.GetChildControl<UIButton>("EquipDetial/Btn_Equip");
        btnUnEquip = uiPrefab.gameObject.GetChildControl<UIButton>("EquipDetial/Btn_UnEquip");
        btnWash = uiPrefab.gameObject.GetChildControl<UIButton>("EquipDetial/Btn_Wash");
        lblWashOpenTip = uiPrefab.GetChildControl<UILabelEx>("EquipDetial/Wash_OpenLevel");
        NGUITools.SetActive(lblWashOpenTip.gameObject, false);

        lblIfNoEquip = uiPrefab.GetChildControl<UILabelEx>("EquipDetial/Lbl_IfNoEquip");
        lblIfNoEquip.SetActive(false);

        EventDelegate.Set(btnUpgrade.onClick, OnUpgradeEquip);
        EventDelegate.Set(btnAutoUpgrade.onClick, OnAutoUpgradeEquip);
        EventDelegate.Set(btnEquip.onClick, OnEquip);
        EventDelegate.Set(btnUnEquip.onClick, OnUnEquip);
        EventDelegate.Set(btnWash.onClick, OnOpenEquipWashWindow);

        // Hidden template that ShowEquipList clones under the table. Each clone is made visible
        // through EquipGroup.Show(true).
        EQUIP_GROUP_TEMPLATE = uiPrefab.GetChildControl<Transform>("EquipDetial/UISv_AllWeapon/Spt_EquipTemplate").gameObject;
        EQUIP_GROUP_TEMPLATE.SetActive(false);
        texIfNoEquip = uiPrefab.GetChildControl<UISprite>("EquipDetial/Tex_IfNoEquip");
        texIfNoEquip.gameObject.SetActive(false);

        //equip list
        equipListPanel = uiPrefab.GetChildControl<UIPanel>("EquipDetial/UISv_AllWeapon/Panel");
        table = equipListPanel.gameObject.GetComponentInChildrenFast<UITable>();
        equipScrollView = equipListPanel.gameObject.GetComponentInChildrenFast<UIScrollView>();

        if (null != table)
        {
            // Rows are named by their list index padded to ten digits, so alphabetic order matches
            // list order: "0000000002" sorts before "0000000010", where unpadded "10" would sort
            // before "2".
            table.sorting = UITable.Sorting.Alphabetic;
            // After each reposition the scroll view snaps back to its start.
            table.onReposition = equipScrollView.ResetPosition;
        }

        lblCurHeroName = uiPrefab.GetChildControl<UILabelEx>("Container_HeroList/UISv_HeroList1/Lbl_HeroName");
        lblWearEquipmentTip = uiPrefab.GetChildControl<UILabelEx>("Container_HeroList/UISv_HeroList1/Lbl_WearEquipLvlLimit");

        cardListBg = uiPrefab.GetChildControl<UISprite>("Spt_Bg").gameObject;

        subUIPanels.Add(equipListPanel);

        effectPlaceGo = uiPanel.gameObject;
    }

    /// <summary>
    /// Builds the six slot groups. In each case of the switch, cellIdx is i + 1.
    /// </summary>
    void InitEquipSlotCtrl()
    {
        for (int i = 0; i < equipView.Length; ++i)
        {
            // init tgeSlot & equipView(Group)

            int cellIdx = 0;
            string childPath = string.Empty;

            switch (i)
            {
                case 0:
                    childPath = "EquipList/Tge_Arm";
                    cellIdx = 1;
                    break;
                case 1:
                    childPath = "EquipList/Tge_Cloth";
                    cellIdx = 2;
                    break;
                case 2:
                    childPath = "EquipList/Tge_Head";
                    cellIdx = 3;
                    break;
                case 3:
                    childPath = "EquipList/Tge_Leg";
                    cellIdx = 4;
                    break;
                case 4:
                    childPath = "EquipList/Tge_Special1";
                    cellIdx = 5;
                    break;
                case 5:
                    childPath = "EquipList/Tge_Special2";
                    cellIdx = 6;
                    break;
                default:
                    break;
            }
            tgeSlot[i] = uiPrefab.gameObject.GetChildControl<UIToggle>(childPath);
            GameObject obj = uiPrefab.GetChildControl<Transform>(childPath).gameObject;
            equipView[i] = new EquipSlotGroup();
            equipView[i].InitGroup(obj);
            equipView[i].cellIndex = cellIdx;

            // In the list view, a click opens the detail view for the selected card on this slot.
            // In the detail view, a click only changes the slot through CurCellIndex.
            equipView[i].SetOnClickCall(() =>
                {
                    if (state == ViewState.CardList)
                    {
                        if (cardListViewer.curSelectedCard == null)
                        {
                            UnityEngine.Debug.LogError("cardListViewer.curSelectedCard == null");
                            return;
                        }
                        
                        ToggleCardDetail(cardListViewer.curSelectedCard, cellIdx);
                    }
                    else if (state == ViewState.CardDetail)
                    {
                        CurCellIndex = cellIdx;
                    }
                }, false);
        }

        btnTakeOffAll = uiPrefab.gameObject.GetChildControl<UIButton>("Btn_OneKeyUnequip");
        btnPutOnAll = uiPrefab.gameObject.GetChildControl<UIButton>("Btn_OneKeyEquip");

        EventDelegate.Set(btnTakeOffAll.onClick, OnTakeOffAllEquip);
        EventDelegate.Set(btnPutOnAll.onClick, OnPutOnAllEquip);
    }

    /// <summary>
    /// Every packet handler and event subscribed here is removed again in OnPreClose, so the
    /// handlers only run while the window is open.
    /// </summary>
    protected override void OnPreOpen()
    {
        base.OnPreOpen();

        // Handlers are keyed by pairs of numbers that ProtolHandler dispatches on. Each pair must
        // match the one passed to UnregisterHandler.
        Singleton<ProtolHandler>.Instance.RegisterHandler(8, 73, OnEnhanceEquip);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 3, OnPlayerMoneyChange);

        BaseWindowWrapper<PlayerResourceBarWindow>.instance.SwitchWindow((ToggleWindow.EquipBag));
        Singleton<ProtolHandler>.Instance.RegisterHandler(8, 72, OnTakedownEquip);
        Singleton<ProtolHandler>.Instance.RegisterHandler(8, 71, OnPutonEquip);
        Singleton<ProtolHandler>.Instance.RegisterHandler(8, 80, OnS0850_PutonEquipSpecial);
        Singleton<ProtolHandler>.Instance.RegisterHandler(11, 6, OnBuyGridLimit);

        EquipWindow.onToggleCardDetail += OnToggleCardDetail;
        EventDelegate.Add(Launch.OnClickReturn, OnReturn);
        Singleton<ProtolHandler>.Instance.RegisterHandler(17, 17, S1111_WashEquipAccept);

        EquipWindow.onAutoFindSuitPart += OnAutoFindSuitPartHandle;

        ItemMgr.onActivitedNewSuitAttr += OnActivitedNewSuitAttr;
    }

    /// <summary>
    /// state is set by OpenWindow before the window opens, so openStartDetail records whether this
    /// opening starts in the detail view.
    /// </summary>
    protected override void OnOpen()
    {
        base.OnOpen();

        needFadeIn = false;
        openStartDetail = state == ViewState.CardDetail;
        isShowSuit = false;
        cardListBg.gameObject.SetActive(true);

        // Level limit text shown under the card list, filled from GeneralDefine.CardEquipLvLimit.
        lblWearEquipmentTip.text = GameMessage.GetLang("$Win_WearEquipmentLvlLimt", Singleton<GeneralDefine>.Instance.CardEquipLvLimit);

        RefreshEquipNum();
        RefreshWnd();
    }

    /// <summary>
    /// Undoes OnPreOpen and returns shared UI to its list-independent state: card view cleared,
    /// slot highlights off, preview model scale back to 1.0.
    /// </summary>
    protected override void OnPreClose()
    {
        base.OnPreClose();
        Singleton<ProtolHandler>.Instance.UnregisterHandler(8, 73, OnEnhanceEquip);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 3, OnPlayerMoneyChange);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(8, 72, OnTakedownEquip);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(8, 71, OnPutonEquip);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(8, 80, OnS0850_PutonEquipSpecial);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(11, 6, OnBuyGridLimit);

        EquipWindow.onToggleCardDetail -= OnToggleCardDetail;
        EventDelegate.Remove(Launch.OnClickReturn, OnReturn);
        ClearCardView();
        InvalidSlotSelectedFlag(false);
        cardListViewer.OnPreClose();

        ModelPreviewManager.Instance.SetPreviewModifier(1.0f);

        Singleton<ProtolHandler>.Instance.UnregisterHandler(17, 17, S1111_WashEquipAccept);
        EquipWindow.onAutoFindSuitPart -= OnAutoFindSuitPartHandle;

        ItemMgr.onActivitedNewSuitAttr -= OnActivitedNewSuitAttr;
    }

    /// <summary>
    /// Hides every pooled list row and stops slot effects. Clearing isPlayerEffect lets the next
    /// enhance play its effect even if a coroutine was cut short.
    /// </summary>
    protected override void OnClose()
    {
        base.OnClose();
        ClearEquipDetail();
        foreach (var item in equipUIList)
            item.Show(false);
        ClearCardListView();
        ShowCardListGroup(false);
        isPlayerEffect = false;
        suitView.Clear();
        for (int i = 0; i < equipView.Length; ++i)
        {
            equipView[i].StopEffect();
        }
    }
    /// <summary>
    /// Hiding moves the group to y = 100000 as well as deactivating it. Showing puts it back at y =
    /// 0.
    /// </summary>
    void ShowCardListGroup(bool _show)
    {
        if (_show)
        {
            cardListParent.transform.localPosition = cardListParent.transform.localPosition.SetY(0);
            cardListParent.SetActive(true);
        }
        else
        {
            cardListParent.transform.localPosition = cardListParent.transform.localPosition.SetY(100000);
            cardListParent.SetActive(false);
        }
    }
    /// <summary>
    /// In the detail view, back returns to the card list instead of closing the window.
    /// </summary>
    public override void OnReturn()
    {
        if (state == ViewState.CardDetail)
        {
            InvalidSlotSelectedFlag(false);
            ToggleViewState(ViewState.CardList);
        }
        else
        {
            base.OnReturn();
        }
    }

    /// <summary>
    /// Writes the fields directly, not through the property setters, so nothing redraws here.
    /// OnOpen then reads state, and FocusViewEquip starts with no preview.
    /// </summary>
    public void OpenWindow(ViewState _state)
    {
        state = _state;
        viewEquip = null;
        WindowManager.Instance.OpenAndRecordAllOpen<EquipWindow>(instance, BaseWindowWrapper<PlayerResourceBarWindow>.instance);
    }

    //=================================================================================================
    void ToggleViewState(ViewState _state)
    {
        if (_state == ViewState.None)
            return;
        if (state == _state)
            return;
        state = _state;
        RefreshWnd();
    }

    /// <summary>
    /// The list layout shrinks the preview model to 0.5 and the detail layout restores it to 1.0.
    /// Both branches end by redrawing the current card's slots.
    /// </summary>
    void RefreshWnd()
    {
        switch (state)
        {
            case ViewState.CardList:

                ModelPreviewManager.Instance.SetPreviewModifier(0.5f);
                BaseWindowWrapper<PlayerResourceBarWindow>.instance.SetLevelBackContent(GameMessage.GetLang("BackButton_Equip"));

                UINormalEffect.StopEffect(effectPlaceGo);
                BaseWindowWrapper<EquipUpTipsWindow>.instance.ClearTipImmediate();
                isPlayerEffect = false;

                // Closes an open suit panel through a simulated click, so isShowSuit is flipped by
                // OnToggleSuitView.
                if (isShowSuit)
                    btnSuitView.SendMessage("OnClick");
                // Redraws the slot of an item previewed in the detail view, when the current card
                // wears it in the current slot.
                if (null != viewEquip && 
                    viewEquip.equipCardId == currentCard.sId && 
                    equipView[cellIndex - 1].sid == viewEquip.sId )
                    equipView[cellIndex - 1].SetGroupValue(viewEquip, currentCard);

                // Mode A is the first list shown after an ordinary open: there is nothing to tween
                // back from, so the list is shown at once and the name label shows the viewer's
                // first card.
                if (false == needFadeIn && openStartDetail == false)
                {
                    // mode A
                    needFadeIn = true;
                    ShowCardListGroup(true);
                    cardListViewer.RefreshListView(null);
                    if (null != cardListViewer.firstCard)
                        lblCurHeroName.text = cardListViewer.firstCard.cardData.GetName();
                }
                else
                {
                    // mode B
                    if (openStartDetail)
                    {
                        openStartDetail = false;
                        cardListViewer.Reset();
                    }
                    // The list group is only shown again in OnFromDetailToList, after the detail
                    // tween ends.
                    FromDetailToList(new System.Action(OnFromDetailToList));
                    if (null != currentCard)
                        lblCurHeroName.text = currentCard.cardData.GetName();
                    
                }
                break;
            case ViewState.CardDetail:

                ModelPreviewManager.Instance.SetPreviewModifier(1.0f);
                BaseWindowWrapper<PlayerResourceBarWindow>.instance.SetLevelBackContent(GameMessage.GetLang("BackButton_EquipDetiles"));
                FromListToDetail();
                InvalidSlotSelectedFlag(true);
                RefreshDetailStateWnd(true);
                // The previous and next card buttons only appear when there is more than one card
                // to cycle through.
                bool focusBtn = cardListViewer.cardInfoList.Count > 1;
                btnPreCard.gameObject.SetActive(focusBtn);
                btnNextCard.gameObject.SetActive(focusBtn);
                break;
            default:
                break;
        }
        RefreshCurCardSlots();
    }

    /// <summary>
    /// Without a card nothing is redrawn, which keeps the currentCard.sId lookups in FocusViewEquip
    /// from running on null.
    /// </summary>
    void RefreshDetailStateWnd(bool _reSort = false)
    {
        if (null == currentCard)
        {
            return;
        }

        RefreshViewCard();
        RefreshWnd_IgnoreModel(_reSort);
        RefreshEquipNum();
    }

    /// <summary>
    /// Uses NGUI color codes. With 45 unequipped items and a limit of 50 the label reads
    /// "[00FF00]45[-]/50" in green. With 51 the color becomes [FF0000], red. Reaching exactly the
    /// limit still counts as green.
    /// </summary>
    void RefreshEquipNum()
    {
        int unEquipedCount = Singleton<ItemMgr>.Instance.GetAllUnEquipedCount();
        int limitNum = Singleton<GameSettingMgr>.Instance.limitEquipNum;
        string color = unEquipedCount <= limitNum ? "[00FF00]" : "[FF0000]";
        Lbl_EquipNum.text = color + unEquipedCount + "[-]/" + limitNum;
    }

    /// <summary>
    /// Order matters: FocusViewEquip sets eqInfoList, equipedEq and viewEquip, and the list, detail
    /// view and highlight are then drawn from those fields.
    /// </summary>
    void RefreshWnd_IgnoreModel(bool _reSort)
    {
        FocusViewEquip(_reSort);
        ShowEquipList(eqInfoList);
        RefreshEquipDetail(viewEquip);
        OnSelectedItem(viewEquip);
    }

    /// <summary>
    /// The preview is chosen in this order: the item worn in this slot always wins, an existing
    /// preview is kept, otherwise the first unworn candidate, otherwise the first candidate. For
    /// example, [A worn elsewhere, B unworn] picks B. An empty list leaves the preview null.
    /// </summary>
    void FocusViewEquip(bool _reSort)
    {
        if (_reSort)
        {
            EquipType eq = ItemMgr.CellIndexToEquipType(cellIndex);
            eqInfoList = ItemMgr.GetSortedEquipList(currentCard, Singleton<ItemMgr>.Instance.GetAllEquipsByType(eq));
        }

        equipedEq = Singleton<ItemMgr>.Instance.GetEquipInfo((long)currentCard.sId, cellIndex);
        if (null != equipedEq)
        {
            viewEquip = equipedEq;
        }
        else if (null == viewEquip && eqInfoList.Count > 0)
        {
            foreach (var eq in eqInfoList)
            {
                if (eq.equipCardId == 0)
                {
                    viewEquip = eq;
                    break;
                }
            }
            if (null == viewEquip)
                viewEquip = eqInfoList[0];
        }
    }

    /// <summary>
    /// Every slot is cleared first, so a slot emptied since the last draw does not keep its old
    /// icon. Items whose cellIndex maps outside 0 to 5, such as 0, which maps to -1, are skipped.
    /// </summary>
    void RefreshCurCardSlots()
    {
        if (null == currentCard)
        {
            return;
        }

        List<EquipInfo> cardEquips = Singleton<ItemMgr>.Instance.GetHeroEquip(currentCard.sId);
        for (int i = 0; i < equipView.Length; ++i)
        {
            equipView[i].SetGroupValue(null, null);
        }

        for (int i = 0; i < cardEquips.Count; ++i)
        {
            int slotIdx = cardEquips[i].cellIndex - 1;
            if (slotIdx < 0 || slotIdx >= equipView.Length)
                continue;
            equipView[slotIdx].SetGroupValue(cardEquips[i], currentCard);
        }
    }

    /// <summary>
    /// Looks up the item by id and redraws the current card's slots for it.
    /// </summary>
    void SetEquipSlot(long _eqSid)
    {
        if (null == currentCard)
            return;
        EquipInfo equip = Singleton<ItemMgr>.Instance.GetEquipInfo(_eqSid);
        SetEquipSlot(currentCard, equip);
    }

    /// <summary>
    /// A non-zero cellIndex means the item sits in a slot: that slot shows it, and every other slot
    /// refreshes its suit effect for the item's suit. Otherwise the item has left a slot, so any
    /// slot still showing its id is cleared.
    /// </summary>
    void SetEquipSlot(CardInfo _card, EquipInfo _eq)
    {
        if (null == _eq)
            return;

        if (_eq.cellIndex != 0)
        {
            for (int i = 0; i < equipView.Length; ++i)
            {
                if (i == (_eq.cellIndex - 1))
                {
                    equipView[i].SetGroupValue(_eq, currentCard);
                }
                else
                {
                    equipView[i].SetEffect(_card, _eq.refEquip.SuitID);
                }
            }
        }
        else
        {
            for (int i = 0; i < equipView.Length; ++i)
            {
                if (_eq.sId == equipView[i].sid)
                    equipView[i].SetGroupValue(null, currentCard);
                else
                {
                    equipView[i].SetEffect(_card, _eq.refEquip.SuitID);
                }
            }
        }
    }

    /// <summary>
    /// Highlights only the row whose id matches. Passing null clears every highlight.
    /// </summary>
    void OnSelectedItem(EquipInfo _equip)
    {
        foreach (var item in equipUIList)
        {
            item.OnSelected(_equip != null && _equip.sId == item.sid);
        }
    }

    /// <summary>
    /// Reuses pooled rows and creates new ones only when the list is longer than the pool. With 3
    /// items and 5 rows, rows 3 and 4 are hidden. Setting repositionNow makes the table lay out the
    /// rows again.
    /// </summary>
    void ShowEquipList(List<EquipInfo> _eqInfoList)
    {
        equipScrollView.Press(true);
        equipScrollView.ResetPosition();
        for (int i = 0; i < _eqInfoList.Count; ++i)
        {
            if (i >= equipUIList.Count)
            {
                EquipGroup eg = new EquipGroup();
                eg.InitGroup(NGUITools.AddChild(table.gameObject, EQUIP_GROUP_TEMPLATE));
                equipUIList.Add(eg);
            }

            equipUIList[i].Show(true);
            equipUIList[i].parent.name = i.ToString("D10");
            equipUIList[i].SetGroupValue(_eqInfoList[i], currentCard);
        }
        for (int i = _eqInfoList.Count; i < equipUIList.Count; ++i)
        {
            equipUIList[i].Show(false);
        }
        table.repositionNow = true;
    }

    /// <summary>
    /// Resets the detail panel to its empty look. The no-equipment picture appears only when the
    /// current candidate list is empty.
    /// </summary>
    void ClearEquipDetail()
    {
        RefIcon.SetSprite(equipType, string.Empty);
        equipName.text = string.Empty;
        equipLevel.text = string.Empty;
        viewEquipUI.SetGroupValue(null);
        viewEquipUI.Show(false);
        for (int i = 0; i < 4; ++i)
        {
            if (i < 2)
                nextLvAddAttrLable[i].SetActive(false);
            lblBouns[i].SetActive(false);
            sptArrows[i].gameObject.SetActive(false);
            lblBounsCompares[i].SetActive(false);
        }
        lblDesc.text = string.Empty;
        contentBg.gameObject.SetActive(false);
        contentBg2.gameObject.SetActive(false);
        heroName.text = string.Empty;

        costParent.SetActive(false);
        costValue.text = string.Empty;

        btnUpgrade.gameObject.SetActive(false);
        btnAutoUpgrade.gameObject.SetActive(false);
        btnEquip.gameObject.SetActive(false);
        btnUnEquip.gameObject.SetActive(false);
        btnWash.gameObject.SetActive(false);

        lblIfNoEquip.SetActive(true);
        lblNextValueTitle.SetActive(false);
        texIfNoEquip.gameObject.SetActive(eqInfoList.Count == 0);
        ShowViewSuitButton(false);
        lblWashOpenTip.gameObject.SetActive(false);
    }

    /// <summary>
    /// Clears first, so an item with fewer attributes leaves no stale rows behind. The next-level
    /// lines and the suit panel read the viewEquip field, and everything else reads the argument.
    /// </summary>
    void RefreshEquipDetail(EquipInfo _viewEq)
    {
        ClearEquipDetail();
        if (null == _viewEq)
            return;
        lblIfNoEquip.SetActive(false);
        lblNextValueTitle.SetActive(true);
        texIfNoEquip.gameObject.SetActive(false);

        // Enhance level 3 shows "+3", and level 0 shows nothing.
        equipLevel.text = _viewEq.enhanceLevel > 0 ? string.Format("+{0}", _viewEq.enhanceLevel) : string.Empty;

        // For each of the first two attribute types, shows the gain per enhance level. An UpValue
        // of 5 gives "<name>+5".
        int idx = 0;
        int len = viewEquip.refEquip.AttributeType.Count;
        for (; idx < 2; ++idx)
        {
            NGUITools.SetActive(nextLvAddAttrLable[idx].gameObject, (idx < len));
            if (idx >= len)
                continue;
            BuffType eType = viewEquip.refEquip.AttributeType[idx];
            nextLvAddAttrLable[idx].text = string.Format("{0}+{1}", GeneralDefine.GetPropName(eType), viewEquip.refEquip.UpValue[idx]);
        }

        // Current attributes, in the order GetAttrsList returns them. Anything beyond the fourth
        // is not shown.
        List<EquipAttr> attrs = _viewEq.GetAttrsList();
        for (int idx2 = 0; idx2 < attrs.Count; ++idx2)
        {
            if (idx2 >= lblBouns.Length)
                break;
            EquipAttr attr = attrs[idx2];
            lblBouns[idx2].SetActive(true);
            lblBouns[idx2].text = string.Format("{0}+{1}", GeneralDefine.GetPropName(attr.buffType), attr.addValue);
            lblBouns[idx2].color = (attr.washed ? Color.blue : orgiC);
        }
        for (int idx2 = attrs.Count; idx2 < lblBouns.Length; ++idx2)
        {
            lblBouns[idx2].SetActive(false);
        }

        // Comparison rows appear only when this slot holds a different item. For each equipped
        // attribute, the preview's attribute of the same type is found, and if several match the
        // last one counts. The difference is preview minus equipped: 120 against 100 gives a
        // green, flipped arrow and "<name>20".
        if (null != equipedEq && equipedEq.sId != _viewEq.sId)
        {
            List<EquipAttr> equippedAttrs = equipedEq.GetAttrsList();
            for (int idx2 = 0; idx2 < equippedAttrs.Count; ++idx2)
            {
                if (idx2 >= 4)
                    break;
                lblBounsCompares[idx2].SetActive(true);
                sptArrows[idx2].gameObject.SetActive(true);

                EquipAttr equippedAttr = equippedAttrs[idx2];
                int diffVal = 0;
                bool hasAdded = false;
                for (int i = 0; i < attrs.Count; ++i)
                {
                    EquipAttr curAttr = attrs[i];
                    if (curAttr.buffType == equippedAttr.buffType)
                    {
                        hasAdded = true;
                        diffVal = curAttr.addValue - equippedAttr.addValue;
                    }
                }

                if (hasAdded)
                {
                    if (diffVal >= 0)
                    {
                        sptArrows[idx2].color = Color.green;
                        // The sprite is rotated 180 degrees for a gain or no change, and left at 0
                        // degrees for a loss.
                        sptArrows[idx2].gameObject.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 180));
                        lblBounsCompares[idx2].color = Color.green;
                    }
                    else
                    {
                        sptArrows[idx2].color = Color.red;
                        sptArrows[idx2].gameObject.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
                        lblBounsCompares[idx2].color = Color.red;
                    }

                    lblBounsCompares[idx2].text = string.Format("{0}{1}",
                        GeneralDefine.GetPropName(equippedAttr.buffType),
                        Mathf.Abs(diffVal));
                }
                else
                {
                    // The preview lacks this attribute type, so the whole equipped value is shown
                    // in red as a loss.
                    sptArrows[idx2].color = Color.red;
                    sptArrows[idx2].gameObject.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
                    lblBounsCompares[idx2].color = Color.red;

                    lblBounsCompares[idx2].text = string.Format("{0}{1}",
                        GeneralDefine.GetPropName(equippedAttr.buffType),
                        equippedAttr.addValue);
                }
            }
        }

        RefIcon.SetSprite(equipType, GeneralDefine.GetEqTypeIconName(_viewEq.refEquip.Index));
        viewEquipUI.SetGroupValue(_viewEq);
        viewEquipUI.Show(true);

        equipName.text = _viewEq.refEquip.GetName();
        lblDesc.text = _viewEq.refEquip.GetDescription();
        contentBg.gameObject.SetActive(true);
        contentBg2.gameObject.SetActive(true);
        // Shows the wearer's name only when the item is worn by some card.
        heroName.text = _viewEq.equipCardId == 0 ? string.Empty : GameMessage.GetLang("EquipBy", _viewEq.GetEquipedCardName());

        btnUpgrade.gameObject.SetActive(true);
        btnAutoUpgrade.gameObject.SetActive(true);
        costParent.SetActive(true);
        // The label holds the plain gold cost, because RefreshPriceColor parses it back into a
        // number.
        costValue.text = EquipInfo.GetEquipUpgradeGoldCost(_viewEq).ToString();
        RefreshPriceColor();

        RefreshEquipSuitView(viewEquip);

        SetEquipBtnState();
    }

    /// <summary>
    /// The suit panel and the card view share screen space: opening the suit panel clears the card
    /// view, and closing it redraws the card.
    /// </summary>
    void OnToggleSuitView()
    {
        isShowSuit = !isShowSuit;
        if (isShowSuit)
        {
            ClearCardView();
            if (null != viewEquip)
                suitView.Refresh(currentCard, viewEquip.refEquip.SuitID, this);
        }
        else
        {
            RefreshViewCard();
            suitView.Clear();
        }
    }

    /// <summary>
    /// SuitID 0 means the item has no suit. If the panel is open for such an item, a simulated
    /// click closes it. Otherwise the open panel follows the new item's suit.
    /// </summary>
    void RefreshEquipSuitView(EquipInfo _eq)
    {
        if (null == _eq)
        {
            return;
        }

        bool hasSuit = !(_eq.refEquip.SuitID == 0);
        ShowViewSuitButton(hasSuit);
        if (isShowSuit)
        {
            if (!hasSuit)
            {
                btnSuitView.SendMessage("OnClick");
                return;
            }
            else if (null != viewEquip)
                suitView.Refresh(currentCard, viewEquip.refEquip.SuitID, this);
        }
    }

    /// <summary>
    /// The equip button shows when the slot is empty and an item is previewed, or when the preview
    /// differs from the worn item. Previewing the worn item shows the unequip button instead.
    /// </summary>
    void SetEquipBtnState()
    {
        bool isEquip = true;
        if (null == equipedEq)
            isEquip = isEquip && null != viewEquip;
        else
            isEquip = isEquip && viewEquip.sId != equipedEq.sId;
        btnEquip.gameObject.SetActive(isEquip);

        btnUnEquip.gameObject.SetActive(!isEquip);

        // Below the opening level the button is hidden and a tip shows the level. Above it, the
        // button is enabled only for a previewed item that meets the normal wash quality
        // requirement.
        int openLv = RefGeneral.GetIntValue("EquipWashOpenLevel", 0);
        bool enableWashBtn =
            Singleton<PlayerInforMgr>.Instance.ChcekConsumeLevel(openLv, false);
        NGUITools.SetActive(lblWashOpenTip.gameObject, !enableWashBtn);
        lblWashOpenTip.text = GameMessage.GetLang("OpenPositionLevel", openLv);
        btnWash.gameObject.SetActive(enableWashBtn);
        if (enableWashBtn)
            btnWash.isEnabled = (null != viewEquip && viewEquip.CheckWashQualityRequire(EquipWashType.WashTypeNormal));
    }

    /// <summary>
    /// Reads the cost back from the label and colors it white when the player has that much gold
    /// and red otherwise. It also runs when the player's money changes.
    /// </summary>
    void RefreshPriceColor()
    {
        if (string.IsNullOrEmpty(costValue.text))
            return;
        int cost = int.Parse(costValue.text);
        bool enable = ItemMgr.CheckItemCount(PrizeType.Gold, cost, 0, false);
        costValue.color = enable ? Color.white : Color.red;
    }

    /// <summary>
    /// Linear search of the pooled rows, hidden ones included. Returns null when no row holds that
    /// id.
    /// </summary>
    EquipGroup GetEquipGroup(long _sId)
    {
        for (int i = 0; i < equipUIList.Count; ++i)
        {
            if (equipUIList[i].sid == _sId)
                return equipUIList[i];
        }
        return null;
    }

    // sub card view
    void RefreshViewCard()
    {
        viewCardGroup.defaultAnim = true;
        viewCardGroup.SetCardGroupValue(currentCard, this);
        viewCardGroup.preview.ClickAvatar(true);
    }

    void ClearCardView()
    {
        viewCardGroup.SetCardGroupValue(null, this);
    }

    void ClearCardListView()
    {
        cardListViewer.OnClose();
    }

    /// <summary>
    /// Checks, in order: a previewed item and a card, the card's wear level, and that the next
    /// enhance level does not exceed the team level. With the item at 10 and the team at 10, 11
    /// &gt; 10 is refused. Gold is checked against a single level's cost. The auto button sends the
    /// team level as the count and the normal button sends 1.
    /// </summary>
    void DoEquipUpgrade(bool _cycle)
    {
        if (null == viewEquip)
            return;
        if (null == currentCard)
            return;
        if (!currentCard.IsCanWearEquipment())
        {
            string tips = string.Format(GameMessage.GetLang("$Win_WearEquipmentLvlLimt"), Singleton<GeneralDefine>.Instance.CardEquipLvLimit);
            BaseWindowWrapper<CenterTipsWindow>.instance.AddFadeTips(Color.white, tips);
            return;
        }
        int myLevel = Singleton<PlayerInforMgr>.Instance.playerInfo.teamLevel;
        if (viewEquip.enhanceLevel + 1 > myLevel)
        {
            BaseWindowWrapper<CenterTipsWindow>.instance.AddFadeTips(Color.white, GameMessage.GetLang("noneEnoughEnhanceLevel"));
            return;
        }

        int cost = EquipInfo.GetEquipUpgradeGoldCost(viewEquip);
        if (ItemMgr.CheckItemCount(PrizeType.Gold, cost, 0, true))
        {
            Singleton<ItemMgr>.Instance.Send_EnhanceEquip(viewEquip.sId, _cycle ? myLevel : 1);
        }
    }

    /// <summary>
    /// Cell 0 selects the first slot's toggle and its cell index. cellIndex is written before
    /// CurrentCard, so the setter's redraw already uses the new slot. If the card is the same
    /// reference, the state change alone does the redraw.
    /// </summary>
    void ToggleCardDetail(CardInfo _card, int _cell = 0)
    {
        if (_cell == 0)
        {
            tgeSlot[0].value = true;
            cellIndex = equipView[0].cellIndex;
        }
        else
        {
            cellIndex = _cell;
        }

        CurrentCard = _card;
        ToggleViewState(ViewState.CardDetail);
    }

    /// <summary>
    /// Turns the selection sprite of all six slots on or off together: on in the detail view, off
    /// in the list view and on close.
    /// </summary>
    void InvalidSlotSelectedFlag(bool _use)
    {
        foreach (var item in equipView)
        {
            item.sptSelected.gameObject.SetActive(_use);
        }
    }

    void ShowViewSuitButton(bool _show)
    {
        btnSuitView.gameObject.transform.localPosition = btnSuitView.gameObject.transform.localPosition.SetY(_show ? origY : 1000);
    }

    /// <summary>
    /// Returns the slot group showing the given item id, or null if none does.
    /// </summary>
    EquipSlotGroup GetSlotGroup(long _eqSid)
    {
        for (int i = 0; i < equipView.Length; ++i)
        {
            if (equipView[i].sid == _eqSid)
                return equipView[i];
        }
        return null;
    }

    // move effect
    void FromListToDetail()
    {
        cardListBg.gameObject.SetActive(false);
        ShowCardListGroup(false);
        foreach (var item in cardListViewer.equip_CardGroupList)
            item.SetCardGroup(null, this);

        var tpCard = viewCardGroup.parent.GetComponent<TweenPosition>();
        tpCard.onFinished.Clear();

        var tpCont = detailParent.GetComponent<TweenPosition>();
        tpCont.onFinished.Clear();

        viewCardGroup.parent.BeginTween(true, true);
        detailParent.BeginTween(true, true);
        EventDelegate.Set(tpCont.onFinished, () =>
        {
            btnNextCard.gameObject.BeginTween(true, true);
            btnPreCard.gameObject.BeginTween(true, true);
        });
    }

    /// <summary>
    /// EventDelegate.Set replaces earlier listeners, so the callback runs once, after the detail
    /// panel's reverse tween ends.
    /// </summary>
    void FromDetailToList(System.Action _callback = null)
    {
        detailParent.BeginTween(false, true);

        var tpCard = viewCardGroup.parent.GetComponent<TweenPosition>();
        tpCard.onFinished.Clear();

        var tpCont = detailParent.GetComponent<TweenPosition>();

        viewCardGroup.parent.BeginTween(false, true);
        EventDelegate.Set(tpCont.onFinished, () =>
        {
            btnNextCard.gameObject.BeginTween(false, true);
            btnPreCard.gameObject.BeginTween(false, true);
            if (null != _callback)
                _callback();
        });
    }

    /// <summary>
    /// Runs when the detail panel has left: the list and its background return, and the list viewer
    /// is refreshed with the card that was being viewed.
    /// </summary>
    private void OnFromDetailToList()
    {
        ClearCardView();
        ShowCardListGroup(true);
        cardListBg.gameObject.SetActive(true);
        cardListViewer.RefreshCardList_Loop(currentCard);
    }

    /// <summary>
    /// Puts the detail panel, the card view and both card buttons back at fixed start positions,
    /// hides the card view through alpha 0, and shows the list.
    /// </summary>
    void ResetToStart()
    {
        detailParent.transform.localPosition = new Vector3(-440, 1100, 0);

        viewCardGroup.parent.transform.localPosition = new Vector3(0, 48, 0);
        viewCardGroup.parent.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
        viewCardGroup.parent.GetComponent<UIWidget>().alpha = 0;

        btnNextCard.gameObject.transform.localPosition = new Vector3(1500, 345, 0);
        btnPreCard.gameObject.transform.localPosition = new Vector3(-600, 345, 0);
        ShowCardListGroup(true);
        cardListBg.gameObject.SetActive(true);
    }

    /// <summary>
    /// Shows a tip with the suit's name and the newly active attribute text. Unknown suits are
    /// ignored.
    /// </summary>
    void OnActivitedNewSuitAttr(RefSuitAttribute suitAttr)
    {
        if (null == suitAttr)
            return;

        RefEquipSuit equipSuit = RefEquipSuit.GetRefEquipSuit(suitAttr.SuitID);
        if (null != equipSuit)
        {
            BaseWindowWrapper<FateTipWindow>.instance.AddTips(equipSuit.GetName(), suitAttr.GetAttrString());
        }
    }

    // handler
    void OnToggleCardDetail(CardInfo _card)
    {
        ToggleCardDetail(_card, cellIndex);
    }

    /// <summary>
    /// Changes the slot without the CurCellIndex setter: the list, toggles and equipedEq are
    /// updated here by hand. The local eqInfoList is separate from the field of the same name and
    /// holds only candidates with the given equip id.
    /// </summary>
    void OnAutoFindSuitPartHandle(CardInfo _card, int _cellIdx, int _equipId)
    {
        if (state != ViewState.CardDetail)
            return;
        if (cellIndex == _cellIdx)
            return;

        cellIndex = _cellIdx;
        EquipType eq = ItemMgr.CellIndexToEquipType(cellIndex);
        List<EquipInfo> availableEqList = ItemMgr.GetSortedEquipList(_card, Singleton<ItemMgr>.Instance.GetAllEquipsByType(eq));
        ShowEquipList(availableEqList);
        foreach (var item in equipView)
        {
            item.tge.value = item.cellIndex == _cellIdx;
        }

        equipedEq = Singleton<ItemMgr>.Instance.GetEquipInfo((long)currentCard.sId, cellIndex);

        List<EquipInfo> eqInfoList = new List<EquipInfo>();
        foreach (var eq2 in availableEqList)
        {
            if (eq2.refEquip.EquipId == _equipId)
                eqInfoList.Add(eq2);
        }
        EquipInfo targEq = null;
        // Takes the first match that is worn by this card or is unworn. In [X worn elsewhere, Y
        // unworn, Z worn by this card], Y is chosen because it comes first. If neither kind
        // exists, the first match is used.
        foreach (var eq3 in eqInfoList)
        {
            if (eq3.equipCardId == _card.sId)
            {
                targEq = eq3;
                break;
            }
            if (eq3.equipCardId == 0)
            {
                targEq = eq3;
                break;
            }
        }
        if (null == targEq && eqInfoList.Count > 0)
            targEq = eqInfoList[0];

        PreViewEquip = targEq;
    }

    void OnUpgradeEquip() { DoEquipUpgrade(false); }
    void OnAutoUpgradeEquip() { DoEquipUpgrade(true); }

    /// <summary>
    /// Does nothing for an item already in this card's current slot. An unworn item is sent
    /// directly. An item worn by another card needs confirmation first, and the confirm lambda
    /// reads viewEquip and cellIndex when it runs.
    /// </summary>
    void OnEquip()
    {
        if (null == viewEquip)
            return;
        if (!currentCard.IsCanWearEquipment())
        {
            string tips = string.Format(GameMessage.GetLang("$Win_WearEquipmentLvlLimt"), Singleton<GeneralDefine>.Instance.CardEquipLvLimit);
            BaseWindowWrapper<CenterTipsWindow>.instance.AddFadeTips(Color.white, tips);
            return;
        }
        if (viewEquip.equipCardId == currentCard.sId && viewEquip.cellIndex == cellIndex)
            return;

        if (viewEquip.equipCardId == 0)
        {
            Singleton<ItemMgr>.Instance.Send_0850_PutonEquipSpecial(viewEquip.sId, currentCard.sId, cellIndex);
        }
        else
        {
            CardInfo card = Singleton<CardListMgr>.Instance.GetPlayerCardInfo((int)viewEquip.equipCardId);
            string promtTips = string.Format(GameMessage.GetLang("ReplaceEquipTips"), viewEquip.refEquip.GetName(), card.cardData.GetName());
            BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(promtTips, GameMessage.GetLang("Cancel"), GameMessage.GetLang("OK"), UnityEngineExtends.DoNothing,
            () =>
            {
                Singleton<ItemMgr>.Instance.Send_0850_PutonEquipSpecial(viewEquip.sId, currentCard.sId, cellIndex);
            });
        }
    }

    /// <summary>
    /// Takes off the item worn in the current slot, not the previewed one.
    /// </summary>
    void OnUnEquip()
    {
        if (null == equipedEq)
            return;
        Singleton<ItemMgr>.Instance.Send_TakedownEquip(equipedEq.sId);
    }

    void OnOpenEquipWashWindow()
    {
        if (null == viewEquip)
            return;
        int openLv = RefGeneral.GetIntValue("EquipWashOpenLevel", 0);
        if (!Singleton<PlayerInforMgr>.Instance.ChcekConsumeLevel(openLv, true))
            return;
        BaseWindowWrapper<EquipWashWindow>.instance.OpenWindow(viewEquip);
    }

    /// <summary>
    /// The card's equipped list is read at click time. After confirmation, one takedown request is
    /// sent per item.
    /// </summary>
    void OnTakeOffAllEquip()
    {
        if (null == currentCard)
            return;
        List<EquipInfo> cardEquips = Singleton<ItemMgr>.Instance.GetHeroEquip(currentCard.sId);
        int count = cardEquips.Count;
        if (count == 0)
            return;

        BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("TakeOffAllEquipTips"),
            GameMessage.GetLang("TakeOffAllEquipTips_No"), GameMessage.GetLang("TakeOffAllEquipTips_Yes"), UnityEngineExtends.DoNothing,
            () =>
        {
            foreach (EquipInfo item in cardEquips)
            {
                Singleton<ItemMgr>.Instance.Send_TakedownEquip(item.sId);
            }
        });
    }

    /// <summary>
    /// Refused when the card cannot wear equipment or no unequipped item exists. Otherwise ItemMgr
    /// picks the items.
    /// </summary>
    void OnPutOnAllEquip()
    {
        if (!currentCard.IsCanWearEquipment())
        {
            string tips = string.Format(GameMessage.GetLang("$Win_WearEquipmentLvlLimt"), Singleton<GeneralDefine>.Instance.CardEquipLvLimit);
            BaseWindowWrapper<CenterTipsWindow>.instance.AddFadeTips(Color.white, tips);
            return;
        }

        if (Singleton<ItemMgr>.Instance.GetAllUnEquipedCount() == 0)
        {
            BaseWindowWrapper<CenterTipsWindow>.instance.AddFadeTips(Color.white, GameMessage.GetLang("NoCanEquipTips"));
            return;
        }

        Singleton<ItemMgr>.Instance.AutoMatchingEquip(currentCard.sId);
    }

    /// <summary>
    /// Wraps from the first card to the last. If the card is not in the list, IndexOf gives -1,
    /// then -2, and this also lands on the last card.
    /// </summary>
    void OnViewPreCard()
    {
        int curIdx = cardListViewer.cardInfoList.IndexOf(currentCard);
        int preIdx = curIdx - 1;
        if (preIdx < 0)
            preIdx = cardListViewer.cardInfoList.Count - 1;
        CurrentCard = cardListViewer.cardInfoList[preIdx];
        cardListViewer.curSelectedCard = cardListViewer.cardInfoList[preIdx];
    }

    /// <summary>
    /// Wraps from the last card to the first. A card missing from the list gives -1 + 1 = 0, the
    /// first card.
    /// </summary>
    void OnViewNextCard()
    {
        int curIdx = cardListViewer.cardInfoList.IndexOf(currentCard);
        int nextIdx = curIdx + 1;
        if (nextIdx > cardListViewer.cardInfoList.Count - 1)
            nextIdx = 0;
        CurrentCard = cardListViewer.cardInfoList[nextIdx];
        cardListViewer.curSelectedCard = cardListViewer.cardInfoList[nextIdx];
    }

    /// <summary>
    /// Failed enhances show nothing. Success runs the effect coroutine on the window's
    /// MonoBehaviour.
    /// </summary>
    void OnEnhanceEquip(NetworkPacket _msg)
    {
        c2g.S_EnhanceEquip.data data = _msg.GetPacketData<c2g.S_EnhanceEquip.data>();
        if (data.res != core.ProtoEnum.EnhanceEquipResult.ENHANCE_EQUIP_SUCCESS)
            return;

        uiWindow.StartCoroutine(PlayerUpgradeEffect(data));
    }

    /// <summary>
    /// Set while an enhance effect is playing. A result that arrives during that time skips the
    /// effect but still shows its tips and redraws.
    /// </summary>
    bool isPlayerEffect = false;
    /// <summary>
    /// One result plays the short effect and waits 0.8 seconds. Several results play the long
    /// effect and wait 2 seconds. The tips and the redraw come after the wait.
    /// </summary>
    IEnumerator PlayerUpgradeEffect(c2g.S_EnhanceEquip.data data)
    {
        if (data.infos.Count == 0)
            yield break;
        else if (data.infos.Count == 1)
        {
            if (!isPlayerEffect)
            {
                isPlayerEffect = true;
                UINormalEffect effect = UINormalEffect.BeginEffect(this, EffectName_Single, uiPrefab, 0f, 1.5f, true);
                effect.ForceBringToFront(10);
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
                UINormalEffect effect = UINormalEffect.BeginEffect(this, EffectName_Multi, uiPrefab, 0f, 2.5f, true);
                effect.ForceBringToFront(10);
                yield return new WaitForSeconds(2f);
                isPlayerEffect = false;
            }
            FlyUpgradeTip(data.infos);
        }
        RefreshUpgradedEquip(data);
    }    

    /// <summary>
    /// Skips a failed result. Going from level 3 to level 5 gives "up2", and an UpValue of 5 then
    /// gives a tip of +10. The per-attribute values come from the previewed item's template.
    /// </summary>
    void FlyUpgradeTip(core.EnhanceEquipInfo.data _info)
    {
        if (_info.result != 0)
            return;

        int addLvVal = _info.enhanceLevel - _info.oldEnhanceLevel;
        if (addLvVal > 0)
            BaseWindowWrapper<EquipUpTipsWindow>.instance.AddLabelTips(EquipUpTipsWindow.MoveType.Pop, string.Format("up{0}", addLvVal));
        for (int i = 0; i < 4; ++i)
        {
            if (i >= viewEquip.refEquip.AttributeType.Count)
                break;
            float addVal = addLvVal * viewEquip.refEquip.UpValue[i];
            BuffType eType = viewEquip.refEquip.AttributeType[i];
            string tips = string.Format("{0}+{1}", GeneralDefine.GetPropName(eType), addVal);
            BaseWindowWrapper<EquipUpTipsWindow>.instance.AddLabelTips(EquipUpTipsWindow.MoveType.FlyUp, tips);
        }
    }

    /// <summary>
    /// Sums the levels gained over the successful results and gives each digit its own piece: 12
    /// builds the format "up{0}up{1}" and yields "up1up2". The attribute tips multiply the total
    /// gain by the preview's UpValue.
    /// </summary>
    void FlyUpgradeTip(List<core.EnhanceEquipInfo.data> _infoList)
    {
        int addLvVal = 0;
        for (int i = 0; i < _infoList.Count; ++i)
        {
            core.EnhanceEquipInfo.data info = _infoList[i];
            if (info.result != 0)
                continue;
            addLvVal += (info.enhanceLevel - info.oldEnhanceLevel);
        }

        if (addLvVal > 0)
        {
            char[] chars = addLvVal.ToString().ToCharArray();
            object[] parms = new object[chars.Length];
            string format = string.Empty;
            for (int i = 0; i < chars.Length; ++i)
            {
                format += "up{" + i + "}";
                parms[i] = chars[i];
            }
            BaseWindowWrapper<EquipUpTipsWindow>.instance.AddLabelTips(EquipUpTipsWindow.MoveType.Pop, string.Format(format, parms));
        }
        for (int i = 0; i < 4; ++i)
        {
            if (i >= viewEquip.refEquip.AttributeType.Count)
                break;
            float addVal = addLvVal * viewEquip.refEquip.UpValue[i];
            BuffType eType = viewEquip.refEquip.AttributeType[i];
            string tips = string.Format("{0}+{1}", GeneralDefine.GetPropName(eType), addVal);
            BaseWindowWrapper<EquipUpTipsWindow>.instance.AddLabelTips(EquipUpTipsWindow.MoveType.FlyUp, tips);
        }
    }

    /// <summary>
    /// Redraws the upgraded item's list row, its slot when the current card wears it in the current
    /// slot, and the detail panel when it is the preview.
    /// </summary>
    void RefreshUpgradedEquip(c2g.S_EnhanceEquip.data data)
    {
        EquipInfo upgradedEquip = Singleton<ItemMgr>.Instance.GetEquipInfo(data.sId);
        if (null != upgradedEquip)
        {
            EquipGroup eg = GetEquipGroup(data.sId);
            if (null != eg)
                eg.SetGroupValue(upgradedEquip, currentCard);
            if (upgradedEquip.equipCardId == currentCard.sId &&
                equipView[cellIndex - 1].sid == upgradedEquip.sId)
                equipView[cellIndex - 1].SetGroupValue(upgradedEquip, currentCard);

            if (null != viewEquip && viewEquip.sId == upgradedEquip.sId)
                RefreshEquipDetail(upgradedEquip);
        }
    }

    void OnPlayerMoneyChange(NetworkPacket _msg)
    {
        RefreshPriceColor();
    }

    void OnBuyGridLimit(NetworkPacket _packet)
    {
        RefreshEquipNum();
    }

    /// <summary>
    /// Any successful takedown re-sorts the candidates, redraws the slots and counter, and
    /// refreshes the suit panel for the item's suit.
    /// </summary>
    void OnTakedownEquip(NetworkPacket _msg)
    {
        c2g.S_TakedownEquip.data msg = _msg.GetPacketData<c2g.S_TakedownEquip.data>();
        if (!msg.success)
            return;

        RefreshWnd_IgnoreModel(true);
        RefreshCurCardSlots();
        RefreshEquipNum();
        EquipInfo eq = Singleton<ItemMgr>.Instance.GetEquipInfo(msg.sId);
        if (null == eq)
            return;
        suitView.Refresh(currentCard, eq.refEquip.SuitID, this);
    }

    /// <summary>
    /// Same redraw as a takedown, but a failure shows a tip.
    /// </summary>
    void OnPutonEquip(NetworkPacket _msg)
    {
        c2g.S_PutonEquip.data msg = _msg.GetPacketData<c2g.S_PutonEquip.data>();
        if (!msg.success)
        {
            BaseWindowWrapper<CenterTipsWindow>.instance.AddFadeTips(Color.white, GameMessage.GetLang("TakeOnEquipTipsFail"));
            return;
        }

        RefreshWnd_IgnoreModel(true);
        RefreshCurCardSlots();
        RefreshEquipNum();
        EquipInfo eq = Singleton<ItemMgr>.Instance.GetEquipInfo(msg.sId);
        if (null == eq)
            return;
        suitView.Refresh(currentCard, eq.refEquip.SuitID, this);
    }

    /// <summary>
    /// Reply to the put-on request sent by OnEquip. It redraws the same way as OnPutonEquip.
    /// </summary>
    void OnS0850_PutonEquipSpecial(NetworkPacket _msg)
    {
        c2g.S_PutonEquipSpecial.data msg = _msg.GetPacketData<c2g.S_PutonEquipSpecial.data>();
        if (!msg.success)
        {
            BaseWindowWrapper<CenterTipsWindow>.instance.AddFadeTips(Color.white, GameMessage.GetLang("TakeOnEquipTipsFail"));
            return;
        }

        RefreshWnd_IgnoreModel(true);
        RefreshCurCardSlots();
        RefreshEquipNum();
        EquipInfo eq = Singleton<ItemMgr>.Instance.GetEquipInfo(msg.sId);
        if (null == eq)
            return;
        suitView.Refresh(currentCard, eq.refEquip.SuitID, this);
    }

    /// <summary>
    /// After a successful wash, the detail panel shows the washed item with its new attributes.
    /// </summary>
    void S1111_WashEquipAccept(NetworkPacket _msg)
    {
        c2g.S_WashEquipAccept.data msg = _msg.GetPacketData<c2g.S_WashEquipAccept.data>();
        if (msg.succ == false)
            return;
        EquipInfo eq = Singleton<ItemMgr>.Instance.GetEquipInfo((long)msg.sid);
        if (null != eq)
            RefreshEquipDetail(eq);
    }

    /// <summary>
    /// Plays the forward tween of both card buttons.
    /// </summary>
    void tz()
    {
        btnNextCard.gameObject.BeginTween(true, true);
        btnPreCard.gameObject.BeginTween(true, true);
    }
}
