/*
 * Shows the preparation screen for the boss level whose sid is in currentSid: the boss's name,
 * level, element, HP, time left and energy cost, plus the player's battle team, the rewards and
 * the recommended heroes. OpenBossLevelInfoWindow stores the sid and opens the window. OnPreOpen
 * registers a network handler and a return callback, then RefreshLevelInfoWindow reads the
 * BossLevelInfo from BossLevelMgr and fills the widgets. A countdown callback on the time label
 * re-reads the boss each update; it, the refresh and the fight button all show a timeout prompt
 * once the boss is gone. OnPreClose and OnClose undo the registrations and give back team cards
 * and the model preview, while reward entries stay built for the next open.
 */
using System.Collections.Generic;
using UnityEngine;

public class BossLevelInfoWindow : BaseWindowWrapper<BossLevelInfoWindow>
{
    /// <summary>
    /// Four battle slots; both lists are pre-filled with four nulls so indices 0 to 3 are valid
    /// before assignment, and a battleTeam entry stays null while its slot holds no card.
    /// </summary>
    private List<Transform> battlePos = new List<Transform>(new Transform[4]);
    private List<UITeamCardGroup> battleTeam = new List<UITeamCardGroup>(new UITeamCardGroup[4]);
    private UILabelEx lbl_PowerNum;
    private UIButton changeTeam;

    private GameObject REWARDUI_TEMPLATE;
    /// <summary>
    /// Grows to the largest reward count shown so far; entries that are not needed are hidden, not
    /// destroyed.
    /// </summary>
    private List<BagItemGroup> rewardUIList = new List<BagItemGroup>();
    private UIPanel rewardsPanel;
    private UITable rewardsGrid;
    private UIScrollView rewardsScrollView;

    private BuffCardGroup weekRecommendHeroUI;
    /// <summary>
    /// Filled in order from the dailyHero fields numbered 1 to 3.
    /// </summary>
    private BuffCardGroup[] dayRecommendHeroUI = new BuffCardGroup[3];

    private UIButton btn_Fight;

    //boss
    private UILabelEx lbl_BossName;
    private UILabelEx lbl_BossLv;
    private UIProgressBarEx uiProg_Hp;
    private UILabelEx lbl_BossHp;
    private UISprite useElement;
    private UILabelEx lbl_HowTime;

    private ModelPreview modelPreview;
    private UITexture avatar;
    private GameObject avatarControl;

    /// <summary>
    /// Set by OpenBossLevelInfoWindow before the window opens; every boss lookup in this class uses
    /// it.
    /// </summary>
    private int currentSid;

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();

        rewardUIList.Clear();
        changeTeam = uiPrefab.GetChildControl<UIButton>("Btn_Replace");

        lbl_PowerNum = uiPrefab.GetChildControl<UILabelEx>("Lbl_PowerNum");

        //boss
        lbl_BossName = uiPrefab.GetChildControl<UILabelEx>("Lbl_BossName");
        lbl_BossLv = uiPrefab.GetChildControl<UILabelEx>("Lbl_BossLv");
        uiProg_Hp = uiPrefab.GetChildControl<UIProgressBarEx>("UIPrg_BossHp");
        lbl_BossHp = uiPrefab.GetChildControl<UILabelEx>("UIPrg_BossHp/Lbl_Content");
        useElement = uiPrefab.GetChildControl<UISprite>("Spt_Element");
        lbl_HowTime = uiPrefab.GetChildControl<UILabelEx>("Lbl_TimeValue");
        avatar = uiPrefab.GetChildControl<UITexture>("Spt_AvatarControl/Texture_Avatar");
        avatarControl = uiPrefab.GetChildControl<Transform>("Spt_AvatarControl").gameObject;
        avatarControl.gameObject.SetActive(true);

        // For each slot, caches its transform and writes the unlock level of position i+1, so slot
        // 0 shows the level for position 1.
        for (int i = 0; i < battleTeam.Count; i++)
        {
            string key = string.Format("RoleList/UISpr_Role_{0}/", i);
            battlePos[i] = uiPrefab.GetChildControl<Transform>(key);

            key = string.Format("RoleList/UISpr_Role_{0}/Lbl_OpenLevel", i);
            UILabelEx Lbl_OpenLevel = uiPrefab.GetChildControl<UILabelEx>(key);
            Lbl_OpenLevel.text = GameMessage.GetLang("OpenPositionLevel", RefTeamexp.GetOpenBattleLevel(i + 1));
        }

        REWARDUI_TEMPLATE = uiPrefab.GetChildControl<Transform>("Reward/UISpr_Reward_Template").gameObject;
        REWARDUI_TEMPLATE.SetActive(false);
        rewardsPanel = uiPrefab.GetChildControl<UIPanel>("Reward/UISv_RewardList/Panel");
        rewardsGrid = rewardsPanel.gameObject.GetComponentInChildrenFast<UITable>();
        rewardsScrollView = rewardsPanel.gameObject.GetComponentInChildrenFast<UIScrollView>();

        // With custom sorting, the table keeps the order the entries were added in, and each
        // reposition also resets the scroll view.
        if (rewardsGrid != null)
        {
            rewardsGrid.sorting = UITable.Sorting.Custom;
            rewardsGrid.onReposition = rewardsScrollView.ResetPosition;
        }

        weekRecommendHeroUI = new BuffCardGroup();
        weekRecommendHeroUI.InitGroup(uiPrefab.GetChildControl<Transform>("Container_RecomendList/UISpr_Week").gameObject);

        for (int i = 0; i < dayRecommendHeroUI.Length; i++)
        {
            string key = string.Format("Container_RecomendList/UISpr_R{0}", i + 1);
            dayRecommendHeroUI[i] = new BuffCardGroup();
            dayRecommendHeroUI[i].InitGroup(uiPrefab.GetChildControl<Transform>(key).gameObject);
        }

        btn_Fight = uiPrefab.GetChildControl<UIButton>("Btn_Fight");

        subUIPanels.Add(rewardsPanel);

        EventDelegate.Set(btn_Fight.onClick, EnterTheFight);
        EventDelegate.Set(changeTeam.onClick, DefaultOpen.OpenNormalTeamWindow);
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();

        // Registered on every open and removed in OnPreClose, so each open is balanced by one
        // removal.
        ProtolHandler.Instance.RegisterHandler(2, 6, OnPlayerActivityChange);
        EventDelegate.Add(Launch.OnClickReturn, OnReturn);

        RefreshLevelInfoWindow();

        PlayerResourceBarWindow.instance.SwitchWindow(ToggleWindow.BossPrepare);
    }

    protected override void OnOpen()
    {
        base.OnOpen();
    }

    protected override void OnClose()
    {
        base.OnClose();

        // RefreshLevelInfoWindow creates a new preview on each open, so the old one is destroyed
        // here.
        ModelPreviewManager.Instance.DestroyModelPreview(modelPreview, avatarControl, avatar);
        modelPreview = null;

        // Cards go back to the pool; the next refresh requests fresh ones for occupied slots.
        for (int i = 0; i < 4; i++)
        {
            if (battleTeam[i] != null)
            {
                battleTeam[i].SetCardGroupValue(null);
                Singleton<CardPoolManager>.Instance.Recycle(battleTeam[i].parent);
                battleTeam[i] = null;
            }
        }

        // Passing 0, 0 clears the recommended hero slots.
        weekRecommendHeroUI.SetData(0, 0);
        for (int i = 0; i < dayRecommendHeroUI.Length; i++)
        {
            dayRecommendHeroUI[i].SetData(0, 0);
        }

        // Removes the countdown added in RefreshLevelInfoWindow, so repeated opens do not stack
        // ticks.
        EventDelegate.Remove(lbl_HowTime.UpdateCallBack, CutDownTime);
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
        ProtolHandler.Instance.UnregisterHandler(2, 6, OnPlayerActivityChange);
        EventDelegate.Remove(Launch.OnClickReturn, OnReturn);
    }

    protected void RefreshLevelInfoWindow()
    {
        BossLevelInfo bossInfo = Singleton<BossLevelMgr>.Instance.GetBossInfo(currentSid);

        // A missing boss means it is no longer available; the prompt returns through OnReturn and
        // nothing else is filled.
        if (bossInfo == null)
        {
            SystemPromptWindow.instance.OpenAndShowTooltip(GameMessage.GetLang("BOSS_TIMEOUT"), OnReturn);
            return;
        }

        lbl_PowerNum.text = bossInfo.refData.Energy.ToString();
        // White when the player's activity covers the energy cost, red otherwise; e.g. activity 30
        // against cost 40 gives red.
        lbl_PowerNum.color = Singleton<PlayerInforMgr>.Instance.playerInfo.activity >= bossInfo.refData.Energy ? Color.white : Color.red;
        RefCard bossData = RefCard.GetCardData(bossInfo.refData.BOSSID);

        lbl_BossName.text = bossInfo.refData.BossLevelName();
        lbl_BossLv.text = "[b]Lv." + bossInfo.bossGrade;
        RefIcon.SetSprite(useElement, Singleton<GeneralDefine>.Instance.GetElementIcon(bossInfo.refData.ElementType));
        // Current HP divided by the boss's grown maximum at its grade; e.g. hp 2500 with grown HP
        // 10000 gives 0.25 and the label "2500/10000", with no decimals.
        uiProg_Hp.value = (float)bossInfo.hp / (float)bossData.GetGrowHp(bossInfo.bossGrade);
        lbl_BossHp.text = string.Format("{0}/{1:F0}", bossInfo.hp, bossData.GetGrowHp(bossInfo.bossGrade));

        // Registered and then called once, so the label shows the time right away instead of
        // waiting for the first update.
        EventDelegate.Add(lbl_HowTime.UpdateCallBack, CutDownTime);
        CutDownTime();
        modelPreview = ModelPreviewManager.Instance.CreateModelPreview(bossData, avatar);

        // Click and drag go to the avatar only when a preview was created.
        if (modelPreview != null)
        {
            UIEventListener.Get(avatarControl).onClick = modelPreview.ClickAvatar;
            UIEventListener.Get(avatarControl).onDrag = modelPreview.DragAvatar;
        }

        // Number of unlocked battle positions. Slots below it show the team's card or nothing and
        // hide the unlock text; slots from it up to 3 show the unlock text. E.g. 2 unlocks slots 0
        // and 1 and labels slots 2 and 3.
        int Equipnum = Singleton<PlayerInforMgr>.Instance.GetTotalBattleNumber();

        for (int i = 0; Equipnum != i; ++i)
        {
            CardInfo data = Singleton<CardTeamMgr>.Instance.normalTeam.recordBattle[i];

            if (data != null)
            {
                // A pooled card is requested only on a slot's first use and reused on later
                // refreshes.
                if (battleTeam[i] == null)
                {
                    battleTeam[i] = new UITeamCardGroup();
                    battleTeam[i].InitGroup(Singleton<CardPoolManager>.Instance.RequireCard(battlePos[i].gameObject, true));
                }
                battleTeam[i].SetCardGroupValue(data);
            }
            else
            {
                // An empty team position returns its card to the pool and clears the slot.
                if (battleTeam[i] != null)
                {
                    battleTeam[i].SetCardGroupValue(null);
                    Singleton<CardPoolManager>.Instance.Recycle(battleTeam[i].parent);
                    battleTeam[i] = null;
                }
            }

            battlePos[i].Find("Lbl_OpenLevel").gameObject.SetActive(false);
        }

        for (int i = Equipnum; i < 4; ++i)
        {
            battlePos[i].Find("Lbl_OpenLevel").gameObject.SetActive(true);
        }

        List<RewardStruct> rewardList = RefReward.GetItemRewardList(bossInfo.refData.SingleReward);

        for (int i = 0; i < rewardList.Count; ++i)
        {
            BagItemGroup rewardUI = null;

            // Builds a new entry from the template only when the list is shorter than the reward
            // list; e.g. 3 entries and 5 rewards add two, then 2 rewards hide entries 2 to 4 in
            // the next loop.
            if (i >= rewardUIList.Count)
            {
                rewardUI = new BagItemGroup();
                rewardUI.InitGroup(rewardsGrid.gameObject.AddChild(REWARDUI_TEMPLATE));
                rewardUIList.Add(rewardUI);
            }
            rewardUI = rewardUIList[i];

            rewardUI.parent.SetActive(true);
            rewardUI.SetData(rewardList[i]);
            rewardUI.UseItemTips(UIWidget.Pivot.Right);
        }

        for (int i = rewardList.Count; i < rewardUIList.Count; ++i)
        {
            rewardUIList[i].parent.SetActive(false);
        }

        // Asks the table to lay out the visible entries again, which also triggers the scroll
        // reset set up at init.
        rewardsGrid.repositionNow = true;

        core.TrialHeroInfo.data bossRecommendCardData = Singleton<BossLevelMgr>.Instance.GetDoubleCardInfo();

        weekRecommendHeroUI.SetData(bossRecommendCardData.weeklyHeroRefId, bossRecommendCardData.weeklyHeroDmgMultiple);
        dayRecommendHeroUI[0].SetData(bossRecommendCardData.dailyHeroRefId_1, bossRecommendCardData.dailyHeroDmgMultiple_1);
        dayRecommendHeroUI[1].SetData(bossRecommendCardData.dailyHeroRefId_2, bossRecommendCardData.dailyHeroDmgMultiple_2);
        dayRecommendHeroUI[2].SetData(bossRecommendCardData.dailyHeroRefId_3, bossRecommendCardData.dailyHeroDmgMultiple_3);

        // Until guide step 1401 is done, a guide circle effect marks the fight button.
        if (!Singleton<GameGuideMgr>.Instance.AlreadyGuide(1401))
        {
            UIWidgetEffect.BeginEffect(this, "UI_GuideCircle", btn_Fight.gameObject, true);
        }
    }

    /// <summary>
    /// Runs on every update of the time label. Remaining seconds are the boss's expiredTime minus
    /// the local clock. When the boss disappears, it unregisters itself before showing the timeout
    /// prompt.
    /// </summary>
    void CutDownTime()
    {
        BossLevelInfo bossInfo = Singleton<BossLevelMgr>.Instance.GetBossInfo(currentSid);

        if (bossInfo == null)
        {
            EventDelegate.Remove(lbl_HowTime.UpdateCallBack, CutDownTime);

            SystemPromptWindow.instance.OpenAndShowTooltip(GameMessage.GetLang("BOSS_TIMEOUT"), OnReturn);
            return;
        }

        lbl_HowTime.text = TimeUtil.SecondsToTime_Twe(bossInfo.expiredTime.Subtract(System.DateTime.Now).TotalSeconds);
    }

    /// <summary>
    /// Sends the enter request only if the boss still exists and ItemMgr.CheckItemCount passes for
    /// the energy cost; otherwise it returns without sending.
    /// </summary>
    protected void EnterTheFight()
    {
        BossLevelInfo bossInfo = Singleton<BossLevelMgr>.Instance.GetBossInfo(currentSid);

        if (bossInfo == null)
        {
            // Unlike the refresh and the countdown, this prompt passes no return callback.
            SystemPromptWindow.instance.OpenAndShowTooltip(GameMessage.GetLang("BOSS_TIMEOUT"));
            return;
        }

        if (!ItemMgr.CheckItemCount(PrizeType.Activity, bossInfo.refData.Energy))
        {
            return;
        }

        Singleton<CombatMgr>.Instance.SendEnterBossLevel(currentSid);
    }

    /// <summary>
    /// The sid must be stored before opening, because OnPreOpen's refresh looks the boss up by it.
    /// </summary>
    public void OpenBossLevelInfoWindow(BossLevelInfo _levelInfo)
    {
        currentSid = _levelInfo.sId;
        WindowManager.Instance.OpenAndRecordAllOpen<BossLevelInfoWindow>(this, PlayerResourceBarWindow.instance);
    }

    private void OnPlayerActivityChange(RenreVio.NetworkPacket msg)
    {
        // Compares against the cost parsed back from the label, which RefreshLevelInfoWindow wrote
        // as the energy value's plain integer text.
        lbl_PowerNum.color = Singleton<PlayerInforMgr>.Instance.playerInfo.activity >= int.Parse(lbl_PowerNum.text) ? Color.white : Color.red;
    }
}
