/*
 * Runs the challenge selection window: each challenge mode's container sits in a scroll view and
 * opens its own window on click, with attempt-count badges, shade overlays for locked modes, and
 * world boss status and auto-fight controls. OnInitUIControlLogic looks up every control once and
 * fills three dictionaries keyed by challenge, unlock and element type. OnPreOpen registers packet
 * handlers and events, and OnPreClose removes them in matching pairs. OnOpen refreshes all panels
 * and then runs the unlock check. UnlockView and UnlockEffectEnd call each other, so pending
 * unlocks are centered and animated one after another until none remain.
 */
using UnityEngine;
using System.Collections.Generic;
using c2g;
using RenreVio;

/* 挑战界面 */

public class ChallengeWindow : BaseWindowWrapper<ChallengeWindow> 
{

	#region func_inner_

	/// <summary>
	/// Trial badge showing the total trial chances; it is hidden when there are none.
	/// </summary>
	private UILabelEx trialTip;

    /// <summary>
    /// Click trigger on each mode's container. The arrow handlers step through it by enum
    /// arithmetic, so every ChallengeType from Endless to TD has an entry, while None and Count
    /// have none.
    /// </summary>
    private Dictionary<ChallengeType, UIEventTrigger> challengeButton = new Dictionary<ChallengeType, UIEventTrigger>();
    private Dictionary<ElementType, UISprite> sptElecmentTable = new Dictionary<ElementType, UISprite>();
    /// <summary>
    /// Shade object per unlock type, active while that type is still locked. Its keys are the
    /// candidate list given to PullReadyUnlock, and each key's name must also be a ChallengeType
    /// name for the Enum.Parse in UnlockView.
    /// </summary>
    private Dictionary<UnlockType, GameObject> unlockObject = new Dictionary<UnlockType, GameObject>();
    /// <summary>
    /// Unlock being animated, shared by UnlockView, UnlockEffectBegin and UnlockEffectEnd; None
    /// when nothing is pending.
    /// </summary>
    private UnlockType currentUnlock;

    /// <summary>
    /// Member order is the left-to-right order the arrow buttons follow: left moves to value - 1
    /// and right to value + 1, clamped to the Endless..TD range.
    /// </summary>
    public enum ChallengeType
    {
        None,
        Endless,
        Trial,
        WorldBoss,
        Element,
        SkyArena,
        TD,

        /// <summary>
        /// Not a mode; OnRightClick uses it as the "no centered container found" starting value.
        /// </summary>
        Count
    }

    private UILabelEx lbl_RankValue;
    private UILabelEx lbl_Rank;

    private UIButtonEx btnOrderFight;
    private UILabelEx lblOrderCost;
    private UILabelEx lblOrderFightTip;
    private UILabelEx lblAutoFightingTip;

    private UILabelEx lblRestChallengeTimes;
    private UILabelEx lblBestRecord;
    private UILabelEx lblRank;

    private UILabelEx lblRestTimes;

    private UILabel skyArenaLeftNumTipLabel;
    private UILabel skyArenaLeftNumLabel;

    private UIButton leftScrollButton;
    private UIButton rightScrollButton;
    private UIPanel challengePanel;
    private UIScrollView challengeScroll;
    private UICenterOnChild autoCenter;

	/// <summary>
	/// Each container gets a UIEventTrigger through AddMissingComponent, so an existing trigger is
	/// reused instead of duplicated.
	/// </summary>
	protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        string prefix = "UISv_Select/Panel/";

        challengeButton[ChallengeType.Trial] = uiPrefab.GetChildControl<Transform>(prefix + "Container_Trial").AddMissingComponent<UIEventTrigger>();
        challengeButton[ChallengeType.Trial].onClick.Set(DefaultOpen.OpenTrialWindow);

        trialTip = uiPrefab.GetChildControl<UILabelEx>(prefix + "Container_Trial/Lbl_TipTimes");

        unlockObject[UnlockType.Trial] = uiPrefab.GetChildControl<Transform>(prefix + "Container_Trial/Spt_Shade").gameObject;

        challengeButton[ChallengeType.WorldBoss] = uiPrefab.GetChildControl<Transform>(prefix + "Container_WorldBoss").AddMissingComponent<UIEventTrigger>();
        challengeButton[ChallengeType.WorldBoss].onClick.Set(DefaultOpen.OpenWorldBossWindow);

        unlockObject[UnlockType.WorldBoss] = uiPrefab.GetChildControl<Transform>(prefix + "Container_WorldBoss/Spt_Shade").gameObject;

        lbl_RankValue = uiPrefab.GetChildControl<UILabelEx>(prefix + "Container_WorldBoss/Lbl_RankValue");
        lbl_Rank = uiPrefab.GetChildControl<UILabelEx>(prefix + "Container_WorldBoss/Lbl_RankValue/Lbl_Rank");

        btnOrderFight = uiPrefab.GetChildControl<UIButtonEx>(prefix + "Container_WorldBoss/Btn_PreFight");
        lblOrderCost = uiPrefab.GetChildControl<UILabelEx>(prefix + "Container_WorldBoss/Btn_PreFight/Lbl_Cost");
        // Cost stays blank until RefreshWorldBoss writes the configured auto-fight cost.
        lblOrderCost.text = string.Empty;

        lblOrderFightTip = uiPrefab.GetChildControl<UILabelEx>(prefix + "Container_WorldBoss/Lbl_PreFightTip");
        // Both world boss tips start hidden; RefreshWorldBoss shows at most one of them, depending
        // on the auto-fight flag and boss state.
        NGUITools.SetActive(lblOrderFightTip.gameObject, false);
        lblAutoFightingTip = uiPrefab.GetChildControl<UILabelEx>(prefix + "Container_WorldBoss/Lbl_AutoFightTip");
        NGUITools.SetActive(lblAutoFightingTip.gameObject, false);
        btnOrderFight.onClick.Set(OnOrderFightWorldBoss);

        lblRestChallengeTimes = uiPrefab.GetChildControl<UILabelEx>(prefix + "Container_ClimbTower/Lbl_TipTimes");
        lblBestRecord = uiPrefab.GetChildControl<UILabelEx>(prefix + "Container_ClimbTower/Lbl_Level");
        lblRank = uiPrefab.GetChildControl<UILabelEx>(prefix + "Container_ClimbTower/Lbl_RankValue");

        challengeButton[ChallengeType.Endless] = uiPrefab.GetChildControl<Transform>(prefix + "Container_ClimbTower").AddMissingComponent<UIEventTrigger>();
        unlockObject[UnlockType.Endless] = uiPrefab.GetChildControl<Transform>(prefix + "Container_ClimbTower/Spt_Shade").gameObject;
        challengeButton[ChallengeType.Endless].onClick.Set(DefaultOpen.OpenClimbTowerWindow);

        lblRestTimes = uiPrefab.GetChildControl<UILabelEx>(prefix + "Container_Element/Lbl_TipTimes");

        sptElecmentTable[ElementType.Earth] = uiPrefab.GetChildControl<UISprite>(prefix + "Container_Element/Element/00/Spt_Earth");
        sptElecmentTable[ElementType.Water] = uiPrefab.GetChildControl<UISprite>(prefix + "Container_Element/Element/01/Spt_Water");
        sptElecmentTable[ElementType.Fire] = uiPrefab.GetChildControl<UISprite>(prefix + "Container_Element/Element/02/Spt_Fire");
        sptElecmentTable[ElementType.Wind] = uiPrefab.GetChildControl<UISprite>(prefix + "Container_Element/Element/03/Spt_Wind");

        challengeButton[ChallengeType.Element] = uiPrefab.GetChildControl<Transform>(prefix + "Container_Element").AddMissingComponent<UIEventTrigger>();
        unlockObject[UnlockType.Element] = uiPrefab.GetChildControl<Transform>(prefix + "Container_Element/Spt_Shade").gameObject;
        challengeButton[ChallengeType.Element].onClick.Set(DefaultOpen.OpenElementLevel);

        skyArenaLeftNumTipLabel = uiPrefab.GetChildControl<UILabel>(prefix + "Container_SkyArena/Lbl_TipTimes"); // obj like "2" next to the skyArena icon
        skyArenaLeftNumLabel = uiPrefab.GetChildControl<UILabel>(prefix + "Container_SkyArena/Lbl_Time"); // obj like "剩余挑战次数：2/2" in detail info panel

        challengeButton[ChallengeType.SkyArena] = uiPrefab.GetChildControl<Transform>(prefix + "Container_SkyArena").AddMissingComponent<UIEventTrigger>();
        unlockObject[UnlockType.SkyArena] = uiPrefab.GetChildControl<Transform>(prefix + "Container_SkyArena/Spt_Shade").gameObject;
        challengeButton[ChallengeType.SkyArena].onClick.Set(DefaultOpen.OpenSkyArenaWindow);


        lblTdLeftNum = uiPrefab.GetChildControl<UILabel>(prefix + "Container_TD/Lbl_Time");
        lblTdNumTip = uiPrefab.GetChildControl<UILabel>(prefix + "Container_TD/Lbl_TipTimes");
        challengeButton[ChallengeType.TD] = uiPrefab.GetChildControl<Transform>(prefix + "Container_TD").AddMissingComponent<UIEventTrigger>();
        challengeButton[ChallengeType.TD].onClick.Set(DefaultOpen.OpenTDWindow);
        unlockObject[UnlockType.TD] = uiPrefab.GetChildControl<Transform>(prefix + "Container_TD/Spt_Shade").gameObject;

        challengePanel = uiPrefab.GetChildControl<UIPanel>("UISv_Select/Panel");
        autoCenter = uiPrefab.GetChildControl<UICenterOnChild>("UISv_Select/Panel");
        // Starts disabled, so centering comes only from the explicit Recenter and CenterOn calls
        // in the arrow handlers and UnlockView.
        autoCenter.enabled = false;
        challengeScroll = uiPrefab.GetChildControl<UIScrollView>("UISv_Select/Panel");
        leftScrollButton = uiPrefab.GetChildControl<UIButton>("Btn_Left");
        rightScrollButton = uiPrefab.GetChildControl<UIButton>("Btn_Right");
        leftScrollButton.onClick.Set(OnLeftClick);
        rightScrollButton.onClick.Set(OnRightClick);

        subUIPanels.Add(challengePanel);
    }

    /// <summary>
    /// Each registration here is undone in OnPreClose with the same group and id. World boss info
    /// changes rerun RefreshTime, daily refresh messages may rerun RefreshElementLevel, and the
    /// 7/22 auto-fight reply reruns RefreshWorldBoss.
    /// </summary>
    protected override void OnPreOpen()
    {
        Singleton<ProtolHandler>.Instance.RegisterHandler(5, 82, OnQueryTrialInfo, false);
        Singleton<ProtolHandler>.Instance.RegisterHandler(5, 96, S0560_QueryElemLevelInfo, false);
        Singleton<ProtolHandler>.Instance.RegisterHandler(6, 112, OnRefreshSkyArenaPanel, false);
		Singleton<ProtolHandler>.Instance.RegisterHandler(12, 17, OnUpdateActivityIcon, false);
        Launch.OnClickReturn.Add(OnReturn);
        base.OnPreOpen();
        WorldBossMgr.Instance.OnWorldBossInfoChange += RefreshTime;
        // Puts the shared resource bar in its challenge layout while this window opens.
        BaseWindowWrapper<PlayerResourceBarWindow>.instance.SwitchWindow(ToggleWindow.Challenge);

        WinMsg.RegisterMsg(WinMsgType.DailyRefreshValueChanged, OnDailyChalengeCountUpdate);
        Singleton<ProtolHandler>.Instance.RegisterHandler(7, 22, S0716_WorldBossAutoFight, false);
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
        Singleton<ProtolHandler>.Instance.UnregisterHandler(5, 82, OnQueryTrialInfo);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(5, 96, S0560_QueryElemLevelInfo);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(6, 112, OnRefreshSkyArenaPanel);
		Singleton<ProtolHandler>.Instance.UnregisterHandler(12, 17, OnUpdateActivityIcon);
        Launch.OnClickReturn.Remove(OnReturn);
        WorldBossMgr.Instance.OnWorldBossInfoChange -= RefreshTime;

        WinMsg.UnregisterMsg(WinMsgType.DailyRefreshValueChanged, OnDailyChalengeCountUpdate);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(7, 22, S0716_WorldBossAutoFight);
    }

    protected override void OnOpen()
    {
        base.OnOpen();

        // The rank value is cleared on every open and nothing else in this window writes it.
        lbl_RankValue.text = string.Empty;

        RefreshWnd();
        RefreshTime();

        // Runs after the refreshes, so the unlock animation starts on a window that already shows
        // current badges.
        UnlockView();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    /// <summary>
    /// Resets the scroll before the base return handling, so the next open starts from the initial
    /// scroll position.
    /// </summary>
    public override void OnReturn()
    {
        challengeScroll.ResetPosition();
        base.OnReturn();
    }

    /// <summary>
    /// Ignores the packet contents and only redraws the world boss widgets from the managers'
    /// current state.
    /// </summary>
    void S0716_WorldBossAutoFight(NetworkPacket _msg)
    {
        RefreshWorldBoss();
    }

    /// <summary>
    /// Checks the configured VIP limit and crystal balance, then asks for confirmation. Cancel does
    /// nothing; Accept sends the auto-fight request, and the reply reaches
    /// S0716_WorldBossAutoFight.
    /// </summary>
    void OnOrderFightWorldBoss()
    {
        int vipLimit = Singleton<GeneralDefine>.Instance.AutoFightWorldBossVipLimit;
        int crystalNum = Singleton<GeneralDefine>.Instance.AutoFightWorldBossCost;

        // The && short-circuits, so the crystal check runs only when the VIP check passes.
        if (Singleton<PlayerInforMgr>.Instance.CheckConsumeVipLimit(vipLimit, true) &&
            Singleton<PlayerInforMgr>.Instance.CheckCurrency(PrizeType.Crystal, crystalNum, true))
            BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("OrederFightWorldBossTip", crystalNum), GameMessage.GetLang("Cancel"), GameMessage.GetLang("Accept"),
                   UnityEngineExtends.DoNothing,
                   delegate
                   {
                       WorldBossMgr.Instance.Send_C0716_WorldBossAutoFight(true);
                   });
    }

    /// <summary>
    /// PullReadyUnlock returns one pending unlock among this window's types, or None. Shades are
    /// first synced to CheckUnlock. A pending unlock is marked finished, centered and animated.
    /// Because UnlockEffectEnd calls back here, the chain stops only when PullReadyUnlock returns
    /// None.
    /// </summary>
    public void UnlockView()
    {
        currentUnlock = Singleton<UnlockFounctionMgr>.Instance.PullReadyUnlock(new List<UnlockType>(unlockObject.Keys));
		foreach(var item in unlockObject)
			item.Value.SetActive(!Singleton<UnlockFounctionMgr>.Instance.CheckUnlock(item.Key));

        if (currentUnlock != UnlockType.None)
        {
            Singleton<UnlockFounctionMgr>.Instance.FinishUnlock(currentUnlock);
            // The mapping is by name: UnlockType.SkyArena becomes "SkyArena" and then
            // ChallengeType.SkyArena. A name with no ChallengeType member makes Enum.Parse throw.
            ChallengeType challengeType = (ChallengeType)System.Enum.Parse(typeof(ChallengeType), currentUnlock.ToString());
            autoCenter.CenterOn(challengeButton[challengeType].transform);

            UnlockEffectBegin();
        }
    }

    /// <summary>
    /// The screen shade goes on while the effect plays on the unlocked mode's shade object. That
    /// shade fades to alpha 0 over 0.25 s after a 1 s delay. The one-shot onFinished callback then
    /// runs UnlockEffectEnd, about 1.25 s after the start.
    /// </summary>
    void UnlockEffectBegin()
    {
        UIEffectControl.Instance.ShadeNGUI(true);
        UINormalEffect.BeginEffect(this, "UI_UnlockChallenge_1", unlockObject[currentUnlock], 0.5f, 100000f, true).ScaleEffect(0.9f);
        TweenAlpha tweener = TweenAlpha.Begin(unlockObject[currentUnlock], 0.25f, 0);
        tweener.delay = 1;
        EventDelegate.Add(tweener.onFinished, UnlockEffectEnd, true);
    }

    /// <summary>
    /// Removes the screen shade and resyncs all shades to CheckUnlock. It then broadcasts the
    /// finished type's name and reruns UnlockView to pick up the next pending unlock.
    /// </summary>
    void UnlockEffectEnd()
    {
        UIEffectControl.Instance.ShadeNGUI(false);
		foreach(var item in unlockObject)
			item.Value.SetActive(!Singleton<UnlockFounctionMgr>.Instance.CheckUnlock(item.Key));
		
        WinMsg.SendMsg(WinMsgType.UnlockEffectEnd, currentUnlock.ToString());
        UnlockView();
    }

    /// <summary>
    /// Sets the order button and the world boss status text. Close shows the begin hour and minute,
    /// Open shows a fixed tip, and Over shows the begin time one day later. Any other state leaves
    /// the text unchanged.
    /// </summary>
    void RefreshTime()
    {
        var state = WorldBossMgr.Instance.GetWorldBossState();
        var info = WorldBossMgr.Instance.worldBossInfo;

        // Same condition as in RefreshWorldBoss: the order button shows only when no auto-fight is
        // ordered and the boss is closed.
        btnOrderFight.gameObject.SetActive(!Singleton<PlayerInforMgr>.Instance.playerInfo.worldBossAutoFight && state == WorldBossState.Close);
		
		switch (state)
        {
            case WorldBossState.Close:
                lbl_Rank.text = GameMessage.GetLang("WorldBossCloseTip", info.beginTime.Hour, info.beginTime.Minute);
                break;
            case WorldBossState.Open:
                lbl_Rank.text = GameMessage.GetLang("WorldBossOpenTip");
                break;
            case WorldBossState.Over:
                lbl_Rank.text = GameMessage.GetLang("WorldBossOverTip", info.beginTime.AddDays(1).ToShortTimeString());
                break;
        }
    }

    /// <summary>
    /// Recenter runs first so centeredObject matches the current scroll position. The method
    /// returns without moving when Trial is centered. Otherwise it steps one value left: WorldBoss
    /// (3) becomes Trial (2). If no container matched, curType stays None (0), which is not above
    /// Endless, so the target becomes Endless.
    /// </summary>
    void OnLeftClick()
    {
        autoCenter.Recenter();
        if (challengeButton[ChallengeType.Trial].gameObject == autoCenter.centeredObject)
        {
            return;
        }
        GameObject curObj = autoCenter.centeredObject;
        ChallengeType curType = ChallengeType.None;


        foreach (var item in challengeButton)
        {
            
            if (item.Value.gameObject == curObj)
            {
                curType = item.Key;
            }
        }
        ChallengeType ct = curType > ChallengeType.Endless ? curType - 1 : ChallengeType.Endless;
        autoCenter.CenterOn(challengeButton[ct].transform);
    }

    /// <summary>
    /// Mirrors OnLeftClick and returns when SkyArena is centered. Otherwise it steps one value
    /// right: Element (4) becomes SkyArena (5). If no container matched, curType stays Count, which
    /// is not below TD, so the target becomes TD.
    /// </summary>
    void OnRightClick()
    {
        autoCenter.Recenter();
        if (challengeButton[ChallengeType.SkyArena].gameObject == autoCenter.centeredObject)
        {
            return;
        }
        GameObject curObj = autoCenter.centeredObject;
        ChallengeType curType = ChallengeType.Count;



        foreach (var item in challengeButton)
        {
            if (item.Value.gameObject == curObj)
            {
                curType = item.Key;
            }
        }
        
        ChallengeType ct = curType < ChallengeType.TD ? curType + 1 : ChallengeType.TD;
        autoCenter.CenterOn(challengeButton[ct].transform);
    }

    /// <summary>
    /// Redraws every mode panel; it runs on open and when a double-challenge activity update
    /// arrives.
    /// </summary>
    void RefreshWnd()
    {
        RefreshEndlessProgress();

        RefreshTrialShow();

        RefreshElementLevel();

        RefreshSkyArena();

        RefreshWorldBoss();

        RefreshTDShow();
    }

    /// <summary>
    /// Returns early while endless progress is not loaded, leaving the old label text in place.
    /// </summary>
    void RefreshEndlessProgress()
    {
        EndlessLevelInfo info = EndlessLevelMgr.Instance.progressInfo;
        if (info == null)
            return;

        int restChallengeTimes = info.data.resetCount;

        // Shows the reset-count badge only when the count is positive and Endless is ready or
        // unlocked; the text is written only in the positive case.
        lblRestChallengeTimes.SetActive(restChallengeTimes > 0 && Singleton<UnlockFounctionMgr>.Instance.IsReadyOrUnlock(UnlockType.Endless));
        if (restChallengeTimes > 0)
        {
            lblRestChallengeTimes.text = restChallengeTimes.ToString();
        }

        lblBestRecord.text = string.Format(GameMessage.GetLang("TheDreamLandLevel"), info.data.level);

        lblRank.text = info.data.rank.ToString();
    }

    /// <summary>
    /// With 3 chances and Trial ready or unlocked, the badge reads "3"; with 0 it is hidden
    /// whatever the unlock state.
    /// </summary>
    void RefreshTrialShow()
    {
        int trialChance = ChallengeMgr.Instance.GetTrialTotalChance();

        if (trialChance > 0)
        {
            this.trialTip.text = trialChance.ToString();
            this.trialTip.gameObject.SetActive(Singleton<UnlockFounctionMgr>.Instance.IsReadyOrUnlock(UnlockType.Trial));
        }
        else
        {
            this.trialTip.gameObject.SetActive(false);
        }   
    }

    UILabel lblTdLeftNum;
    UILabel lblTdNumTip;

    void RefreshTDShow()
    {
        // With TDCd fixed at 1, the first branch always runs. The badge reads "1" when TD is ready
        // or unlocked, and the detail label appends 1 to the localized prefix.
        int TDCd = 1;

        if (TDCd > 0)
        {
            this.lblTdNumTip.text = TDCd.ToString();
            this.lblTdNumTip.gameObject.SetActive(Singleton<UnlockFounctionMgr>.Instance.IsReadyOrUnlock(UnlockType.TD));
        }
        else
        {
            this.lblTdNumTip.gameObject.SetActive(false);
        }

        this.lblTdLeftNum.text = GameMessage.GetLang("$Win_TrailSelect_Time") + TDCd;
    }

    /// <summary>
    /// Updates the attempt badge, grays all four element sprites, then whitens those listed in
    /// ElementLevelMgr.elements. Graying first resets any element no longer in the list. An element
    /// type outside the four keys would throw KeyNotFoundException.
    /// </summary>
    void RefreshElementLevel()
    {
        ResetLeftEleChallengeTimes();

        foreach (ElementType type in sptElecmentTable.Keys)
        {
            sptElecmentTable[type].color = UnityEngine.Color.gray;
        }

        foreach (ElementType type in ElementLevelMgr.Instance.elements)
        {
            sptElecmentTable[type].color = UnityEngine.Color.white;
        }
    }

    /// <summary>
    /// With auto-fight ordered, the running tip shows in Open and the ordered tip in Close. Without
    /// it, only the order button shows, and only in Close. In Over, none of the three is visible.
    /// </summary>
    void RefreshWorldBoss()
    {
        lblOrderCost.text = Singleton<GeneralDefine>.Instance.AutoFightWorldBossCost.ToString();

        WorldBossState state = WorldBossMgr.Instance.GetWorldBossState();
        NGUITools.SetActive(lblAutoFightingTip.gameObject, Singleton<PlayerInforMgr>.Instance.playerInfo.worldBossAutoFight && state == WorldBossState.Open);
        NGUITools.SetActive(lblOrderFightTip.gameObject, Singleton<PlayerInforMgr>.Instance.playerInfo.worldBossAutoFight && state == WorldBossState.Close);
        btnOrderFight.gameObject.SetActive(!Singleton<PlayerInforMgr>.Instance.playerInfo.worldBossAutoFight && state == WorldBossState.Close);
    }

    /// <summary>
    /// The badge is hidden for zero or negative counts, and its text is written only when the count
    /// is positive.
    /// </summary>
    void ResetLeftEleChallengeTimes()
    {
        int LeftElementTimes = Singleton<ElementLevelMgr>.Instance.TotalLeftCount;
        this.lblRestTimes.SetActive(LeftElementTimes > 0);
        if (LeftElementTimes > 0)
        {
            lblRestTimes.text=LeftElementTimes.ToString();
        }
    }

    #region Sky Arena Refresh

    /// <summary>
    /// The detail label always shows remain. The icon badge shows remain 3 as "3", stays visible
    /// but empty at remain 1, and is hidden at 0.
    /// </summary>
    void RefreshSkyArena()
    {
        var packet = SkyArenaMgr.Instance.skyArenaData;
        this.skyArenaLeftNumLabel.text = string.Format(GameMessage.GetLang("SkyArenaTodayLeftNum"), packet.remain); ;

        if (packet.remain > 1)
        {
            this.skyArenaLeftNumTipLabel.text = packet.remain.ToString();
        }
        else
        {
            this.skyArenaLeftNumTipLabel.text = string.Empty;
        }

        this.skyArenaLeftNumTipLabel.gameObject.SetActive(packet.remain > 0);
    }
    #endregion

    #endregion
    #region msg_handle
    void OnQueryTrialInfo(NetworkPacket _msg)
    {
        RefreshTrialShow();
    }

    void S0560_QueryElemLevelInfo(NetworkPacket _packet)
    {
        //means nothing to do here
        return;
    }

    void OnRefreshSkyArenaPanel(NetworkPacket _msg)
    {
        RefreshSkyArena();
    }

    /// <summary>
    /// Reads the activity id from the packet and looks up its RefActivity, returning if it is
    /// unknown. Only a DoubleChallenge activity triggers a full redraw.
    /// </summary>
    void OnUpdateActivityIcon(NetworkPacket _msg)
    {
        c2g.S_UpdateActivityIcon.data p = _msg.GetPacketData<c2g.S_UpdateActivityIcon.data>();
        RefActivity act = RefActivity.GetRef(p.activity);

        if (act == null)
        {
            return;
        }

        if (act.Type == ActivityType.DoubleChallenge)
        {
            RefreshWnd();
        }

    }

    /// <summary>
    /// The first argument is the changed value type, so an empty argument list would throw. Only
    /// types that CheckElementChallengeValue accepts redraw the element panel.
    /// </summary>
    void OnDailyChalengeCountUpdate(params object[] _objs)
    {
        DailyRefresh_ValueType type = (DailyRefresh_ValueType)_objs[0];

        if (Singleton<DailyRefreshValueMgr>.Instance.CheckElementChallengeValue(type))
        {
            RefreshElementLevel();
        }
    }

    #endregion
}
