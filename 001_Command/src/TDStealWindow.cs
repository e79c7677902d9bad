/*
 * Builds a team for a plunder fight from the player's own cards and hired mercenary cards, then
 * asks the server to start the fight. OnInitUIControlLogic wires the controls and two scrolling
 * card lists, and both lists send clicks to AddCardToTeam. AddCardToTeam either removes a card
 * that is already placed or puts it in the first free battle slot, then the first free reserve
 * slot. SetBattleView and SetReserveView keep the guildTeam record in CardTeamMgr, the slot view
 * arrays and the list check marks in step, and CheckTeamMembers updates the gray tint. OnOpen
 * refreshes both lists and then clears every slot, so each opening starts with an empty team.
 */
using UnityEngine;

/// <summary>
/// 《夺金塔掠夺队伍选择界面》
/// 功能：	选择自己的卡牌或雇佣兵组成队伍，开始掠夺其他玩家的金矿
/// </summary>
public class TDStealWindow : BaseWindowWrapper<TDStealWindow>
{
    // 主界面控件
    UIButton    buttonClose;
    UIButton    beginFight;
    UILabelEx   explain;
    UIToggle    toggleCardList;
    UILabelEx   noneTips;

    // 队伍信息
    Transform[] battlePosList   = new Transform[4];                 // 上阵位置组
    /// <summary>
    /// An entry is null while its slot is empty; SetBattleView takes a pooled card object on the
    /// first fill and recycles it on clear, so every null test on this array means "slot free".
    /// </summary>
    UITeamCardGroup[]   battleList      = new UITeamCardGroup[4];   // 上阵列表
    Transform[] reservePosList  = new Transform[3];                 // 替补位置组
    /// <summary>
    /// Same null-means-empty rule as battleList, maintained by SetReserveView.
    /// </summary>
    UITeamCardGroup[]   reserveList     = new UITeamCardGroup[3];   // 替补列表

    // 卡牌列表
    WrapCardListViewer<UITeamCardGroup> selfCardList    = new WrapCardListViewer<UITeamCardGroup>();        // 自己的卡牌库
    WrapCardListViewer<UIMercenaryCardGroup> otherCardList  = new WrapCardListViewer<UIMercenaryCardGroup>();   // 其他玩家的卡牌库

    /// <summary>
    /// 初始化逻辑上的控制器
    /// </summary>
    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();

        // 获取控件对象
        buttonClose = uiPrefab.GetChildControl<UIButton>("Btn_Close");
        EventDelegate.Add(buttonClose.onClick, OnReturn);
        beginFight = uiPrefab.GetChildControl<UIButton>("Btn_Fight");
        EventDelegate.Add(beginFight.onClick, BeginFight);
        explain = uiPrefab.GetChildControl<UILabelEx>("Container_Bg/Lbl_Explain");
        // The parameter is TD_MineGarrison_CardLv, the same minimum level that PredicateUsedCard
        // checks, so the hint and the list filter agree.
        explain.text = GameMessage.GetLang("$Win_TDSteal_Tip", Singleton<GeneralDefine>.Instance.TD_MineGarrison_CardLv);

        // 获取卡牌成员信息
        for (int i = 0; i < 4; ++i) {
            // Each of the four battle positions gets the level at which it opens; RefreshTeam
            // later hides this label on slots the player has already unlocked.
            battleList[i] = null;
            string path = string.Format("RoleList/UISpr_Role_{0}", i);
            Transform battleT = uiPrefab.GetChildControl<Transform>(path);
            battlePosList[i] = battleT;
            UILabelEx openLevel = uiPrefab.GetChildControl<UILabelEx>(path + "/Lbl_OpenLevel");
            // RefTeamexp is queried with a 1-based position, hence i + 1.
            openLevel.text = GameMessage.GetLang("OpenPositionLevel", RefTeamexp.GetOpenBattleLevel(i + 1));
        }

        for (int i = 0; i < 3; ++i) {
            reserveList[i] = null;
            string path = string.Format("FriendList/UISpr_Role_{0}", i);
            Transform reserveT = uiPrefab.GetChildControl<Transform>(path);
            reservePosList[i] = reserveT;
            UILabelEx openLevel = uiPrefab.GetChildControl<UILabelEx>(path + "/Lbl_OpenLevel");
            // Reserve positions use the friend-slot opening level, also 1-based.
            openLevel.text = GameMessage.GetLang("OpenPositionLevel", RefTeamexp.GetOpenLittleFriendLevel(i + 1));
        }

        toggleCardList = uiPrefab.GetChildControl<UIToggle>("Tge_CallFriend");
        EventDelegate.Add(toggleCardList.onChange, ChangeCardList);
        noneTips = uiPrefab.GetChildControl<UILabelEx>("UISv_CardList/Lbl_NoneTip");

        selfCardList.Init(uiPrefab.GetChildControl<UIPanel>("UISv_CardList/PanelSelf"));
        otherCardList.Init(uiPrefab.GetChildControl<UIPanel>("UISv_CardList/PanelOther"));

        // viewCardType tells each viewer which card source to list: own cards or mercenaries.
        selfCardList.viewCardType = OwnCardType.Self;
        otherCardList.viewCardType = OwnCardType.Mercenary;

        // -- 回调
        selfCardList.ItemClickEvent = AddCardToTeam;
        // Both lists share one click handler, so own cards and mercenaries go through the same
        // placement and duplicate checks.
        otherCardList.ItemClickEvent = AddCardToTeam;

        selfCardList.ItemWrapEnterEvent = SelfEnterListView;
        otherCardList.ItemWrapEnterEvent = MercenaryEnterListView;

        selfCardList.Predicate = PredicateUsedCard;
        otherCardList.Predicate = PredicateUsedCard;

        selfCardList.Sort = CardInfo.CompareCard;
        // Own cards are ordered by CompareCard, mercenaries by ComparePower.
        otherCardList.Sort = CardInfo.ComparePower;

        // -- 界面绑定
        subUIPanels.Add(selfCardList.cardListPanel);
        subUIPanels.Add(otherCardList.cardListPanel);
    }

    /// <summary>
    /// 显示卡牌时检查是否有上阵
    /// </summary>
    bool PredicateUsedCard(CardInfo obj)
    {
        // Returns true for a mercenary that is already hired or above the player's team level, for
        // an own card whose sId is in the plunder mine's useCards, and for any card below
        // TD_MineGarrison_CardLv; for example, with a threshold of 30 an unused level-25 own card
        // still returns true.
        bool isUsed = false;
        if (obj is MercenaryCard) {
            isUsed = (obj as MercenaryCard).hired > 0 || obj.level > Singleton<PlayerInforMgr>.Instance.playerInfo.teamLevel;
        } else {
            TDMineInfo mineInfo = Singleton<GuildTDMgr>.Instance.GetChallengeMine(TDMapViewType.Plunder);
            isUsed = mineInfo.useCards.Contains(obj.sId);
        }
        return isUsed || obj.level < Singleton<GeneralDefine>.Instance.TD_MineGarrison_CardLv;
    }    

    /// <summary>
    /// 窗口打开前显示
    /// </summary>
    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        // Paired with the Remove in OnPreClose, so OnReturn answers the shared return click only
        // while this window is open.
        EventDelegate.Add(Launch.OnClickReturn, OnReturn);
    }

    /// <summary>
    /// 打开窗口时的显示
    /// </summary>
    protected override void OnOpen()
    {
        base.OnOpen();

        // 刷新卡牌列表
        selfCardList.RefreshListView();
        otherCardList.RefreshListView();
        // Resetting the toggle makes the own-card list the visible one on every opening.
        toggleCardList.value = false;
        ChangeCardList();

        // 刷新队伍信息
        RefreshTeam();
    }

    /// <summary>
    /// 窗口关闭前显示
    /// </summary>
    protected override void OnPreClose()
    {
        base.OnPreClose();
        EventDelegate.Remove(Launch.OnClickReturn, OnReturn);
    }

    /// <summary>
    /// 窗口关闭时的显示
    /// </summary>
    protected override void OnClose()
    {
        base.OnClose();
    }

    /// <summary>
    /// （专用）刷新队伍信息
    /// </summary>
    private void RefreshTeam()
    {
        /* 作战位置 与 预备位置 */
        int totalBattleNum = Singleton<PlayerInforMgr>.Instance.GetTotalBattleNumber();
        // Slots below the unlocked count are cleared and their lock label hidden; with
        // totalBattleNum 2, slots 0 and 1 are open and slots 2 and 3 show their opening level.
        for (int i = 0; i != totalBattleNum; ++i) {   // 上阵
            SetBattleView(i, null);
            battlePosList[i].Find("Lbl_OpenLevel").gameObject.SetActive(false);
        }
        // Locked slots are cleared too, so no card from an earlier opening stays in
        // guildTeam.recordBattle.
        for (int i = totalBattleNum; i < 4; ++i) {
            SetBattleView(i, null);
            battlePosList[i].Find("Lbl_OpenLevel").gameObject.SetActive(true);
        }

        int totalLittleFriendNum = Singleton<PlayerInforMgr>.Instance.GetTotalLittleFriend();
        // Reserve slots follow the same split using the unlocked friend count out of three.
        for (int i = 0; i != totalLittleFriendNum; ++i) { // 替补
            SetReserveView(i, null);
            reservePosList[i].Find("Lbl_OpenLevel").gameObject.SetActive(false);
        }
        for (int i = totalLittleFriendNum; i < 3; ++i) {
            SetReserveView(i, null);
            reservePosList[i].Find("Lbl_OpenLevel").gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// （专用）改变卡牌列表
    /// </summary>
    private void ChangeCardList()
    {
        // Toggle on shows the mercenary panel (mine 0, other 1); toggle off gives the reverse;
        // both panels fade over 0.35 seconds.
        float mineAlpha = toggleCardList.value ? 0 : 1;
        float otherAlpha = 1f - mineAlpha;
        TweenAlpha.Begin(selfCardList.cardListPanel.gameObject, 0.35f, mineAlpha);
        TweenAlpha.Begin(otherCardList.cardListPanel.gameObject, 0.35f, otherAlpha);

        // The tip refers to whichever list is now visible, and only when that list has no entries.
        if (toggleCardList.value && otherCardList.wrapData.Count <= 0) {
            noneTips.text = "$Win_GuildLevelPrepare_IfNo2";     // 您没有雇佣兵
        } else if (!toggleCardList.value && selfCardList.wrapData.Count <= 0) {
            noneTips.text = "$Win_GuildLevelPrepare_IfNo1";     // 您没有武将
        } else {
            noneTips.text = string.Empty;
        }
    }

    /// <summary>
    /// （专用）设定作战位置
    /// </summary>
    void SetBattleView(int _index, CardInfo _card, UITeamCardGroup _group = null)
    {
        // The record is written first, so guildTeam stays the source that CheckTeamMembers, the
        // list callbacks and BeginFight read.
        CardTeamMgr.Instance.guildTeam.recordBattle[_index] = _card;
        UITeamCardGroup _view = battleList[_index];
        // Only slot 0 controls the fight button: it is enabled exactly while the first battle slot
        // holds a card.
        if (_index == 0) {
            beginFight.isEnabled = (_card != null);
        }
        if (_card != null) {
            // A pooled card object is created under the slot's position only on the first fill;
            // replacing a card reuses the existing view.
            if (_view == null) {
                _view = new UITeamCardGroup();
                _view.InitGroup(CardPoolManager.Instance.RequireCard(battlePosList[_index].gameObject));
            }
            // 将卡牌特效放在卡牌选择列表中
            if (_group != null) {
                // _group is passed only when the card comes from a list click, and it marks that
                // list item as placed.
                _group.SetCheckSprite("SelectIcon");
            }
            _view.SetCardGroupValue(_card);
            // Clicking the placed card calls back with a null card, which clears this slot.
            _view.SetOnClickCall(delegate () {
                SetBattleView(_index, null);
            }, false);
        } else if (_view != null) {
            // The slot does not know which list its card came from, so the mark is cleared in both
            // lists before the pooled object is returned.
            selfCardList.SetCheckSprite(_view.card, string.Empty);
            otherCardList.SetCheckSprite(_view.card, string.Empty);
            CardPoolManager.Instance.Recycle(_view.parent);
            _view.SetCardGroupValue((CardInfo)null);
            _view = null;
        }
        battleList[_index] = _view;
        // Tints are recomputed after every change, whether the slot was filled or cleared.
        CheckTeamMembers();
    }

    /// <summary>
    /// （专用）设定预备位置
    /// </summary>
    void SetReserveView(int _index, CardInfo _card, UITeamCardGroup _group = null)
    {
        // Mirrors SetBattleView for the reserve row, except that it never changes the fight
        // button.
        CardTeamMgr.Instance.guildTeam.recordReserve[_index] = _card;
        UITeamCardGroup _view = reserveList[_index];
        if (_card != null) {
            if (_view == null) {
                _view = new UITeamCardGroup();
                _view.InitGroup(CardPoolManager.Instance.RequireCard(reservePosList[_index].gameObject));
            }
            // 将卡牌特效放在卡牌选择列表中
            if (_group != null) {
                _group.SetCheckSprite("SelectIcon");
            }
            _view.SetCardGroupValue(_card);
            _view.SetOnClickCall(delegate () {
                SetReserveView(_index, null);
            }, false);
        } else if (_view != null) {
            selfCardList.SetCheckSprite(_view.card, string.Empty);
            otherCardList.SetCheckSprite(_view.card, string.Empty);
            CardPoolManager.Instance.Recycle(_view.parent);
            _view.SetCardGroupValue((CardInfo)null);
            _view = null;
        }
        reserveList[_index] = _view;
        CheckTeamMembers();
    }

    /// <summary>
    /// （专用）检测还没上阵的武将，若重复则染灰显示
    /// </summary>
    void CheckTeamMembers()
    {
        // Only items in the visible range are recolored (LastItemIndex excluded); items that
        // scroll in later get their tint from SelfEnterListView or MercenaryEnterListView.
        for (int i = selfCardList.wrapGrid.FirstItemIndex; i < selfCardList.wrapGrid.LastItemIndex; i++) {
            UITeamCardGroup group = selfCardList.wrapCardList[i];
            group.portraitSprite.color = CardTeamMgr.Instance.guildTeam.CheckSameMembers(group.card)? Color.gray : Color.white;
        }

        // Once any mercenary is in the team, every mercenary item turns gray, matching the
        // one-mercenary rule in AddCardToTeam.
        bool isExistMercenary = CardTeamMgr.Instance.guildTeam.IsExistMercenaryCard() != null;
        for (int i = otherCardList.wrapGrid.FirstItemIndex; i < otherCardList.wrapGrid.LastItemIndex; i++) {
            UITeamCardGroup group = otherCardList.wrapCardList[i];
            group.portraitSprite.color = isExistMercenary || CardTeamMgr.Instance.guildTeam.CheckSameMembers(group.card) ? Color.gray : Color.white;
        }
    }

    /// <summary>
    /// 添加卡牌到那个显示位置
    /// </summary>
    void AddCardToTeam(UITeamCardGroup _cardGroup, CardInfo _card, int _index)
    {
        // A click on a card already in an unlocked battle slot acts as a toggle: the slot is
        // cleared and nothing is added.
        for (int i = 0; i != Singleton<PlayerInforMgr>.Instance.GetTotalBattleNumber(); ++i) {    // 上阵
            if (battleList[i] != null && battleList[i].sid == _card.sId) {
                SetBattleView(i, null);
                return;
            }
        }
        // Same toggle check for the unlocked reserve slots.
        for (int i = 0, max = Singleton<PlayerInforMgr>.Instance.GetTotalLittleFriend(); i != max; ++i) { // 替补
            if (reserveList[i] != null && reserveList[i].sid == _card.sId) {
                SetReserveView(i, null);
                return;
            }
        }

        /// 检测添加的卡牌是否重复
        if (CardTeamMgr.Instance.guildTeam.IsExistTeamByRefID(_card.cardData.ID)) {
            GameMessage.ShowMessage("WaringSameCard");   // 队中已存在该武将
            return;
        }
        // 创建哪种卡牌实例，给予不同的判断信息
        if (_card is MercenaryCard) {
            MercenaryCard mercenaryCard = _card as MercenaryCard;
            // Only one mercenary is allowed per team, and an already hired one cannot be used
            // again.
            if (CardTeamMgr.Instance.guildTeam.IsExistMercenaryCard() != null) {
                GameMessage.ShowMessage("WaringMercenaryFull");  // 雇佣兵已上阵
                return;
            }

            if (mercenaryCard.hired >= 1) {
                GameMessage.ShowMessage("WaringMercenaryHired");  // 该雇佣兵已被雇佣
                return;
            }
        }
        // Placement fills the first empty unlocked battle slot, then the first empty unlocked
        // reserve slot; with three battle slots full and reserve 0 taken, the card goes to reserve
        // 1.
        for (int i = 0; i != Singleton<PlayerInforMgr>.Instance.GetTotalBattleNumber(); ++i) {    // 上阵
            if (battleList[i] == null) {
                SetBattleView(i, _card, _cardGroup);
                return;
            }
        }
        for (int i = 0, max = Singleton<PlayerInforMgr>.Instance.GetTotalLittleFriend(); i != max; ++i) { // 替补
            if (reserveList[i] == null) {
                SetReserveView(i, _card, _cardGroup);
                return;
            }
        }
        // Reached only when every unlocked battle and reserve slot is occupied.
        GameMessage.ShowMessage("WaringFull");   // 队中列表已满
    }

    /// <summary>
    /// （专用）自己的卡牌显示回调
    /// </summary>
    void SelfEnterListView(UITeamCardGroup _group, CardInfo _card, int _index)
    {
        // 将已经上阵的武将添加选择特效
        _group.SetCheckSprite(CardTeamMgr.Instance.guildTeam.IsExistTeamBySid(_card.sId) ? "SelectIcon" : string.Empty);
        // Both the check mark and the tint are set from the team record each time an item comes
        // into view, because CheckTeamMembers only recolors what was visible at the time of a
        // change.
        _group.portraitSprite.color = CardTeamMgr.Instance.guildTeam.CheckSameMembers(_card) ? Color.gray : Color.white;
    }

    /// <summary>
    /// （专用）雇佣兵显示回调
    /// </summary>
    void MercenaryEnterListView(UIMercenaryCardGroup _group, CardInfo _card, int _index)
    {
        MercenaryCard mercenaryCard = _card as MercenaryCard;

        // 将已经上阵的武将添加选择特效
        _group.SetCheckSprite(CardTeamMgr.Instance.guildTeam.IsExistTeamBySid(_card.sId) ? "SelectIcon" : string.Empty);

        bool isExistMercenary = CardTeamMgr.Instance.guildTeam.IsExistMercenaryCard() != null;
        // A mercenary shows gray when it is already hired, when the team already has a mercenary,
        // or when CheckSameMembers matches it.
        _group.portraitSprite.color = mercenaryCard.hired >= 1 || isExistMercenary || CardTeamMgr.Instance.guildTeam.CheckSameMembers(_card) ? Color.gray : Color.white;
    }

    /// <summary>
    /// （专用）开始掠夺战斗
    /// </summary>
    void BeginFight()
    {
        /// 雇佣兵需要扣金币
        MercenaryCard mercenaryCard = CardTeamMgr.Instance.guildTeam.IsExistMercenaryCard();
        // IsExistMercenaryCard returns the placed mercenary or null. With a mercenary, the prompt
        // shows its price, owner and card name, and on Accept the request is sent only if
        // CheckCurrency confirms enough gold.
        if (mercenaryCard != null) {     // 含有雇佣兵需要扣金币
            BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("MercenaryGold", mercenaryCard.price, mercenaryCard.playerName, mercenaryCard.cardData.GetName()), GameMessage.GetLang("Cancel"), GameMessage.GetLang("Accept"), UnityEngineExtends.DoNothing, delegate () {
                if (Singleton<PlayerInforMgr>.Instance.CheckCurrency(PrizeType.Gold, mercenaryCard.price)) {
                    // 发送掠夺战斗信息
                    Singleton<ArenaCombatMgr>.Instance.Send_BeginTDPlunderFight(mercenaryCard.sId);
                }
            });
        } else if (CardTeamMgr.Instance.guildTeam.CheckBattleNotFull()) {    // 若上阵不满
            // Without a mercenary, a battle row that is not full needs confirmation first; the
            // fight request passes 0 where a mercenary sId would go.
            BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("WaringNotFull"), GameMessage.GetLang("Cancel"), GameMessage.GetLang("Accept"), UnityEngineExtends.DoNothing, delegate () {
                // 发送掠夺战斗信息
                Singleton<ArenaCombatMgr>.Instance.Send_BeginTDPlunderFight(0);
            });
        } else {
            // 发送掠夺战斗信息
            Singleton<ArenaCombatMgr>.Instance.Send_BeginTDPlunderFight(0);
        }
    }
}
