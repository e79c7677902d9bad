/*
 * Builds the activity window's left-hand list of tabs, one per activity kind, and opens the
 * sub-window that belongs to whichever tab is selected. OnInitUIControlLogic clones a template
 * object once for each TabGroup. RefreshTabList then decides which tabs are visible from
 * ActivityMgr state and the window's own competition flags. It also gives each visible tab a name
 * that serves as its sort key, sorts the list and reselects a tab. Network handlers registered in
 * OnPreOpen, and removed in OnPreClose, rerun that refresh. Selecting a tab goes through its
 * toggle's onChange into TabGroup.OnToggleChanged, which opens that tab's window and closes the
 * one being left.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using core;
using core.ProtoEnum;
using RenreVio;
    /// <summary>
    /// Nested TabGroup code reaches this window through the wrapper's static instance, both to
    /// append itself to tabList and to read the competition red-point flags.
    /// </summary>
    public class ActivityWindow : BaseWindowWrapper<ActivityWindow>
    {
        public static int MAX_ITEM_NUM = 5;
        /// <summary>
        /// Number of tab titles that fit on one page of the list. It sets the arrow step size and
        /// the point at which the arrows are hidden.
        /// </summary>
        const int OnePageTitleNum = 4;

        /// <summary>
        /// The tab object every TabGroup is cloned from through NGUITools.AddChild under tabTable.
        /// The clones all share whatever layout and child names the template has.
        /// </summary>
        static GameObject Tab_Template;

        /// <summary>
        /// Set from tabTable.children.Count right after the table is repositioned in
        /// RefreshTabList. It drives both the page-step arithmetic and arrow visibility.
        /// </summary>
        int totalTitleNum;

        /// <summary>
        /// One TabGroup per activity kind. Each is bound to its own template clone and window name
        /// in OnInitUIControlLogic, before any other member touches it.
        /// </summary>
        TabGroup sprintLevelTab = new TabGroup();
        TabGroup consumeRwdTab = new TabGroup();
        TabGroup investmentTab = new TabGroup();
        TabGroup callFriendTab = new TabGroup();
        TabGroup accRechargeTab = new TabGroup();
        TabGroup arGetCardTab = new TabGroup();
        TabGroup onceRechargeTab = new TabGroup();
        TabGroup rebateStoreTab = new TabGroup();
        TabGroup divinationTab = new TabGroup();
        TabGroup rechargeDrawTab = new TabGroup();
        TabGroup consumeDrawTab = new TabGroup();
        TabGroup newServerTab = new TabGroup();
        TabGroup levelCompetitionTab = new TabGroup();
        TabGroup powerCompetitionTab = new TabGroup();
        TabGroup playerReturnTab = new TabGroup();
        TabGroup festivalCollectTab = new TabGroup();
        TabGroup flameGoldRankTab = new TabGroup();
        TabGroup limitGetTab = new TabGroup();
        TabGroup vipAwardTab = new TabGroup();
        TabGroup signInTab = new TabGroup();
        TabGroup sevenLoginTab = new TabGroup();
        TabGroup levelRewardTab = new TabGroup();
        TabGroup festivalTab = new TabGroup();
        TabGroup exchangeTab = new TabGroup();
        TabGroup crystalDrawTab = new TabGroup();
        TabGroup collectRewardTab = new TabGroup();
        TabGroup treasureHuntTab = new TabGroup();
        TabGroup treasureKingTab = new TabGroup();
        TabGroup fateDrawTab = new TabGroup();
        TabGroup groupBuyTab = new TabGroup();
        TabGroup agateTab = new TabGroup();
        TabGroup saltEquipTab = new TabGroup();
        TabGroup towerTab = new TabGroup();

        /// <summary>
        /// The tabs currently shown, in sort order. TabGroup.Show(true) appends to it, so
        /// RefreshTabList clears it first. tabList[0] is the fallback selection in RefreshTabList
        /// and OnReturn.
        /// </summary>
        List<TabGroup> tabList = new List<TabGroup>();
         /// <summary>
         /// Starts true, so the level competition tab stays hidden until OnCheckLvCompetition
         /// receives a packet whose over flag is false.
         /// </summary>
         bool levelRankOver = true;
         public bool powerRankOver = true;
         /// <summary>
         /// Read by the level competition tab's RefreshTabView to drive its red tag, overriding the
         /// ActivityMgr-based value set just before.
         /// </summary>
         bool isLvRedPointShow;
         public bool isPowerRedPointShow;
        

        /// <summary>
        /// Looked up on a deep path inside the login container and null-checked before use. The
        /// window still works when the prefab lacks it.
        /// </summary>
        UIButton btnLoadActivityCode;
        UIPanel tabPanel;
        UITable tabTable;
        /// <summary>
        /// Disabled right after lookup so it does not recenter on its own. SetCurrentTab calls
        /// CenterOn directly when the chosen tab is outside the visible area.
        /// </summary>
        UICenterOnChild autoCenter;
        /// <summary>
        /// The selected tab. It is set by OnToggleChanged, SetCurrentTab, OnOpen's notice switch
        /// and OnReturn. RefreshTabList replaces it with tabList[0] whenever it is null or not
        /// among the visible tabs.
        /// </summary>
        TabGroup currentTab;

        UIButton btnNext;
        UIButton btnPre;
        UIScrollBar scrollBar;
        UIScrollView scrollView;
        

        /// <summary>
        /// Runs once per window setup. Every tab clone must exist here before RefreshTabList or any
        /// toggle logic runs, because those only work on already-initialised TabGroups.
        /// </summary>
        protected override void OnInitUIControlLogic()
        {
            base.OnInitUIControlLogic();
            tabPanel = uiPrefab.GetChildControl<UIPanel>("UISv_ActivityList/Panel");
            tabTable = tabPanel.gameObject.GetComponentInChildrenFast<UITable>();
            subUIPanels.Add(tabPanel);

            Tab_Template = uiPrefab.GetChildControl<Transform>("UISv_ActivityList/Tge_Tab_Template").gameObject;

            autoCenter = uiPrefab.GetChildControl<UICenterOnChild>("UISv_ActivityList/Panel");
            // Disabled only so it does not drive scrolling by itself. The component reference is
            // kept for explicit CenterOn calls.
            autoCenter.enabled = false;

            sprintLevelTab.Init(eActivityType.eAT_SprintLevel, "ActivityQuickLevel", NGUITools.AddChild(tabTable.gameObject, Tab_Template));

            investmentTab.Init(eActivityType.eAT_Investment, "ActivityInvestment", NGUITools.AddChild(tabTable.gameObject, Tab_Template));
            consumeRwdTab.Init(eActivityType.eAT_ConsumeReward, "ActivityConsumeGift", NGUITools.AddChild(tabTable.gameObject, Tab_Template));
            callFriendTab.Init(eActivityType.eAT_CallFriend, "ActivityCallFriend", NGUITools.AddChild(tabTable.gameObject, Tab_Template));
            accRechargeTab.Init(eActivityType.eAT_AccumRecharge, "ActivityRechargeGift", NGUITools.AddChild(tabTable.gameObject, Tab_Template));
            arGetCardTab.Init(eActivityType.eAT_AccumRechargeGetCard, "ActivityRechargeGetCard", NGUITools.AddChild(tabTable.gameObject, Tab_Template));
            onceRechargeTab.Init(eActivityType.eAT_OnceRecharge, "ActivityDailyRecharge", NGUITools.AddChild(tabTable.gameObject, Tab_Template));
            rebateStoreTab.Init(eActivityType.eAT_RebateStore, "ActivityRebateStore", NGUITools.AddChild(tabTable.gameObject, Tab_Template));
            divinationTab.Init(eActivityType.eAT_TimeDivination, "ActivityDivination", NGUITools.AddChild(tabTable.gameObject, Tab_Template));
            rechargeDrawTab.Init(eActivityType.eAT_RechargeLottery, "ActivityRechargeDraw", NGUITools.AddChild(tabTable.gameObject, Tab_Template));
            consumeDrawTab.Init(eActivityType.eAT_ConsumeLottery, "ActivityConsumeDraw", NGUITools.AddChild(tabTable.gameObject, Tab_Template));
            newServerTab.Init(eActivityType.eAT_NewServerSevenDay, "ActivityNewServer", NGUITools.AddChild(tabTable.gameObject, Tab_Template));
            levelCompetitionTab.Init(eActivityType.eAT_LevelCompetition, "ActivityLevelRank", NGUITools.AddChild(tabTable.gameObject, Tab_Template));
            powerCompetitionTab.Init(eActivityType.eAT_PowerCompetition, "ActivityPowerRank", NGUITools.AddChild(tabTable.gameObject, Tab_Template));
            playerReturnTab.Init(eActivityType.eAT_PlayerReturn, "ActivityPlayerReturn", NGUITools.AddChild(tabTable.gameObject, Tab_Template));
            festivalCollectTab.Init(eActivityType.eAT_FestivalCollect, "ActivityCollect", NGUITools.AddChild(tabTable.gameObject, Tab_Template));
            flameGoldRankTab.Init(eActivityType.eAT_FlameGoldRank, "ActivityFlameGold", NGUITools.AddChild(tabTable.gameObject, Tab_Template));
            limitGetTab.Init(eActivityType.eAT_SignPrize, "ActivityLimitGift", NGUITools.AddChild(tabTable.gameObject, Tab_Template));
            vipAwardTab.Init(eActivityType.eAT_VipAward, "ActivityVipGift", NGUITools.AddChild(tabTable.gameObject, Tab_Template));
            signInTab.Init(eActivityType.eAT_DailySign, "ActivitySingIn", NGUITools.AddChild(tabTable.gameObject, Tab_Template));
            // The seven-login and festival tabs use eAT_Unfixed and eAT_Cnt. Those two types take
            // the festival branch both in TabGroup.Init (text labels instead of sprite) and in
            // RefreshTabView (festivalInfo).
            sevenLoginTab.Init(eActivityType.eAT_Unfixed, "ActivitySevenLogin", NGUITools.AddChild(tabTable.gameObject, Tab_Template));
            levelRewardTab.Init(eActivityType.eAT_LevelReward, "ActivityLevelReward", NGUITools.AddChild(tabTable.gameObject, Tab_Template));
            festivalTab.Init(eActivityType.eAT_Cnt, "ActivityFestival", NGUITools.AddChild(tabTable.gameObject, Tab_Template));
            exchangeTab.Init(eActivityType.eAT_ExchangeGift, "ActivityExchangeGift", NGUITools.AddChild(tabTable.gameObject, Tab_Template));
            crystalDrawTab.Init(eActivityType.eAT_CrystalDraw, "ActivityCrystalDraw", NGUITools.AddChild(tabTable.gameObject, Tab_Template));
            collectRewardTab.Init(eActivityType.eAT_CollectReward, "ActivityCollectGift", NGUITools.AddChild(tabTable.gameObject, Tab_Template));
            treasureHuntTab.Init(eActivityType.eAT_TreasureHunt, "ActivitySearch", NGUITools.AddChild(tabTable.gameObject, Tab_Template));
            treasureKingTab.Init(eActivityType.eAT_TreasureKing, "ActivityTreasure", NGUITools.AddChild(tabTable.gameObject, Tab_Template));
            fateDrawTab.Init(eActivityType.eAT_FateDraw, "ActivityFate", NGUITools.AddChild(tabTable.gameObject, Tab_Template));
            groupBuyTab.Init(eActivityType.eAT_GroupBuy, "ActivityLimitTuan", NGUITools.AddChild(tabTable.gameObject, Tab_Template));
            agateTab.Init(eActivityType.eAT_AgateActivity, "ActivityBuy", NGUITools.AddChild(tabTable.gameObject, Tab_Template));
            saltEquipTab.Init(eActivityType.eAT_SaltEquip, "ActivityArmoryEn", NGUITools.AddChild(tabTable.gameObject, Tab_Template));
            towerTab.Init(eActivityType.eAT_ActivityTower, "ActivityTower", NGUITools.AddChild(tabTable.gameObject, Tab_Template));

            btnLoadActivityCode = uiPrefab.GetChildControl<UIButton>("Container_Login/UISv_Login/Panel/UIGrid/Prefab_Reward7/Btn_LoadActivityCode");
            if (btnLoadActivityCode != null) {
                EventDelegate.Set(btnLoadActivityCode.onClick, () => {
                    // The click only sends the request once exactly seven entries have been picked
                    // up. With any other count it does nothing.
                    if (Singleton<ActivityMgr>.Instance.sevenLoginData.pickedUp.Count == 7) {
                        Singleton<ActivityMgr>.Instance.Send_LoadActivityCode();
                    }
                });
            }

            scrollBar = uiPrefab.GetChildControl<UIScrollBar>("UISv_ActivityList/ScrollBar");
            scrollView = uiPrefab.GetChildControl<UIScrollView>("UISv_ActivityList/Panel");
            btnNext = uiPrefab.GetChildControl<UIButton>("UISv_ActivityList/Btn_Down");
            btnPre = uiPrefab.GetChildControl<UIButton>("UISv_ActivityList/Btn_Up");

            // EventDelegate.Set replaces any delegates already on the list, so repeated
            // initialisation does not stack handlers.
            EventDelegate.Set(btnNext.onClick, OnNextClick);
            EventDelegate.Set(btnPre.onClick, OnPreClick);

            // Arrow visibility follows every scroll bar change, so it stays right after a drag as
            // well as after the page buttons move the value.
            EventDelegate.Set(scrollBar.onChange, OnScorllBarChange);
        }

        /// <summary>
        /// Every handler registered here is unregistered with the same arguments in OnPreClose.
        /// Changing one list without the other leaves a handler attached to a closed window or
        /// missing while it is open.
        /// </summary>
        protected override void OnPreOpen()
        {
            base.OnPreOpen();
            // Each of these code pairs triggers a full RefreshTabList; the packet contents are
            // ignored.
            Singleton<ProtolHandler>.Instance.RegisterHandler(2, 112, OnRefreshRewardIcon);
            Singleton<ProtolHandler>.Instance.RegisterHandler(2, 113, OnRefreshRewardIcon);
            Singleton<ProtolHandler>.Instance.RegisterHandler(2, 119, OnRefreshRewardIcon);
            Singleton<ProtolHandler>.Instance.RegisterHandler(2, 120, OnRefreshRewardIcon);
            Singleton<ProtolHandler>.Instance.RegisterHandler(10, 3, OnRefreshRewardIcon);
            Singleton<ProtolHandler>.Instance.RegisterHandler(12, 17, OnRefreshRewardIcon);
            Singleton<ProtolHandler>.Instance.RegisterHandler(12, 18, OnRefreshRewardIcon);
            Singleton<ProtolHandler>.Instance.RegisterHandler(12, 33, OnRefreshRewardIcon);
            Singleton<ProtolHandler>.Instance.RegisterHandler(12, 35, OnRefreshRewardIcon);
            Singleton<ProtolHandler>.Instance.RegisterHandler(12, 114, OnRefreshRewardIcon);
            Singleton<ProtolHandler>.Instance.RegisterHandler(12, 115, OnRefreshRewardIcon);
            // These two handlers read the competition packets and refresh only when a flag
            // actually changes.
            Singleton<ProtolHandler>.Instance.RegisterHandler(16, 100, OnCheckLvCompetition);
            Singleton<ProtolHandler>.Instance.RegisterHandler(16, 116, OnCheckPowerCompetition);

            PlayerResourceBarWindow.instance.SwitchWindow(ToggleWindow.Activity);
            ActivityMgr.onActivityRedTagEvent += OnActivityRedTagEvent;

            // Asks for the two competition states on every open. Until a matching packet arrives,
            // the level and power tabs keep whatever flag values were last stored.
            Singleton<ActivityMgr>.Instance.Send_LvCompetitionClose();
            Singleton<ActivityMgr>.Instance.Send_PowerCompetitionClose();

            // Added here and removed in OnPreClose, so the return button resets this window only
            // while it is open.
            EventDelegate.Add(Launch.OnClickReturn, OnReturn);
        }
        protected override void OnPreClose()
        {
            base.OnPreClose();
            Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 112, OnRefreshRewardIcon);
            Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 113, OnRefreshRewardIcon);
            Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 119, OnRefreshRewardIcon);
            Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 120, OnRefreshRewardIcon);
            Singleton<ProtolHandler>.Instance.UnregisterHandler(10, 3, OnRefreshRewardIcon);
            Singleton<ProtolHandler>.Instance.UnregisterHandler(12, 17, OnRefreshRewardIcon);
            Singleton<ProtolHandler>.Instance.UnregisterHandler(12, 18, OnRefreshRewardIcon);
            Singleton<ProtolHandler>.Instance.UnregisterHandler(12, 33, OnRefreshRewardIcon);
            Singleton<ProtolHandler>.Instance.UnregisterHandler(12, 35, OnRefreshRewardIcon);
            Singleton<ProtolHandler>.Instance.UnregisterHandler(12, 114, OnRefreshRewardIcon);
            Singleton<ProtolHandler>.Instance.UnregisterHandler(12, 115, OnRefreshRewardIcon);
            Singleton<ProtolHandler>.Instance.UnregisterHandler(16, 100, OnCheckLvCompetition);
            Singleton<ProtolHandler>.Instance.UnregisterHandler(16, 116, OnCheckPowerCompetition);
            ActivityMgr.onActivityRedTagEvent -= OnActivityRedTagEvent;

            EventDelegate.Remove(Launch.OnClickReturn, OnReturn);
        }

        /// <summary>
        /// RefreshTabList runs first, selecting either the remembered tab or tabList[0] and opening
        /// its window.
        /// </summary>
        protected override void OnOpen()
        {
            base.OnOpen();
            RefreshTabList();

            // When activity notices are enabled, the notice type picks the tab. This switch only
            // assigns currentTab; it neither toggles the tab nor opens its window. Notice types
            // not listed leave currentTab unchanged.
            if (Singleton<VersionMgr>.Instance.enActNotice)
            {
                switch ( ActNoticeWindow.instance.actNoticeWindowShowType)
                {
                    case ActNoticeType.PerdayConsume:
                        currentTab = consumeRwdTab;
                        break;
                    case ActNoticeType.AccumRecharge:
                        currentTab = accRechargeTab;
                        break;
                    case ActNoticeType.OnceRecharge:
                        currentTab = onceRechargeTab;
                        break;
                    case ActNoticeType.TimeLimitDrawCard:
                        currentTab = divinationTab;
                        break;
                    case ActNoticeType.RechargeLottery:
                        currentTab = rechargeDrawTab;
                        break;
                    case ActNoticeType.ConsumeLottery:
                        currentTab = consumeDrawTab;
                        break;
                    case ActNoticeType.FlameGoldRank:
                        currentTab = flameGoldRankTab;
                        break;
                }

              

            }
            // Notifies listeners that the activity window was entered, with a single argument of
            // 0.
            WinMsg.SendMsg(WinMsgType.EnterActivity, new object[] { 0 });
        }

        protected override void OnClose()
        {
            base.OnClose();
        }

        /// <summary>
        /// Steps one page down. The step is visible titles over hidden titles: with 12 tabs,
        /// 4/(12-4) = 0.5, so a value of 0.7 becomes min(1.2, 1) = 1. RefreshArrowState hides this
        /// button when there are 4 or fewer tabs, where the divisor would be zero or negative.
        /// </summary>
        void OnNextClick()
        {
            scrollView.Press(true);
            float offset = OnePageTitleNum / (float)(totalTitleNum - OnePageTitleNum);
            float value = Math.Min(offset + scrollBar.value, 1);
            scrollBar.value = value;
        }

        void OnPreClick()
        {
            // Mirror of OnNextClick, clamped at 0 instead of 1. With 12 tabs and a value of 0.3,
            // it gives max(0.3 - 0.5, 0) = 0.
            float offset = OnePageTitleNum / (float)(totalTitleNum - OnePageTitleNum);
            float value = Math.Max(scrollBar.value - offset, 0);
            scrollBar.value = value;
        }

        void OnScorllBarChange()
        {
            RefreshArrowState();
        }

        /// <summary>
        /// Both arrows are hidden when every title fits on one page. Otherwise "previous" shows
        /// unless the value is exactly 0 and "next" unless it is exactly 1. The Math.Min/Math.Max
        /// clamps in the button handlers make those exact values reachable.
        /// </summary>
        void RefreshArrowState()
        {
            if (totalTitleNum <= OnePageTitleNum) {
                btnPre.gameObject.SetActive(false);
                btnNext.gameObject.SetActive(false);
                return;
            }
            btnPre.gameObject.SetActive(scrollBar.value != 0);
            btnNext.gameObject.SetActive(scrollBar.value != 1);
        }


        /// <summary>
        /// Scrolls to the top and reselects the first visible tab before the base return logic. It
        /// relies on tabList being non-empty, which the always-shown sign-in tab guarantees after
        /// any RefreshTabList. Setting the toggle value reaches OnToggleChanged through the
        /// toggle's onChange when the value changes.
        /// </summary>
        public override void OnReturn()
        {
            scrollBar.value = 0;
            this.currentTab = tabList[0];
            this.currentTab.toggle.value = true;
            base.OnReturn();
        }

        /// <summary>
        /// Rebuilds visibility, titles, sort order and selection from scratch. Each tab's Show call
        /// must come before its RefreshTabView, because RefreshTabView returns early for an
        /// inactive tab and would leave a newly shown tab with stale title and name.
        /// </summary>
        void RefreshTabList()
        {
            tabList.Clear();
            sprintLevelTab.Show(Singleton<ActivityMgr>.Instance.GetIconShowType(ActivityType.QuickenLevelUp) != IconShowType.HIDE);
            sprintLevelTab.RefreshTabView();

            investmentTab.Show(Singleton<ActivityMgr>.Instance.GetIconShowType(ActivityType.InvestmentPlan) != IconShowType.HIDE);
            investmentTab.RefreshTabView();

            consumeRwdTab.Show(Singleton<ActivityMgr>.Instance.consumeRwdInfo.isOpen);
            consumeRwdTab.RefreshTabView();

            callFriendTab.Show(Singleton<VersionMgr>.Instance.openCallFriend);
            callFriendTab.RefreshTabView();

            accRechargeTab.Show(Singleton<ActivityMgr>.Instance.GetIconShowType(ActivityType.AccumRecharge) != IconShowType.HIDE);
            accRechargeTab.RefreshTabView();

            arGetCardTab.Show(Singleton<ActivityMgr>.Instance.GetIconShowType(ActivityType.AccumRechargeCard) != IconShowType.HIDE);
            arGetCardTab.RefreshTabView();

            onceRechargeTab.Show(Singleton<ActivityMgr>.Instance.GetIconShowType(ActivityType.OnceRecharge) != IconShowType.HIDE);
            onceRechargeTab.RefreshTabView();

            rebateStoreTab.Show(Singleton<ActivityMgr>.Instance.GetIconShowType(ActivityType.RebateStore)  != IconShowType.HIDE);
            rebateStoreTab.RefreshTabView();

            divinationTab.Show(Singleton<ActivityMgr>.Instance.GetIconShowType(ActivityType.TimeLimitDrawCard) != IconShowType.HIDE);
            divinationTab.RefreshTabView();

            rechargeDrawTab.Show(Singleton<ActivityMgr>.Instance.GetIconShowType(ActivityType.RechargeLottery) != IconShowType.HIDE);
            rechargeDrawTab.RefreshTabView();

            consumeDrawTab.Show(Singleton<ActivityMgr>.Instance.GetIconShowType(ActivityType.ConsumeLottery) != IconShowType.HIDE);
            consumeDrawTab.RefreshTabView();

            newServerTab.Show(Singleton<ActivityMgr>.Instance.GetIconShowType(ActivityType.NewServer7Day) != IconShowType.HIDE);
            newServerTab.RefreshTabView();

            // The two competition tabs depend on this window's own flags, fed by the competition
            // packets, rather than on ActivityMgr icon state.
            levelCompetitionTab.Show(!levelRankOver);
            levelCompetitionTab.RefreshTabView();

            powerCompetitionTab.Show(!powerRankOver);
            powerCompetitionTab.RefreshTabView();

            playerReturnTab.Show(Singleton<ActivityMgr>.Instance.GetIconShowType(ActivityType.PlayerReturn) != IconShowType.HIDE);
            playerReturnTab.RefreshTabView();

            festivalCollectTab.Show(Singleton<ActivityMgr>.Instance.GetIconShowType(ActivityType.FestivalCollect) != IconShowType.HIDE);
            festivalCollectTab.RefreshTabView();

            flameGoldRankTab.Show(Singleton<ActivityMgr>.Instance.GetIconShowType(ActivityType.FlameGoldRank) != IconShowType.HIDE);
            flameGoldRankTab.RefreshTabView();

            limitGetTab.Show(Singleton<ActivityMgr>.Instance.GetIconShowType(ActivityType.SignPrize) != IconShowType.HIDE);
            limitGetTab.RefreshTabView();

            vipAwardTab.Show(Singleton<ActivityMgr>.Instance.GetIconShowType(ActivityType.VipAward) != IconShowType.HIDE);
            vipAwardTab.RefreshTabView();

            // Sign-in is always shown, so tabList always has at least one entry for the tabList[0]
            // fallbacks.
            signInTab.Show(true);
            signInTab.RefreshTabView();

            // True when every prize in the seven-login list has been picked up; for example 7
            // picked of 7 hides the tab, and 6 of 7 shows it.
            bool three = Singleton<ActivityMgr>.Instance.sevenLoginData.pickedUp.Count == Singleton<ActivityMgr>.Instance.sevenLoginData.prizeList.Count;
            sevenLoginTab.Show(!three);
            sevenLoginTab.RefreshTabView();

            levelRewardTab.Show(Singleton<ActivityMgr>.Instance.GetIconShowType(ActivityType.LevelReward) != IconShowType.HIDE);
            levelRewardTab.RefreshTabView();

            // The festival tab is visible only while ActivityMgr holds festival login prize data.
            festivalTab.Show(Singleton<ActivityMgr>.Instance.loginPrizes != null);
            festivalTab.RefreshTabView();

            // These ten kinds are all shown first and then refreshed in one loop. All of them fall
            // into RefreshTabView's default branch, so they get the "c" name prefix.
            exchangeTab.Show(Singleton<ActivityMgr>.Instance.GetIconShowType(ActivityType.Exchange) != IconShowType.HIDE);
            crystalDrawTab.Show(Singleton<ActivityMgr>.Instance.GetIconShowType(ActivityType.CrystalDrawLottery) != IconShowType.HIDE);
            collectRewardTab.Show(Singleton<ActivityMgr>.Instance.GetIconShowType(ActivityType.CollectReward) != IconShowType.HIDE);
            treasureHuntTab.Show(Singleton<ActivityMgr>.Instance.GetIconShowType(ActivityType.TreasureHunt) != IconShowType.HIDE);
            treasureKingTab.Show(Singleton<ActivityMgr>.Instance.GetIconShowType(ActivityType.TreasureKing) != IconShowType.HIDE);
            fateDrawTab.Show(Singleton<ActivityMgr>.Instance.GetIconShowType(ActivityType.TreasureDrawCard) != IconShowType.HIDE);
            groupBuyTab.Show(Singleton<ActivityMgr>.Instance.GetIconShowType(ActivityType.GroupBuyingActivity) != IconShowType.HIDE);
            agateTab.Show(Singleton<ActivityMgr>.Instance.GetIconShowType(ActivityType.AgateActivity) != IconShowType.HIDE);
            saltEquipTab.Show(Singleton<ActivityMgr>.Instance.GetIconShowType(ActivityType.SaltEquipActivity) != IconShowType.HIDE);
            towerTab.Show(Singleton<ActivityMgr>.Instance.GetIconShowType(ActivityType.LevelTowerActivity) != IconShowType.HIDE);
            foreach (TabGroup tab in new TabGroup[] { exchangeTab, crystalDrawTab, collectRewardTab, treasureHuntTab, treasureKingTab, fateDrawTab, groupBuyTab, agateTab, saltEquipTab, towerTab })
                tab.RefreshTabView();

            // Lays out the table before its children are counted below.
            tabTable.Reposition();
            // Orders tabList by the names RefreshTabView just assigned: every "a" name comes
            // before the "b" names, and those before "c".
            tabList.Sort(TabGroup.Sort);
            totalTitleNum = tabTable.children.Count;

            // Covers the first open, when currentTab is still null, and the case where the
            // remembered tab was hidden by this refresh. Both reset the scroll to the top and fall
            // back to the first sorted tab.
            if(!tabList.Contains(currentTab))
            {
                scrollBar.value = 0;
                currentTab = tabList[0];
            }
            // Called directly as well as through the toggle. If the toggle is already on, setting
            // it true fires no change event, yet the tab's window still has to be (re)opened.
            currentTab.OnToggleChanged();
            currentTab.toggle.value = true;

            RefreshArrowState();
        }

        /// <summary>
        /// Lets other code jump to a given activity. ActivityType values with no case here keep the
        /// previous currentTab. For FestivalLogin, id 1 selects the seven-login tab, ids above 1
        /// select the festival tab, and 0 or less changes nothing.
        /// </summary>
        public void SetCurrentTab(ActivityType _at,int _festivalID = 0)
        {
            switch(_at)
            {
                case ActivityType.None:
                case ActivityType.DailySign:
                    currentTab = signInTab;
                    break;
                case ActivityType.QuickenLevelUp:
                    currentTab = sprintLevelTab;
                    break;
                case ActivityType.InvestmentPlan:
                    currentTab = investmentTab;
                    break;
                case ActivityType.PerdayConsume:
                    currentTab = consumeRwdTab;
                    break;
                case ActivityType.AccumRecharge:
                    currentTab = accRechargeTab;
                    break;
                case ActivityType.TimeLimitDrawCard:
                    currentTab = divinationTab;
                    break;
                case ActivityType.OnceRecharge:
                    currentTab = onceRechargeTab;
                    break;
                case ActivityType.PlayerReturn:
                    currentTab = playerReturnTab;
                    break;
                case ActivityType.RebateStore:
                    currentTab = rebateStoreTab;
                    break;
                case ActivityType.RechargeLottery:
                    currentTab = rechargeDrawTab;
                    break;
                case ActivityType.ConsumeLottery:
                    currentTab = consumeDrawTab;
                    break;
                case ActivityType.AccumRechargeCard:
                    currentTab = arGetCardTab;
                    break;
                case ActivityType.TeamLevelCompete:
                    currentTab = levelCompetitionTab;
                    break;
                case ActivityType.FightPowerCompete:
                    currentTab = powerCompetitionTab;
                    break;
                case ActivityType.NewServer7Day:
                    currentTab = newServerTab;
                    break;
                case ActivityType.FestivalCollect:
                    currentTab = festivalCollectTab;
                    break;
                case ActivityType.FlameGoldRank:
                    currentTab = flameGoldRankTab;
                    break;
                case ActivityType.VipAward:
                     currentTab = vipAwardTab;
                     break;
                case ActivityType.FestivalLogin:
                     if(_festivalID == 1)
                         currentTab = sevenLoginTab;
                     else if(_festivalID > 1)
                         currentTab = festivalTab;
                     break;
            }
            // Selecting through the toggle lets OnToggleChanged open the window and close the
            // previously selected one.
            currentTab.toggle.value = true;
            // Recenters only when the tab's world position lies outside the panel's visible area,
            // so a tab already in view does not jump.
            if (!tabPanel.IsVisible(currentTab.parent.gameObject.transform.position))
            {
                autoCenter.CenterOn(currentTab.parent.gameObject.transform);
            }

        }

        /// <summary>
        /// Answers whether an activity should currently count as shown. Most cases use the same
        /// test as the matching tab in RefreshTabList; LevelReward and DailySign always return true
        /// here.
        /// </summary>
        public bool CheckActivityIconSilence(ActivityType _at,int festivalId = 0)
        {
            switch (_at)
            {
                case ActivityType.LevelReward:
                case ActivityType.DailySign:
                    return true;
                case ActivityType.PerdayConsume:
                    return Singleton<ActivityMgr>.Instance.consumeRwdInfo.isOpen;
                case ActivityType.CallFriend:
                    return Singleton<VersionMgr>.Instance.openCallFriend;
                case ActivityType.TeamLevelCompete:
                    return !levelRankOver;
                case ActivityType.FightPowerCompete:
                    return !powerRankOver;
                case ActivityType.FestivalLogin:
                    // Festival id 1 is the seven-login event. It counts as shown while its data
                    // has a nonzero id and fewer or more than seven rewards have been picked up.
                    if(festivalId == 1)
                    {
                        return Singleton<ActivityMgr>.Instance.sevenLoginData.id != 0 && Singleton<ActivityMgr>.Instance.sevenLoginData.pickedUp.Count != 7;
                    }
                    else
                    {
                        // Any other id matches only the festival whose data is loaded now. For
                        // example, festivalId 3 with loginPrizes.id 3 returns true, and festivalId
                        // 2 returns false.
                        if (Singleton<ActivityMgr>.Instance.loginPrizes != null && Singleton<ActivityMgr>.Instance.loginPrizes.id == festivalId)
                        {
                            return true;
                        }
                        return false;
                    }
                default:
                    // Every other type uses ActivityMgr's icon state, the same test most tabs use
                    // in RefreshTabList.
                    return Singleton<ActivityMgr>.Instance.GetIconShowType(_at) != IconShowType.HIDE;
            }
        }


        /// <summary>
        /// Shared by all the refresh codes registered in OnPreOpen; the packet itself is not read.
        /// </summary>
        void OnRefreshRewardIcon(NetworkPacket _msg)
        {
            RefreshTabList();
        }

        void OnCheckLvCompetition(NetworkPacket _msg)
        {
            var pkData = _msg.GetPacketData<c2g.S_LevelCompeteClose.data>();
            // Rebuilds only when either stored flag differs from the packet. Identical packets
            // then do not re-sort the list and reopen the selected tab's window; for example over
            // false→false with isFirstTime true→true skips the refresh.
            bool refresh = levelRankOver != pkData.over || isLvRedPointShow != pkData.isFirstTime;
            levelRankOver = pkData.over;
            isLvRedPointShow = pkData.isFirstTime;
            if (refresh)
                RefreshTabList();
        }

        void OnCheckPowerCompetition(NetworkPacket _msg)
        {
            var pkData = _msg.GetPacketData<c2g.S_FightPowerCompeteClose.data>();
            // Same change test as the level competition, applied to the power competition's flags.
            bool refresh = powerRankOver != pkData.over || isPowerRedPointShow != pkData.isFirstTime;
            powerRankOver = pkData.over;
            isPowerRedPointShow = pkData.isFirstTime;
            if (refresh)
                RefreshTabList();
        }

        /// <summary>
        /// Only the time-limited draw activity maps to a tab here. Red-tag events for any other
        /// type are ignored by this window.
        /// </summary>
        private void OnActivityRedTagEvent(ActivityType _aType,bool _show)
        {
            switch (_aType)
            {
                case ActivityType.TimeLimitDrawCard:
                    divinationTab.SetRedTagShow(_show);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Wraps one cloned tab object, reached through the inherited parent set by InitGroup. It
        /// holds the tab's labels, textures and toggle, plus the sub-window it opens. That window
        /// is fetched lazily by the name given to Init.
        /// </summary>
        public class TabGroup : UIGroup
        {
            UILabelEx lblTimes;
            UILabelEx lblAcitveName;
            UILabelEx lblGbName;
            UISprite sptAcitveName;
            UISprite sptGbName;
            UITexture bgTexture;
            UITexture checkMarkTexture;
            /// <summary>
            /// Bound to the same "Lbl_TimeTip" child as lblTimes. SetRedTagShow and SetTimesNum
            /// therefore drive one label, and whichever runs last decides its state.
            /// </summary>
            UILabelEx LblTag;

            public UIToggle toggle;

            eActivityType type;
            string controlUI;
            /// <summary>
            /// Null until the tab is first selected. After that it is reused, and it is closed when
            /// the tab is deselected or hidden.
            /// </summary>
            BaseWindow window;

            /// <summary>
            /// Must run before the tab is shown or refreshed. It binds every child control by path
            /// under the clone and hooks the toggle to OnToggleChanged.
            /// </summary>
            public void Init(eActivityType _type, string _controlUI, GameObject _parent)
            {
                InitGroup(_parent);

                type = _type;
                controlUI = _controlUI;

                lblTimes = _parent.GetChildControl<UILabelEx>("Lbl_TimeTip");
                lblAcitveName = _parent.GetChildControl<UILabelEx>("Checkmark/Lbl_NewName");
                lblGbName = _parent.GetChildControl<UILabelEx>("Background/Lbl_NewName");
                toggle = _parent.GetComponent<UIToggle>();
                // Makes the toggle's checked/unchecked visual switch without animating.
                toggle.instantTween = true;

                LblTag = _parent.GetChildControl<UILabelEx>("Lbl_TimeTip");
                sptAcitveName = _parent.GetChildControl<UISprite>("Checkmark/Spt_Text");
                sptGbName = _parent.GetChildControl<UISprite>("Background/Spt_Text");
                bgTexture = _parent.GetChildControl<UITexture>("Background/Texture_Bg");
                checkMarkTexture = _parent.GetChildControl<UITexture>("Checkmark/Texture_Bg");

                // Festival-type tabs show their titles as text labels and hide the selected-state
                // sprite; the background sprite is left as it is.
                if (_type == eActivityType.eAT_Cnt || _type == eActivityType.eAT_Unfixed)
                {
                    NGUITools.SetActive(lblAcitveName.gameObject, true);
                    NGUITools.SetActive(lblGbName.gameObject, true);
                    NGUITools.SetActive(sptAcitveName.gameObject, false);
                }
                EventDelegate.Add(toggle.onChange, OnToggleChanged);
                

            }

            /// <summary>
            /// Resets the text labels and hides the tag on top of the base clearing.
            /// </summary>
            protected override void ClearGroup()
            {
                base.ClearGroup();

                lblTimes.text = string.Empty;
                lblAcitveName.text = string.Empty;
                SetRedTagShow(false);
            }

            /// <summary>
            /// Showing appends to the window's tabList with no duplicate check, so callers clear
            /// the list before a round of Show calls. Hiding also closes this tab's window if it
            /// was ever opened.
            /// </summary>
            public void Show(bool _show)
            {
                parent.SetActive(_show);
                if (_show){
                    instance.tabList.Add(this);
                }
                else
                { 
                    if (window != null)
                        window.DoClose();
                }
            }

            /// <summary>
            /// Sets the tab's background material, title text, red tag, counter and its object
            /// name. RefreshTabList sorts the tabs by that name.
            /// </summary>
            public void RefreshTabView()
            {
                if (!NGUITools.GetActive(this.parent))
                    return;

                // Types whose numeric value is below 31 use their own name as the asset key; the
                // rest share the "eAT_Unfixed" key.
                string typeName = (int)type < 31 ? type.ToString() : "eAT_Unfixed";
                // Looks up a material name under typeName, passing "Act_" + typeName as the second
                // argument, and loads it with ".mat" appended. When the load returns null, both
                // textures keep whatever they showed before.
                Material mat = Singleton<LocalAssetMgr>.Instance.Load_UIAsset<Material>(RefGeneral.GetStringValue(typeName, "Act_" + typeName) + ".mat");
                if (null != mat)
                {
                    bgTexture.mainTexture = mat.mainTexture;
                    checkMarkTexture.mainTexture = mat.mainTexture;
                }

                string checkStr = string.Empty;
                string activeName = string.Empty;

                // Default red tag from ActivityMgr. The competition cases below override it with
                // this window's own flags.
                SetRedTagShow(Singleton<ActivityMgr>.Instance.CheckHasActivityTODO(type));

                core.LoginPrizeInfo.data festivalInfo = null;

                // Names start with "a" for dated activities and "b" for sign-in, level reward and
                // festival tabs. The number after "a" is int.MaxValue minus the begin time, so
                // later starts sort first. Begin time 200 gives "a2147483447" and 100 gives
                // "a2147483547", and the former sorts ahead.
                switch (type)
                {
                    case eActivityType.eAT_DailySign:
                        activeName = string.Format("ActName_{0}",type.ToString());
                        checkStr = GameMessage.GetLang(activeName);
                        // Sign-in becomes "b0000000001", sorting ahead of every festival tab and
                        // of level reward's "b0000000100".
                        parent.name = "b" + 1.ToString("D10");
                        break;
                    case eActivityType.eAT_LevelReward:
                        activeName = string.Format("ActName_{0}",type.ToString());
                        checkStr = GameMessage.GetLang(activeName);
                        parent.name = "b" + (100).ToString("D10");
                        break;
                    case eActivityType.eAT_SprintLevel:
                        if (!string.IsNullOrEmpty(Singleton<ActivityMgr>.Instance.sprintLvInfo.title))
                        {
                            checkStr = GameMessage.GetLang(Singleton<ActivityMgr>.Instance.sprintLvInfo.title);
                        }
                        parent.name = "a" + (int.MaxValue - Singleton<ActivityMgr>.Instance.sprintLvInfo.beginTime).ToString("D10");
                        break;
                    case eActivityType.eAT_CallFriend:
                        checkStr = GameMessage.GetLang("$Win_Activity_CallFriend");
                        // ToFileTimeUtc returns a long far above int.MaxValue. The difference is
                        // negative, D10 prints it with a leading minus sign, and it is recomputed
                        // from the clock on every refresh.
                        parent.name = "a" + (int.MaxValue - DateTime.Now.ToFileTimeUtc()).ToString("D10");
                        break;
                    case eActivityType.eAT_ConsumeReward:
                        if (!string.IsNullOrEmpty(Singleton<ActivityMgr>.Instance.consumeRwdInfo.title))
                        {
                            checkStr = GameMessage.GetLang(Singleton<ActivityMgr>.Instance.consumeRwdInfo.title);
                        }
                        // Runs after the red-tag call above, and both target the same label, so
                        // the claimable-reward count decides the label's final state.
                        SetTimesNum(Singleton<ActivityMgr>.Instance.GetConsuemeCanGetRwdNum());
                        parent.name = "a" + (int.MaxValue - Singleton<ActivityMgr>.Instance.consumeRwdInfo.beginDay).ToString("D10");
                        break;
                    case eActivityType.eAT_Investment:
                        if (!string.IsNullOrEmpty(Singleton<ActivityMgr>.Instance.investmentInfo.title))
                        {
                            checkStr = GameMessage.GetLang(Singleton<ActivityMgr>.Instance.investmentInfo.title);
                        }
                        parent.name = "a" + (int.MaxValue - Singleton<ActivityMgr>.Instance.investmentInfo.beginTime).ToString("D10");
                        break;
                    case eActivityType.eAT_AccumRecharge:
                        if (!string.IsNullOrEmpty(Singleton<ActivityMgr>.Instance.accumRechargeInfo.title))
                        {
                            checkStr = GameMessage.GetLang(Singleton<ActivityMgr>.Instance.accumRechargeInfo.title);
                        }
                        parent.name = "a" + (int.MaxValue - Singleton<ActivityMgr>.Instance.accumRechargeInfo.beginTime).ToString("D10");
                        break;
                    case eActivityType.eAT_AccumRechargeGetCard:
                        if (!string.IsNullOrEmpty(Singleton<ActivityMgr>.Instance.arGetCardInfo.title))
                        {
                            checkStr = GameMessage.GetLang(Singleton<ActivityMgr>.Instance.arGetCardInfo.title);
                        }
                        parent.name = "a" + (int.MaxValue - Singleton<ActivityMgr>.Instance.arGetCardInfo.beginTime).ToString("D10");
                        break;
                    case eActivityType.eAT_OnceRecharge:
                        if (!string.IsNullOrEmpty(Singleton<ActivityMgr>.Instance.onceRechargeInfo.title))
                        {
                            checkStr = GameMessage.GetLang(Singleton<ActivityMgr>.Instance.onceRechargeInfo.title);
                        }
                        parent.name = "a" + (int.MaxValue - Singleton<ActivityMgr>.Instance.onceRechargeInfo.beginTime).ToString("D10");
                        break;
                    case eActivityType.eAT_RebateStore:
                        if (!string.IsNullOrEmpty(Singleton<ActivityMgr>.Instance.rebateStoreInfo.title))
                        {
                            checkStr = GameMessage.GetLang(Singleton<ActivityMgr>.Instance.rebateStoreInfo.title);
                        }
                        parent.name = "a" + (int.MaxValue - Singleton<ActivityMgr>.Instance.rebateStoreInfo.beginTime).ToString("D10");
                        break;
                    case eActivityType.eAT_TimeDivination:
                        if (!string.IsNullOrEmpty(Singleton<ActivityMgr>.Instance.timeDivineInfo.title))
                        {
                            checkStr = GameMessage.GetLang(Singleton<ActivityMgr>.Instance.timeDivineInfo.title);
                        }
                        parent.name = "a" + (int.MaxValue - Singleton<ActivityMgr>.Instance.timeDivineInfo.beginTime).ToString("D10");
                        break;
                    case eActivityType.eAT_RechargeLottery:
                        if (!string.IsNullOrEmpty(Singleton<ActivityMgr>.Instance.rechargeDrawInfo.title))
                        {
                            checkStr = GameMessage.GetLang(Singleton<ActivityMgr>.Instance.rechargeDrawInfo.title);
                        }
                        parent.name = "a" + (int.MaxValue - Singleton<ActivityMgr>.Instance.rechargeDrawInfo.beginTime).ToString("D10");
                        break;
                    case eActivityType.eAT_ConsumeLottery:
                        if (!string.IsNullOrEmpty(Singleton<ActivityMgr>.Instance.consumeDrawInfo.title))
                        {
                            checkStr = GameMessage.GetLang(Singleton<ActivityMgr>.Instance.consumeDrawInfo.title);
                        }
                        parent.name = "a" + (int.MaxValue - Singleton<ActivityMgr>.Instance.consumeDrawInfo.beginTime).ToString("D10");
                        break;
                    case eActivityType.eAT_NewServerSevenDay:
                        if (!string.IsNullOrEmpty(Singleton<ActivityMgr>.Instance.serverSevenDayInfo.title))
                        {
                            checkStr = GameMessage.GetLang(Singleton<ActivityMgr>.Instance.serverSevenDayInfo.title);
                        }
                        parent.name = "a" + (int.MaxValue - Singleton<ActivityMgr>.Instance.serverSevenDayInfo.beginTime).ToString("D10");
                        break;
                    case eActivityType.eAT_LevelCompetition:
                        checkStr = GameMessage.GetLang("$Win_Act_LevelRank_Title");
                        // Overrides the ActivityMgr red tag with the flag last received in a level
                        // competition packet.
                        SetRedTagShow(BaseWindowWrapper<ActivityWindow>.instance.isLvRedPointShow);
                        parent.name = "a" + (int.MaxValue - DateTime.Now.ToFileTimeUtc()).ToString("D10");
                        break;
                    case eActivityType.eAT_PowerCompetition:
                        checkStr = GameMessage.GetLang("$Win_Act_PowerRank_Title");
                        SetRedTagShow(BaseWindowWrapper<ActivityWindow>.instance.isPowerRedPointShow);
                        parent.name = "a" + (int.MaxValue - DateTime.Now.ToFileTimeUtc()).ToString("D10");
                        break;
                    case eActivityType.eAT_PlayerReturn:
                        checkStr = GameMessage.GetLang(Singleton<ActivityMgr>.Instance.playerReturnName);

                        if (!string.IsNullOrEmpty(Singleton<ActivityMgr>.Instance.playerReturnName))
                        {
                            checkStr = GameMessage.GetLang(Singleton<ActivityMgr>.Instance.playerReturnName);
                        }
                        parent.name = "a" + (int.MaxValue - DateTime.Now.ToFileTimeUtc()).ToString("D10");
                        break;
                    case eActivityType.eAT_FestivalCollect:
                        checkStr = GameMessage.GetLang(Singleton<ActivityMgr>.Instance.fcPannelInfo.activityName);
                        if (!string.IsNullOrEmpty(Singleton<ActivityMgr>.Instance.fcPannelInfo.activityName))
                        {
                            checkStr = GameMessage.GetLang(Singleton<ActivityMgr>.Instance.fcPannelInfo.activityName);
                        }
                        parent.name = "a" + (int.MaxValue - Singleton<ActivityMgr>.Instance.fcPannelInfo.beginTime).ToString("D10");
                        break;
                    case eActivityType.eAT_FlameGoldRank:
                        checkStr = GameMessage.GetLang(Singleton<ActivityMgr>.Instance.flameGoldInfo.title);
                        if (!string.IsNullOrEmpty(Singleton<ActivityMgr>.Instance.flameGoldInfo.title))
                        {
                            checkStr = GameMessage.GetLang(Singleton<ActivityMgr>.Instance.flameGoldInfo.title);
                        }
                        parent.name = "a" + (int.MaxValue - Singleton<ActivityMgr>.Instance.flameGoldInfo.beginTime).ToString("D10");
                        break;
                    case eActivityType.eAT_SignPrize:
                        checkStr = GameMessage.GetLang(Singleton<ActivityMgr>.Instance.limitGetInfo.title);
                        if (!string.IsNullOrEmpty(Singleton<ActivityMgr>.Instance.limitGetInfo.title))
                        {
                            checkStr = GameMessage.GetLang(Singleton<ActivityMgr>.Instance.limitGetInfo.title);
                        }
                        // Here the begin time is a date, converted to file time the same way the
                        // clock is in the call-friend case.
                        parent.name = "a" + (int.MaxValue - Singleton<ActivityMgr>.Instance.limitGetInfo.beginTime.ToFileTimeUtc()).ToString("D10");
                        break;
                    case eActivityType.eAT_VipAward:
                        checkStr = GameMessage.GetLang(Singleton<ActivityMgr>.Instance.vaInfo.title);
                        if (!string.IsNullOrEmpty(Singleton<ActivityMgr>.Instance.vaInfo.title))
                        {
                            checkStr = GameMessage.GetLang(Singleton<ActivityMgr>.Instance.vaInfo.title);
                        }
                        parent.name = "a" + (int.MaxValue - Singleton<ActivityMgr>.Instance.vaInfo.beginTime).ToString("D10");
                        break;

                    // Both festival kinds only capture their data here; title, counter and name
                    // are set after the switch.
                    case eActivityType.eAT_Unfixed:
                        festivalInfo = Singleton<ActivityMgr>.Instance.sevenLoginData;           
                        break;
                    case eActivityType.eAT_Cnt:
                        festivalInfo = Singleton<ActivityMgr>.Instance.loginPrizes;         
                        break;
                    default:
                        // The other kinds' tabs are named by their type, as daily sign-in is, and
                        // sort after the "b" tabs.
                        activeName = string.Format("ActName_{0}",type.ToString());
                        checkStr = GameMessage.GetLang(activeName);
                        parent.name = "c";
                        break;

                }

                // Uses the festival's title when it has one and counts canPickUp entries equal to
                // 1. For id 1 with canPickUp [1,0,1], the label reads "2" and the name starts
                // "b0000000003". That sorts after sign-in and, for ids below 98, ahead of level
                // reward.
                if(festivalInfo != null)
                {
                    if (!string.IsNullOrEmpty(festivalInfo.title))
                    {
                        checkStr = GameMessage.GetLang(festivalInfo.title);
                    }

                    int count = 0;
                    for (int i = 0; i < festivalInfo.canPickUp.Count; ++i)
                    {
                        if (festivalInfo.canPickUp[i] == 1)
                            count += 1;
                    }

                    SetTimesNum(count);
                    parent.name = "b" + (2 + festivalInfo.id).ToString("D10");
                }

                // Appending the enum name keeps names distinct when two tabs share the same prefix
                // and number.
                parent.name += type;

         
                // Both the selected and unselected label show the same text, which stays empty
                // when no title was found.
                lblAcitveName.text = checkStr;
                lblGbName.text = checkStr;

            }

            /// <summary>
            /// 0 hides the counter, 1 shows it with empty text, and larger values show the number;
            /// 3 shows "3".
            /// </summary>
            public void SetTimesNum(int _num)
            {
                NGUITools.SetActive(lblTimes.gameObject, _num >= 1);
                lblTimes.text = _num > 1 ? _num.ToString() : string.Empty;
            }

            /// <summary>
            /// Clears the text so the tag shows as a bare marker. Because the label is shared with
            /// the counter, this also erases any count written earlier.
            /// </summary>
            public void SetRedTagShow(bool _show)
            {
                LblTag.text = string.Empty;
                LblTag.gameObject.SetActive(_show);
            }

            /// <summary>
            /// Turning on records this tab as the window's current tab and opens its window,
            /// fetching it by name on first use. Turning off closes the window only if it was ever
            /// fetched.
            /// </summary>
            public void OnToggleChanged()
            {
                if (toggle.value) {
                    instance.currentTab = this;
                    if (window == null)
                        window = WindowManager.Instance.GetWindow(controlUI);
                    window.DoOpen();
                }
                else {
                    if (window != null)
                        window.DoClose();
                }
            }

            /// <summary>
            /// Compares the names set in RefreshTabView with the culture-sensitive string.Compare
            /// overload, so the "a"/"b"/"c" prefixes and zero-padded numbers decide the order.
            /// </summary>
            public static int Sort(TabGroup c1, TabGroup c2)
            {
                return string.Compare(c1.parent.name, c2.parent.name);
            }
        }


    }
