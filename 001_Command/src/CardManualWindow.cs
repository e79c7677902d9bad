/*
 * Shows the card collection screen: it filters all manual cards by element and by camp, lays them
 * out as a scrollable grid and shows collected/total progress plus the chosen camp's buff.
 * CardManualWindow keeps a pool of UIManualCardGroup cells built from a hidden template, reuses
 * them on every refresh and hides the surplus. Any filter change runs RefreshWnd, which redraws
 * the list, the counter and the buff panel together. While the window is open, network handlers
 * and manager events patch single cells in place. UIEquipFateGroup is a variant cell that makes
 * each card sort owned-first, and CampBuffGroup draws one camp skill with its unlock progress.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 图鉴界面
/// </summary>
public class CardManualWindow : BaseWindowWrapper<CardManualWindow>
{
    #region 属性和成员
    private UILabelEx collectCount;

    private UIPanel   cardListPanel;
    private UITable   cardListTable;
    private UIScrollView scrollView;

    /// <summary>
    /// Pool of cell views, reused across refreshes; it only grows, and cells past the current card
    /// count are hidden rather than destroyed.
    /// </summary>
    private List<UIManualCardGroup> cardUIList = new List<UIManualCardGroup>();              //卡牌列表UI

    private ElementType toggleViewType = ElementType.None;                                   //当前选择的元素属性
    private UIButton[] elementToggle = new UIButton[5];

    private CampType toggleCampType = CampType.ThreeKingdoms;                                //当前选择的阵营
    private UIButton[] campToggle = new UIButton[5];

    private CampBuffGroup campBuffGroup = new CampBuffGroup();                               //阵营技能界面
    private UIWidget roleContain;                                                            //英雄列表区域

    private List<CardManualData> cardsList = new List<CardManualData>();                     //英雄列表数据
    /// <summary>
    /// Static because cells are cloned from it; it is reassigned each time a window instance
    /// initialises its controls.
    /// </summary>
    private static GameObject CARD_TEMPLATE = null;                                          //模板
    #endregion

    #region 筛选
    /// <summary>
    /// 卡牌属性筛选
    /// </summary>
    public ElementType ToggleViewType
    {
        // Write-only filter; assigning the current value is ignored, so a click on the already
        // active button causes no rebuild.
        set
        {
            if (this.toggleViewType != value)
            {
                this.toggleViewType = value;
                this.RefreshWnd();
            }
        }
    }

    /// <summary>
    /// 卡牌阵营筛选
    /// </summary>
    public CampType ToggleCampType
    {
        set
        {
            if (this.toggleCampType != value)
            {
                // Changing camp also clears the element filter and re-checks the "all" element
                // button, so the new camp always starts unfiltered by element.
                this.toggleViewType = ElementType.None;
                this.elementToggle[0].GetComponent<UIToggle>().value = true;
                this.toggleCampType = value;
                this.RefreshWnd();
            }
        }
    }
    #endregion

    #region 初始化界面
    /// <summary>
    /// Resolves every child control once and wires the five element buttons and five camp buttons
    /// to the filter setters; the "Other" camp button selects CampType.None.
    /// </summary>
    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        this.cardUIList.Clear();

        // The template stays inactive; clones are activated per cell through
        // UIManualCardGroup.Show.
        CARD_TEMPLATE = uiPrefab.GetChildControl<Transform>("RoleTemplate").gameObject;
        CARD_TEMPLATE.SetActive(false);

        this.collectCount = uiPrefab.GetChildControl<UILabelEx>("Lbl_CollectNumber");

        this.elementToggle[0] = uiPrefab.GetChildControl<UIButton>("Element/Btn_ElementAll");
        EventDelegate.Set(this.elementToggle[0].onClick, (() =>
        {
            this.ToggleViewType = ElementType.None;
        }));

        this.elementToggle[1] = uiPrefab.GetChildControl<UIButton>("Element/Btn_ElementEarth");
        EventDelegate.Set(this.elementToggle[1].onClick, (() =>
        {
            this.ToggleViewType = ElementType.Earth;
        }));

        this.elementToggle[2] = uiPrefab.GetChildControl<UIButton>("Element/Btn_ElementWater");
        EventDelegate.Set(this.elementToggle[2].onClick, (() =>
        {
            this.ToggleViewType = ElementType.Water;
        }));

        this.elementToggle[3] = uiPrefab.GetChildControl<UIButton>("Element/Btn_ElementFire");
        EventDelegate.Set(this.elementToggle[3].onClick, (() =>
        {
            this.ToggleViewType = ElementType.Fire;
        }));

        this.elementToggle[4] = uiPrefab.GetChildControl<UIButton>("Element/Btn_ElementWind");
        EventDelegate.Set(this.elementToggle[4].onClick, (() =>
        {
            this.ToggleViewType = ElementType.Wind;
        }));


        this.campToggle[0] = uiPrefab.GetChildControl<UIButton>("Type/Btn_ThreeKindom");
        EventDelegate.Set(this.campToggle[0].onClick, (() =>
        {
            this.ToggleCampType = CampType.ThreeKingdoms;
        }));

        this.campToggle[1] = uiPrefab.GetChildControl<UIButton>("Type/Btn_Eastern");
        EventDelegate.Set(this.campToggle[1].onClick, (() =>
        {
            this.ToggleCampType = CampType.Eastern;
        }));

        this.campToggle[2] = uiPrefab.GetChildControl<UIButton>("Type/Btn_Western");
        EventDelegate.Set(this.campToggle[2].onClick, (() =>
        {
            this.ToggleCampType = CampType.Western;
        }));

        this.campToggle[3] = uiPrefab.GetChildControl<UIButton>("Type/Btn_Frozen");
        EventDelegate.Set(this.campToggle[3].onClick, (() =>
        {
            this.ToggleCampType = CampType.Blizzard;
        }));

        this.campToggle[4] = uiPrefab.GetChildControl<UIButton>("Type/Btn_Other");
        EventDelegate.Set(this.campToggle[4].onClick, (() =>
        {
            this.ToggleCampType = CampType.None;
        }));

        this.campBuffGroup.InitGroup(uiPrefab.GetChildControl<Transform>("Container_Buff").gameObject);

        this.roleContain = uiPrefab.GetChildControl<UISprite>("UISv_RoleContain").GetComponent<UIWidget>();
        this.cardListPanel = uiPrefab.GetChildControl<UIPanel>("UISv_RoleContain/Panel");
        this.cardListTable = this.cardListPanel.gameObject.GetComponentInChildrenFast<UITable>();
        this.scrollView    = this.cardListPanel.gameObject.GetComponentInChildrenFast<UIScrollView>();
        if (this.cardListTable != null)
        {
            // Alphabetic sorting orders cells by their GameObject names, which RefreshCardList
            // sets to zero-padded indexes, and every reposition snaps the scroll view back to its
            // start.
            this.cardListTable.sorting              = UITable.Sorting.Alphabetic;
            this.cardListTable.onReposition         = this.scrollView.ResetPosition;
        }
        // Registered as a sub panel, presumably so the base window manages its depth along with
        // the main panel.
        this.subUIPanels.Add(this.cardListPanel);
    }

    /// <summary>
    /// Handlers and event subscriptions added here must stay paired with the removals in
    /// OnPreClose; otherwise a closed window would keep getting callbacks.
    /// </summary>
    protected override void OnPreOpen()
    {
        base.OnPreOpen();

        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 58, this.OnUnlockCard, false);                     //解锁卡牌
        Singleton<ProtolHandler>.Instance.RegisterHandler(8, 50, this.OnAddCardchip, false);                    //添加卡牌碎片
        Singleton<ProtolHandler>.Instance.RegisterHandler(8, 51, this.OnDelCardchip, false);                    //删除卡牌碎片

        BaseWindowWrapper<PlayerResourceBarWindow>.instance.SwitchWindow(ToggleWindow.CardManual);

        CardManualMgr.onDelNewCardRecord += this.OnDelNewCardRecord;
        EventDelegate.Add(Launch.OnClickReturn, this.OnReturn);
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 58, this.OnUnlockCard);                    //解锁卡牌
        Singleton<ProtolHandler>.Instance.UnregisterHandler(8, 50, this.OnAddCardchip);                   //添加卡牌碎片
        Singleton<ProtolHandler>.Instance.UnregisterHandler(8, 51, this.OnDelCardchip);                   //删除卡牌碎片


        CardManualMgr.onDelNewCardRecord -= this.OnDelNewCardRecord;
        EventDelegate.Remove(Launch.OnClickReturn, this.OnReturn);
    }

    /// <summary>
    /// The filter fields are reset directly instead of through the setters, so the window rebuilds
    /// only once, in the RefreshWnd call.
    /// </summary>
    protected override void OnOpen()
    {
        base.OnOpen();
        this.ResetWindow();
        this.RefreshWnd();
    }
    #endregion

    #region 初始化数据
    /// <summary>
    /// 刷新界面显示
    /// </summary>
    private void RefreshWnd()
    {
        this.RefreshCardList();
        this.RefreshCollectCount();
        this.RefreshCampBuffGroup();
    }

    /// <summary>
    /// 刷新收集进度
    /// </summary>
    private void RefreshCollectCount()
    {
        // Shows unlocked cards against the manager's total, e.g. 12 unlocked of 80 gives "12/80";
        // it ignores the current filters.
        this.collectCount.text = string.Format("{0}/{1}", Singleton<CardManualMgr>.Instance.unlockCardsList.Count,
                                                          Singleton<CardManualMgr>.Instance.TotalHeroCard);
    }

    /// <summary>
    /// 刷新卡牌列表
    /// </summary>
    private void RefreshCardList()
    {
        this.scrollView.Press(true);                    //停止滑动
        this.scrollView.ResetPosition();

        // Narrows the full list in two passes: first by element (None means all elements), then
        // that result by camp.
        this.cardsList  = Singleton<CardManualMgr>.Instance.GetTargetElementCardList(this.toggleViewType);
        this.cardsList  = Singleton<CardManualMgr>.Instance.GetTargetCampCardList(this.cardsList, this.toggleCampType);
                 
        var cardUnlocks = Singleton<CardManualMgr>.Instance.unlockCardsList;
        for (int i = 0; i < cardsList.Count; i++)
        {
            var cardManualData       = cardsList[i];
            UIManualCardGroup cardGroup = null;
            var alreadyHas              = cardUnlocks.Contains(cardManualData.card.ID);
            // Creates a new cell only when the pool is too small, e.g. 10 cached cells and 14
            // cards creates cells for indexes 10 to 13.
            if (i >= cardUIList.Count)
            {
                cardGroup = new UIManualCardGroup();
                cardGroup.InitGroup(NGUITools.AddChild(this.cardListTable.gameObject, CARD_TEMPLATE));
                cardUIList.Add(cardGroup);
            }
            cardGroup = cardUIList[i];
            cardGroup.Show(true);
            cardGroup.SetCardGroupValue(cardManualData, alreadyHas);
            cardGroup.SetOnClickCall((() =>
            {
                // cardGroup is declared inside the loop, so each click handler captures its own
                // cell and opens the detail view for that card with the whole filtered list.
                CardManualDetailWindow.instance.OpenWindow(cardGroup.cardData, this.cardsList.ToArray());
            }));

            // The name pads the index to eight digits, e.g. 3 becomes "00000003", so the
            // alphabetic table order follows list order; unpadded, "10" would sort before "2".
            cardUIList[i].parent.name = i.ToString("D8");
        }

        // Hides leftover cells from an earlier, longer list, e.g. 14 pooled cells and 9 cards
        // hides indexes 9 to 13.
        for (int i = cardsList.Count; i < cardUIList.Count; i++)
        {
            cardUIList[i].Show(false);
        }
       
        // Requests a layout pass; after it, onReposition resets the scroll view.
        this.cardListTable.repositionNow = true;
    }

    /// <summary>
    /// 刷新阵营技能显示
    /// </summary>
    void RefreshCampBuffGroup()
    {
        // The "Other" camp has no camp buff, so the panel is hidden and the card area takes its
        // full height.
        if (this.toggleCampType == CampType.None)
        {
            this.campBuffGroup.Show(false);
            // 700 is the list height without the buff panel and 575 the height with it.
            roleContain.height = 700;
            return;
        }

        // If the manager has no skill for this camp, the method returns and leaves the panel and
        // list height as they were.
        var campSkill = Singleton<CardManualMgr>.Instance.GetCampSkill(this.toggleCampType);
        if (campSkill == null)
        {
            return;
        }

        this.campBuffGroup.Show(true); 
        roleContain.height = 575;
        this.campBuffGroup.SetGroupValue(campSkill.campSkill);
    }
    #endregion

    #region 辅助
    /// <summary>
    /// 重置界面
    /// </summary>
    private void ResetWindow()
    {
        this.toggleCampType = CampType.ThreeKingdoms;
        this.toggleViewType = ElementType.None;
        this.elementToggle[0].GetComponent<UIToggle>().value = true;
        this.campToggle[0].GetComponent<UIToggle>().value    = true;

        // A version setting can make Western the camp selected on open in place of the default
        // ThreeKingdoms.
        if (Singleton<VersionMgr>.Instance.enCardManualShowWestern)
        {
            this.toggleCampType = CampType.Western;
            this.campToggle[2].GetComponent<UIToggle>().value = true;
        }
    }

    /// <summary>
    /// Linear search over every pooled cell, hidden ones included, matching the card ID stored in
    /// sid; returns null if none matches.
    /// </summary>
    private UIManualCardGroup GetUIManualCardGroup(int _cardID)
    {
        for (int i = 0; i < this.cardUIList.Count; i++)
        {
            if (this.cardUIList[i].sid == _cardID)
            {
                return this.cardUIList[i];
            }
        }
        return null;
    }
    #endregion

    #region 网络回调
    /// <summary>
    /// 解锁卡牌 
    /// </summary>
    private void OnUnlockCard(RenreVio.NetworkPacket _msg)
    {
        c2g.S_UnlockCard.data packet = _msg.GetPacketData<c2g.S_UnlockCard.data>();

        // A failed unlock changes nothing on screen.
        if (!packet.success)
        {
            return;
        }

        var cardData = Singleton<CardManualMgr>.Instance.GetCardManualData(packet.cardId);
        if (cardData == null)
        {
            return;
        }

        // The unlocked card may be filtered out of the current list, so there may be no cell to
        // update.
        var uiCardGroup = GetUIManualCardGroup(packet.cardId);
        if (uiCardGroup != null)
        {
            uiCardGroup.SetCardGroupValue(cardData, true);
        }

        // Refreshed because camp buff progress counts unlocked cards per camp.
        this.RefreshCampBuffGroup();
    }

    /// <summary>
    /// 添加卡牌碎片 
    /// </summary>
    private void OnAddCardchip(RenreVio.NetworkPacket _msg)
    {
        // Fragment packets carry the card ID as chipId, which is used for both the card data
        // lookup and the cell lookup.
        c2g.S_AddCardchip.data packet = _msg.GetPacketData<c2g.S_AddCardchip.data>();
        var cardData = Singleton<CardManualMgr>.Instance.GetCardManualData(packet.chipId);
        if (cardData == null)
        {
            return;
        }

        var uiCardGroup = GetUIManualCardGroup(packet.chipId);
        if (uiCardGroup == null)
        {
            return;
        }
        // A fragment change keeps the card's current unlock state.
        uiCardGroup.SetCardGroupValue(cardData, Singleton<CardManualMgr>.Instance.unlockCardsList.Contains(cardData.card.ID));
    }

    /// <summary>
    /// 删除卡牌碎片 
    /// </summary>
    private void OnDelCardchip(RenreVio.NetworkPacket _msg)
    {
        c2g.S_DelCardchip.data packet = _msg.GetPacketData<c2g.S_DelCardchip.data>();
        var cardData = Singleton<CardManualMgr>.Instance.GetCardManualData(packet.chipId);
        if (cardData == null)
        {
            return;
        }

        var uiCardGroup = GetUIManualCardGroup(packet.chipId);
        if (uiCardGroup == null)
        {
            return;
        }
        // Same update as for an added fragment; the cell recomputes its progress bar, merge tag
        // and lock mask from the current card data.
        uiCardGroup.SetCardGroupValue(cardData, Singleton<CardManualMgr>.Instance.unlockCardsList.Contains(cardData.card.ID));
    }

    /// <summary>
    /// 移除新卡记录
    /// </summary>
    /// <param name="_refCard"></param>
    private void OnDelNewCardRecord(RefCard _refCard)
    {
        // Raised by CardManualMgr when a card's new mark is cleared; only the tag is hidden, and
        // the rest of the cell is left untouched.
        var groupUI = this.GetUIManualCardGroup(_refCard.ID);
        if (null != groupUI)
        {
            groupUI.SetNewCardTag(false);
        }
    }
    #endregion
}

#region 子控件
/// <summary>
/// 卡牌列表Group
/// </summary>
public class UIManualCardGroup : UIGroup
{
    public UISprite   portraitSprite;                         //英雄头像
    public UISprite   lockMask;                               //是否解锁的遮罩
    public UISprite   sptBg;                                  //背景
    public UISprite   quality;                                //卡牌品阶
    
    /// <summary>
    /// Array length is fixed by the maximum star level; entries stay null until InitGroup finds
    /// their child objects.
    /// </summary>
    public Transform[]      starGroup = new Transform[Singleton<GeneralDefine>.Instance.MaxCardStarLevel];  //星级
    public UIProgressBarEx  uiBar;                            //进度条
    public UILabelEx        lblProgress;                      //进度值

    public GameObject       newCardTag;                       //获取新卡标记
    public GameObject       mergeTag;                         //凑齐碎片可合成标记
    public CardManualData    cardData;                        //卡牌数据

    /// <summary>
    /// Adds a UIEventTrigger to the cell root if it lacks one and uses it as the click target, then
    /// caches the child widgets by path.
    /// </summary>
    public override void InitGroup(GameObject _parent)
    {
        base.InitGroup(_parent);
        this.groupButton    = NGUITools.AddMissingComponent<UIEventTrigger>(_parent);

        this.portraitSprite = _parent.GetChildControl<UISprite>("Spt_HeadPicture");
        this.lockMask       = _parent.GetChildControl<UISprite>("Spt_Gray");
        this.sptBg          = _parent.GetChildControl<UISprite>("Spt_Bg");
        this.quality        = _parent.GetChildControl<UISprite>("Spt_Quality");

        for(int i=0; i<this.starGroup.Length; i++)
        {
            // Star objects are named from 1, so index 0 binds to "Spt_Star1".
            this.starGroup[i] = _parent.GetChildControl<Transform>(string.Format("Spt_Star/Spt_Star{0}", i + 1));
        }

        this.newCardTag     = _parent.GetChildControl<UISprite>("Spt_Sign_New").gameObject;   
        
        this.uiBar          = _parent.GetChildControl<UIProgressBarEx>("UIPrg_Collect");
        this.lblProgress    = _parent.GetChildControl<UILabelEx>("UIPrg_Collect/Lbl_Content");

        this.mergeTag       = _parent.GetChildControl<UISprite>("Spt_Sign_Merge").gameObject;
    }

    /// <summary>
    /// Returns the cell to a blank state before it is filled again, so nothing from the previously
    /// shown card remains.
    /// </summary>
    protected override void ClearGroup()
    {
        base.ClearGroup();
        this.portraitSprite.SetSprite(string.Empty);
        this.lockMask.gameObject.SetActive(false);

        this.SetStar(0);
        this.newCardTag.SetActive(false);
        this.uiBar.gameObject.SetActive(false);
        this.mergeTag.SetActive(false);
    }

    /// <summary>
    /// Fragment-state cards draw their portrait, mask and background as Filled sprites; owned or
    /// chipless cards use Simple sprites.
    /// </summary>
    protected virtual void OnShowCutSprite(bool _cut)
    {
        this.portraitSprite.type     = _cut == true ? UIBasicSprite.Type.Filled : UIBasicSprite.Type.Simple;
        this.lockMask.type           = _cut == true ? UIBasicSprite.Type.Filled : UIBasicSprite.Type.Simple;
        this.sptBg.type              = _cut == true ? UIBasicSprite.Type.Filled : UIBasicSprite.Type.Simple;
    }

    /// <summary>
    /// Clears the cell, then renders it in one of two modes: fragment collection when the card is
    /// not owned and has a fragment item, otherwise owned or locked. A null card leaves the cell
    /// blank.
    /// </summary>
    public virtual void SetCardGroupValue(CardManualData _data, bool alreadyHas = false)
    {
        this.ClearGroup();
        if (_data == null)
        {
            return;
        }

        this.cardData       = _data;
        this.sid = _data.card.ID;

        // Stars are read from the second StarLevel entry, e.g. a list of [2, 4] shows 4 stars;
        // with fewer than two entries all stars stay hidden.
        if (_data.card.StarLevel.Count >= 2)
        {
            this.SetStar(_data.card.StarLevel[1]);
        }

        portraitSprite.SetSprite(RefModel.GetModel(_data.card.ModelID).GetIconID());
        // The bar appears only for an unowned card with fragments that cannot merge yet and has at
        // least one fragment, e.g. 3 of 10 fragments shows the bar, while 0 of 10 or 10 of 10 does
        // not.
        this.uiBar.gameObject.SetActive(!alreadyHas && _data.HasCardChip && !_data.CanMergr && _data.CurChipCount > 0);
        if (!alreadyHas && _data.HasCardChip)
        {
            this.OnShowCutSprite(true);
            this.mergeTag.gameObject.SetActive(_data.CanMergr);
            // A card that can merge shows the merge tag in place of the lock mask.
            this.lockMask.gameObject.SetActive(!_data.CanMergr);
            this.uiBar.value = _data.Percent;
            // Progress near zero is made transparent, e.g. a Percent of 0.0005 gives alpha 0.
            this.uiBar.alpha = _data.Percent > 0.001f ? 1 : 0;

            // The text is only written when the bar is active, e.g. "[b]3/10", where [b] is the
            // NGUI bold tag.
            if (this.uiBar.gameObject.activeSelf)
            {
                this.lblProgress.text = string.Format("[b]{0}/{1}", _data.CurChipCount, _data.cardChip.ChipCount);
            }
            // In fragment mode, the quality frame shows the fragment item's quality and not the
            // card's awaken state.
            this.quality.SetSprite(Singleton<GeneralDefine>.Instance.GetChipQualityIcon(ItemMgr.GetItemQuality(PrizeType.Cardchip, _data.cardChip.ID)));
        }
        else
        {
            this.OnShowCutSprite(false);
            this.quality.SetSprite(_data.card.IsAwaken ? "FightAwakeIcon" : "FightNoneAwakeIcon");
            this.lockMask.gameObject.SetActive(!alreadyHas);
        }
      
        // New-card records are kept per element ID, and the tag is only shown on owned cards.
        bool showNew = Singleton<CardManualMgr>.Instance.GetNewCardRecord(_data.card.ElementID).Contains(_data.card.ID);
        this.newCardTag.SetActive(alreadyHas && showNew);
    }

    public void Show(bool _show)
    {
        this.parent.SetActive(_show);
    }

    public void Unlock()
    {
        this.lockMask.gameObject.SetActive(false);
    }

    public void SetNewCardTag(bool _show)
    {
        this.newCardTag.SetActive(_show);
    }

    /// <summary>
    /// Turns on stars below the level and off the rest, e.g. level 3 with five slots shows slots 1
    /// to 3; null slots are skipped.
    /// </summary>
    public void SetStar(int _starLevel)
    {
        for(int i=0; i<_starLevel; i++)
        {
            if (starGroup[i] != null)
            {
                starGroup[i].gameObject.SetActive(true);
            }
        }

        for(int i=_starLevel; i<this.starGroup.Length; i++)
        {
            if (starGroup[i] != null)
            {
                starGroup[i].gameObject.SetActive(false);
            }
        }
    }
}

/// <summary>
/// 装备命格列表Group
/// </summary>
public class UIEquipFateGroup : UIManualCardGroup
{
    /// <summary>
    /// Always uses the owned or locked look with no fragment mode and no new tag, and wires its own
    /// click to the detail window with an empty card list.
    /// </summary>
    public override void SetCardGroupValue(CardManualData _data, bool alreadyHas = false)
    {
        this.ClearGroup();
        this.sid            = _data != null ? _data.card.ID : 0;

        if (_data.card.StarLevel.Count >= 2)
        {
            this.SetStar(_data.card.StarLevel[1]);
        }

        SetOnClickCall((() =>
        {
            CardManualDetailWindow.instance.OpenWindow(_data, new CardManualData[]{ });
        }));

        portraitSprite.SetSprite(RefModel.GetModel(_data.card.ModelID).GetIconID());
        this.quality.SetSprite(_data.card.IsAwaken ? "FightAwakeIcon" : "FightNoneAwakeIcon");
        this.lockMask.gameObject.SetActive(!alreadyHas);

        this.SetNewCardTag(false);
        this.OnShowCutSprite(false);
        // With alphabetic table sorting, a "0" prefix sorts owned cards first, e.g. owned ID 105
        // gives "0105", which comes before "112" for unowned ID 12.
        this.parent.name = (alreadyHas ? "0" : "1") + _data.card.ID;      //已拥有的排在未拥有的前面
    }
}

/// <summary>
/// 阵营Buff界面
/// </summary>
public class CampBuffGroup : UIGroup
{
    public UISprite             sptPortrait;                        //技能图标
    public UILabelEx            lblBuffName;                        //buff名称
    public UILabelEx            lblBuffLvl;                         //buff等级
    public UIProgressBarEx      progressBar;                        //开启进度
    public UILabelEx            lblProgress;                        //进度值
    public UILabelEx            lblDesc;                            //技能描述

    /// <summary>
    /// Binds the buff panel widgets by path and adds a UIEventTrigger to the panel root if it lacks
    /// one.
    /// </summary>
    public override void InitGroup(GameObject _parent)
    {
        base.InitGroup(_parent);
        this.groupButton    = NGUITools.AddMissingComponent<UIEventTrigger>(_parent);
        this.sptPortrait    = _parent.GetChildControl<UISprite>("Spt_Icon");
        this.lblBuffName    = _parent.GetChildControl<UILabelEx>("Lbl_Name");
        this.lblBuffLvl     = _parent.GetChildControl<UILabelEx>("Lbl_Level");
        this.progressBar    = _parent.GetChildControl<UIProgressBarEx>("UIPrg_Level");
        this.lblProgress    = _parent.GetChildControl<UILabelEx>("UIPrg_Level/Lbl_Content");
        this.lblDesc        = _parent.GetChildControl<UILabelEx>("Lbl_Explain");
    }

    protected override void ClearGroup()
    {
        base.ClearGroup();
        this.sptPortrait.SetSprite(string.Empty);
    }

    /// <summary>
    /// 设置显示
    /// </summary>
    /// <param name="_bufData"></param>
    public void SetGroupValue(RefCampSkill _bufData)
    {
        // A null skill only blanks the icon; the name, level, description and progress keep their
        // old text.
        if (null == _bufData)
        {
            this.ClearGroup();
            return;
        }

        // Level 0 means the buff is not active yet, so a localized placeholder replaces the skill
        // description.
        if (_bufData.BuffLevel == 0)
        {
            this.lblDesc.text = GameMessage.GetLang("CampBuffUnActivated");
        }
        else
        {   
            this.lblDesc.text = _bufData.GetDesc();
        }

        this.sptPortrait.SetSprite(_bufData.GetIconId());
        this.lblBuffName.text    = _bufData.GetName();
        this.lblBuffLvl.text     = string.Format("LV{0}", _bufData.BuffLevel);

        var curValue = 0;
        // Camps with no entry in campCardUnlocks count as 0 unlocked, since TryGetValue writes the
        // default value on a miss.
        Singleton<CardManualMgr>.Instance.campCardUnlocks.TryGetValue(_bufData.Camp, out curValue);
        var totalValue        = _bufData.ObtainedCount;
        // Progress is unlocked camp cards over the count needed, e.g. 3 of 10 gives 0.3 and
        // "3/10".
        this.progressBar.value  = curValue / (float)totalValue;
        this.lblProgress.text   = string.Format("{0}/{1}", curValue, totalValue);
    }

    public void Show(bool _show)
    {
        this.parent.gameObject.SetActive(_show);
    }
}
#endregion
