/*
 * Runs the pre-fight screen for a guild dungeon level: it shows the enemy waves, a preparation
 * countdown and the energy cost, and lets the player fill four battle slots and three reserve
 * slots from their own or mercenary cards before asking the server to start the fight.
 * OpenGuildLevelPrepare must run first, because it stores levelInfo, the starting wave and dueTime
 * that OnOpen and the countdown read. The slot arrays battleList and reserveList mirror
 * guildTeam.recordBattle and guildTeam.recordReserve in CardTeamMgr, and SetBattleView and
 * SetReserveView write both together. RefreshLevelInfo hooks CutDownTime into the per-frame
 * update, and OnReturn or OnPreClose removes it again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using RenreVio;

/// <summary>
/// 公会秘境关卡布阵窗口
/// </summary>
public class GuildLevelPrepareWindow : BaseWindowWrapper<GuildLevelPrepareWindow>
{
    /// <summary>
    /// Adds a level label, an HP bar, a dead marker and a boss icon to each enemy slot; InitGroup
    /// has to run on a slot before SetGroupValue is called on it.
    /// </summary>
    public class GuildMobGroup : UIMobGroup
    {
        public UILabelEx mobLevel;
        public UIProgressBar HPProgress;
        public GameObject death;
        public Transform bossSign;

        /// <summary>
        /// Looks up the extra widgets by fixed child names under the slot object; SetGroupValue
        /// allows bossSign to be null.
        /// </summary>
        public override void InitGroup(GameObject _parent)
        {
            base.InitGroup(_parent);
            mobLevel = _parent.GetChildControl<UILabelEx>("Lbl_Lv");
            HPProgress = _parent.GetChildControl<UIProgressBar>("UIPrg_Hp");
            death = _parent.GetChildControl<Transform>("Lbl_Dead").gameObject;
            bossSign = _parent.GetChildControl<Transform>("Spt_Icon");
        }

        /// <summary>
        /// A null mob hides and clears the slot. Otherwise the overload that takes mobData fills
        /// the shared fields, sid takes the refresh record's ID, and the bar shows the HP fraction.
        /// For example, curHp 300 of maxHp 1200 gives 0.25, and the dead marker appears once curHp
        /// is 0 or less.
        /// </summary>
        public void SetGroupValue(GuildLevelMobInfo _mobInfo, bool _isBoss)
        {
            parent.SetActive(_mobInfo != null);
            if (_mobInfo == null)
            {
                ClearGroup();
                return;
            }

            SetGroupValue(_mobInfo.mobData, _isBoss);
            sid = _mobInfo != null ? _mobInfo.refreshData.ID : 0;
            mobLevel.text = _mobInfo.mobData.CardLevel.ToString();
            HPProgress.value = _mobInfo.curHp / (float)_mobInfo.maxHp;
            death.SetActive(_mobInfo.curHp <= 0);
            if(bossSign != null)
                bossSign.gameObject.SetActive(_isBoss);
        }
    }

    #region UI变量

    // 返回按钮
    UIButton buttonClose;

    // 开始
    UIButton beginFight;

    // 倒计时
    UILabelEx prepareTime;

    // 消耗体力
    UILabelEx costEnergy;

    // 公会秘境名称
    UILabelEx levelName;

    // 公会秘境介绍
    UILabelEx levelIntroduce;

    // 前一波
    UIButton changeLeft;

    // 后一波
    UIButton changeRight;

    // 魔物列表
    GuildMobGroup[] mobListView = new GuildMobGroup[4];

    // 上阵位置
    Transform[] battlePosList = new Transform[4];

    // 上阵列表
    UITeamCardGroup[] battleList = new UITeamCardGroup[4];

    // 替补位置
    Transform[] reservePosList = new Transform[3];

    // 替补列表
    UITeamCardGroup[] reserveList = new UITeamCardGroup[3];

    // 我的卡牌切换按钮
    UIToggle toggleCardList;

    // 自己的卡牌列表
    WrapCardListViewer<UITeamCardGroup> selfCardList = new WrapCardListViewer<UITeamCardGroup>();

    // 他人的卡牌列表
    WrapCardListViewer<UIMercenaryCardGroup> otherCardList = new WrapCardListViewer<UIMercenaryCardGroup>();

    // 卡牌列表为空提示
    UILabelEx noneTips;

    #endregion

    #region 数据变量

    // 公会关卡数据
    private GuildLevelInfo levelInfo;

    // 小怪波数
    private int waveIndex = 0;

    // 到期时间
    DateTime dueTime;

    #endregion

    #region 系统函数

    /// <summary>
    /// Binds the buttons and labels, creates the four enemy slots from Monster/UISpr_Role_0 to _3,
    /// and sets up both card lists. Both lists route clicks to AddCardToTeam and filter through
    /// PredicateCampCard; own cards sort by CompareCard and mercenaries by ComparePower.
    /// </summary>
    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();

        // 获取变量
        buttonClose = uiPrefab.GetChildControl<UIButton>("Btn_Close");
        EventDelegate.Add(buttonClose.onClick, OnReturn);

        beginFight = uiPrefab.GetChildControl<UIButton>("Btn_Fight");
        EventDelegate.Add(beginFight.onClick, BeginFight);

        prepareTime = uiPrefab.GetChildControl<UILabelEx>("Lbl_Time");
        costEnergy = uiPrefab.GetChildControl<UILabelEx>("Btn_Fight/Lbl_Cost");

        levelName = uiPrefab.GetChildControl<UILabelEx>("Lbl_LevelName");
        levelIntroduce = uiPrefab.GetChildControl<UILabelEx>("Lbl_Content");

        for (int i = 0, j = mobListView.Length; i < j; i++)
        {
            mobListView[i] = new GuildMobGroup();
            mobListView[i].InitGroup(uiPrefab.GetChildControl<Transform>("Monster/UISpr_Role_" + i).gameObject);
        }

        changeLeft = uiPrefab.GetChildControl<UIButton>("Monster/Btn_Left");
        EventDelegate.Add(changeLeft.onClick, ChangeLeft);

        changeRight = uiPrefab.GetChildControl<UIButton>("Monster/Btn_Right");
        EventDelegate.Add(changeRight.onClick, ChangeRight);

        // Each label shows the team level at which position i+1 opens, so the level lookups are
        // 1-based while the slot indices are 0-based.
        for (int i = 0, j = battlePosList.Length; i < j; i++)
        {
            battleList[i] = null;
            string _path = string.Format("RoleList/UISpr_Role_{0}", i);

            var trans = uiPrefab.GetChildControl<Transform>(_path);
            battlePosList[i] = trans;

            UILabelEx level = uiPrefab.GetChildControl<UILabelEx>(_path + "/Lbl_OpenLevel");
            level.text = GameMessage.GetLang("OpenPositionLevel", RefTeamexp.GetOpenBattleLevel(i + 1));
        }
        for (int i = 0, j = reservePosList.Length; i < j; i++)
        {
            reserveList[i] = null;
            string _path = string.Format("FriendList/UISpr_Role_{0}", i);

            var trans = uiPrefab.GetChildControl<Transform>(_path);
            reservePosList[i] = trans;

            UILabelEx level = uiPrefab.GetChildControl<UILabelEx>(_path + "/Lbl_OpenLevel");
            level.text = GameMessage.GetLang("OpenPositionLevel", RefTeamexp.GetOpenLittleFriendLevel(i + 1));
        }

        // 获取卡牌列表
        toggleCardList = uiPrefab.GetChildControl<UIToggle>("Tge_CallFriend");
        EventDelegate.Add(toggleCardList.onChange, ChangeCardList);

        noneTips = uiPrefab.GetChildControl<UILabelEx>("UISv_CardList/Lbl_NoneTip");
        // The two panels overlap under one scroll view, and ChangeCardList cross-fades between
        // them.
        selfCardList.Init(uiPrefab.GetChildControl<UIPanel>("UISv_CardList/PanelSelf"));
        otherCardList.Init(uiPrefab.GetChildControl<UIPanel>("UISv_CardList/PanelOther"));

        selfCardList.viewCardType = OwnCardType.Self;
        otherCardList.viewCardType = OwnCardType.Mercenary;

        // 卡牌列表事件
        selfCardList.ItemClickEvent = AddCardToTeam;
        otherCardList.ItemClickEvent = AddCardToTeam;
        selfCardList.ItemWrapEnterEvent = SelfEnterListView;
        otherCardList.ItemWrapEnterEvent = MercenaryEnterListView;

        // 卡牌列表排序
        selfCardList.Predicate = PredicateCampCard;
        otherCardList.Predicate = PredicateCampCard;
        selfCardList.Sort = CardInfo.CompareCard;
        otherCardList.Sort = CardInfo.ComparePower;

        // SubUI，兼容屏幕适配
        subUIPanels.Add(selfCardList.cardListPanel);
        subUIPanels.Add(otherCardList.cardListPanel);
    }

    /// <summary>
    /// Returns true for a mercenary already hired (hired &gt; 0) or above the player's team level.
    /// Because &amp;&amp; binds tighter than ||, it also returns true for any card when the level
    /// restricts camps (UseCampType is not None) and the card's camp differs. It reads levelInfo,
    /// so it needs OpenGuildLevelPrepare to have run.
    /// </summary>
    bool PredicateCampCard(CardInfo obj)
    {
        bool _delete = false;
        if (obj is MercenaryCard)
        {
            var mercenaryCard = obj as MercenaryCard;
            _delete = mercenaryCard.hired > 0 || obj.level > Singleton<PlayerInforMgr>.Instance.playerInfo.teamLevel;
        }

        return _delete || levelInfo.levelData.UseCampType != CampType.None && obj.cardData.CampType != levelInfo.levelData.UseCampType;
    }

    /// <summary>
    /// Message 16/166 re-runs RefreshLevelInfo while the window is up; OnPreClose unregisters the
    /// same pair.
    /// </summary>
    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        Singleton<ProtolHandler>.Instance.RegisterHandler(16, 166, RefreshLevelInfo, false);
    }

    /// <summary>
    /// The lists refresh before ChangeCardList so the empty-list tip sees current counts. The
    /// toggle resets to the player's own cards, RefreshLevelInfo starts the countdown, and
    /// ResetTeamData empties every slot, which also clears the guild team records.
    /// </summary>
    protected override void OnOpen()
    {
        base.OnOpen();
        selfCardList.RefreshListView();
        otherCardList.RefreshListView();

        toggleCardList.value = false;
        ChangeCardList();
        RefreshLevelInfo(null);
        RefreshMobList();
        ResetTeamData();
        EventDelegate.Add(Launch.OnClickReturn, OnReturn);
    }

    /// <summary>
    /// Undoes the handler, the countdown hook and the return hook added during opening.
    /// </summary>
    protected override void OnPreClose()
    {
        base.OnPreClose();
        Singleton<ProtolHandler>.Instance.UnregisterHandler(16, 166, RefreshLevelInfo);
        EventDelegate.Remove(WindowManager.Instance.onUpdate, CutDownTime);
        EventDelegate.Remove(Launch.OnClickReturn, OnReturn);
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    /// <summary>
    /// Removes the countdown hook before sending the exit request, so an expired countdown does not
    /// call OnReturn again on the next frame.
    /// </summary>
    public override void OnReturn()
    {
        base.OnReturn();
        EventDelegate.Remove(WindowManager.Instance.onUpdate, CutDownTime);
        Singleton<GuildDungeonMgr>.Instance.Send_ExitGuildLevel(levelInfo.dungeonLevelData.ID);
    }

    /// <summary>
    /// Called every frame once RefreshLevelInfo has hooked it. The remaining time is recomputed
    /// from dueTime each frame, for example 30 seconds ahead gives 30, and once it reaches 0 or
    /// less the window returns and exits the level.
    /// </summary>
    void CutDownTime()
    {
        double totalSeconds = dueTime.Subtract(DateTime.Now).TotalSeconds;
        prepareTime.text = TimeUtil.SecondsToTime_One(totalSeconds);
        if (totalSeconds <= 0)
            OnReturn();
    }

    #endregion

    #region UI函数

    /// <summary>
    /// The left arrow shows only when waveIndex &gt; 0, and the right arrow only before the last
    /// wave; with 3 waves and waveIndex 2, the right arrow is hidden.
    /// </summary>
    void RefreshMobList()
    {
        changeLeft.gameObject.SetActive(waveIndex > 0);
        changeRight.gameObject.SetActive(waveIndex < levelInfo.mobList.Count - 1);

        // mobList is walked in enumeration order, counting entries to reach the waveIndex-th one;
        // if waveIndex is past the end, no slot is updated.
        int index = 0;
        foreach (var button in levelInfo.mobList)
        {
            if (index == waveIndex)
            {
                var enemyList = button.Value;
                // Enemies fill the slots from the right: the last enemy goes into the last slot.
                // For example, with 2 enemies, slots 3 and 2 get enemies 1 and 0, and slots 1 and
                // 0 are cleared. Any enemy beyond four is not shown.
                int _enemyLen = Mathf.Min(enemyList.Count, mobListView.Length);
                for (int i = 0, j = _enemyLen; i < j; i++)
                {
                    var _mobGroup = mobListView[mobListView.Length - 1 - i];

                    var _initData = enemyList[enemyList.Count - 1 - i];
                    // A mob is flagged as the boss when its data ID equals the level's BossID.
                    _mobGroup.SetGroupValue(_initData, _initData.mobData.ID == levelInfo.levelData.BossID);
                }
                for (int i = _enemyLen, j = mobListView.Length; i < j; i++)
                {
                    var _mobGroup = mobListView[mobListView.Length - 1 - i];

                    _mobGroup.SetGroupValue(null, false);
                }
                break;
            }
            ++index;
        }
    }

    /// <summary>
    /// The counts of unlocked slots come from PlayerInforMgr. Unlocked slots are emptied and hide
    /// their open-level label, and locked slots are emptied and show it. The != loops expect each
    /// count to be between 0 and the array length.
    /// </summary>
    void ResetTeamData()
    {
        int _number = Singleton<PlayerInforMgr>.Instance.GetTotalBattleNumber();
        for (int i = 0; i != _number; i++)
        {
            SetBattleView(i, null);
            battlePosList[i].Find("Lbl_OpenLevel").gameObject.SetActive(false);
        }
        for (int i = _number, _leng = battlePosList.Length; i < _leng; i++)
        {
            SetBattleView(i, null);
            battlePosList[i].Find("Lbl_OpenLevel").gameObject.SetActive(true);
        }

        int _littleFriends = Singleton<PlayerInforMgr>.Instance.GetTotalLittleFriend();
        for (int i = 0; i != _littleFriends; i++)
        {
            SetReserveView(i, null);
            reservePosList[i].Find("Lbl_OpenLevel").gameObject.SetActive(false);
        }
        for (int i = _littleFriends, _leng = reservePosList.Length; i < _leng; i++)
        {
            SetReserveView(i, null);
            reservePosList[i].Find("Lbl_OpenLevel").gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// There is no bounds check here; the arrow is only visible when a previous wave exists.
    /// </summary>
    void ChangeLeft()
    {
        --waveIndex;
        RefreshMobList();
    }

    /// <summary>
    /// The right arrow is only visible while a later wave exists.
    /// </summary>
    void ChangeRight()
    {
        ++waveIndex;
        RefreshMobList();
    }

    /// <summary>
    /// When the toggle is on, the mercenary panel fades in over 0.35 s and the own-card panel fades
    /// out, and the other way round when it is off. The empty tip is set only for the visible list
    /// when it has no items.
    /// </summary>
    void ChangeCardList()
    {
        float selfAlpha = toggleCardList.value ? 0.0f : 1.0f;
        float otherAlpha = 1.0f - selfAlpha;
        TweenAlpha.Begin(selfCardList.cardListPanel.gameObject, 0.35f, selfAlpha);
        TweenAlpha.Begin(otherCardList.cardListPanel.gameObject, 0.35f, otherAlpha);

        if (toggleCardList.value && otherCardList.wrapData.Count <= 0)
            noneTips.text = "$Win_GuildLevelPrepare_IfNo2";
        else if (toggleCardList.value == false && selfCardList.wrapData.Count <= 0)
            noneTips.text = "$Win_GuildLevelPrepare_IfNo1";
        else
        {
            noneTips.text = string.Empty;
        }
    }

    /// <summary>
    /// The card is written into guildTeam.recordBattle first, so team checks and the fight button
    /// see the new state. Slot 0 alone controls the fight button, so a fight can start only with
    /// the first battle slot filled.
    /// </summary>
    private void SetBattleView(int _index, CardInfo _card, UITeamCardGroup _group = null)
    {
        // 队伍数据
        Singleton<CardTeamMgr>.Instance.guildTeam.recordBattle[_index] = _card;

        // 界面显示
        UITeamCardGroup groupView = battleList[_index];

        // 刷新时更新
        if (_index == 0) beginFight.isEnabled = _card != null;

        // A filled slot reuses its view or takes a pooled card object under the slot's transform,
        // and it marks the clicked list item as selected. Tapping the slot view later clears it
        // through the captured _index.
        if (_card != null)
        {
            if (groupView == null)
            {
                groupView = new UITeamCardGroup();
                groupView.InitGroup(Singleton<CardPoolManager>.Instance.RequireCard(battlePosList[_index].gameObject, true));
            }
            if (_group != null)
                _group.SetCheckSprite("SelectIcon");
            groupView.SetCardGroupValue(_card);
            groupView.SetOnClickCall(() => SetBattleView(_index, null), false);
        }
        else if (groupView != null)
        {
            // An emptied slot removes the selection mark for its old card from both lists and
            // returns the card object to the pool.
            selfCardList.SetCheckSprite(groupView.card, string.Empty);
            otherCardList.SetCheckSprite(groupView.card, string.Empty);
            Singleton<CardPoolManager>.Instance.Recycle(groupView.parent);
            groupView.SetCardGroupValue(null);
            groupView = null;
        }
        battleList[_index] = groupView;

        // 刷新队伍成员检测
        CheckTeamMembers();
    }

    /// <summary>
    /// Works like SetBattleView on the reserve slots, but does not touch the fight button.
    /// </summary>
    private void SetReserveView(int _index, CardInfo _card, UITeamCardGroup _group = null)
    {
        // 队伍数据
        Singleton<CardTeamMgr>.Instance.guildTeam.recordReserve[_index] = _card;

        // 界面显示
        UITeamCardGroup groupView = reserveList[_index];

        if (_card != null)
        {
            if (groupView == null)
            {
                groupView = new UITeamCardGroup();
                groupView.InitGroup(Singleton<CardPoolManager>.Instance.RequireCard(reservePosList[_index].gameObject, true));
            }
            if (_group != null)
                _group.SetCheckSprite("SelectIcon");
            groupView.SetCardGroupValue(_card);
            groupView.SetOnClickCall(() => SetReserveView(_index, null), false);
        }
        else if (groupView != null)
        {
            selfCardList.SetCheckSprite(groupView.card, string.Empty);
            otherCardList.SetCheckSprite(groupView.card, string.Empty);
            Singleton<CardPoolManager>.Instance.Recycle(groupView.parent);
            groupView.SetCardGroupValue(null);
            groupView = null;
        }
        reserveList[_index] = groupView;

        // 刷新队伍成员检测
        CheckTeamMembers();
    }

    /// <summary>
    /// 检测队伍成员
    /// </summary>
    void CheckTeamMembers()
    {
        // 自己的卡牌显示需要检测
        for (int i = selfCardList.wrapGrid.FirstItemIndex; i < selfCardList.wrapGrid.LastItemIndex; i++)
        {
            // Only the list items currently shown (FirstItemIndex up to but not including
            // LastItemIndex) are re-tinted; cards that CheckSameMembers reports turn grey.
            var listGroup = selfCardList.wrapCardList[i];
            listGroup.portraitSprite.color = Singleton<CardTeamMgr>.Instance.guildTeam.CheckSameMembers(listGroup.card) ? Color.gray : Color.white;
        }
        // 他人的卡牌显示需要检测
        bool _existMercenary = Singleton<CardTeamMgr>.Instance.guildTeam.IsExistMercenaryCard() != null;
        for (int i = otherCardList.wrapGrid.FirstItemIndex; i < otherCardList.wrapGrid.LastItemIndex; i++)
        {
            var listGroup = otherCardList.wrapCardList[i];
            // Mercenary items also turn grey whenever any mercenary is already on the team.
            listGroup.portraitSprite.color = _existMercenary || Singleton<CardTeamMgr>.Instance.guildTeam.CheckSameMembers(listGroup.card) ? Color.gray : Color.white;
        }
    }

    /// <summary>
    /// Clicking a card that is already in an unlocked slot removes it, and this check runs before
    /// the same-card warning. Next it rejects a card whose data ID is already on the team, a second
    /// mercenary, or a hired one. A valid card goes into the first empty battle slot, then the
    /// first empty reserve slot. For example, with 3 battle slots full and the first reserve slot
    /// empty, it goes into reserve 0.
    /// </summary>
    void AddCardToTeam(UITeamCardGroup _cardGroup, CardInfo _card, int _index)
    {
        // 如果队伍之中存在，就移除
        for (int i = 0; i != Singleton<PlayerInforMgr>.Instance.GetTotalBattleNumber(); i++)
        {
            if (battleList[i] != null && battleList[i].sid == _card.sId)
            {
                SetBattleView(i, null);
                return;
            }
        }
        for (int i = 0, j = Singleton<PlayerInforMgr>.Instance.GetTotalLittleFriend(); i != j; i++)
        {
            if (reserveList[i] != null && reserveList[i].sid == _card.sId)
            {
                SetReserveView(i, null);
                return;
            }
        }

        if (Singleton<CardTeamMgr>.Instance.guildTeam.IsExistTeamByRefID(_card.cardData.ID))
        {
            GameMessage.ShowMessage("WaringSameCard");
            return;
        }

        if (_card is MercenaryCard)
        {
            MercenaryCard mercenaryCard = _card as MercenaryCard;

            if (Singleton<CardTeamMgr>.Instance.guildTeam.IsExistMercenaryCard() != null)
            {
                GameMessage.ShowMessage("WaringMercenaryFull");
                return;
            }
            if (mercenaryCard.hired >= 1)
            {
                GameMessage.ShowMessage("WaringMercenaryHired");
                return;
            }
        }

        // 检测放在上阵魔卡队里
        for (int i = 0; i != Singleton<PlayerInforMgr>.Instance.GetTotalBattleNumber(); i++)
        {
            if (battleList[i] == null)
            {
                SetBattleView(i, _card, _cardGroup);
                return;
            }
        }
        // 检测放在备战魔卡队里
        for (int i = 0, j = Singleton<PlayerInforMgr>.Instance.GetTotalLittleFriend(); i != j; i++)
        {
            if (reserveList[i] == null)
            {
                SetReserveView(i, _card, _cardGroup);
                return;
            }
        }

        // Reached only when every unlocked battle slot and reserve slot is filled.
        GameMessage.ShowMessage("WaringFull");
    }

    /// <summary>
    /// 自己的魔卡列表，进入事件
    /// </summary>
    void SelfEnterListView(UITeamCardGroup _group, CardInfo _card, int _index)
    {
        // Used as the own list's wrap-enter callback; it sets the item's selection mark and tint
        // from the current guild team.
        _group.SetCheckSprite(Singleton<CardTeamMgr>.Instance.guildTeam.IsExistTeamBySid(_card.sId) ? "SelectIcon" : string.Empty);
        _group.portraitSprite.color = Singleton<CardTeamMgr>.Instance.guildTeam.CheckSameMembers(_card) ? Color.gray : Color.white;
    }

    /// <summary>
    /// 他人的魔卡列表，进入事件
    /// </summary>
    void MercenaryEnterListView(UIMercenaryCardGroup _group, CardInfo _card, int _index)
    {
        MercenaryCard _mercenaryCard = _card as MercenaryCard;

        // Mercenary items also turn grey when already hired or when the team holds a mercenary.
        _group.SetCheckSprite(Singleton<CardTeamMgr>.Instance.guildTeam.IsExistTeamBySid(_card.sId) ? "SelectIcon" : string.Empty);

        bool _existMercenary = Singleton<CardTeamMgr>.Instance.guildTeam.IsExistMercenaryCard() != null;
        _group.portraitSprite.color = _mercenaryCard.hired >= 1 || _existMercenary || Singleton<CardTeamMgr>.Instance.guildTeam.CheckSameMembers(_card) ? Color.gray : Color.white;
    }

    void BeginFight()
    {
        // Stops early if the player lacks the level's energy cost in the Activity currency.
        if (!Singleton<PlayerInforMgr>.Instance.CheckCurrency(PrizeType.Activity, levelInfo.levelData.Energy, true))
        {
            return;
        }
        MercenaryCard _mercenaryCard = Singleton<CardTeamMgr>.Instance.guildTeam.IsExistMercenaryCard();
        if (_mercenaryCard != null)
        {
            // With a mercenary on the team, a prompt shows its price, owner and card name.
            // Accepting checks gold against the price and then sends the start request with that
            // mercenary; cancelling does nothing.
            BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("MercenaryGold", _mercenaryCard.price, _mercenaryCard.playerName, _mercenaryCard.cardData.GetName()), GameMessage.GetLang("Cancel"), GameMessage.GetLang("Accept"),
                () => { },
                () =>
                {
                    if (Singleton<PlayerInforMgr>.Instance.CheckCurrency(PrizeType.Gold, _mercenaryCard.price, true))
                    {
                        Singleton<CombatMgr>.Instance.Send_BeginFightGuildLevel(levelInfo.dungeonLevelData.ID, _mercenaryCard);
                    }
                }
                );
        }
        else
        {
            // Without a mercenary, a team that is not full needs confirmation before starting, and
            // a full team starts at once.
            if (Singleton<CardTeamMgr>.Instance.guildTeam.CheckBattleNotFull())
            {
                BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("WaringNotFull"), GameMessage.GetLang("Cancel"), GameMessage.GetLang("Accept"),
                () => { },
                () =>
                {
                    Singleton<CombatMgr>.Instance.Send_BeginFightGuildLevel(levelInfo.dungeonLevelData.ID, null);
                }
                );
            }
            else
            {
                Singleton<CombatMgr>.Instance.Send_BeginFightGuildLevel(levelInfo.dungeonLevelData.ID, null);
            }
        }
    }

    /// <summary>
    /// Ignores the packet and redraws from levelInfo and dueTime. The cost shows red when the
    /// player's activity is below the level's Energy, and the countdown hook is added here.
    /// </summary>
    void RefreshLevelInfo(NetworkPacket _msg)
    {
        levelName.text = levelInfo.levelData.GetName();
        levelIntroduce.text = levelInfo.levelData.GetIntro();

        // 更新布阵倒计时
        prepareTime.text = TimeUtil.SecondsToTime_One(dueTime.Subtract(DateTime.Now).TotalSeconds);

        // 更新消耗体力
        costEnergy.color = Singleton<PlayerInforMgr>.Instance.playerInfo.activity < levelInfo.levelData.Energy ? Color.red : Color.white;
        costEnergy.text = levelInfo.levelData.Energy.ToString();

        EventDelegate.Add(WindowManager.Instance.onUpdate, CutDownTime);
    }

    #endregion

    #region 暴露接口

    /// <summary>
    /// 打开
    /// </summary>
    public void OpenGuildLevelPrepare(GuildLevelInfo _guildLevel)
    {
        // A null level leaves the window closed and the previous state unchanged.
        if(_guildLevel == null)
            return;

        levelInfo = _guildLevel;
        waveIndex = 0;
        // waveIndex becomes the number of leading waves in which every mob has curHp of 0 or less,
        // and an empty wave counts as dead. For example, waves [dead, dead], [alive] give 1. If
        // every wave is dead, waveIndex equals the wave count and RefreshMobList leaves the enemy
        // slots as they were.
        foreach (var buttons in _guildLevel.mobList)
        {
            bool _isDeath = true;
            for (int i = 0; i < buttons.Value.Count; i++)
            {
                if (buttons.Value[i].curHp > 0)
                {
                    _isDeath = false;
                    break;
                }
            }

            if (_isDeath)
            {
                waveIndex += 1;
            }
            else
                break;
        }

        // dueTime is set before the window opens because OnOpen's RefreshLevelInfo reads it right
        // away, and it lies PrepareTime seconds from now.
        dueTime = DateTime.Now.AddSeconds(_guildLevel.dungeonLevelData.PrepareTime);
        WindowManager.Instance.OpenAndRecordAllOpen<GuildLevelPrepareWindow>(instance);
    }

    #endregion
}
