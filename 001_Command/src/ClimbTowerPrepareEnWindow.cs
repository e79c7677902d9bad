/*
 * Shows a climb-tower floor before a fight and lets the player build the team for it. Init binds
 * four buff icons, three monster slots plus a boss slot, four team slots and a scrollable card
 * list. Open loads the floor after the saved progress and fills in its title, element, intro,
 * cost, buffs, monsters and team. The list and the slots share the tower team in CardTeamMgr:
 * every change goes through SetBattleView, which writes that team, updates the slot widget and
 * re-tints the visible list cards. Starting a fight saves the team and then requests entry.
 */
using System;
using UnityEngine;

public class ClimbTowerPrepareEnWindow : BaseWindowWrapper<ClimbTowerPrepareEnWindow> {
    public UILabelEx lblLevelName;
    private UILabelEx levelIntroduce;
    public UISprite useElement;
    private const int Max_Buff_Count = 4;
    /// <summary>
    /// Holds one wrapper per buff icon; the init and refresh loops walk exactly four entries, so
    /// this size must match them.
    /// </summary>
    public ClimbTowerPrepareEnWindow.UIBufGroup[] bufGroupList = new ClimbTowerPrepareEnWindow.UIBufGroup[4];
    /// <summary>
    /// Holds the three regular monster slots; RefreshMobList shows at most this many of a level's
    /// monsters.
    /// </summary>
    public ClimbTowerPrepareEnWindow.EndlessMobGroup[] mobList = new ClimbTowerPrepareEnWindow.EndlessMobGroup[3];
    public ClimbTowerPrepareEnWindow.EndlessMobGroup bossGroup;
    /// <summary>
    /// Holds one entry per team slot, or null for an empty slot; AddCardToTeam looks for a free
    /// slot by testing for null here.
    /// </summary>
    private UITeamCardGroup[] battleList;
    /// <summary>
    /// Holds the anchor for each team slot; pooled card widgets are created under these anchors,
    /// and each one has an unlock-level label as a child.
    /// </summary>
    private Transform[] battlePosList = new Transform[4];
    private UIButton beginFight;
    private UIButton btnClose;
    private RefLevel currentLevel;
    private RefEndlessLevel refEndlessLevel;
    private RefLevelTower refLevelTower;
    private UILabelEx powerNum;
    private WrapCardListViewer<UITeamCardGroup> cardListView = new WrapCardListViewer<UITeamCardGroup>();
    private UILabelEx[] lblPassRules = new UILabelEx[3];
    /// <summary>
    /// RefreshLevelInfo passes this value on to RefreshEndlessLevelBuf.
    /// </summary>
    public TowerEntranceType entranceType = TowerEntranceType.Normal;

    protected override void OnInitUIControlLogic() {
        base.OnInitUIControlLogic();
        this.battleList = new UITeamCardGroup[4];
        this.lblLevelName = uiPrefab.GetChildControl<UILabelEx>("Lbl_TitleLevel");
        this.lblLevelName.text = string.Empty;
        this.levelIntroduce = uiPrefab.GetChildControl<UILabelEx>("Lbl_Explain");
        this.levelIntroduce.text = string.Empty;
        this.useElement = uiPrefab.GetChildControl<UISprite>("Spt_Element");
        this.btnClose = uiPrefab.GetChildControl<UIButton>("Btn_Close");
        EventDelegate.Set(this.btnClose.onClick, new EventDelegate.Callback(this.OnReturn));
        for (int index = 0; index < 4; ++index) {
            this.bufGroupList[index] = new ClimbTowerPrepareEnWindow.UIBufGroup();
            Transform childControl = uiPrefab.GetChildControl<Transform>(string.Format("Buff/Spt_Buff_{0}", (object) index));
            this.bufGroupList[index].InitGroup(childControl.gameObject);
        }
        // Both bounds allow three entries, so indices 0 to 2 map to Monster/UISpr_Role_0..2.
        for (int index = 0; index < this.mobList.Length && index <= 2; ++index) {
            this.mobList[index] = new ClimbTowerPrepareEnWindow.EndlessMobGroup();
            Transform childControl = uiPrefab.GetChildControl<Transform>(string.Format("Monster/UISpr_Role_{0}", (object) index));
            this.mobList[index].InitGroup(childControl.gameObject);
        }
        this.bossGroup = new ClimbTowerPrepareEnWindow.EndlessMobGroup();
        this.bossGroup.InitGroup(uiPrefab.GetChildControl<Transform>("Monster/UISpr_Role_Boss").gameObject);
        for (int index = 0; index < this.battlePosList.Length; ++index) {
            string name = string.Format("RoleList/UISpr_Role_{0}", (object) index);
            Transform rolePos = uiPrefab.GetChildControl<Transform>(name);
            this.battlePosList[index] = rolePos;
            UILabelEx lblOpenLevel = uiPrefab.GetChildControl<UILabelEx>(name + "/Lbl_OpenLevel");
            // The label shows the level that unlocks this slot; slot 0 asks RefTeamexp for
            // position 1, and so on.
            lblOpenLevel.text = GameMessage.GetLang("OpenPositionLevel", (object) RefTeamexp.GetOpenBattleLevel(index + 1));
        }
        this.beginFight = uiPrefab.GetChildControl<UIButton>("Btn_Fight");
        EventDelegate.Set(this.beginFight.onClick, new EventDelegate.Callback(this.EnterTheFight));
        this.cardListView.Init(uiPrefab.GetChildControl<UIPanel>("UISv_CardList/Panel"));
        this.cardListView.viewCardType = OwnCardType.EnClimbTowerActivity;
        // A tap on a list card adds it to the team, or removes it if it is already placed.
        this.cardListView.ItemClickEvent = new WrapCardListViewer<UITeamCardGroup>.CardGroupNotify(this.AddCardToTeam);
        // As wrapped list items scroll into view, EnterListView re-tints them, because the widgets
        // are reused for other cards.
        this.cardListView.ItemWrapEnterEvent = new WrapCardListViewer<UITeamCardGroup>.CardGroupNotify(this.EnterListView);
        // Only cards that pass PredicateCard (level below 15) appear in the list.
        this.cardListView.Predicate = new Predicate<CardInfo>(PredicateCard);
        this.cardListView.Sort = new Comparison<CardInfo>(CardInfo.CompareCard);
        this.subUIPanels.Add(this.cardListView.cardListPanel);
        for (int index = 0; index < 3; ++index)
            this.lblPassRules[index] = uiPrefab.GetChildControl<UILabelEx>(string.Format("Lbl_LeveInfor/Lbl_PassRule{0}", (object) (index + 1)));
        this.powerNum = uiPrefab.GetChildControl<UILabelEx>("Lbl_PowerNum");
        // This runs last because it hides mobList and bossGroup, which must already be created
        // above.
        this.OnResetEvent();
    }

    protected override void OnPreOpen() {
        base.OnPreOpen();
        // Message 5/128 is handled only while the window is open, and OnPreClose unregisters it
        // with a matching delegate.
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(5, 128, new ProtolHandler.NetMessageHandler(this.OnS0580_QueryTowerInfo), false);
        EventDelegate.Add(Launch.OnClickReturn, new EventDelegate.Callback(this.OnReturn));
    }

    protected override void OnPreClose() {
        base.OnPreClose();
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(5, 128, new ProtolHandler.NetMessageHandler(this.OnS0580_QueryTowerInfo));
        EventDelegate.Remove(Launch.OnClickReturn, new EventDelegate.Callback(this.OnReturn));
    }

    protected override void OnOpen() {
        base.OnOpen();
        TowerLevelInfo progressInfo = Singleton<ActivityTowerMgr>.Instance.progressInfo;
        // The floor shown is the one after the last cleared floor: with progress 9, floor 10 is
        // loaded.
        this.refLevelTower = RefLevelTower.GetRef(progressInfo.data.currentLevel + 1);
        this.currentLevel = RefLevel.GetRefLevel(this.refLevelTower.LevelID);
        // If no RefLevel exists for the floor, nothing is refreshed, and the widgets keep whatever
        // they showed before.
        if (this.currentLevel == null)
            return;
        this.cardListView.RefreshListView();
        this.RefreshLevelInfoWindow();
        WinMsg.SendMsg(WinMsgType.HABITUAL_OPENORCLOSE_WINDOW, (object) "EndlessPrepare");
    }

    protected override void OnClose() {
        base.OnClose();
    }

    protected override void OnResetEvent() {
        base.OnResetEvent();
        for (int index = 0; index != this.mobList.Length; ++index)
            this.mobList[index].Show(false);
        this.bossGroup.Show(false);
    }

    protected void RefreshLevelInfoWindow() {
        // Hiding every monster and the boss first means that only the current floor's monsters
        // show after the refresh.
        this.OnResetEvent();
        this.RefreshLevelInfo();
        this.RefreshMobList();
        this.RefreshTeam();
    }

    private void RefreshLevelInfo() {
        TowerLevelInfo progressInfo = Singleton<ActivityTowerMgr>.Instance.progressInfo;
        // The title starts with the floor number (progress + 1), then the level's name.
        this.lblLevelName.text = GameMessage.GetLang("climbTowerLevel", (object) (progressInfo.data.currentLevel + 1)) + " " + this.currentLevel.GetName();
        RefIcon.SetSprite(this.useElement, PluginSingleton<GeneralDefine>.Instance.GetElementIcon(this.currentLevel.ElementType));
        this.levelIntroduce.text = this.currentLevel.GetIntro();
        this.powerNum.gameObject.SetActive(true);
        // The cost shown here is the same ActivityCount that EnterTheFight checks against the
        // player's Activity currency.
        this.powerNum.text = this.refLevelTower.ActivityCount.ToString();
        this.RefreshEndlessLevelBuf(this.entranceType);
    }

    private void RefreshEndlessLevelBuf(TowerEntranceType _entrance) {
        for (int index = 0; index < 4; ++index) {
            // Slots below the buff count are filled in order and the rest are hidden. With two
            // buffs, slots 0 and 1 show and slots 2 and 3 hide. If a buff id has no
            // RefEndlessStarSkill, its slot keeps its earlier state.
            if (index < Singleton<ActivityTowerMgr>.Instance.progressInfo.buffIds.Count) {
                int buffId = Singleton<ActivityTowerMgr>.Instance.progressInfo.buffIds[index];
                RefEndlessStarSkill refEndlessStarSkill = RefEndlessStarSkill.GetRef(buffId);
                if (refEndlessStarSkill != null) {
                    this.bufGroupList[index].Show(true);
                    this.bufGroupList[index].SetGroupValue(refEndlessStarSkill);
                }
            }
            else
                this.bufGroupList[index].Show(false);
        }
    }

    private void RefreshMobList() {
        TowerLevelInfo progressInfo = Singleton<ActivityTowerMgr>.Instance.progressInfo;
        // The boss slot is shown only on boss floors, and its level is set to the floor number.
        if (this.refLevelTower.IsBoss) {
            this.bossGroup.Show(true);
            RefCard refData = RefCard.GetCardData(this.currentLevel.BossID);
            refData.CardLevel = progressInfo.data.currentLevel + 1;
            this.bossGroup.SetGroupValue(refData, true);
        }
        // Shows up to three monsters; with five listed only the first three appear, and any unused
        // slots stay hidden from the reset.
        for (int index = 0; index < this.currentLevel.Monsters.Count && index < this.mobList.Length; ++index) {
            int monster = this.currentLevel.Monsters[index];
            this.mobList[index].Show(true);
            RefCard refData = RefCard.GetCardData(monster);
            refData.CardLevel = progressInfo.data.currentLevel + 1;
            this.mobList[index].SetGroupValue(RefCard.GetCardData(monster), false);
        }
    }

    private void RefreshTeam() {
        // The saved tower team is read here, and SetBattleView then shows each of its unlocked
        // slots, writing the same cards back into that team.
        CardTeamData cardTeamData = Singleton<CardTeamMgr>.Instance.towerTeam;
        int totalBattleNumber = Singleton<PlayerInforMgr>.Instance.GetTotalBattleNumber();
        // Slots below the player's unlocked battle count take their saved card and hide the
        // unlock-level label.
        for (int index = 0; index != totalBattleNumber; ++index) {
            CardInfo card = cardTeamData.recordBattle[index];
            this.SetBattleView(index, card, (UITeamCardGroup) null);
            this.battlePosList[index].Find("Lbl_OpenLevel").gameObject.SetActive(false);
        }
        // Locked slots are cleared, which also clears them in the tower team, and they show the
        // level that unlocks them.
        for (int index = totalBattleNumber; index < 4; ++index) {
            this.SetBattleView(index, (CardInfo) null, (UITeamCardGroup) null);
            this.battlePosList[index].Find("Lbl_OpenLevel").gameObject.SetActive(true);
        }
    }

    protected void EnterTheFight() {
        // The fight is skipped when CheckEquipLimit returns true or when the player lacks this
        // floor's Activity cost. Both checks are called with true as their last argument.
        if (Singleton<ItemMgr>.Instance.CheckEquipLimit(true) || !Singleton<PlayerInforMgr>.Instance.CheckCurrency(PrizeType.Activity, this.refLevelTower.ActivityCount, true))
            return;
        // The entry request is sent only as the callback after the team is saved, so the fight
        // starts with the team shown here.
        Singleton<CardTeamMgr>.Instance.towerTeam.SaveTeamMembers(new EventDelegate.Callback(Singleton<CombatMgr>.Instance.Send_EnterTowerlevel), false);
    }

    private void SetBattleView(int _index, CardInfo _card, UITeamCardGroup _group = null) {
        // The tower team record is written before the widget changes, so CheckTeamMembers at the
        // end already sees the new membership.
        Singleton<CardTeamMgr>.Instance.towerTeam.recordBattle[_index] = _card;
        UITeamCardGroup uiTeamCardGroup = this.battleList[_index];
        if (_index == 0)
            this.beginFight.isEnabled = _card != null && _card.cardHp != 0L;
        if (_card != null) {
            if (uiTeamCardGroup == null) {
                uiTeamCardGroup = new UITeamCardGroup();
                // A slot that was empty takes a card widget from the pool under its anchor; a
                // filled slot reuses its widget.
                uiTeamCardGroup.InitGroup(Singleton<CardPoolManager>.Instance.RequireCard(this.battlePosList[_index].gameObject, true));
            }
            uiTeamCardGroup.SetCardGroupValue(_card);
            // Tapping a filled slot calls this method again with a null card, which empties the
            // slot.
            uiTeamCardGroup.SetOnClickCall(new EventDelegate.Callback(() => this.SetBattleView(_index, (CardInfo) null, (UITeamCardGroup) null)), false);
        }
        else if (uiTeamCardGroup != null) {
            // Emptying a slot clears the card's select icon in the list and returns the widget to
            // the pool, so the slot reads as free (null) again.
            this.cardListView.SetCheckSprite(uiTeamCardGroup.card, string.Empty);
            Singleton<CardPoolManager>.Instance.Recycle(uiTeamCardGroup.parent);
            uiTeamCardGroup.SetCardGroupValue((CardInfo) null);
            uiTeamCardGroup = (UITeamCardGroup) null;
        }
        this.battleList[_index] = uiTeamCardGroup;
        this.CheckTeamMembers();
    }

    private void CheckTeamMembers() {
        // Only the list items in view are re-tinted, from FirstItemIndex up to LastItemIndex but
        // not including it: grey if the card is in the tower team, white otherwise.
        for (int firstItemIndex = this.cardListView.wrapGrid.FirstItemIndex; firstItemIndex < this.cardListView.wrapGrid.LastItemIndex; ++firstItemIndex) {
            UITeamCardGroup wrapCard = this.cardListView.wrapCardList[firstItemIndex];
            wrapCard.portraitSprite.color = Singleton<CardTeamMgr>.Instance.towerTeam.CheckSameMembers(wrapCard.card) ? Color.gray : Color.white;
        }
    }

    private void AddCardToTeam(UITeamCardGroup _cardGroup, CardInfo _card, int _index) {
        // A card with zero HP can't be added, and tapping it does nothing.
        if (_card.cardHp == 0L)
            return;
        // If the tapped card already fills an unlocked slot (same sid), the tap removes it from
        // that slot instead.
        for (int index = 0; index != Singleton<PlayerInforMgr>.Instance.GetTotalBattleNumber(); ++index) {
            if (this.battleList[index] != null && this.battleList[index].sid == _card.sId) {
                this.SetBattleView(index, (CardInfo) null, (UITeamCardGroup) null);
                return;
            }
        }
        // A different copy of the same card (same ref ID) can't join, and the player gets the
        // WaringSameCard message.
        if (Singleton<CardTeamMgr>.Instance.towerTeam.IsExistTeamByRefID(_card.cardData.ID)) {
            GameMessage.ShowMessage("WaringSameCard");
        }
        else {
            // The card goes into the first empty unlocked slot. With three unlocked slots where 0
            // and 2 are filled, it lands in slot 1. If none is free, the WaringFull message shows.
            for (int index = 0; index != Singleton<PlayerInforMgr>.Instance.GetTotalBattleNumber(); ++index) {
                if (this.battleList[index] == null) {
                    this.SetBattleView(index, _card, this.cardListView.GetCardGroup(_card));
                    _cardGroup.SetCheckSprite("SelectIcon");
                    return;
                }
            }
            GameMessage.ShowMessage("WaringFull");
        }
    }

    private void EnterListView(UITeamCardGroup _group, CardInfo _card, int _index) {
        // A reused list widget may still show the mark of its last card, so the mark is cleared
        // and the tint is set again for the new card.
        _group.SetCheckSprite(string.Empty);
        _group.portraitSprite.color = Singleton<CardTeamMgr>.Instance.towerTeam.CheckSameMembers(_card) ? Color.gray : Color.white;
    }

    public static bool PredicateCard(CardInfo _card) {
        // Level 14 cards are listed and level 15 cards are not.
        return _card.level < 15;
    }

    private void OnS0580_QueryTowerInfo(RenreVio.NetworkPacket _msg) {
        // Each tower-info reply redraws the buff icons from the current progress buff ids.
        this.RefreshEndlessLevelBuf(TowerEntranceType.Activity);
    }

    /// <summary>
    /// Shows a monster or boss slot, along with a level label that appears only when the card has a
    /// positive level.
    /// </summary>
    public class EndlessMobGroup : UIMobGroup {
        private UILabelEx lblCardlevel;

        public override void InitGroup(GameObject _parent) {
            base.InitGroup(_parent);
            this.lblCardlevel = _parent.GetChildControl<UILabelEx>("Lbl_Lv");
            this.ClearGroup();
        }

        public void SetGroupValue(RefCard _card, bool _boss) {
            base.SetGroupValue(_card, _boss);
            if (_card == null)
                return;
            // A level of zero or less leaves the label as ClearGroup left it, which is hidden.
            if (_card.CardLevel > 0) {
                this.lblCardlevel.SetActive(true);
                this.lblCardlevel.text = _card.CardLevel.ToString();
            }
        }

        protected override void ClearGroup() {
            base.ClearGroup();
            this.lblCardlevel.SetActive(false);
        }

        private void PressMob() {
            // The tooltip shows the model icon, the name with a boss suffix for bosses, the level
            // and the description, anchored to the right of the slot.
            Singleton<ItemToolTips>.Instance.ShowItemTips(this.parent, UIWidget.Pivot.Right, RefModel.GetModel(this.card.ModelID).GetIconID(), this.card.GetName() + (this.isBoss ? GameMessage.GetLang("TopLeader") : string.Empty), GameMessage.GetLang("Level") + this.card.CardLevel, this.card.GetDescription());
            Singleton<ItemToolTips>.Instance.SetElement(this.card.ElementID);
        }

        public void Show(bool _show) {
            this.parent.gameObject.SetActive(_show);
        }
    }

    /// <summary>
    /// Shows one buff icon that displays its name and description in a tooltip while pressed.
    /// </summary>
    public class UIBufGroup : UIGroup {
        private UISprite sptPortrait;
        private UISprite sptBg;
        private RefEndlessStarSkill bufData;

        public override void InitGroup(GameObject _parent) {
            base.InitGroup(_parent);
            // Adds a UIEventTrigger to the icon if it has none, and uses it as the press source
            // for the tooltip.
            this.groupButton = NGUITools.AddMissingComponent<UIEventTrigger>(_parent);
            // The icon sprite is the parent object's own sprite, and the border is its Spt_Edge
            // child.
            this.sptPortrait = _parent.GetComponent<UISprite>();
            this.sptBg = _parent.GetChildControl<UISprite>("Spt_Edge");
        }

        protected override void ClearGroup() {
            base.ClearGroup();
            RefIcon.SetSprite(this.sptBg, string.Empty);
            RefIcon.SetSprite(this.sptPortrait, string.Empty);
        }

        public void SetGroupValue(RefEndlessStarSkill _bufData) {
            // A null buff clears both sprites and does not bind any new press handlers.
            if (_bufData == null) {
                this.ClearGroup();
            }
            else {
                this.bufData = _bufData;
                RefIcon.SetSprite(this.sptBg, _bufData.GetBgIconId());
                RefIcon.SetSprite(this.sptPortrait, _bufData.GetIconId());
                // EventDelegate.Set replaces earlier handlers, so filling the icon again does not
                // stack callbacks.
                EventDelegate.Set(this.groupButton.onPress, new EventDelegate.Callback(this.PressLeaderSkill));
                EventDelegate.Set(this.groupButton.onRelease, new EventDelegate.Callback(this.ReleaseLeaderSkill));
            }
        }

        private void PressLeaderSkill() {
            // A press on an icon that was never filled does nothing.
            if (this.bufData == null)
                return;
            Singleton<ItemToolTips>.Instance.ShowItemTips(this.groupButton.gameObject, UIWidget.Pivot.Left, this.bufData.GetIconId(), this.bufData.GetName(), string.Empty, this.bufData.GetDesc());
        }

        private void ReleaseLeaderSkill() {
            Singleton<ItemToolTips>.Instance.HideToolTips();
        }

        public void Show(bool _show) {
            this.parent.SetActive(_show);
        }
    }
}
