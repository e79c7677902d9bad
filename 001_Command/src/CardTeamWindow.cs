/*
 * Lets the player build a card team: four battle slots, three reserve slots and a configurable
 * number of cheer slots, filled from a scrolling list of owned cards. Clicking a list card goes
 * through AddCardToTeam, which either removes it from the slot it occupies or puts it in the first
 * free slot. Each Set*View call writes the card into the shared teamData records first, then
 * redraws fate icons, the pooled slot card view, team power and list highlights. A second mode,
 * opened through OpenHire, adds friend and recommended leader cards and a fight button that may
 * first hire a friend card. Network handlers are registered on pre-open and removed on pre-close,
 * and teamData must be assigned before the window opens.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 卡牌阵容
/// </summary>
public class CardTeamWindow : BaseWindowWrapper<CardTeamWindow>
{
    /// <summary>
    /// 最大阵容卡牌数
    /// </summary>
    const int MaxNum = 4;

    /// <summary>
    /// Tip shown in the friend panel when the friend-leader list is empty, and the fight button
    /// that appears only in hire mode.
    /// </summary>
    UILabelEx lblTip = null;
    UIButton btnFight = null;
    /// <summary>
    /// Four proxies each for friend and recommended leaders; the size matches MaxNum, which bounds
    /// every loop over these arrays.
    /// </summary>
    HireProxy[] hireFriendList = new HireProxy[4];
    HireProxy[] recommendFriendList = new HireProxy[4];

    UIButton buttonBack = null;
    UIButton buttonRule = null;
    UIButton saveTeam = null;
    /// <summary>
    /// Battle slots are indexed 0 to 3 and slot 0 holds the team leader: OnFight refuses to start
    /// without it, and RefreshTeamLeaderDesc reads its skill.
    /// </summary>
    Transform[] battlePosition = new Transform[4];
    UITeamCardGroup[] battleListView = new UITeamCardGroup[4];
    UIFateGroup[] battleFateList = new UIFateGroup[4];
    UILabelEx[] unlockBattle = new UILabelEx[4];
    /// <summary>
    /// Reserve slots are indexed 0 to 2; their stat bonuses are shown in the three buffListView
    /// labels.
    /// </summary>
    Transform[] reservePosition = new Transform[3];
    UITeamCardGroup[] reserveListView = new UITeamCardGroup[3];
    UILabelEx[] buffListView = new UILabelEx[3];
    UIFateGroup[] reserveFateList = new UIFateGroup[3];
    UILabelEx[] unlockReserve = new UILabelEx[3];
    /// <summary>
    /// Cheer arrays take their size from GeneralDefine.MaxCheerCount when the window object is
    /// created, so every cheer loop must use that same count.
    /// </summary>
    Transform[] cheerPosition = new Transform[Singleton<GeneralDefine>.Instance.MaxCheerCount];
    UITeamCardGroup[] cheerListView = new UITeamCardGroup[Singleton<GeneralDefine>.Instance.MaxCheerCount];
    UnlockCheerGroup[] unlockCheer = new UnlockCheerGroup[Singleton<GeneralDefine>.Instance.MaxCheerCount];
    UIToggle toggleCheer = null;
    UILabelEx cheerUnlockLevel = null;
    TweenPosition cheerGroup = null;
    UILabelEx captainSkill = null;
    UILabelEx powerValue = null;
    UILabelEx teamTitle = null;
    UILabelEx cheerStarNum = null;
    UIProgressBar cheerStarProgress = null;
    UILabelEx cheerBuffDesc = null;
    UIButton starBuffRule = null;
    /// <summary>
    /// Scrolling list of the player's cards; its click, scroll-in and scroll-out events are wired
    /// to this window in OnInitUIControlLogic.
    /// </summary>
    WrapCardListViewer<UIChangeTeamGroup> cardListView = new WrapCardListViewer<UIChangeTeamGroup>();
    /// <summary>
    /// Public because UIFateGroup reads it through the window instance to decide which fates are
    /// open.
    /// </summary>
    public CardTeamData teamData;
    UIToggle[] toggleViewList = new UIToggle[5];
    UIToggle tgeFriendLeader = null;
    UIButton btnFriendLeader = null;
    /// <summary>
    /// Set by OpenHire before the window opens and consumed once in OnOpen, which resets it so a
    /// later ordinary open shows the normal layout.
    /// </summary>
    bool isOpenFriendLeader = false;
    /// <summary>
    /// Level passed to Send_Fight when the fight button starts a battle in hire mode.
    /// </summary>
    int levelId = 0;

    /// <summary>
    /// Binds the fight button and builds the friend and recommended proxies over the prefab's
    /// Friend1 to Friend4 children, hiding the empty-list tip until RefreshFriendLeader decides.
    /// </summary>
    public void InitFriendLeader()
    {
        lblTip = uiPrefab.GetChildControl<UILabelEx>("Container_CallFriend/Container_Friend/Lbl_TipNoFriend");
        lblTip.gameObject.SetActive(false);
        btnFight = uiPrefab.GetChildControl<UIButton>("Btn_Fight");
        EventDelegate.Set(btnFight.onClick, OnFight);

        // Child names are 1-based, so index i maps to "Friend" + (i + 1).
        for (int i = 0; i < MaxNum; i++)
        {
            hireFriendList[i] = new HireProxy();
            hireFriendList[i].InitGroup(uiPrefab.GetChildControl<Transform>("Container_CallFriend/Container_Friend/Friend" + (i + 1)).gameObject);

            recommendFriendList[i] = new HireProxy();
            recommendFriendList[i].InitGroup(uiPrefab.GetChildControl<Transform>("Container_CallFriend/Container_Recommend/Friend" + (i + 1)).gameObject);
        }
    }

    /// <summary>
    /// 刷新好友卡牌
    /// </summary>
    public void RefreshFriendLeader()
    {
        // Empties all eight proxies first, so entries left over from a longer earlier list don't
        // stay visible.
        for (int i = 0; i < MaxNum; i++)
        {
            hireFriendList[i].SetCardGroupValue(null);
            recommendFriendList[i].SetCardGroupValue(null);
        }

        // The tip depends only on the friend list; an empty recommended list shows no tip.
        lblTip.gameObject.SetActive(Singleton<FriendMercenaryMgr>.Instance.friendLeaderList.Count == 0);
        
        // At most four entries are shown. For example, six friend leaders fill Friend1 to Friend4
        // and the rest are not shown.
        int _hireCount = Mathf.Min(FriendMercenaryMgr.Instance.friendLeaderList.Count, MaxNum);
        for (int i = 0; i < _hireCount; i++)
        {
            // The proxy is declared inside the loop, so each click delegate captures its own proxy
            // rather than the last one.
            HireProxy friendProxy = hireFriendList[i];
            friendProxy.SetCardGroupValue(FriendMercenaryMgr.Instance.friendLeaderList[i]);
            friendProxy.SetOnClickCall(delegate()
            {
                // Only one friend card may be in the team. Clicking a different friend shows
                // "HasFriendCard". Clicking the same one passes through to AddCardToTeam, which
                // removes it because it is already seated.
                FriendMercenaryCard _friendCard = CardTeamMgr.Instance.normalTeam.IsExistFriendCard();
                if (_friendCard != null && _friendCard.cid != friendProxy.hireInfo.cid)
                {
                    GameMessage.ShowMessage("HasFriendCard");
                    return;
                }
                AddCardToTeam(friendProxy, friendProxy.hireInfo, 0);
            });
        }

        // Same handling as the friend list, applied to recommended leaders.
        int _recommendCount = Mathf.Min(FriendMercenaryMgr.Instance.recommendLeaderList.Count, MaxNum);
        for (int i = 0; i < _recommendCount; i++)
        {
            HireProxy recommendProxy = recommendFriendList[i];
            recommendProxy.SetCardGroupValue(FriendMercenaryMgr.Instance.recommendLeaderList[i]);
            recommendProxy.SetOnClickCall(delegate()
            {
                FriendMercenaryCard _friendCard = CardTeamMgr.Instance.normalTeam.IsExistFriendCard();
                if (_friendCard != null && _friendCard.cid != recommendProxy.hireInfo.cid)
                {
                    GameMessage.ShowMessage("HasFriendCard");
                    return;
                }
                AddCardToTeam(recommendProxy, recommendProxy.hireInfo, 0);
            });
        }
    }

    /// <summary>
    /// Lets each proxy redraw its own state after the team changes; CheckTeamMembers calls it after
    /// every slot change.
    /// </summary>
    public void RefreshFriendLeaderState()
    {
        for (int i = 0; i < MaxNum; i++)
        {
            hireFriendList[i].Refresh();
            recommendFriendList[i].Refresh();
        }
    }

    /// <summary>
    /// 点击了战斗按钮
    /// </summary>
    void OnFight()
    {
        // A battle needs a leader in slot 0 before anything is sent.
        if (teamData.recordBattle[0] == null)
        {
            BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("MustHaveTeamLeader"), null, null);
            return;
        }
        // Without a friend card the fight request goes out at once. With one, the player first
        // confirms the hire terms, and the fight is sent only after the hire succeeds.
        FriendMercenaryCard _hireInfo = CardTeamMgr.Instance.normalTeam.IsExistFriendCard();
        if (_hireInfo == null)
        {
            CombatMgr.Instance.Send_Fight(levelId);
        }
        else
        {
            // The message fills its placeholders in this order: friend name, card name, price,
            // give percentage and cooldown.
            string _text = string.Format(GameMessage.GetLang("ReqFriendCard"), _hireInfo.friendName, _hireInfo.cardData.GetName(), _hireInfo.price, _hireInfo.givePer, _hireInfo.cd);
            BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(_text, GameMessage.GetLang("$Win_PlayerChangeName_Cancel"), GameMessage.GetLang("$Win_PlayerChangeName_Sure"), delegate { }, delegate
            {
                FriendMercenaryMgr.Instance.selectHireInfo = _hireInfo;
                // The fight request is stored as the hire-success callback, so a failed or
                // unanswered hire never starts the battle.
                FriendMercenaryMgr.Instance.hireSuccessFunc = delegate
                {
                    CombatMgr.Instance.Send_Fight(levelId);
                };
                FriendMercenaryMgr.Instance.SendHireMercenary(_hireInfo.cid);
            });
        }
    }

    /// <summary>
    /// Finds every control under the prefab and wires its events. This runs before any open, so it
    /// must not touch teamData, which is assigned later by OpenTeamWindow.
    /// </summary>
    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        buttonBack = uiPrefab.GetChildControl<UIButton>("Btn_Close");
        buttonRule = uiPrefab.GetChildControl<UIButton>("Btn_Rule");
        EventDelegate.Add(buttonRule.onClick, new EventDelegate.Callback(BaseWindowWrapper<CardTeamRuleWindow>.Open));
        saveTeam = uiPrefab.GetChildControl<UIButton>("Btn_SaveTeam");
        EventDelegate.Set(buttonBack.onClick, CloseHandle);
        // Saving passes false as the second argument, while closing in normal mode passes true;
        // both return through OnReturn.
        EventDelegate.Set(saveTeam.onClick, delegate
        {
            teamData.SaveTeamMembers(OnReturn, false);
        });

        // Each battle slot label shows the level at which that slot opens, looked up with a
        // 1-based slot number.
        for (int i = 0; i < 4; i++)
        {
            battleFateList[i] = new UIFateGroup();
            string path = string.Format("TeamPanel/Team/FateGroup{0}", i + 1);
            battleFateList[i].InitGroup(uiPrefab.GetChildControl<Transform>(path).gameObject);
            path = string.Format("TeamPanel/Team/TeamInfor{0}", i + 1);
            battlePosition[i] = uiPrefab.GetChildControl<Transform>(path);
            path = string.Format("TeamPanel/Team/TeamInfor{0}/Lbl_OpenLevel", i + 1);
            unlockBattle[i] = uiPrefab.GetChildControl<UILabelEx>(path);
            // RefreshTeam later hides this label for slots the player has already unlocked.
            unlockBattle[i].text = GameMessage.GetLang("OpenPositionLevel", RefTeamexp.GetOpenBattleLevel(i + 1));
        }

        for (int i = 0; i < 3; i++)
        {
            reserveFateList[i] = new UIFateGroup();
            string path = string.Format("TeamPanel/Team/Lbl_Buff{0}", i + 1);
            buffListView[i] = uiPrefab.GetChildControl<UILabelEx>(path);
            path = string.Format("TeamPanel/Team/BenchTeamInfor{0}", i + 1);
            reservePosition[i] = uiPrefab.GetChildControl<Transform>(path);
            path = string.Format("TeamPanel/Team/BenchTeamInfor{0}/Lbl_OpenLevel", i + 1);
            unlockReserve[i] = uiPrefab.GetChildControl<UILabelEx>(path);
            unlockReserve[i].text = GameMessage.GetLang("OpenPositionLevel", RefTeamexp.GetOpenLittleFriendLevel(i + 1));
        }

        // Each cheer slot gets a lock overlay filled from its unlock condition, looked up by
        // 0-based index.
        for (int i = 0; i < Singleton<GeneralDefine>.Instance.MaxCheerCount; i++)
        {
            string path = string.Format("TeamPanel/Team/Fighting{0}", i + 1);
            cheerPosition[i] = uiPrefab.GetChildControl<Transform>(path);
            path = string.Format("TeamPanel/Team/Fighting{0}/Container_Lock", i + 1);
            unlockCheer[i] = new UnlockCheerGroup();
            unlockCheer[i].InitGroup(uiPrefab.GetChildControl<Transform>(path).gameObject);
            RefCheerCondition _condition = RefCheerCondition.GetCheerCondition(i);
            unlockCheer[i].SetGroupValue(_condition);
        }

        toggleViewList[0] = uiPrefab.GetChildControl<UIToggle>("UISv_CardList/Type/Btn_All");
        toggleViewList[1] = uiPrefab.GetChildControl<UIToggle>("UISv_CardList/Type/Btn_ThreeKindom");
        toggleViewList[2] = uiPrefab.GetChildControl<UIToggle>("UISv_CardList/Type/Btn_Eastern");
        toggleViewList[3] = uiPrefab.GetChildControl<UIToggle>("UISv_CardList/Type/Btn_Western");
        toggleViewList[4] = uiPrefab.GetChildControl<UIToggle>("UISv_CardList/Type/Btn_Frozen");
        tgeFriendLeader = uiPrefab.GetChildControl<UIToggle>("UISv_CardList/Type/Btn_CallFriend");
        btnFriendLeader = uiPrefab.GetChildControl<UIButton>("UISv_CardList/Type/Btn_CallFriend");

        // Filter toggles by camp. NGUI fires onChange when a toggle turns off as well as on, so
        // each handler acts only when its own toggle becomes active. The "All" handler also
        // refreshes the list directly.
        EventDelegate.Add(toggleViewList[0].onChange, delegate
        {
            if (toggleViewList[0].value)
            {
                cardListView.ToggleCampType = CampType.None;
                cardListView.RefreshListView();
            }
        });
        EventDelegate.Add(toggleViewList[1].onChange, delegate
        {
            if (toggleViewList[1].value)
            {
                cardListView.ToggleCampType = CampType.ThreeKingdoms;
            }
        });
        EventDelegate.Add(toggleViewList[2].onChange, delegate
        {
            if (toggleViewList[2].value)
            {
                cardListView.ToggleCampType = CampType.Eastern;
            }
        });
        EventDelegate.Add(toggleViewList[3].onChange, delegate
        {
            if (toggleViewList[3].value)
            {
                cardListView.ToggleCampType = CampType.Western;
            }
        });
        EventDelegate.Add(toggleViewList[4].onChange, delegate
        {
            if (toggleViewList[4].value)
            {
                cardListView.ToggleCampType = CampType.Blizzard;
            }
        });
        // The friend-leader button repopulates the friend panel each time it is clicked.
        EventDelegate.Set(btnFriendLeader.onClick, OnFriendLeaderClick);

        cardListView.Init(uiPrefab.GetChildControl<UIPanel>("UISv_CardList/Panel"));
        // Clicking a list card adds it to the team or removes it. AddCardToTeam's signature
        // matches the list item events, so hire proxies can call it too.
        cardListView.ItemClickEvent = AddCardToTeam;
        cardListView.ItemWrapEnterEvent = EnterListView;
        cardListView.ItemWrapOutEvent = OutListView;
        cardListView.Sort = CardInfo.CompareCard;
        // No filter by default; OpenTeamWindow replaces it with the caller's predicate before
        // every open.
        cardListView.Predicate = null;

        toggleCheer = uiPrefab.GetChildControl<UIToggle>("Tge_Fighting");
        cheerUnlockLevel = uiPrefab.GetChildControl<UILabelEx>("Tge_Fighting/Lbl_OpenLevel");
        cheerUnlockLevel.text = GameMessage.GetLang("OpenPositionLevel", Singleton<GeneralDefine>.Instance.CheerOpenLevel);
        // The level label needs a click trigger so that a locked cheer toggle still explains its
        // opening level; RefreshTeam disables the toggle's own collider until that level is
        // reached.
        UIEventTrigger _trigger = NGUITools.AddMissingComponent<UIEventTrigger>(cheerUnlockLevel);
        EventDelegate.Add(_trigger.onClick, delegate
        {
            GameMessage.ShowMessage("$cardfightOpenTip", Singleton<GeneralDefine>.Instance.CheerOpenLevel);
        });

        cheerGroup = uiPrefab.GetChildControl<TweenPosition>("TeamPanel/Team");
        captainSkill = uiPrefab.GetChildControl<UILabelEx>("TeamPanel/Team/Lbl_LeaderSkill");
        powerValue = uiPrefab.GetChildControl<UILabelEx>("TeamPanel/Team/Lbl_Power");
        teamTitle = uiPrefab.GetChildControl<UILabelEx>("Lbl_Title");
        cheerStarNum = uiPrefab.GetChildControl<UILabelEx>("TeamPanel/Team/StarBuff/Lbl_Star");
        cheerStarProgress = uiPrefab.GetChildControl<UIProgressBar>("TeamPanel/Team/StarBuff/UIPrg_Star");
        cheerBuffDesc = uiPrefab.GetChildControl<UILabelEx>("TeamPanel/Team/StarBuff/Lbl_Buff");
        starBuffRule = uiPrefab.GetChildControl<UIButton>("TeamPanel/Team/StarBuff/Btn_Rule");
        EventDelegate.Add(starBuffRule.onClick, new EventDelegate.Callback(BaseWindowWrapper<StarBuffViewWindow>.Open));

        // Both panels are registered as sub-panels of the window.
        subUIPanels.Add(cardListView.cardListPanel);
        subUIPanels.Add(uiPrefab.GetChildControl<UIPanel>("TeamPanel"));

        // Must run after the other lookups because it binds the fight button and the friend
        // containers from the same prefab.
        InitFriendLeader();
    }

    /// <summary>
    /// The friend-leader button is active only in hire mode, set in OnOpen. In hire mode, closing
    /// calls ResetSaveTeam and then returns; in normal mode it saves through SaveTeamMembers, which
    /// calls OnReturn.
    /// </summary>
    void CloseHandle()
    {
        if (btnFriendLeader.gameObject.activeSelf)
        {
            teamData.ResetSaveTeam();
            OnReturn();
        }
        else
        {
            teamData.SaveTeamMembers(OnReturn, true);
        }
    }

    /// <summary>
    /// Handlers for card info, deletion, addition, mercenary query and cheer unlock are registered
    /// here and removed in OnPreClose, so the window reacts only while open. RefreshTeam then lays
    /// out the slots from teamData, which must already be set.
    /// </summary>
    protected override void OnPreOpen()
    {
        Singleton<ProtolHandler>.Instance.RegisterHandler(3, 2, OnGetCardInfoResult, false);
        Singleton<ProtolHandler>.Instance.RegisterHandler(3, 3, OnDeleteCardResult, false);
        Singleton<ProtolHandler>.Instance.RegisterHandler(3, 4, OnAddCard, false);
        Singleton<ProtolHandler>.Instance.RegisterHandler(3, 49, OnQueryMercenaryCards, false);
        Singleton<ProtolHandler>.Instance.RegisterHandler(14, 0, RefreshCheerUnlock, false);
        Singleton<ProtolHandler>.Instance.RegisterHandler(14, 1, RefreshCheerUnlock, false);
        // The global return action is routed through CloseHandle so it saves or resets like the
        // close button.
        EventDelegate.Add(Launch.OnClickReturn, CloseHandle);
        base.OnPreOpen();
        RefreshTeam();
    }

    /// <summary>
    /// Chooses between normal and hire layouts from the one-shot flag, then always starts with the
    /// cheer toggle off and the cheer panel tweened back.
    /// </summary>
    protected override void OnOpen()
    {
        base.OnOpen();
        // Normal mode resets element filtering and selects "All". Hire mode selects the
        // friend-leader tab and loads the friend lists before refreshing the card list.
        if (!isOpenFriendLeader)
        {
            cardListView.ToggleElementType = ElementType.None;
            toggleViewList[0].GetComponent<UIToggle>().value = true;
            cardListView.RefreshListView();
        }
        else
        {
            tgeFriendLeader.value = true;
            RefreshFriendLeader();
            cardListView.RefreshListView();
        }
        // Fight and friend-leader controls exist only in hire mode, where saving is hidden;
        // CloseHandle uses btnFriendLeader's active state to tell the two modes apart.
        btnFight.gameObject.SetActive(isOpenFriendLeader);
        saveTeam.gameObject.SetActive(!isOpenFriendLeader);
        btnFriendLeader.gameObject.SetActive(isOpenFriendLeader);
        // Cleared here so only the open that OpenHire requested uses hire mode.
        isOpenFriendLeader = false;
        // With the cheer toggle off, list clicks fill battle and reserve slots rather than cheer
        // slots.
        toggleCheer.value = false;
        cheerGroup.PlayReverse();
    }

    /// <summary>
    /// Removes exactly the handlers OnPreOpen added, including the return hook.
    /// </summary>
    protected override void OnPreClose()
    {
        base.OnPreClose();
        Singleton<ProtolHandler>.Instance.UnregisterHandler(3, 2, OnGetCardInfoResult);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(3, 4, OnAddCard);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(3, 3, OnDeleteCardResult);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(3, 49, OnQueryMercenaryCards);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(14, 0, RefreshCheerUnlock);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(14, 1, RefreshCheerUnlock);
        EventDelegate.Remove(Launch.OnClickReturn, CloseHandle);
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    /// <summary>
    /// Rebuilds every slot from teamData. Slots below the player's unlocked count show their saved
    /// card and hide the lock label; slots above it are cleared and show the label. For example,
    /// with 3 unlocked battle slots, slots 0 to 2 show cards and slot 3 shows its opening level.
    /// </summary>
    void RefreshTeam()
    {
        int _battleCount = Singleton<PlayerInforMgr>.Instance.GetTotalBattleNumber();
        for (int i = 0; i != _battleCount; i++)
        {
            CardInfo _card = teamData.recordBattle[i];
            SetBattleView(i, _card, null);
            unlockBattle[i].gameObject.SetActive(false);
        }
        // Passing null clears both the slot view and teamData.recordBattle at that index, so a
        // card saved in a locked slot is dropped from the records.
        for (int i = _battleCount; i < 4; i++)
        {
            SetBattleView(i, null, null);
            unlockBattle[i].gameObject.SetActive(true);
        }

        int _reserveCount = Singleton<PlayerInforMgr>.Instance.GetTotalLittleFriend();
        for (int i = 0; i != _reserveCount; i++)
        {
            CardInfo _card = teamData.recordReserve[i];
            SetReserveView(i, _card, null);
            unlockReserve[i].gameObject.SetActive(false);
        }
        for (int i = _reserveCount; i < 3; i++)
        {
            SetReserveView(i, null, null);
            unlockReserve[i].gameObject.SetActive(true);
        }

        for (int i = 0; i < Singleton<GeneralDefine>.Instance.MaxCheerCount; i++)
        {
            CardInfo _card = teamData.recordCheer[i];
            SetCheerView(i, _card, null);
        }

        // Both checks call ChcekConsumeLevel with false as the second argument, while the unlock
        // overlay's click passes true. Below the open level the label shows and the toggle's
        // collider is disabled.
        cheerUnlockLevel.gameObject.SetActive(!Singleton<PlayerInforMgr>.Instance.ChcekConsumeLevel(Singleton<GeneralDefine>.Instance.CheerOpenLevel, false));
        toggleCheer.collider.enabled = Singleton<PlayerInforMgr>.Instance.ChcekConsumeLevel(Singleton<GeneralDefine>.Instance.CheerOpenLevel, false);
        RefreshCheerUnlock(null);
    }

    /// <summary>
    /// Shows each cheer slot's lock overlay unless its index is in teamData.unlockCheer. It is also
    /// the handler for protocol 14/0 and 14/1, and ignores the packet.
    /// </summary>
    void RefreshCheerUnlock(RenreVio.NetworkPacket _msg)
    {
        for (int i = 0; i < Singleton<GeneralDefine>.Instance.MaxCheerCount; i++)
        {
            unlockCheer[i].parent.SetActive(!teamData.unlockCheer.Contains(i));
        }
    }

    /// <summary>
    /// Puts a card in a battle slot, or clears the slot when _card is null. The record is written
    /// first so fate, power and leader text all see the new team. _group is the list item that
    /// triggered the add, if any; it gets marked selected and turns on fate tips.
    /// </summary>
    void SetBattleView(int _index, CardInfo _card, UITeamCardGroup _group = null)
    {
        teamData.recordBattle[_index] = _card;
        FreshFateView(_group);
        UITeamCardGroup _view = battleListView[_index];
        if (_card != null)
        {
            // The slot view is created on first use from a pooled card placed under the slot's
            // transform, and is reused for later cards in the same slot.
            if (_view == null)
            {
                _view = new UITeamCardGroup();
                _view.SetTeamType(teamData.tpye);
                _view.InitGroup(Singleton<CardPoolManager>.Instance.RequireCard(battlePosition[_index].gameObject, true));
            }
            if (_group != null)
            {
                _group.SetCheckSprite("SelectIcon");
            }
            _view.SetCardGroupValue(_card);
            // Clicking a seated card empties its slot through this same method.
            _view.SetOnClickCall(delegate
            {
                SetBattleView(_index, null, null);
            }, false);
        }
        else if (_view != null)
        {
            // On removal the list item's selection mark is cleared before the pooled card is
            // recycled and the view dropped, so the next add creates a fresh view.
            cardListView.SetCheckSprite(_view.card, string.Empty);
            Singleton<CardPoolManager>.Instance.Recycle(_view.parent);
            _view.SetCardGroupValue((CardInfo)null);
            _view = null;
        }
        battleListView[_index] = _view;
        // Battle slots also refresh the leader description, since slot 0 is the leader.
        powerValue.text = teamData.GetTeamPower().ToString();
        CheckTeamMembers();
        RefreshTeamLeaderDesc();
    }

    /// <summary>
    /// Same flow as SetBattleView for reserve slots, plus the HP, attack and defence bonuses the
    /// reserve grants. "F0" rounds to whole numbers, so 123.6 shows as 124.
    /// </summary>
    void SetReserveView(int _index, CardInfo _card, UITeamCardGroup _group = null)
    {
        teamData.recordReserve[_index] = _card;
        FreshFateView(_group);
        buffListView[0].text = GameMessage.GetLang("Life") + " " + teamData.AdditionHP().ToString("F0");
        buffListView[1].text = GameMessage.GetLang("Attack1") + " " + teamData.AdditionATK().ToString("F0");
        buffListView[2].text = GameMessage.GetLang("Defend") + " " + teamData.AdditionDEF().ToString("F0");
        UITeamCardGroup _view = reserveListView[_index];
        if (_card != null)
        {
            if (_view == null)
            {
                _view = new UITeamCardGroup();
                _view.SetTeamType(teamData.tpye);
                _view.InitGroup(Singleton<CardPoolManager>.Instance.RequireCard(reservePosition[_index].gameObject, true));
            }
            if (_group != null)
            {
                _group.SetCheckSprite("SelectIcon");
            }
            _view.SetCardGroupValue(_card);
            _view.SetOnClickCall(delegate
            {
                SetReserveView(_index, null, null);
            }, false);
        }
        else if (_view != null)
        {
            cardListView.SetCheckSprite(_view.card, string.Empty);
            Singleton<CardPoolManager>.Instance.Recycle(_view.parent);
            _view.SetCardGroupValue((CardInfo)null);
            _view = null;
        }
        reserveListView[_index] = _view;
        powerValue.text = teamData.GetTeamPower().ToString();
        CheckTeamMembers();
    }

    /// <summary>
    /// Same flow as SetBattleView for cheer slots. RefreshCheerBuff runs right after the record
    /// changes so power and the star buff reflect it.
    /// </summary>
    void SetCheerView(int _index, CardInfo _card, UITeamCardGroup _group = null)
    {
        teamData.recordCheer[_index] = _card;
        teamData.RefreshCheerBuff();
        FreshFateView(_group);
        UITeamCardGroup _view = cheerListView[_index];
        if (_card != null)
        {
            if (_view == null)
            {
                _view = new UITeamCardGroup();
                _view.SetTeamType(teamData.tpye);
                _view.InitGroup(Singleton<CardPoolManager>.Instance.RequireCard(cheerPosition[_index].gameObject, true));
            }
            if (_group != null)
            {
                _group.SetCheckSprite("SelectIcon");
            }
            _view.SetCardGroupValue(_card);
            _view.SetOnClickCall(delegate
            {
                SetCheerView(_index, null, null);
            }, false);
        }
        else if (_view != null)
        {
            cardListView.SetCheckSprite(_view.card, string.Empty);
            Singleton<CardPoolManager>.Instance.Recycle(_view.parent);
            _view.SetCardGroupValue((CardInfo)null);
            _view = null;
        }
        cheerListView[_index] = _view;
        powerValue.text = teamData.GetTeamPower().ToString();

        // Finds the star buff for the current star total and how many stars the next tier needs.
        // For example, 7 stars with NextAmount 10 gives a progress of 0.7 and the text "7/10"; a
        // NextAmount of 0, or no buff found, gives a full bar and "Max".
        int _starAmount = teamData.CheerStarAmount;
        RefCheerStarBuff _starBuff = RefCheerStarBuff.GetBuffByAmount(_starAmount);
        RefSkillInfo _skill = _starBuff != null ? RefSkillInfo.GetRefSkillInfo(_starBuff.SkillID) : null;
        int _nextAmount = _starBuff != null ? _starBuff.NextAmount : 0;
        cheerStarProgress.value = _nextAmount > 0 ? (float)_starAmount / _nextAmount : 1f;
        cheerStarNum.text = _nextAmount > 0 ? string.Format("{0}/{1}", _starAmount, _nextAmount) : "Max";
        // With no matching skill, the label gets the raw key string rather than a looked-up text.
        cheerBuffDesc.text = _skill != null ? _skill.GetSkillDesc(1) : "$Win_CardTeam_StarBuffNone";
        CheckTeamMembers();
    }

    /// <summary>
    /// Redraws fate icons for battle and reserve slots only; cheer cards have no fate groups.
    /// _addCard is non-null only when a list card was just added, which is the case that lets
    /// UIFateGroup pop fate tips.
    /// </summary>
    void FreshFateView(UIBaseCardGroup _addCard)
    {
        for (int i = 0; i != 4; i++)
        {
            CardInfo _card = teamData.recordBattle[i];
            battleFateList[i].SetCardGroupValue(_card, _addCard);
        }
        for (int i = 0; i != 3; i++)
        {
            CardInfo _card = teamData.recordReserve[i];
            reserveFateList[i].SetCardGroupValue(_card, _addCard);
        }
    }

    /// <summary>
    /// Updates only the list items currently built by the wrap grid, from FirstItemIndex up to but
    /// not including LastItemIndex. Team members are greyed and the fate toggle shows whether
    /// adding the card would open a fate. Items outside that range are updated by EnterListView and
    /// refreshes.
    /// </summary>
    void CheckTeamMembers()
    {
        for (int i = cardListView.wrapGrid.FirstItemIndex; i < cardListView.wrapGrid.LastItemIndex; i++)
        {
            UIChangeTeamGroup _group = cardListView.wrapCardList[i];
            _group.portraitSprite.color = teamData.CheckSameMembers(_group.card) ? Color.gray : Color.white;
            _group.toggleFate.value = teamData.CheckWillOpenFate(_group.card);
        }
        RefreshFriendLeaderState();
    }

    /// <summary>
    /// With no leader the skill text is cleared and saving is disabled, so a team without slot 0
    /// filled cannot be saved.
    /// </summary>
    void RefreshTeamLeaderDesc()
    {
        if (teamData.recordBattle.Count == 0)
        {
            captainSkill.text = string.Empty;
            saveTeam.isEnabled = false;
            return;
        }
        CardInfo _leader = teamData.recordBattle[0];
        if (_leader == null)
        {
            captainSkill.text = string.Empty;
            saveTeam.isEnabled = false;
            return;
        }
        saveTeam.isEnabled = true;
        RefSkillInfo _leaderSkill = RefSkillInfo.GetRefSkillInfo(_leader.cardData.LeaderSkillID);
        captainSkill.text = _leaderSkill != null ? _leaderSkill.GetSkillIntroduce() : string.Empty;

        // The friend leader skill is added only when the feature is enabled, a friend card is in
        // the team, and it is not the same card as the leader. The same card would repeat its own
        // skill.
        if (!Singleton<GeneralDefine>.Instance.OpenFriendLeader)
        {
            return;
        }
        FriendMercenaryCard _friendCard = teamData.IsExistFriendCard();
        if (_friendCard == null)
        {
            return;
        }
        if (_leader.cardData.ID == _friendCard.cardData.ID)
        {
            return;
        }
        RefCard _friendData = _friendCard.cardData;
        if (_friendData == null)
        {
            return;
        }
        RefSkillInfo _friendSkill = RefSkillInfo.GetRefSkillInfo(_friendData.LeaderSkillID);
        if (_friendSkill == null)
        {
            return;
        }
        // The result is two lines: the own leader skill with its label, then the friend leader
        // skill with its label.
        captainSkill.text = GameMessage.GetLang("$Win_CardTeam_LeaderSkill") + " " + captainSkill.text + "\n" + GameMessage.GetLang("FriendLeaderDesc") + " " + _friendSkill.GetSkillIntroduce();
    }

    /// <summary>
    /// Toggle-style add. A card already seated in any battle, reserve or cheer slot is removed and
    /// nothing else happens. Otherwise it is placed in the first free slot of the active group.
    /// _index is not used.
    /// </summary>
    void AddCardToTeam(UIChangeTeamGroup _cardGroup, CardInfo _card, int _index)
    {
        // Matching is by sId, the owned card instance, and only within unlocked slot counts.
        for (int i = 0; i != Singleton<PlayerInforMgr>.Instance.GetTotalBattleNumber(); i++)
        {
            if (battleListView[i] != null && battleListView[i].sid == _card.sId)
            {
                SetBattleView(i, null, null);
                return;
            }
        }
        for (int i = 0, count = Singleton<PlayerInforMgr>.Instance.GetTotalLittleFriend(); i != count; i++)
        {
            if (reserveListView[i] != null && reserveListView[i].sid == _card.sId)
            {
                SetReserveView(i, null, null);
                return;
            }
        }
        for (int i = 0, count = Singleton<GeneralDefine>.Instance.MaxCheerCount; i != count; i++)
        {
            if (cheerListView[i] != null && cheerListView[i].sid == _card.sId)
            {
                SetCheerView(i, null, null);
                return;
            }
        }

        // A second copy of the same card template is refused, even though it is a different owned
        // card.
        if (teamData.IsExistTeamByRefID(_card.cardData.ID))
        {
            GameMessage.ShowMessage("WaringSameCard");
            return;
        }

        // Cheer toggle off: battle slots fill before reserve slots, each in index order. When all
        // unlocked slots are full, every unlocked slot shakes instead.
        if (!toggleCheer.value)
        {
            for (int i = 0; i != Singleton<PlayerInforMgr>.Instance.GetTotalBattleNumber(); i++)
            {
                if (battleListView[i] == null)
                {
                    SetBattleView(i, _card, _cardGroup);
                    return;
                }
            }
            for (int i = 0, count = Singleton<PlayerInforMgr>.Instance.GetTotalLittleFriend(); i != count; i++)
            {
                if (reserveListView[i] == null)
                {
                    SetReserveView(i, _card, _cardGroup);
                    return;
                }
            }
            for (int i = 0; i != Singleton<PlayerInforMgr>.Instance.GetTotalBattleNumber(); i++)
            {
                iTween.ShakePosition(battlePosition[i].gameObject, iTween.Hash("amount", new Vector3(0.02f, 0.025f, 0f), "time", 0.5f));
            }
            for (int i = 0, count = Singleton<PlayerInforMgr>.Instance.GetTotalLittleFriend(); i != count; i++)
            {
                iTween.ShakePosition(reservePosition[i].gameObject, iTween.Hash("amount", new Vector3(0.02f, 0.025f, 0f), "time", 0.5f));
            }
        }
        else
        {
            // Cheer toggle on: free slots are searched in the order of teamData.unlockCheer, not
            // by slot index, and locked cheer slots are never filled.
            for (int i = 0; i < teamData.unlockCheer.Count; i++)
            {
                int _cheerIndex = teamData.unlockCheer[i];
                if (cheerListView[_cheerIndex] == null)
                {
                    SetCheerView(_cheerIndex, _card, _cardGroup);
                    return;
                }
            }
            // When every unlocked cheer slot is full, they all shake.
            for (int i = 0; i != teamData.unlockCheer.Count; i++)
            {
                int _cheerIndex = teamData.unlockCheer[i];
                iTween.ShakePosition(cheerPosition[_cheerIndex].gameObject, iTween.Hash("amount", new Vector3(0.02f, 0.025f, 0.45f), "time", 0.5f));
            }
        }
    }

    /// <summary>
    /// Registered as ItemWrapOutEvent and does nothing, so an item scrolling out of view is left
    /// unchanged here.
    /// </summary>
    void OutListView(UIChangeTeamGroup _group, CardInfo _card, int _index)
    {
    }

    /// <summary>
    /// When a list item scrolls into view and its card isn't in the team, a FocusCard message is
    /// sent with that item's object.
    /// </summary>
    void EnterListView(UIChangeTeamGroup _group, CardInfo _card, int _index)
    {
        if (!teamData.IsExistTeamBySid(_card.sId))
        {
            WinMsg.SendMsg(WinMsgType.FocusCard, _group.parent);
        }
    }

    /// <summary>
    /// Refreshes the list only when the server reports the deletion succeeded.
    /// </summary>
    void OnDeleteCardResult(RenreVio.NetworkPacket _msg)
    {
        c2g.S_DelCard.data _data = _msg.GetPacketData<c2g.S_DelCard.data>();
        if (_data.success)
        {
            cardListView.RefreshListView();
        }
    }

    /// <summary>
    /// Any added card refreshes the whole list; the packet is not read.
    /// </summary>
    void OnAddCard(RenreVio.NetworkPacket _msg)
    {
        cardListView.RefreshListView();
    }

    /// <summary>
    /// Mercenary query results, which OpenHire requests, repopulate the friend panel only while
    /// friend leaders are enabled.
    /// </summary>
    void OnQueryMercenaryCards(RenreVio.NetworkPacket _msg)
    {
        if (!Singleton<GeneralDefine>.Instance.OpenFriendLeader)
        {
            return;
        }
        RefreshFriendLeader();
    }

    /// <summary>
    /// Redraws the updated card's list entry. The slots are fully rebuilt only when that card is in
    /// the team, so its slot view and power pick up the new data.
    /// </summary>
    void OnGetCardInfoResult(RenreVio.NetworkPacket _msg)
    {
        c2g.S_CardInfo.data _data = _msg.GetPacketData<c2g.S_CardInfo.data>();
        int _sid = _data.card.sId;
        CardInfo _card = Singleton<CardListMgr>.Instance.GetPlayerCardInfo(_sid);
        cardListView.RefreshCardView(_card);
        if (teamData.IsExistTeamBySid(_sid))
        {
            RefreshTeam();
        }
    }

    void OnFriendLeaderClick()
    {
        RefreshFriendLeader();
    }

    /// <summary>
    /// Enters hire mode for a level. The team is saved locally before opening, and a close in hire
    /// mode later calls ResetSaveTeam. The flag and level are set before the open so OnOpen picks
    /// them up, and the mercenary list is requested afterwards; its reply arrives through
    /// OnQueryMercenaryCards.
    /// </summary>
    public void OpenHire(int _levelId)
    {
        Singleton<FriendMercenaryMgr>.Instance.selectHireInfo = null;
        Singleton<CardTeamMgr>.Instance.normalTeam.LocalSaveTeam();
        levelId = _levelId;
        isOpenFriendLeader = true;
        DefaultOpen.OpenNormalTeamWindow();
        Singleton<FriendMercenaryMgr>.Instance.SendQueryMercenaryCards();
    }

    /// <summary>
    /// Opens on the manager's team of the given type with no list filter.
    /// </summary>
    public void OpenTeamWindow(TeamType _type)
    {
        OpenTeamWindow(Singleton<CardTeamMgr>.Instance.GetTeam(_type), null);
    }

    /// <summary>
    /// Opens on the given team (a guild-war point's team, which no manager holds); the list leaves
    /// out the cards for which _predicate is true.
    /// </summary>
    public void OpenTeamWindow(CardTeamData _teamData, System.Predicate<CardInfo> _predicate)
    {
        // teamData and the filter must be set before the window opens, because OnPreOpen and
        // OnOpen read them. The title comes from a language key built from the team type.
        teamData = _teamData;
        cardListView.Predicate = _predicate;
        teamTitle.text = GameMessage.GetLang("TeamType_" + _teamData.tpye.ToString());
        WindowManager.Instance.OpenAndRecordAllOpen<CardTeamWindow>(new BaseWindow[] { BaseWindowWrapper<CardTeamWindow>.instance });
    }

    /// <summary>
    /// Row of up to five fate icons for one seated card. It remembers each icon's last open state
    /// so it can tell when a fate has just opened.
    /// </summary>
    public class UIFateGroup : UIGroup
    {
        GameObject[] cardFate = new GameObject[5];
        /// <summary>
        /// Previous open state per icon, compared in SetCardGroupValue to detect a change from
        /// closed to open.
        /// </summary>
        bool[] fateOpen = new bool[5];

        public override void InitGroup(GameObject _parent)
        {
            base.InitGroup(_parent);
            for (int i = 0; i < cardFate.Length; i++)
            {
                string path = string.Format("Spt_Fate{0}", i + 1);
                cardFate[i] = _parent.GetChildControl<Transform>(path).gameObject;
            }
        }

        protected override void ClearGroup()
        {
            base.ClearGroup();
            for (int i = 0; i < cardFate.Length; i++)
            {
                NGUITools.SetActive(cardFate[i], false);
            }
        }

        /// <summary>
        /// Shows which of the card's fates are open given its equipment and the window's current
        /// team. A null card clears the row.
        /// </summary>
        public void SetCardGroupValue(CardInfo _card, UIBaseCardGroup _addCard)
        {
            // sid is 0 for an empty slot.
            sid = _card != null ? _card.sId : 0;
            if (_card == null)
            {
                ClearGroup();
                return;
            }
            List<EquipInfo> _equipList = Singleton<ItemMgr>.Instance.GetHeroEquip(_card.sId);
            // Fates beyond the fifth are ignored, and icons past the card's fate count are hidden
            // below. For example, a card with 3 fates shows icons 1 to 3 as they apply and hides 4
            // and 5.
            int _loopCount = Mathf.Min(_card.cardData.FateID.Count, cardFate.Length);
            for (int i = 0; i < _loopCount; i++)
            {
                RefCardFate _refFate = RefCardFate.GetCardFate(_card.cardData.FateID[i]);
                if (_refFate == null)
                {
                    fateOpen[i] = false;
                    NGUITools.SetActive(cardFate[i], false);
                    continue;
                }
                bool _fate = _refFate.FateOpen(_card.sId, _equipList, BaseWindowWrapper<CardTeamWindow>.instance.teamData);
                // A tip pops only for fates that need other cards, only when the fate has just
                // gone from closed to open, and only when the change came from adding a list card.
                // Plain redraws such as RefreshTeam pass no _addCard and stay silent.
                if (_fate && _refFate.NeedCardID.Count > 0 && _fate != fateOpen[i] && _addCard != null)
                {
                    BaseWindowWrapper<FateTipWindow>.instance.AddTips(_refFate.GetName(), _refFate.GetFateViewString());
                }
                fateOpen[i] = _fate;
                NGUITools.SetActive(cardFate[i], _fate);
            }
            for (int i = _loopCount; i < cardFate.Length; i++)
            {
                NGUITools.SetActive(cardFate[i], false);
            }
        }
    }

    /// <summary>
    /// Lock overlay on a cheer slot that shows its unlock requirement and reacts to clicks.
    /// </summary>
    public class UnlockCheerGroup : UIGroup
    {
        UILabelEx needLevel;
        UILabelEx needVip;
        UILabelEx needCrystal;

        public override void InitGroup(GameObject _parent)
        {
            base.InitGroup(_parent);
            // The overlay object gets a click trigger, used as this group's button for
            // SetOnClickCall.
            groupButton = _parent.AddMissingComponent<UIEventTrigger>();
            needLevel = _parent.GetChildControl<UILabelEx>("Lbl_OpenLevel");
            needVip = _parent.GetChildControl<UILabelEx>("Lbl_OpenVip");
            needCrystal = _parent.GetChildControl<UILabelEx>("Lbl_OpenCrystal");
        }

        /// <summary>
        /// Shows each requirement label whose value is above zero. The click action follows only
        /// the first positive one, checked in this order: level, then VIP, then crystals. For
        /// example, NeedLevel 0 with NeedVip 3 shows the VIP label and the click checks VIP 3.
        /// </summary>
        public void SetGroupValue(RefCheerCondition _cheerCondition)
        {
            needLevel.gameObject.SetActive(_cheerCondition.NeedLevel > 0);
            needLevel.text = _cheerCondition.NeedLevel.ToString();
            needVip.gameObject.SetActive(_cheerCondition.NeedVip > 0);
            needVip.text = _cheerCondition.NeedVip.ToString();
            needCrystal.gameObject.SetActive(_cheerCondition.CostCrystal > 0);
            needCrystal.text = _cheerCondition.CostCrystal.ToString();

            // The level label is first set to the bare number above and then replaced with the
            // localized text.
            if (_cheerCondition.NeedLevel > 0)
            {
                needLevel.text = GameMessage.GetLang("OpenNeedLevel", _cheerCondition.NeedLevel);
                SetOnClickCall(delegate
                {
                    PlayerInforMgr.Instance.ChcekConsumeLevel(_cheerCondition.NeedLevel, true);
                }, false);
            }
            else if (_cheerCondition.NeedVip > 0)
            {
                needVip.text = GameMessage.GetLang("OpenVipLevel", _cheerCondition.NeedVip);
                SetOnClickCall(delegate
                {
                    PlayerInforMgr.Instance.CheckConsumeVipLimit(_cheerCondition.NeedVip, true);
                }, false);
            }
            else if (_cheerCondition.CostCrystal > 0)
            {
                needCrystal.text = _cheerCondition.CostCrystal.ToString();
                SetOnClickCall(delegate
                {
                    // Crystal unlocks ask for confirmation. The purchase for this condition's
                    // CheerNo is sent only if the currency check passes; the result reaches the
                    // window through the protocol 14 handlers.
                    BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("WaringUnlockCheer", _cheerCondition.CostCrystal), delegate
                    {
                        if (PlayerInforMgr.Instance.CheckCurrency(PrizeType.Crystal, _cheerCondition.CostCrystal, true))
                        {
                            CardTeamMgr.Instance.Send_BuyCheerNo(_cheerCondition.CheerNo);
                        }
                    }, delegate { });
                }, false);
            }
            else
            {
                // No requirement applies: the level label is emptied and no click action is set
                // here.
                needLevel.text = string.Empty;
            }
        }
    }

}
