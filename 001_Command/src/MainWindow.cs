/*
 * The main hub window. At init it finds each child control of the prefab by path and wires button
 * clicks to window openers. It also fills dictionaries that map red-dot tag types to labels and
 * unlock types to objects. On pre-open it subscribes to protocol handlers and window messages,
 * which OnPreClose removes again. OnOpen then recomputes the red-dot counts, the team avatars and
 * any pending unlock effects. Unlocks play as a chain (UnlockEffectFirst, then Middle, then End),
 * with each stage started by the previous effect's OnFinished, and End calls CheckEffectView again
 * so ready unlocks play one after another.
 */
using System.Collections.Generic;
using c2g;
using core;
using core.ProtoEnum;
using RenreVio;
using UnityEngine;

public class MainWindow : BaseWindowWrapper<MainWindow>
{
    //Logic
    #region //Unity
    protected override void OnInitUIControlLogic()
    {
        // The toggle collapses and expands both function panels; each change runs RefreshToggle
        // through onChange below.
        toggleFunction = uiPrefab.GetChildControl<UIToggle>("Tge_Function");
        // Each TagType later passed to SetTag must have a label registered in this method, because
        // SetTag reads tagLabel with the indexer and a missing key throws.
        tagLabel[TagType.Toggle] = uiPrefab.GetChildControl<UILabelEx>("Tge_Function/Lbl_Tag");
        horizontalTween = uiPrefab.GetChildControl<UITweener>("Tge_Function/PanelHorizontal/Function");
        verticalTween = uiPrefab.GetChildControl<UITweener>("Tge_Function/PanelVertical/Function");

        // EventDelegate.Set replaces any delegates already on the list, so running this init again
        // does not stack handlers.
        EventDelegate.Set(toggleFunction.onChange, RefreshToggle);

        horizontal = uiPrefab.GetChildControl<UIPanel>("Tge_Function/PanelHorizontal");
        horizontalGrid = uiPrefab.GetChildControl<UIGrid>("Tge_Function/PanelHorizontal/Function");

        divination = uiPrefab.GetChildControl<UIButton>("Tge_Function/PanelHorizontal/Function/Btn_Divination");
        tagLabel[TagType.Divination] = uiPrefab.GetChildControl<UILabelEx>("Tge_Function/PanelHorizontal/Function/Btn_Divination/Lbl_Tag");

        challenge = uiPrefab.GetChildControl<UIButton>("Tge_Function/PanelHorizontal/Function/Btn_Challenge");
        tagLabel[TagType.Challenge] = uiPrefab.GetChildControl<UILabelEx>("Tge_Function/PanelHorizontal/Function/Btn_Challenge/Lbl_Tag");
        // Keys put in unlockObject are the candidates CheckEffectView offers to PullReadyUnlock
        // and whose visibility it sets from CheckUnlock. The effectPathName entry names the iTween
        // path that UnlockEffectMiddle flies the unlock effect along.
        unlockObject[UnlockType.Challenge] = challenge.gameObject;
        effectPathName[UnlockType.Challenge] = "UnlockType_Challenge";

        pvp = uiPrefab.GetChildControl<UIButton>("Tge_Function/PanelHorizontal/Function/Btn_Pvp");
        tagLabel[TagType.PVP] = uiPrefab.GetChildControl<UILabelEx>("Tge_Function/PanelHorizontal/Function/Btn_Pvp/Lbl_Tag");
        unlockObject[UnlockType.PVP] = pvp.gameObject;
        effectPathName[UnlockType.PVP] = "UnlockType_PVP";

        guild = uiPrefab.GetChildControl<UIButton>("Tge_Function/PanelHorizontal/Function/Btn_Guild");
        tagLabel[TagType.Guild] = uiPrefab.GetChildControl<UILabelEx>("Tge_Function/PanelHorizontal/Function/Btn_Guild/Lbl_Tag");
        unlockObject[UnlockType.Guild] = guild.gameObject;
        effectPathName[UnlockType.Guild] = "UnlockType_Guild";

        friend = uiPrefab.GetChildControl<UIButton>("Tge_Function/PanelHorizontal/Function/Btn_Friend");
        tagLabel[TagType.Friend] = uiPrefab.GetChildControl<UILabelEx>("Tge_Function/PanelHorizontal/Function/Btn_Friend/Lbl_Tag");

        // The team button has no tag label, so TagType is never set for it.
        team = uiPrefab.GetChildControl<UIButton>("Tge_Function/PanelHorizontal/Function/Btn_Team");

        buttonBag = uiPrefab.GetChildControl<UIButton>("Tge_Function/PanelHorizontal/Function/Btn_Bag");
        tagLabel[TagType.Bag] = uiPrefab.GetChildControl<UILabelEx>("Tge_Function/PanelHorizontal/Function/Btn_Bag/Lbl_Tag");

        // Most buttons open their window straight through DefaultOpen; challenge goes through the
        // local OnOpenChallengeWindow instead.
        EventDelegate.Set(divination.onClick, DefaultOpen.OpenDivinationWindow);
        EventDelegate.Set(challenge.onClick, OnOpenChallengeWindow);
        EventDelegate.Set(pvp.onClick, DefaultOpen.OpenPvpWindow);
        EventDelegate.Set(guild.onClick, DefaultOpen.OpenGuildWindow);
        EventDelegate.Set(friend.onClick, DefaultOpen.OnGameFriendWindow);
        EventDelegate.Set(team.onClick, DefaultOpen.OpenNormalTeamWindow);
        EventDelegate.Set(buttonBag.onClick, DefaultOpen.OpenBagWindow);

        vertical = uiPrefab.GetChildControl<UIPanel>("Tge_Function/PanelVertical");
        verticalGrid = uiPrefab.GetChildControl<UIGrid>("Tge_Function/PanelVertical/Function");

        tagLabel[TagType.Cultivate] = uiPrefab.GetChildControl<UILabelEx>("Tge_Function/PanelVertical/Function/Btn_Cultivate/Lbl_Tag");
        cultivate = uiPrefab.GetChildControl<UIButton>("Tge_Function/PanelVertical/Function/Btn_Cultivate");

        tagLabel[TagType.Hero] = uiPrefab.GetChildControl<UILabelEx>("Tge_Function/PanelVertical/Function/Btn_Hero/Lbl_Tag");
        buttonHero = uiPrefab.GetChildControl<UIButton>("Tge_Function/PanelVertical/Function/Btn_Hero");

        tagLabel[TagType.Equip] = uiPrefab.GetChildControl<UILabelEx>("Tge_Function/PanelVertical/Function/Btn_Equip/Lbl_Tag");
        buttonEquip = uiPrefab.GetChildControl<UIButton>("Tge_Function/PanelVertical/Function/Btn_Equip");
        unlockObject[UnlockType.Equip] = buttonEquip.gameObject;
        effectPathName[UnlockType.Equip] = "UnlockType_Equip";

        tagLabel[TagType.Task] = uiPrefab.GetChildControl<UILabelEx>("Tge_Function/PanelVertical/Function/Btn_Task/Lbl_Tag");
        buttonTask = uiPrefab.GetChildControl<UIButton>("Tge_Function/PanelVertical/Function/Btn_Task");

        EventDelegate.Set(cultivate.onClick, DefaultOpen.OpenUpgradeWindow);
        EventDelegate.Set(buttonHero.onClick, DefaultOpen.OpenHeroWindow);
        EventDelegate.Set(buttonEquip.onClick, DefaultOpen.OpenEquipWindow);
        EventDelegate.Set(buttonTask.onClick, DefaultOpen.OpenTaskWindow);

        // Both reward buttons start hidden; OnOpen shows them through RefreshViewRewardState and
        // RefreshVersionUpdateReward when something is waiting.
        btnViewReward = uiPrefab.GetChildControl<UIButton>("Btn_ClimbTowerReward");
        btnViewReward.gameObject.SetActive(false);
        EventDelegate.Set(btnViewReward.onClick, OnRewardClick);

        btnVURwdViewReward = uiPrefab.GetChildControl<UIButton>("Btn_UpdateReward");
        btnVURwdViewReward.gameObject.SetActive(false);
        EventDelegate.Set(btnVURwdViewReward.onClick, OnVersionUpdateRwdView);

        activity = uiPrefab.GetChildControl<UIButton>("Btn_Activity");
        tagLabel[TagType.Activity] = uiPrefab.GetChildControl<UILabelEx>("Btn_Activity/Lbl_Tag");
        EventDelegate.Set(activity.onClick, DefaultOpen.OnOpenActivities);

        shop = uiPrefab.GetChildControl<UIButton>("Btn_Mall");
        EventDelegate.Set(shop.onClick, DefaultOpen.OpenMarketShopWindow);
        level = uiPrefab.GetChildControl<UIButton>("Btn_GuanQia");
        EventDelegate.Set(level.onClick, DefaultOpen.OpenRiskLevelWindow);

        btnHappySeven = uiPrefab.GetChildControl<UIButtonEx>("Btn_HappySeven");
        EventDelegate.Set(btnHappySeven.onClick, DefaultOpen.OpenHappySevenWindow);

        tagLabel[TagType.HappySeven] = uiPrefab.GetChildControl<UILabelEx>("Btn_HappySeven/Lbl_Tag");

        // The button starts visible; OnUpdateHappySeven hides it when the activity's icon state is
        // HIDE.
        btnHappySeven.gameObject.SetActive(true);

        // roleArray was built from a five-slot null array, so this loop creates one group per slot
        // and binds it to the children TeamRoleInfo_0 to TeamRoleInfo_4.
        for (int i = 0; i < roleArray.Count; ++i)
        {
            roleArray[i] = new ViewAvatarGroup();
            string offset = string.Format("TeamRoleInfo_{0}", i);
            roleArray[i].InitGroup(uiPrefab.GetChildControl<Transform>(offset).gameObject);
            // Each avatar starts empty until OnRefreshToBattleTeam fills it.
            roleArray[i].SetCardGroupValue(null, 0);
        }
        // Slots 2, 3 and 4 are registered as unlockables, so CheckEffectView hides them until
        // unlocked and can play the position unlock effect on them; slots 0 and 1 are not gated.
        unlockObject[UnlockType.OpenBattle3] = roleArray[2].parent;
        unlockObject[UnlockType.OpenBattle4] = roleArray[3].parent;
        unlockObject[UnlockType.OpenReserve] = roleArray[4].parent;

        tagLabel[TagType.Boss] = uiPrefab.GetChildControl<UILabelEx>("Btn_Boss/Lbl_Tag");
        btn_Boss = uiPrefab.GetChildControl<UIButton>("Btn_Boss");
        // This uses Add, not Set, so calling this init twice would fire the boss window opener
        // twice per click.
        EventDelegate.Add(btn_Boss.onClick, DefaultOpen.OpenBossLevelWindow);

        // OnResetEvent is called only after every tag label above exists, since each SetTag call
        // in it indexes tagLabel.
        OnResetEvent();

        subUIPanels.Add(horizontal);
        subUIPanels.Add(vertical);
        subUIPanels.Add(base.uiPanel);

        //user Center
        userCenter = uiPrefab.GetChildControl<UIButton>("Btn_User");
        // The user-center button is shown only when the platform SDK reports at least one
        // user-center entry; the count is kept in userCenterChildCount.
        if (userCenter != null)
        {
            EventDelegate.Set(userCenter.onClick, BaseWindowWrapper<UserHomeWindow>.Open);
            userCenterChildCount = ThirdPlatformMgr.Instance.getSDKUserCenterAmount();
            if (userCenterChildCount > 0)
            {
                userCenter.gameObject.SetActive(true);
            }
            else
            {
                userCenter.gameObject.SetActive(false);
            }
        }

        //onlineRwdButtonUI
        onlineRwdButtonUI = new OnlineRewardButtonUI(uiPrefab.GetChildControl<Transform>("Btn_OnlineTime").gameObject);
        UISprite spBg = uiPrefab.GetChildControl<UISprite>("Btn_OnlineTime/Spt_Bg");
        // The online-time background sprite is given no anchor target and zero offsets.
        spBg.SetAnchor(null,0, 0, 0, 0);

        btnFirstBuy = uiPrefab.GetChildControl<UIButton>("Btn_FirstBuy");
        EventDelegate.Add(btnFirstBuy.onClick, OnFirstBuyBtnClick);

        // WindowClose is registered once here, not in OnPreOpen. OnWindowClose therefore keeps
        // tracking the first-buy popup even while this window is closed.
        WinMsg.RegisterMsg(WinMsgType.WindowClose, OnWindowClose);
    }

    /// <summary>
    /// Both checks run independently, so when a sweep reward and mercenary rewards are both
    /// pending, the click opens both windows.
    /// </summary>
    void OnRewardClick()
    {
        if (Singleton<EndlessLevelMgr>.Instance.progressInfo.data.waitSweepReward)
        {
            BaseWindowWrapper<ClimbTowerReward>.instance.OpenWnd(Singleton<EndlessLevelMgr>.Instance.progressInfo.data.beginSweepLevel);
        }

        if (Singleton<FriendMercenaryMgr>.Instance.rewardList.Count != 0)
        {
            BaseWindowWrapper<MainRewardWindow>.instance.SetData(Singleton<FriendMercenaryMgr>.Instance.rewardList);
        }
    }

    /// <summary>
    /// firstBtnType is chosen by OnSetFirstBuyBtnInfo, so the same button opens either the
    /// first-buy window or the recharge window.
    /// </summary>
    void OnFirstBuyBtnClick()
    {
        if (firstBtnType == FirstBtnInfo.FirstBuyWnd)
        {
            // The entry point is set before opening so the first-buy window records that it came
            // from this window.
            BaseWindowWrapper<FirstBuyWindow>.instance.enterPoint = EnterPoint.FromMainWnd;
            DefaultOpen.OpenFirstBuyWindow();
        }
        else if (firstBtnType == FirstBtnInfo.RechargeWnd)
        {
            DefaultOpen.OpenRechargeWindow();
        }
    }

    void OnVersionUpdateRwdView()
    {
        // Once the version-update reward is fetched, the button should already be hidden. Reaching
        // here then only logs an error and returns without opening the window.
        if (Singleton<ActivityMgr>.Instance.versionUpdateRwdInfo.status == FetchStatus.Fetched)
        {
            Debug.LogError("状态错误～客户端版本更新奖励领取后,此按钮应该是隐藏状态～");
            return;
        }
        BaseWindowWrapper<UpdateRewardWindow>.instance.OpenWnd();
    }

    void OnOpenChallengeWindow()
    {
        DefaultOpen.OpenChallengeWindow();
    }
    #endregion

    protected override void OnResetEvent()
    {
        // Only these seven tags are zeroed; Hero, Task, Challenge, Divination, Activity, Boss and
        // Toggle keep their counts until their own refresh runs.
        base.OnResetEvent();
        SetTag(TagType.Cultivate, 0);
        SetTag(TagType.Bag, 0);
        SetTag(TagType.Equip, 0);
        SetTag(TagType.Friend, 0);
        SetTag(TagType.PVP, 0);
        SetTag(TagType.Guild, 0);
        SetTag(TagType.HappySeven, 0);
    }

    #region //重载事件
    /// <summary>
    /// Each protocol handler and window message registered here has a matching unregister with the
    /// same delegate in OnPreClose, so edits must be kept in step between the two.
    /// </summary>
    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        Singleton<ProtolHandler>.Instance.RegisterHandler(3, 8, OnRefreshToBattleTeam);
        Singleton<ProtolHandler>.Instance.RegisterHandler(3, 9, OnRefreshToBattleTeam);
        Singleton<ProtolHandler>.Instance.RegisterHandler(3, 9, OnRefreshToBattleTeam);
        Singleton<ProtolHandler>.Instance.RegisterHandler(3, 9, OnRefreshToBattleTeam);
        Singleton<ProtolHandler>.Instance.RegisterHandler(5, 64, OnS0540_QueryEndlessInfo);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 37, OnTeamLevelChange);
        Singleton<ProtolHandler>.Instance.RegisterHandler(3, 53, OnQueryCommissionInfo);

        if (VersionMgr.Instance.openAppstoreScore)
        {
            // This sends a score request and registers a response handler that removes itself
            // after one reply.
            SendShowAppStoreWnd();
        }

        // isShowFirstBuy starts true and is cleared here, so the first-buy popup is scheduled at
        // most once per instance of this window. ShowFirstBuy runs on the next one-second tick and
        // then unregisters itself.
        if (isShowFirstBuy && VersionMgr.Instance.firstBuyTips)
        {
            isShowFirstBuy = false;
            OnTimeMsg.RegisterMsg(OnTimeMsgType.Second, ShowFirstBuy);
        }

        // UnlockEffectEnd and UpdateChallengeCount share one handler, so the challenge tag is
        // recounted after every unlock sequence finishes.
        WinMsg.RegisterMsg(WinMsgType.UnlockEffectEnd, OnUpdateChallengeCount);
        WinMsg.RegisterMsg(WinMsgType.UpdateTaskCount, OnUpdateTaskCount);
        WinMsg.RegisterMsg(WinMsgType.UpdateUniformItem, OnUpdateItem);
        WinMsg.RegisterMsg(WinMsgType.UpdateActivityCount, OnUpdateActivityCount);
        WinMsg.RegisterMsg(WinMsgType.UpdateChallengeCount, OnUpdateChallengeCount);
        WinMsg.RegisterMsg(WinMsgType.UpdateBossLevel, OnUpdateBossLevel);
        WinMsg.RegisterMsg(WinMsgType.GuideGroupEnd, RefreshGuideLevel);
        WinMsg.RegisterMsg(WinMsgType.UpdateHappySeven, OnUpdateHappySeven);

        // OnReturn stays hooked to Launch.OnClickReturn only while this window is open; OnPreClose
        // removes it.
        EventDelegate.Add(Launch.OnClickReturn, OnReturn);
        ActivityMgr.onVUActivityIconEvent += OnVUActivityIconEvent;


        WindowManager.Instance.recordOpenList.Clear();


        // The resource bar is switched to its Home layout each time this window opens.
        BaseWindowWrapper<PlayerResourceBarWindow>.instance.SwitchWindow(ToggleWindow.Home);

        // oenFirstBuy decides whether the first-buy button shows. The negated isFirstBuyCrystal
        // decides whether it opens the first-buy window or the recharge window.
        OnSetFirstBuyBtnShow(VersionMgr.Instance.oenFirstBuy);
        OnSetFirstBuyBtnInfo(!ShopBuyCrystalMgr.Instance.isFirstBuyCrystal);

        //onlineRewardButtonUI
        onlineRwdButtonUI.OnPreOpen();
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // Most update handlers below are called once with null to build the initial state, because
        // their messages arrive only when something changes later.
        RefreshViewRewardState();
        RefreshVersionUpdateReward();

        // CheckEffectView runs first so unlock visibility and grid layout are settled before
        // avatars and tags are filled.
        CheckEffectView();
        // A null packet is fine here because OnRefreshToBattleTeam never reads its argument.
        OnRefreshToBattleTeam(null);
        OnUpdateTaskCount(null);
        OnUpdateItem(null);
        OnUpdateActivityCount(null);
        OnUpdateChallengeCount(null);
        OnUpdateBossLevel(null);
        OnUpdateHappySeven(null);

        // Setting the toggle expands the panels; when the value changes, RefreshToggle runs
        // through onChange, clears the collapsed badge and starts the function effects.
        toggleFunction.value = true;
        UIWidgetEffect.BeginEffect(this, "UI_LevelButton", level.gameObject, false);
        BaseWindowWrapper<WallpaperInfoWindow>.instance.OnSetSwitch(true);
        // The wallpaper window opens only when it is not already open and has at least one entry
        // to show.
        if (!BaseWindowWrapper<WallpaperInfoWindow>.instance.hasOpen 
            && BaseWindowWrapper<WallpaperInfoWindow>.instance.OnGetToShowCount() > 0) 
        {
            BaseWindowWrapper<WallpaperInfoWindow>.Open();
        }

        // The recharge effect runs under the same condition that OnClose uses to stop it: first
        // purchase not done and the feature on.
        if (!ShopBuyCrystalMgr.Instance.isFirstBuyCrystal && VersionMgr.Instance.oenFirstBuy)
        {
            UINormalEffect.BeginEffect(this, "UI_FirstRecharge", btnFirstBuy.gameObject, 0, 0, false);
        }

        // Seven fields joined by underscores: platform user ID, creatSelectId, player id, player
        // name, team level, server ID and server name looked up from severList by that ID. For
        // example, team level 10 on server 3 gives something like "uid_0_42_Name_10_3_S3".
        accountMSG = Singleton<Account_ThirdPlatform>.Instance.UserID + "_" + Singleton<PlayerInforMgr>.Instance.creatSelectId + "_"
                                + Singleton<PlayerInforMgr>.Instance.playerInfo.id + "_" + Singleton<PlayerInforMgr>.Instance.playerInfo.name + "_"
                                + Singleton<PlayerInforMgr>.Instance.playerInfo.teamLevel + "_" + Singleton<LoginMgr>.Instance.serverID + "_"
                                + Singleton<LoginMgr>.Instance.severList[Singleton<LoginMgr>.Instance.serverID].name;

        // The joined string is passed to the SDK's enter-game call every time this window opens.
        Singleton<ThirdPlatformMgr>.Instance.processEnterGame(accountMSG);
        // FaceBook檢察綁定狀態
        if (VersionMgr.Instance.enFaceBook && !Singleton<PlayerInforMgr>.Instance.isCheckBindStatue)
        {
            // The flag is on the PlayerInforMgr singleton and is set before the queries, so the
            // two SDK config lookups run once per session rather than on every open.
            Singleton<PlayerInforMgr>.Instance.isCheckBindStatue = true;

            Singleton<ThirdPlatformMgr>.Instance.getSDKConfig("15_2");
            Singleton<ThirdPlatformMgr>.Instance.getSDKConfig("15_3");
        }
    }

    protected override void OnPreClose()
    {
        // Everything subscribed in OnPreOpen is removed here. The score-response handler is not in
        // this list; it removes itself in ShowAppStoreWnd.
        base.OnPreClose();
        Singleton<ProtolHandler>.Instance.UnregisterHandler(3, 8, OnRefreshToBattleTeam);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(3, 9, OnRefreshToBattleTeam);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(3, 9, OnRefreshToBattleTeam);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(3, 9, OnRefreshToBattleTeam);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(5, 64, OnS0540_QueryEndlessInfo);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 37, OnTeamLevelChange);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(3, 53, OnQueryCommissionInfo);

        ActivityMgr.onVUActivityIconEvent -= OnVUActivityIconEvent;
        WinMsg.UnregisterMsg(WinMsgType.UnlockEffectEnd, OnUpdateChallengeCount);
        WinMsg.UnregisterMsg(WinMsgType.UpdateTaskCount, OnUpdateTaskCount);
        WinMsg.UnregisterMsg(WinMsgType.UpdateUniformItem, OnUpdateItem);
        WinMsg.UnregisterMsg(WinMsgType.UpdateActivityCount, OnUpdateActivityCount);
        WinMsg.UnregisterMsg(WinMsgType.UpdateChallengeCount, OnUpdateChallengeCount);
        WinMsg.UnregisterMsg(WinMsgType.UpdateBossLevel, OnUpdateBossLevel);
        WinMsg.UnregisterMsg(WinMsgType.GuideGroupEnd, RefreshGuideLevel);
        WinMsg.UnregisterMsg(WinMsgType.UpdateHappySeven, OnUpdateHappySeven);

        EventDelegate.Remove(Launch.OnClickReturn, OnReturn);

        //onlineRewardButtonUI
        onlineRwdButtonUI.OnPreClose();

        // This stops the repeating reminder timer that RefreshGuideLevel starts under the same
        // name.
        TimerCallBack.StopTimer("GuildLevelButton");

    }

    protected override void OnClose()
    {
        base.OnClose();

        // The avatars are cleared so a reopen starts from empty slots before OnRefreshToBattleTeam
        // fills them again.
        for (int i = 0; i < roleArray.Count; ++i)
        {
            roleArray[i].SetCardGroupValue(null, 0);
        }
        // This undoes the shading that UnlockEffectFirst turns on, so closing partway through an
        // unlock sequence does not leave it on.
        UIEffectControl.Instance.ShadeNGUI(false);
        BaseWindowWrapper<WallpaperInfoWindow>.instance.OnSetSwitch(false);
        BaseWindowWrapper<WallpaperInfoWindow>.instance.OnClearList();

        if (!ShopBuyCrystalMgr.Instance.isFirstBuyCrystal && VersionMgr.Instance.oenFirstBuy)
        {
            UINormalEffect.StopEffect(btnFirstBuy.gameObject);
        }
    }

    public override void OnReturn()
    {
        // When SDK config "14" is exactly "1" the game exits at once; any other value shows a
        // confirm prompt whose exit button calls the same exit and whose cancel does nothing.
        if (ThirdPlatformMgr.Instance.getSDKConfig("14") != "1")
        {
            BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("Exist_Tips"), 
                GameMessage.GetLang("ExitGame"), 
                GameMessage.GetLang("$cancel"), 
                ThirdPlatformMgr.Instance.processExitGame, 
                UnityEngineExtends.DoNothing);
        }
        else
        {
            ThirdPlatformMgr.Instance.processExitGame();
        }
    }
    #endregion

    #region toggle
    private void RefreshToggle()
    {
        // Both tweens play forward when the toggle is off and in reverse when it is on.
        horizontalTween.Play(!toggleFunction.value);
        verticalTween.Play(!toggleFunction.value);
        if (!toggleFunction.value)
        {
            // While collapsed, the toggle badge sums every stored tag count except Toggle itself,
            // Activity and Boss. For example, Task 2 plus Challenge 1 plus Activity 1 gives a
            // badge of 3.
            int cnt = 0;
            foreach (var item in tagCount)
            {
                if (item.Key == TagType.Toggle || item.Key == TagType.Activity || item.Key == TagType.Boss)
                    continue;
                cnt += item.Value;
            }
            SetTag(TagType.Toggle, cnt);
        }
        else
        {
            // When expanded, the badge is cleared because the individual button tags are visible.
            SetTag(TagType.Toggle, 0);
        }
        // Effects start on the inner buttons when the panels open and stop when they close.
        RefreshFunctionEffect(toggleFunction.value);
    }
    #endregion

    #region UnlockFounction
    /// <summary>
    /// Read by OnFirstBuyBtnClick and ShowFirstBuy to decide which purchase window applies.
    /// </summary>
    public FirstBtnInfo firstBtnType;
    /// <summary>
    /// Shared by the three unlock effect stages so each knows which unlock it is playing; it is
    /// None when no unlock was pulled.
    /// </summary>
    private UnlockType currentUnlock = UnlockType.None;

    public void CheckEffectView()
    {
        // Only unlock types registered in unlockObject are offered, through a fresh copy of its
        // keys; the single type pulled becomes the one animated this pass.
        currentUnlock = Singleton<UnlockFounctionMgr>.Instance.PullReadyUnlock(new List<UnlockType>(unlockObject.Keys));

        // If any of these six modes is ready to unlock, a guide circle is put on the challenge
        // button, but only when Challenge itself is already unlocked.
        if (Singleton<UnlockFounctionMgr>.Instance.IsReadyUnlock(UnlockType.Trial) ||
            Singleton<UnlockFounctionMgr>.Instance.IsReadyUnlock(UnlockType.TD) ||
            Singleton<UnlockFounctionMgr>.Instance.IsReadyUnlock(UnlockType.Endless) ||
            Singleton<UnlockFounctionMgr>.Instance.IsReadyUnlock(UnlockType.WorldBoss) ||
            Singleton<UnlockFounctionMgr>.Instance.IsReadyUnlock(UnlockType.Element) ||
            Singleton<UnlockFounctionMgr>.Instance.IsReadyUnlock(UnlockType.SkyArena))
        {
            if (Singleton<UnlockFounctionMgr>.Instance.CheckUnlock(UnlockType.Challenge))
                UIWidgetEffect.BeginEffect(this, "UI_GuideCircle", challenge.gameObject, true);
        }

        // The bag button gets a guide circle while Rebirth or Merge is ready or unlocked and its
        // guide (55 or 56) has not yet been done.
        if ((Singleton<UnlockFounctionMgr>.Instance.IsReadyOrUnlock(UnlockType.Rebirth, false) && !Singleton<GameGuideMgr>.Instance.AlreadyGuide(55)) ||
            (Singleton<UnlockFounctionMgr>.Instance.IsReadyOrUnlock(UnlockType.Merge, false) && !Singleton<GameGuideMgr>.Instance.AlreadyGuide(56)))
        {
            UIWidgetEffect.BeginEffect(this, "UI_GuideCircle", buttonBag.gameObject, true);
        }

        foreach (var item in unlockObject)
        {
            item.Value.BeginTween();
        }

        if (currentUnlock != UnlockType.None)
        {
            // The pulled type is marked finished before its effect starts; the visibility loop
            // below then reads CheckUnlock after this call.
            Singleton<UnlockFounctionMgr>.Instance.FinishUnlock(currentUnlock);
            UnlockEffectFirst();
        }

        foreach (var item in unlockObject)
        {
            item.Value.SetActive(Singleton<UnlockFounctionMgr>.Instance.CheckUnlock(item.Key));
        }
        // Both grids are re-laid out because the SetActive loop may have changed which buttons are
        // shown.
        horizontalGrid.Reposition();
        verticalGrid.Reposition();

        // The guide-level check runs after each unlock pass, including the one UnlockEffectEnd
        // triggers.
        RefreshGuideLevel(null);
    }

    private void UnlockEffectFirst()
    {
        // The shading stays on until UnlockEffectEnd clears it, which covers the whole chained
        // sequence.
        UIEffectControl.Instance.ShadeNGUI(true);
        UINormalEffect effect;
        TweenAlpha tweenAlpha;
        switch (currentUnlock)
        {
            case UnlockType.PVP:
            case UnlockType.Challenge:
            case UnlockType.Equip:
            case UnlockType.Guild:
                SoundManager.instance.PlaySound("UI_UnlockFunction_1");
                // Function unlocks play their first effect on the toggle button; its OnFinished
                // moves the chain on to UnlockEffectMiddle.
                effect = UINormalEffect.BeginEffect(this, "UI_UnlockFunction_1", toggleFunction.gameObject, 0, 0.2f);
                EventDelegate.Add(effect.OnFinished, UnlockEffectMiddle);
                tweenAlpha = TweenAlpha.Begin(unlockObject[currentUnlock], 0.5f, 1);
                // The alpha tween targets 1 over 0.5 seconds; forcing from to 0 makes the newly
                // unlocked button fade in from fully transparent.
                tweenAlpha.from = 0;
                unlockObject[currentUnlock].ResetTween();
                break;
            case UnlockType.OpenBattle3:
            case UnlockType.OpenBattle4:
            case UnlockType.OpenReserve:
                // Team-slot unlocks play a 1.5-second effect on the avatar slot itself before
                // moving to the middle stage.
                effect = UINormalEffect.BeginEffect(this, "UI_UnlockPosition_1", unlockObject[currentUnlock], 0, 1.5f);
                EventDelegate.Add(effect.OnFinished, UnlockEffectMiddle);
                break;
        }
    }

    private void UnlockEffectMiddle()
    {
        switch (currentUnlock)
        {
            case UnlockType.None:
            case UnlockType.PVP:
            case UnlockType.Challenge:
            case UnlockType.Equip:
            case UnlockType.Guild:
                SoundManager.instance.PlaySound("UI_UnlockFunction_2", 0.5f);
                // The second effect starts at the toggle and follows the iTween path stored in
                // effectPathName for this unlock, lasting 1 second after a 0.5-second delay. The
                // path entry must exist for the current type.
                UIPathEffect pathEffect = UIPathEffect.BeginEffect(this, "UI_UnlockFunction_2", toggleFunction.gameObject, iTween.Hash("path", iTweenPath.GetPath(effectPathName[currentUnlock]), "time", 1f, "delay", 0.5f));
                EventDelegate.Add(pathEffect.OnFinished, UnlockEffectEnd);
                break;
            case UnlockType.OpenBattle3:
            case UnlockType.OpenBattle4:
            case UnlockType.OpenReserve:
                // Slot unlocks have no travelling effect and go straight to the final stage.
                UnlockEffectEnd();
                break;
        }
    }

    private void UnlockEffectEnd()
    {
        switch (currentUnlock)
        {
            case UnlockType.None:
            case UnlockType.PVP:
            case UnlockType.Challenge:
            case UnlockType.Equip:
            case UnlockType.Guild:
                // Function unlocks end with a tween, a sound, a burst effect and a persistent
                // guide circle on the button that was unlocked.
                unlockObject[currentUnlock].BeginTween();
                SoundManager.instance.PlaySound("UI_UnlockFunction_3");
                UINormalEffect.BeginEffect(this, "UI_UnlockFunction_3", unlockObject[currentUnlock]);
                UIWidgetEffect.BeginEffect(this, "UI_GuideCircle", unlockObject[currentUnlock], true);
                break;
            case UnlockType.OpenBattle3:
            case UnlockType.OpenBattle4:
            case UnlockType.OpenReserve:
                break;
        }
        UIEffectControl.Instance.ShadeNGUI(false);
        // The type name is broadcast; this window's own UnlockEffectEnd subscription recounts the
        // challenge tag on receipt.
        WinMsg.SendMsg(WinMsgType.UnlockEffectEnd, currentUnlock.ToString());
        // Calling CheckEffectView again pulls the next ready unlock, if any, so several unlocks
        // play one after another.
        CheckEffectView();
    }
    #endregion

    #region 红点逻辑
    private void OnUpdateTaskCount(object[] _objs)
    {
        // The task tag sums three reachable counts, for example 1 daily plus 2 main plus 0
        // achievements gives 3.
        int cnt = 0;
        cnt += Singleton<TaskMgr>.Instance.GetReachCnt();
        cnt += Singleton<AchivementMgr>.Instance.GetReachCnt(TaskType.MainTask);
        cnt += Singleton<AchivementMgr>.Instance.GetReachCnt(TaskType.Achievement);
        SetTag(TagType.Task, cnt);
        // RefreshToggle is called so the collapsed badge reflects the new count.
        RefreshToggle();
    }

    void RefreshHeroTag()
    {
        // The hero tag counts how many of three upgrade conditions hold, so it ranges from 0 to 3.
        int cnt = 0;
        if (Singleton<CardTeamMgr>.Instance.normalTeam.HasRuneToTeam())
        {
            ++cnt;
        }

        if (Singleton<CardTeamMgr>.Instance.normalTeam.HasCanStarUp())
        {
            ++cnt;
        }

        if (Singleton<CardTeamMgr>.Instance.normalTeam.HasCanQualityUp())
        {
            ++cnt;
        }
        SetTag(TagType.Hero, cnt);
    }

    private void OnUpdateItem(object[] _objs)
    {
        int cnt = 0;
        // The divination tag is 1 only while a free rare draw is available.
        if (Singleton<LotteryMgr>.Instance.rareFree)
            ++cnt;
        SetTag(TagType.Divination, cnt);
        // Item changes also recount the hero tag, since rune, star and quality checks depend on
        // items.
        RefreshHeroTag();
        RefreshToggle();
    }

    private void OnUpdateActivityCount(object[] _objs)
    {
        // The Activity count is left out of the toggle sum, so RefreshToggle is not called here.
        int cnt = 0;
        if (Singleton<ActivityMgr>.Instance.CheckActivityRedTagShow())
            ++cnt;
        SetTag(TagType.Activity, cnt);
    }

    private void OnUpdateChallengeCount(object[] _objs)
    {
        int cnt = 0;

        // The challenge tag is capped at 1 no matter how many challenges are available.
        if (Singleton<ChallengeMgr>.Instance.CaluChallengeCnt() > 0)
            ++cnt;

        SetTag(TagType.Challenge, cnt);
        RefreshToggle();
    }

    private void OnUpdateBossLevel(object[] _objs)
    {
        // Nothing about the boss button is shown as active until guide 54 is done.
        bool isGuide = Singleton<GameGuideMgr>.Instance.AlreadyGuide(54);
        // The button is clickable while any boss or prize remains. For example, BossCount 0 and
        // PrizeCount 2 enables it with no boss effect and sets the tag to 1.
        btn_Boss.isEnabled = Singleton<BossLevelMgr>.Instance.BossCount + Singleton<BossLevelMgr>.Instance.PrizeCount > 0 && isGuide;

        if (Singleton<BossLevelMgr>.Instance.BossCount > 0 && isGuide)
        {
            UIWidgetEffect.BeginEffect(this, "UI_BossEffect_1", btn_Boss.gameObject, false);
        }
        else
        {
            UIWidgetEffect.StopEffect(btn_Boss.gameObject);
        }
        int cnt = 0;
        // The red dot marks only uncollected prizes with no boss left; while bosses remain, the
        // animated effect stands in for it.
        if (Singleton<BossLevelMgr>.Instance.BossCount == 0 && Singleton<BossLevelMgr>.Instance.PrizeCount > 0 && isGuide)
        {
            ++cnt;
        }
        SetTag(TagType.Boss, cnt);

    }

    void RefreshGuideLevel(object[] _objs)
    {
        // Nothing happens until guide 1201 is done.
        if (!Singleton<GameGuideMgr>.Instance.AlreadyGuide(1201))
            return;

        // The level button keeps a guide circle until progress exists for level 10153.
        if (Singleton<LevelMgr>.Instance.GetLevelProgress(10153) == null)
        {
            UINormalEffect.BeginEffect(this, "UI_GuideCircle", level.gameObject);
        }
        else
        {
            UINormalEffect.StopEffect(level.gameObject);
        }

        // The reminder count persists through LocalSave and is increased by GuildLevelButton; the
        // repeating 3-second timer is started only while fewer than 3 reminders have been shown.
        int cnt = LocalSave.GetInt("GuildLevelButton");
        if (cnt < 3)
        {
            TimerCallBack.StartTimer("GuildLevelButton", 3f, true, GuildLevelButton);
        }
    }

    private void OnUpdateHappySeven(object[] _objs)
    {
        // One icon state drives both visibility and the tag: HIDE hides the button and FALSH
        // lights its dot.
        IconShowType showType = Singleton<ActivityMgr>.Instance.GetIconShowType(ActivityType.OpenServer7Days);
        btnHappySeven.gameObject.SetActive(showType != IconShowType.HIDE);
        SetTag(TagType.HappySeven, showType == IconShowType.FALSH ? 1 : 0);
    }

    void GuildLevelButton()
    {
        // Each timer tick adds one to the saved count and shows the reminder message.
        int cnt = LocalSave.GetInt("GuildLevelButton");
        cnt++;
        LocalSave.SetInt("GuildLevelButton", cnt);
        GameMessage.ShowMessage("GuideLevelButton");
    }
    #endregion

    #region 对外接口

    public void OpenHeroWindowEvent(CardDetailType _type)
    {
        // During a guide group the detail window opens on the initial card; otherwise it opens on
        // the first battle slot.
        if (Singleton<GameGuideMgr>.Instance.inGuideGroup)
        {
            BaseWindowWrapper<CardDetailWindow>.instance.OpenWindow(Singleton<CardListMgr>.Instance.GetInitCard(), _type);
        }
        else
        {
            BaseWindowWrapper<CardDetailWindow>.instance.OpenWindow(Singleton<CardTeamMgr>.Instance.normalTeam.recordBattle[0], _type);
        }
    }

    public void OnRefreshToBattleTeam(NetworkPacket _pack)
    {
        // All five slots are cleared first so slots whose source is now empty do not keep an old
        // card.
        for (int i = 0; i < roleArray.Count; ++i)
        {
            roleArray[i].SetCardGroupValue(null, 0);
        }
        // Slots 0 to 3 mirror recordBattle entries 0 to 3 one to one.
        for (int i = 0; i != 4; ++i)
        {
            CardInfo card = Singleton<CardTeamMgr>.Instance.normalTeam.recordBattle[i];
            roleArray[i].SetCardGroupValue(card, Depth - 1);
        }
        // This loop runs once, for slot 4, which shows one reserve card.
        for (int i = 4; i != 5; ++i)
        {
            List<CardInfo> list = new List<CardInfo>();
            // Only the first three reserve entries are read, and null entries are skipped.
            for (int j = 0; j != 3; ++j)
            {
                CardInfo card = Singleton<CardTeamMgr>.Instance.normalTeam.recordReserve[j];
                if (card != null)
                    list.Add(card);
            }
            if (list.Count > 0)
            {
                // The integer Random.Range excludes its upper bound, so r falls in 0 to Count - 1.
                // With two reserves, r is 0 or 1, and slot 4 may show a different card on each
                // refresh.
                int r = UnityEngine.Random.Range(0, list.Count);
                roleArray[i].SetCardGroupValue(list[r], Depth - 1);
            }
        }
    }

    private void RefreshViewRewardState()
    {
        // The button shows under the same two conditions that OnRewardClick checks.
        btnViewReward.gameObject.SetActive(Singleton<EndlessLevelMgr>.Instance.progressInfo.data.waitSweepReward || Singleton<FriendMercenaryMgr>.Instance.rewardList.Count != 0 );
    }

    private void RefreshVersionUpdateReward()
    {
        // The button is hidden only when the version-update activity's icon state is HIDE.
        btnVURwdViewReward.gameObject.SetActive(Singleton<ActivityMgr>.Instance.GetIconShowType(ActivityType.ClientVersionUpdate) != IconShowType.HIDE);
    }
    #endregion

    #region 引导逻辑

    void RefreshFunctionEffect(bool _open)
    {
        if (_open)
        {
            // Both divination effects are scaled to 80 percent; the second one is attached to the
            // button's first child.
            UIWidgetEffect effect = UIWidgetEffect.BeginEffect(this, "UI_choukadibu", divination.gameObject, false);
            effect.transform.localScale *= 0.8f;
            effect = UIWidgetEffect.BeginEffect(this, "UI_choukaqiu", divination.transform.GetChild(0).gameObject, true);
            effect.transform.localScale *= 0.8f;

            // Two separate guides can each put a circle on the hero button: 2301 when a quality
            // upgrade is available, 51 when a star upgrade is.
            if (!Singleton<GameGuideMgr>.Instance.AlreadyGuide(2301) && Singleton<CardTeamMgr>.Instance.normalTeam.HasCanQualityUp())
            {
                UIWidgetEffect.BeginEffect(this, "UI_GuideCircle", buttonHero.gameObject, true);
            }

            if (!Singleton<GameGuideMgr>.Instance.AlreadyGuide(51) && Singleton<CardTeamMgr>.Instance.normalTeam.HasCanStarUp())
            {
                UIWidgetEffect.BeginEffect(this, "UI_GuideCircle", buttonHero.gameObject, true);
            }

            // This reads achieves[1008] with the indexer, so that achievement must be present.
            // When it is reached and guide 50 is not done, an NPC guide opens and the task button
            // is circled.
            if (Singleton<AchivementMgr>.Instance.achieves[1008].indexState == TaskStateType.Reach && !Singleton<GameGuideMgr>.Instance.AlreadyGuide(50))
            {
                BaseWindowWrapper<NpcGuideWindow>.instance.OpenNpcGuide("NPC_131102");
                UIWidgetEffect.BeginEffect(this, "UI_GuideCircle", buttonTask.gameObject, true);
            }
        }
        else
        {
            // Collapsing stops every effect that the open branch may have started on these
            // buttons.
            UIWidgetEffect.StopEffect(divination.gameObject);
            UIWidgetEffect.StopEffect(divination.transform.GetChild(0).gameObject);
            UIWidgetEffect.StopEffect(buttonHero.gameObject);
            UIWidgetEffect.StopEffect(buttonTask.gameObject);
        }
    }
    #endregion

    #region 网络
    void OnS0540_QueryEndlessInfo(NetworkPacket _msg)
    {
        // Endless progress replies change whether the sweep reward is waiting, so the reward
        // button visibility is recomputed.
        RefreshViewRewardState();
    }

    void OnTeamLevelChange(NetworkPacket _msg)
    {
        // A team level change opens the level-up window with no data.
        BaseWindowWrapper<LevelUpWindow>.instance.OpenLevelChangeWindow(null);
    }

    void OnQueryCommissionInfo(NetworkPacket _msg)
    {
        // Commission replies affect mercenary rewards, so the reward button visibility is
        // recomputed.
        RefreshViewRewardState();
    }
    #endregion

    #region 调试

    void OnVUActivityIconEvent(bool _show)
    {
        // This event sets the version-update reward button's visibility directly, bypassing the
        // icon-state check in RefreshVersionUpdateReward.
        btnVURwdViewReward.gameObject.SetActive(_show);
    }
    #endregion
    #region 子函数

    private void SetTag(TagType _type, int _cnt)
    {
        // Counts are stored for RefreshToggle's sum. The label is a plain dot whose text is
        // cleared, shown for any count above zero.
        bool state = _cnt > 0;
        tagCount[_type] = _cnt;
        tagLabel[_type].SetActive(state);
        tagLabel[_type].text = string.Empty;
        if (VersionMgr.Instance.divRedPointEffect && _type == TagType.Divination)
        {
            // The red-point effect is looked up first and created only if missing, so repeated
            // calls reuse one effect instead of stacking new ones.
            UINormalEffect effect = tagLabel[_type].gameObject.GetChildControl<UINormalEffect>("UI_RedPoint");
            if (effect == null) effect = UINormalEffect.BeginEffect(this, "UI_RedPoint", tagLabel[_type].gameObject);
            if (state) 
            { 
                effect.gameObject.SetActive(true); 
            }
            else 
            {
                effect.gameObject.SetActive(false);
            }
        }
    }

    public void ReturnCityMainWindow()
    {
        // The ReturnCity message carries the main-window opener as its callback.
        Send.SendMsg(SendType.ReturnCity, new System.Action(DefaultOpen.OpenMainWindow));
    }

    public void OnSetFirstBuyBtnShow(bool _show)
    {
        // The move animation plays only when hiding the button while its UIButton component is
        // enabled; the check reads the component's enabled flag, not whether the GameObject is
        // active.
        if (btnFirstBuy.enabled != _show && !_show)
        {
            onlineRwdButtonUI.PlayeMoveAnim();
        }

        btnFirstBuy.gameObject.SetActive(_show);
    }

    public void OnSetFirstBuyBtnInfo(bool _isFirstFinish)
    {
        // Callers pass the negated isFirstBuyCrystal, so true means no first purchase yet: the
        // button opens the first-buy window with its own sprite.
        if (_isFirstFinish)
        {
            firstBtnType = FirstBtnInfo.FirstBuyWnd;
            btnFirstBuy.normalSprite = "btn_RechargeActivity";
        }
        else
        {
            firstBtnType = FirstBtnInfo.RechargeWnd;
            btnFirstBuy.normalSprite = "btn_Recharge";
        }
    }

    public void SendShowAppStoreWnd()
    {
        // The request goes out first, then the handler is registered for the reply, which
        // ShowAppStoreWnd removes after one use.
        Launch.session.Send(make_C1050_AppStoreScoreRequest.Make());
        Singleton<ProtolHandler>.Instance.RegisterHandler(16, 80, ShowAppStoreWnd);
    }

    void ShowAppStoreWnd(NetworkPacket _msg)
    {
        Singleton<ProtolHandler>.Instance.UnregisterHandler(16, 80, ShowAppStoreWnd);
        c2g.S_AppStoreScoreRequest.data msg = _msg.GetPacketData<c2g.S_AppStoreScoreRequest.data>();
        // The score window opens only when the reply's open flag is set. Its link comes from the
        // "KR2" comment-URL entry when tipsWriteComment is on, or from the window's APPSTORE_URL
        // constant otherwise.
        if (msg.open == true)
        {
            BaseWindowWrapper<AppStoreScoreWindow>.Open();
            if (VersionMgr.Instance.tipsWriteComment)
            {
                string k = "KR2";
                BaseWindowWrapper<AppStoreScoreWindow>.instance.InitAndroid(RefWriteCommentUrlList.GetRef(k).Url);
            }
            else
            {
                BaseWindowWrapper<AppStoreScoreWindow>.instance.InitAppstore(AppStoreScoreWindow.APPSTORE_URL);
            }
        }
    }

    void ShowDirectBuy(object[] _objs)
    {
        // Clearing isShowWnd after showing keeps the direct-buy window from opening again on later
        // calls.
        if (Singleton<KrLimitBagMgr>.Instance.isShowWnd)
        {
            Singleton<KrLimitBagMgr>.Instance.ShowWnd();
            Singleton<KrLimitBagMgr>.Instance.isShowWnd = false;
        }
    }

    public void ShowActNotice(object[] _objs)
    {
        // The handler removes itself only when the notice feature is on; otherwise it stays on the
        // per-second list.
        if (VersionMgr.Instance.enActNotice)
        {
            OnTimeMsg.UnregisterMsg(OnTimeMsgType.Second, ShowActNotice);
            BaseWindowWrapper<ActNoticeWindow>.instance.SetType();
        }
    }

    public void ShowFirstBuy(object[] _objs)
    {
        // It unregisters first, so this runs once per scheduling even when it returns early.
        OnTimeMsg.UnregisterMsg(OnTimeMsgType.Second, ShowFirstBuy);

        // The minimum team level is read from RefGeneral with 6 passed as the second argument; for
        // example, team level 5 against a threshold of 6 returns without showing anything.
        int level = RefGeneral.GetIntValue("KRPopupGiftOpenLevel", 6);
        if (Singleton<PlayerInforMgr>.Instance.playerInfo.teamLevel < level)
        {
            return;
        }

        // The popup needs the tips flag, the City stage, no tip shown today, and the button still
        // in first-buy mode.
        if (
            VersionMgr.Instance.firstBuyTips &&
            Singleton<StageMgr>.Instance.GameScene == GameStage.City &&
            !FirstBuyWindow.isTipsFirstBuyToday() &&
            BaseWindowWrapper<MainWindow>.instance.firstBtnType == FirstBtnInfo.FirstBuyWnd)
        {
            BaseWindowWrapper<FirstBuyWindow>.instance.enterPoint = EnterPoint.FromMainWnd;
            DefaultOpen.OpenFirstBuyWindow();
            isShowingFirstBuy = true;
        }

        // If the first-buy popup opened, the direct-buy offer is held back until OnWindowClose
        // sees that window close.
        if (!isShowingFirstBuy)
        {
            ShowDirectBuy(_objs);
        }
    }

    void OnWindowClose(object[] _objs)
    {
        // _objs[0] is expected to be the closed window. When it is FirstBuyWindow while a popup is
        // pending and the popup-gift flag is on, ShowDirectBuy is scheduled on the per-second tick
        // and the pending flag is cleared.
        if (VersionMgr.Instance.krPopupGift && isShowingFirstBuy && typeof(FirstBuyWindow) == _objs[0].GetType())
        {
            OnTimeMsg.RegisterMsg(OnTimeMsgType.Second, ShowDirectBuy);
            isShowingFirstBuy = false;
        }
    }
    #endregion

    #region Variate Property

    private UIButton activity;
    private UIToggle toggleFunction;
    private UILabelEx functionTag;
    private UITweener horizontalTween, verticalTween;

    //UI-Horizonal
    private UIPanel horizontal;
    private UIGrid horizontalGrid;

    private UIButton level, challenge, pvp, guild, friend, team, buttonBag;

    //UI-Vertical
    private UIPanel vertical;
    private UIGrid verticalGrid;

    private UIButton cultivate, buttonHero, buttonEquip, buttonTask;

    private UIButton shop, divination, btnViewReward, btnVURwdViewReward, btnHappySeven;

    //UI-Boss
    private UIButton btn_Boss;

    //UIUserCenter
    private UIButton userCenter;
    /// <summary>
    /// Rebuilt on every OnOpen from account, player and server fields.
    /// </summary>
    public string accountMSG;
    public int userCenterChildCount;

    //UIBtnFirstBuy
    private UIButton btnFirstBuy;

    //TeamInfo
    private List<ViewAvatarGroup> roleArray = new List<ViewAvatarGroup>(new ViewAvatarGroup[5]);

    /// <summary>
    /// Last count set per tag type; RefreshToggle sums these for the collapsed badge.
    /// </summary>
    private Dictionary<TagType, int> tagCount = new Dictionary<TagType, int>();
    private Dictionary<TagType, UILabelEx> tagLabel = new Dictionary<TagType, UILabelEx>();

    /// <summary>
    /// Unlock type to the object whose visibility and unlock effects it controls.
    /// </summary>
    private Dictionary<UnlockType, GameObject> unlockObject = new Dictionary<UnlockType, GameObject>();
    /// <summary>
    /// Unlock type to the iTween path name used by the middle unlock stage.
    /// </summary>
    private Dictionary<UnlockType, string> effectPathName = new Dictionary<UnlockType, string>();

    //OnlineRewardButtonUI
    private OnlineRewardButtonUI onlineRwdButtonUI;

    /// <summary>
    /// Cleared after the first-buy popup is scheduled once in OnPreOpen.
    /// </summary>
    private bool isShowFirstBuy = true;
    /// <summary>
    /// True from the moment ShowFirstBuy opens the popup until OnWindowClose sees it close.
    /// </summary>
    private bool isShowingFirstBuy;
    public bool ActNoticeIsShowing = false;

    #endregion
}
