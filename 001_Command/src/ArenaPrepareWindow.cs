/*
 * Drives the arena preparation screen: the player's arena team, grade, score and win stats, a
 * fight cooldown, and three opponent slots that can be challenged. OnInitUIControlLogic looks up
 * controls and wires buttons once; OnPreOpen registers network handlers and sends requests for the
 * team, arena info, opponents and records; OnOpen draws from whatever data the managers already
 * hold. Each later server response calls the matching Refresh method, so the view is redrawn as
 * data arrives. OnPreClose unregisters the same handlers and the per-frame countdown, and OnClose
 * returns pooled card views so the next open rebuilds them.
 */
using UnityEngine;
using System.Collections.Generic;
using RenreVio;

public class ArenaPrepareWindow : BaseWindowWrapper<ArenaPrepareWindow> {
    /// <summary>
    /// One opponent slot in the window; sid holds the opponent's cid, or 0 when the slot is empty,
    /// and every button handler in the group acts on that id.
    /// </summary>
    public class ArenaOpponentGroup : UIGroup {
        public UIEventTrigger buttonPortrait;
        public UIButton 	  buttonChallenge;

        public UISprite  portrait;
        public UILabelEx opponentName;
        public UILabelEx opponentLevel;
        public UILabelEx arenaLevel;
        public UISprite  sptArenaLevel;
        public UILabelEx teamPower;

        /// <summary>
        /// Opponent's arena score, used to pick the grade label and icon; only read after
        /// SetGroupValue got a non-null player.
        /// </summary>
        private int score;
        

        public override void InitGroup(GameObject _parent) {
            base.InitGroup(_parent);

            // The group's root object receives a UIEventTrigger, which is added only if none is
            // present, so calling InitGroup again on the same object does not stack triggers.
            groupButton      = NGUITools.AddMissingComponent<UIEventTrigger>(_parent);
            
            // The portrait gets an event trigger rather than a button because it reacts to press
            // and release separately, not to a click.
            buttonPortrait   = NGUITools.AddMissingComponent<UIEventTrigger>(_parent.GetChildControl<Transform>("Spt_Portrait"));
            portrait         = buttonPortrait.GetComponentInChildrenFast<UISprite>();
            
            buttonChallenge  = _parent.GetChildControl<UIButton>("Btn_Challenge");
            
            opponentName     = _parent.GetChildControl<UILabelEx>("Lbl_Name");
            opponentLevel    = _parent.GetChildControl<UILabelEx>("Lbl_Lv");
            arenaLevel       = _parent.GetChildControl<UILabelEx>("Lbl_Grade");
            sptArenaLevel    = _parent.GetChildControl<UISprite> ("Lbl_Grade/Spt_Bg");
            teamPower        = _parent.GetChildControl<UILabelEx>("Lbl_Valve");
        }

        public void SetGroupValue(ArenaOpponentInfo _player) {
            // The root is hidden for a null player, and the method returns before any label is
            // touched, so an empty slot keeps its old text but is not visible.
            sid = _player != null ? _player.cid : 0;
            parent.SetActive(_player != null);

            if (_player == null) {
                ClearGroup();
                return;
            }

            score = _player.score;
            parent.SetActive(true);

            // The grade index from ArenaMgr.GetArenaGrade is used to index both the label table
            // and the icon table, so those two tables must have matching lengths.
            arenaLevel.text = ArenaMgr.ArenaGradeLabel[ArenaMgr.GetArenaGrade(score)];
            RefIcon.SetSprite(sptArenaLevel, ArenaMgr.ArenaGradeIcon[ArenaMgr.GetArenaGrade(_player.score)]);
            opponentName.text = _player.name;
            opponentLevel.text = _player.teamLevel.ToString();
            teamPower.text = score.ToString();
            RefIcon.SetSprite(portrait, _player.icon);

            // Handlers go to the outer window through the static instance, so a group only works
            // while the window instance exists.
            EventDelegate.Add(buttonChallenge.onClick, OnChanllenge);
            EventDelegate.Add(buttonPortrait.onPress, ViewOpponentTeam);
            EventDelegate.Add(buttonPortrait.onRelease, HideTeamTips);
        }

        private void OnChanllenge() {
            // A true result from ItemMgr's equip-limit check stops here and no fight request is
            // sent.
            if (Singleton<ItemMgr>.Instance.CheckEquipLimit()) return;
            instance.ConfirmChallenge(sid);
        }

        protected override void ClearGroup() {
            base.ClearGroup();
		}
        #region 查看队伍详细
        /// <summary>
        /// Shows cached team data at once; if the team or arena info for sid is not cached yet, it
        /// requests it and subscribes itself to GetPlayerInfoCall as a one-shot callback, so the
        /// tips appear when the reply lands.
        /// </summary>
        private void ViewOpponentTeam() {
            CardTeamData cardTeamData = Singleton<OtherPlayerMgr>.Instance.GetCardTeamData(sid, TeamType.Arena);
            ArenaInfo    arenaInfo    = Singleton<OtherPlayerMgr>.Instance.GetArenaInfo(sid);

            if (cardTeamData != null && arenaInfo != null) {
                Singleton<TeamToolTips>.Instance.ShowTeamTips(portrait.gameObject, UIWidget.Pivot.Top, cardTeamData, arenaInfo);
            }
            else {
                Singleton<OtherPlayerMgr>.Instance.Send_QueryOtherPlayerInfo(sid, TeamType.Arena);
                EventDelegate.Add(Singleton<OtherPlayerMgr>.Instance.GetPlayerInfoCall, ViewOpponentTeam, true);
            }
        }

        /// <summary>
        /// Removing the pending callback on release means a reply that arrives after the finger is
        /// lifted does not pop up tips that nobody is holding.
        /// </summary>
        private void HideTeamTips() {
            Singleton<TeamToolTips>.Instance.HideToolTips();
            EventDelegate.Remove(Singleton<OtherPlayerMgr>.Instance.GetPlayerInfoCall, ViewOpponentTeam);
        }
        #endregion
    }

    private UIButton buttonAchievement;
    private UIButton buttonRank;
    private UIButton buttonRecord;
    private UISprite sptRecordFlag;
    private UIButton buttonShop;
    private UIButton arenaRule;
    private UIButton buttonReward;
    private UIButton buttonReplace;
    private UIButton buttonRefresh;
    private UIButton buttonResetCD;
    private UIButton buttonResetCount;
    private UISprite rwdTipSprite;

    private UILabelEx   rankGrade;
    private UISprite    sptRankGrade;
    private UIProgressBar scoreProgress;
    private UILabelEx   rankScore;

    private UILabelEx   rankVule;
    private UILabelEx   teamPower;

    private UILabelEx   rowWind;
    private UILabelEx   totalWin;
    private UILabelEx   surplusRefresh;
    private UILabelEx   fightCDTime;
    private UILabelEx   recoverTime;
    private UILabelEx   resetCDCost;
    private UILabelEx   surplusFight;

    /// <summary>
    /// The lists are filled with nulls up front so slots can be assigned by index; a null entry in
    /// the team lists means no pooled card view is held for that position.
    /// </summary>
    private List<Transform> battlePos = new List<Transform>(new Transform[4]);
    private List<UITeamCardGroup> battleTeam = new List<UITeamCardGroup>(new UITeamCardGroup[4]);

    private List<Transform> reservePos = new List<Transform>(new Transform[4]);
    /// <summary>
    /// Only three reserve groups exist, so only the first three reservePos entries are ever filled,
    /// even though that list has four.
    /// </summary>
    private List<UITeamCardGroup> reserveTeam = new List<UITeamCardGroup>(new UITeamCardGroup[3]);

    /// <summary>
    /// Exactly three opponent slots, matching the "/3" refresh counter and the Spt_Opponent1 to 3
    /// objects.
    /// </summary>
    private List<ArenaOpponentGroup> opponentList = new List<ArenaOpponentGroup>(new ArenaOpponentGroup[3]);

    /// <summary>
    /// Runs once for the prefab: fetches controls by path, binds buttons, and prepares the static
    /// parts of the team and opponent slots.
    /// </summary>
    protected override void OnInitUIControlLogic() {
        base.OnInitUIControlLogic();

        #region 获取控件
        buttonAchievement = uiPrefab.GetChildControl<UIButton>("Btn_Achievement");
        buttonRank        = uiPrefab.GetChildControl<UIButton>("Btn_Rank");
        buttonRecord      = uiPrefab.GetChildControl<UIButton>("Btn_Record");
        sptRecordFlag     = uiPrefab.GetChildControl<UISprite>("Btn_Record/Spt_Flag");
        buttonShop        = uiPrefab.GetChildControl<UIButton>("Btn_Shop");
        arenaRule         = uiPrefab.GetChildControl<UIButton>("Btn_Rule");
        buttonReward      = uiPrefab.GetChildControl<UIButton>("Btn_Viewreward");
        buttonReplace     = uiPrefab.GetChildControl<UIButton>("Btn_Exange");
        buttonRefresh     = uiPrefab.GetChildControl<UIButton>("Btn_Refresh");
        buttonResetCD     = uiPrefab.GetChildControl<UIButton>("Btn_Reset");
        buttonResetCount  = uiPrefab.GetChildControl<UIButton>("Btn_ResetCount");
        rwdTipSprite      = uiPrefab.GetChildControl<UISprite>("Btn_Achievement/Spt_Tip");

        rankGrade         = uiPrefab.GetChildControl<UILabelEx>("Lbl_Grade");
        sptRankGrade      = uiPrefab.GetChildControl<UISprite>("Lbl_Grade/Spt_LevelPicture");
        scoreProgress     = uiPrefab.GetChildControl<UIProgressBar>("Lbl_Integrate/UIPrg_Integrate");
        rankScore         = uiPrefab.GetChildControl<UILabelEx>("Lbl_Integrate/UIPrg_Integrate/Lbl_Content");

        rankVule          = uiPrefab.GetChildControl<UILabelEx>("Lbl_Ranking");
        teamPower         = uiPrefab.GetChildControl<UILabelEx>("Lbl_Power");

        rowWind           = uiPrefab.GetChildControl<UILabelEx>("Lbl_WinStreakNum");
        totalWin          = uiPrefab.GetChildControl<UILabelEx>("Lbl_WinNum");
        surplusRefresh    = uiPrefab.GetChildControl<UILabelEx>("Btn_Refresh/Lbl_Content");
        fightCDTime       = uiPrefab.GetChildControl<UILabelEx>("Lbl_Time");
        recoverTime       = uiPrefab.GetChildControl<UILabelEx>("Lbl_RecoverTime");
        resetCDCost       = uiPrefab.GetChildControl<UILabelEx>("Btn_Reset/Lbl_ResetCost");
        surplusFight      = uiPrefab.GetChildControl<UILabelEx>("Lbl_FightTime");
        #endregion

        #region 按钮事件
        EventDelegate.Set(buttonAchievement.onClick, delegate() {
            AchieveWindow.instance.OpenWindow(TaskType.Competitive);
        });

        EventDelegate.Set(buttonRank.onClick, ArenaRankWindow.instance.OpenRankWindow);
        // Opening the record list also clears the new-record flag; OnGetRecordList can turn it on
        // again.
        EventDelegate.Set(buttonRecord.onClick, delegate() {
            ArenaRecordWindow.Open();
            sptRecordFlag.gameObject.SetActive(false);
        });
        
        EventDelegate.Set(buttonShop.onClick,    delegate() {
            ShopStaticWindow.instance.OpenWindow(StoreType.ArenaStore);
        });
        EventDelegate.Add(arenaRule.onClick, ArenaRuleWindow.ViewRule);
        EventDelegate.Set(buttonReward.onClick, ArenaRewardRuleWindow.Open);
        EventDelegate.Set(buttonReplace.onClick, DefaultOpen.OpenArenaTeamWindow);
        EventDelegate.Set(buttonRefresh.onClick, RefreshOpponent);
       
        EventDelegate.Set(buttonResetCD.onClick, ResetFightCD);
        EventDelegate.Set(buttonResetCount.onClick, ResetFightCount);
        #endregion

        #region 提示
        // For each of the four battle slots, the label gets the unlock level for position i + 1;
        // RefreshTeamView later hides the label for positions the player has already opened.
        for (int i = 0; i != battleTeam.Count; ++i) {
            string targetPos = string.Format("Container_Team/Spt_TeamMember{0}", i + 1);
            battlePos[i] = uiPrefab.GetChildControl<Transform>(targetPos);

            targetPos = string.Format("Container_Team/Spt_TeamMember{0}/Lbl_OpenLevel", i + 1);
            UILabelEx lblOpenLevel = uiPrefab.GetChildControl<UILabelEx>(targetPos);
            lblOpenLevel.text = GameMessage.GetLang("OpenPositionLevel", RefTeamexp.GetOpenBattleLevel(i + 1));
        }

        for (int i = 0; i != reserveTeam.Count; ++i) {
            string targetPos = string.Format("Container_Team/Spt_ReserveMember{0}", i + 1);
            reservePos[i]    = uiPrefab.GetChildControl<Transform>(targetPos);

            targetPos = string.Format("Container_Team/Spt_ReserveMember{0}/Lbl_OpenLevel", i + 1);
            UILabelEx lblOpenLevel = uiPrefab.GetChildControl<UILabelEx>(targetPos);
            lblOpenLevel.text = GameMessage.GetLang("OpenPositionLevel", RefTeamexp.GetOpenLittleFriendLevel(i + 1));
        }

        // Opponent groups are created here and start empty and hidden until RefreshOpponentView
        // gives them server data.
        for (int i = 0; i != opponentList.Count; ++i) {
            string targetPos = string.Format("Spt_Opponent{0}", i + 1);
            Transform temp   = uiPrefab.GetChildControl<Transform>(targetPos);

            opponentList[i] = new ArenaOpponentGroup();
            opponentList[i].InitGroup(temp.gameObject);
            opponentList[i].SetGroupValue(null);
        }
        
        #endregion
        
        sptRecordFlag.gameObject.SetActive(false);
    }

    /// <summary>
    /// Handlers are registered before the requests are sent so no reply arrives unhandled; the same
    /// set is removed in OnPreClose.
    /// </summary>
    protected override void OnPreOpen() {
        base.OnPreOpen();

        #region 协议与消息
        Singleton<ProtolHandler>.Instance.RegisterHandler(3, 2, OnGetCardInfoResult);
        Singleton<ProtolHandler>.Instance.RegisterHandler(3, 8, OnGetCardTeam);
        Singleton<ProtolHandler>.Instance.RegisterHandler(3, 9, OnGetCardTeam);

        Singleton<ProtolHandler>.Instance.RegisterHandler(6, 1, OnGetPlayerArenaInfo);
        Singleton<ProtolHandler>.Instance.RegisterHandler(6, 17, OnGetRecordList);
        Singleton<ProtolHandler>.Instance.RegisterHandler(6, 33, OnGetOpponentList);

        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 73, OnS0249_LoadAchieveList);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 74, OnS024a_UpdateAchieve);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 75, OnS024b_LoadAchievePrizeList);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 76, OnS024c_PickUpAchievePrize);

        PlayerResourceBarWindow.instance.SwitchWindow(ToggleWindow.ArenaPrepare);
        WinMsg.RegisterMsg(WinMsgType.GuideEnd, OnGuideFight);
        EventDelegate.Add(Launch.OnClickReturn, OnReturn);
        #endregion

        Singleton<CardTeamMgr>.Instance.Send_GetCardTeam(TeamType.Arena);
        Singleton<ArenaMgr>.Instance.Send_RequirePlayerArenaInfo();
        // The true flag here is the initial list request, while the refresh button sends false
        // through RefreshOpponent.
        Singleton<ArenaMgr>.Instance.Send_RefreshOppnentList(true);
        Singleton<ArenaMgr>.Instance.Send_RequireRecordList();
    }

    /// <summary>
    /// Draws right away from the managers' current data; each reply to the requests sent in
    /// OnPreOpen redraws the matching part.
    /// </summary>
    protected override void OnOpen() {
        base.OnOpen();
        RefreshTeamView();
        RefreshArenaInfoView();
        RefreshOpponentView();
        RefreshRwdTip();
        WinMsg.SendMsg(WinMsgType.EnterArena, 0);
    }

    protected override void OnPreClose() {
        base.OnPreClose();

        #region 协议与消息
        Singleton<ProtolHandler>.Instance.UnregisterHandler(3, 2, OnGetCardInfoResult);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(3, 8, OnGetCardTeam);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(3, 9, OnGetCardTeam);

        Singleton<ProtolHandler>.Instance.UnregisterHandler(6, 1, OnGetPlayerArenaInfo);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(6, 17, OnGetRecordList);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(6, 33, OnGetOpponentList);

        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 73, OnS0249_LoadAchieveList);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 74, OnS024a_UpdateAchieve);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 75, OnS024b_LoadAchievePrizeList);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 76, OnS024c_PickUpAchievePrize);

        // CutDownTime is subscribed to the per-frame update in RefreshArenaInfoView and must be
        // removed here, or it would keep running on a closed window.
        EventDelegate.Remove(WindowManager.Instance.onUpdate, CutDownTime);
        WinMsg.UnregisterMsg(WinMsgType.GuideEnd, OnGuideFight);
        EventDelegate.Remove(Launch.OnClickReturn, OnReturn);
        #endregion
    }

    /// <summary>
    /// Returns every pooled card view to CardPoolManager and nulls the entry, so RefreshTeamView
    /// asks the pool for fresh views next time.
    /// </summary>
    protected override void OnClose() {
        base.OnClose();

        for (int i = 0; i < 4; i++) {
            if (battleTeam[i] != null) {
                battleTeam[i].SetCardGroupValue(null);
                Singleton<CardPoolManager>.Instance.Recycle(battleTeam[i].parent);
                battleTeam[i] = null;
            }
        }

        for (int i = 0; i < 3; i++) {
            if (reserveTeam[i] != null) {
                reserveTeam[i].SetCardGroupValue(null);
                Singleton<CardPoolManager>.Instance.Recycle(reserveTeam[i].parent);
                reserveTeam[i] = null;
            }
        }
    }

    /// <summary>
    /// Called once per frame: sets the countdown labels, enables or disables challenge buttons, and
    /// picks which one of the reset-cooldown, refresh and reset-count buttons is shown. For
    /// example, with completeTime 30 seconds away and fights left, the cooldown shows 30 seconds,
    /// challenges are disabled and only the reset-cooldown button is shown; once the time passes,
    /// challenges are enabled and only the refresh button is shown.
    /// </summary>
    private void CutDownTime() {
        bool refreshResetCD = false, refreshOppoent = false, refreshResetCount = false;
        double remain = Singleton<ArenaMgr>.Instance.playerArenaInfo.completeTime.Subtract(System.DateTime.Now).TotalSeconds;

        // Cooldown over: challenges depend only on whether fights remain today; with none left,
        // only buying more fights is offered.
        if (remain <= 0) {
		    fightCDTime.gameObject.SetActive(false);
		
		    if (Singleton<ArenaMgr>.Instance.playerArenaInfo.todayFightCount > 0) {
			    refreshOppoent = true;

                for(int i = 0; i != opponentList.Count; ++i) {
                    opponentList[i].buttonChallenge.isEnabled = true;
                }
            }
		    else {
			    refreshResetCount = true;
			    for(int i = 0; i != opponentList.Count; ++i) {
                    opponentList[i].buttonChallenge.isEnabled = false;
                }
		    }
            
		    // The recovery countdown is only shown when there is no fight cooldown, so the two
		    // timers never show together.
		    remain = Singleton<ArenaMgr>.Instance.playerArenaInfo.completeRecoverTime.Subtract(System.DateTime.Now).TotalSeconds;
            if (remain <= 0) {
			    recoverTime.gameObject.SetActive(false);
		    }
		    else {
			    recoverTime.gameObject.SetActive(true);
                recoverTime.text = TimeUtil.SecondsToTime_Twe(remain);
            }
	    }
	    else {
            resetCDCost.text = RefCrystalPrice.GetRefCrystalPrice(0).RefreshArenaFightCDPrice.ToString();
            recoverTime.gameObject.SetActive(false);
		    fightCDTime.gameObject.SetActive(true);
		    fightCDTime.text = TimeUtil.SecondsToTime_Twe(remain);

		    if (Singleton<ArenaMgr>.Instance.playerArenaInfo.todayFightCount > 0 ) {
			    refreshResetCD = true;
		    } else {
			    refreshResetCount = true;
		    }

		    for(int i = 0; i != opponentList.Count; ++i) {
                opponentList[i].buttonChallenge.isEnabled = false;
            }
	    }

        // Each flag is set in at most one branch, so at most one of these three buttons is
        // visible.
        buttonResetCD.gameObject.SetActive(refreshResetCD);
        buttonRefresh.gameObject.SetActive(refreshOppoent);
        buttonResetCount.gameObject.SetActive(refreshResetCount);
    }

    private void RefreshOpponent() {
        Singleton<ArenaMgr>.Instance.Send_RefreshOppnentList(false);
    }

    /// <summary>
    /// The price row is picked by how many resets were already done today, so the first reset reads
    /// row 0 and the second reads row 1. The request is only sent when confirmed and the crystal
    /// check passes; cancel does nothing.
    /// </summary>
    private void ResetFightCD() {
        int dailyTimes = Singleton<ArenaMgr>.Instance.playerArenaInfo.todayResetCDCounts;
        int price = RefCrystalPrice.GetRefCrystalPrice(dailyTimes).RefreshArenaFightCDPrice;
        string strTip = GameMessage.GetLang("$arenaresetcd", price) + '\n' + GameMessage.GetLang("$alreadyresetcount", dailyTimes);
        SystemPromptWindow.instance.OpenAndShowTooltip(strTip, 
            delegate() {
                if (ItemMgr.CheckItemCount(PrizeType.Crystal, price)) {
                    Singleton<ArenaMgr>.Instance.Send_ResetArenaFightCD();
                }
            }, 
            delegate() {
                ;
            });
    }

    private void ResetFightCount() {
        int dailyTimes = Singleton<ArenaMgr>.Instance.playerArenaInfo.todayResetFightCountTimes;
        // Purchases are capped by the VIP level's DailyArenaFightCanBuy; for example, with a cap
        // of 2 and 2 already bought, no prompt opens and a message is shown instead.
        if (dailyTimes < Singleton<PlayerInforMgr>.Instance.GetVipInfo().DailyArenaFightCanBuy) {
            int price = RefCrystalPrice.GetRefCrystalPrice(dailyTimes).RefreshArenaFightCountPrice;
            string strTip = GameMessage.GetLang("$arenaresetprice", price) + '\n' + GameMessage.GetLang("$alreadybuycount", dailyTimes);
            SystemPromptWindow.instance.OpenAndShowTooltip(strTip, 
                delegate() {
                    if (ItemMgr.CheckItemCount(PrizeType.Crystal, price)) {
                        Singleton<ArenaMgr>.Instance.Send_ResetArenaFightCount();
                    }
                }, 
                delegate() {
                    ;
                });
        } 
        else {
            // Which message is shown depends on whether the VIP view is enabled.
            if (Singleton<VersionMgr>.Instance.openVipView) {
                GameMessage.ShowMessage("BuyArenaFightTimet");
            }
            else {
                GameMessage.ShowMessage("BuyArenaFightTimet1");
            }
        }
    }

    private void ConfirmChallenge(long _cid) {
        Singleton<ArenaCombatMgr>.Instance.Send_BeginArenaFight(_cid);
    }

    #region 刷新界面
    /// <summary>
    /// Brings the four battle and three reserve slots in line with the arena team record. Only
    /// positions below the unlocked count are read, so that count must not exceed four (or three
    /// for reserves). A filled position reuses its group or takes one from the pool, and an emptied
    /// position gives its card view back.
    /// </summary>
    private void RefreshTeamView() {
        int arenaTeamNum   = Singleton<PlayerInforMgr>.Instance.GetTotalBattleNumber();
        for (int i = 0; i != arenaTeamNum; ++i) {
            CardInfo card = Singleton<CardTeamMgr>.Instance.arenaTeam.recordBattle[i];
            if (card != null) {
                if (battleTeam[i] == null) {
                    battleTeam[i] = new UITeamCardGroup();
                    battleTeam[i].SetTeamType(TeamType.Arena);
                    battleTeam[i].InitGroup(Singleton<CardPoolManager>.Instance.RequireCard(battlePos[i].gameObject, true));
                }

                battleTeam[i].SetCardGroupValue(card);
            }
            else if (battleTeam[i] != null) {
                battleTeam[i].SetCardGroupValue(null);
                Singleton<CardPoolManager>.Instance.Recycle(battleTeam[i].parent);
                battleTeam[i] = null;
            }

            // An unlocked position hides its unlock-level label whether or not a card is in it.
            battlePos[i].Find("Lbl_OpenLevel").gameObject.SetActive(false);
        }

        // Locked positions show the unlock-level text set in OnInitUIControlLogic.
        for (int i = arenaTeamNum; i < 4; ++i) {
            battlePos[i].Find("Lbl_OpenLevel").gameObject.SetActive(true);
        }

        int totalLittleFriend  = Singleton<PlayerInforMgr>.Instance.GetTotalLittleFriend();
        for (int i = 0; i != totalLittleFriend; ++i) {
            CardInfo card = Singleton<CardTeamMgr>.Instance.arenaTeam.recordReserve[i];
            if (card != null) {
                if (reserveTeam[i] == null) {
                    reserveTeam[i] = new UITeamCardGroup();
                    reserveTeam[i].SetTeamType(TeamType.Arena);
                    reserveTeam[i].InitGroup(Singleton<CardPoolManager>.Instance.RequireCard(reservePos[i].gameObject, true));
                }
                reserveTeam[i].SetCardGroupValue(card);
            }
            else if (reserveTeam[i] != null) {
                reserveTeam[i].SetCardGroupValue(null);
                Singleton<CardPoolManager>.Instance.Recycle(reserveTeam[i].parent);
                reserveTeam[i] = null;
            }
            reservePos[i].Find("Lbl_OpenLevel").gameObject.SetActive(false);
        }

        for (int i = totalLittleFriend; i < 3; ++i) {
            reservePos[i].Find("Lbl_OpenLevel").gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Grade, score bar and stats come from playerArenaInfo; after an immediate CutDownTime so the
    /// timers are correct at once, the per-frame countdown is subscribed.
    /// </summary>
    private void RefreshArenaInfoView() {
        int arenaGrade           = ArenaMgr.GetArenaGrade(Singleton<ArenaMgr>.Instance.playerArenaInfo.score);

        rankGrade.text           = ArenaMgr.ArenaGradeLabel[arenaGrade];
        RefIcon.SetSprite(sptRankGrade, ArenaMgr.ArenaGradeIcon[arenaGrade]);
        int arenaUpgradeScore    = ArenaMgr.GetArenaUpgradeScore(arenaGrade);
        // Below grade 10 the bar is score over the upgrade score, so 600 out of 1000 gives 0.6;
        // from grade 10 up the bar is full.
        scoreProgress.value      = arenaGrade >= 10 ? 1.0f : (float)Singleton<ArenaMgr>.Instance.playerArenaInfo.score / (float)arenaUpgradeScore;
        rankScore.text           = arenaGrade >= 10 ? Singleton<ArenaMgr>.Instance.playerArenaInfo.score.ToString() : 
            Singleton<ArenaMgr>.Instance.playerArenaInfo.score.ToString();

        rankVule.text           = Singleton<ArenaMgr>.Instance.playerArenaInfo.ranking.ToString();
        teamPower.text          = Singleton<CardTeamMgr>.Instance.arenaTeam.GetTeamPower().ToString();
        rowWind.text            = Singleton<ArenaMgr>.Instance.playerArenaInfo.rowWin.ToString();
        totalWin.text           = Singleton<ArenaMgr>.Instance.playerArenaInfo.totalWin.ToString();
        // Shows remaining fights out of the VIP daily allowance, for example "3/5".
        surplusFight.text       = Singleton<ArenaMgr>.Instance.playerArenaInfo.todayFightCount + "/" 
            + Singleton<PlayerInforMgr>.Instance.GetVipInfo().DailyArenaFightCount;

        CutDownTime();
        EventDelegate.Add(WindowManager.Instance.onUpdate, CutDownTime);
    }

    private void RefreshOpponentView() {
        // The button is disabled when no refreshes are left; the label shows the remaining count
        // out of 3, such as "2/3".
        buttonRefresh.isEnabled      = Singleton<ArenaMgr>.Instance.refreshCount != 0;
        surplusRefresh.text = GameMessage.GetLang("AnotherBatch") + " " + Singleton<ArenaMgr>.Instance.refreshCount + "/3";

        // Fills all three slots. Slots past the server list are hidden by SetGroupValue(null).
        for (int i = 0; i != opponentList.Count; ++i) {
            opponentList[i].SetGroupValue(i < Singleton<ArenaMgr>.Instance.opponentList.Count ? Singleton<ArenaMgr>.Instance.opponentList[i] : null);
        }
    }

    private void RefreshRwdTip() {
        rwdTipSprite.gameObject.SetActive(Singleton<AchivementMgr>.Instance.GetReachCnt(TaskType.Competitive) > 0);
    }

    /// <summary>
    /// Only guide type 2003 is handled; the loop breaks after its first pass, so only the first
    /// opponent's challenge button gets the guide circle, and only when both the server list and
    /// the slot list are non-empty.
    /// </summary>
    private void OnGuideFight(params object[] _objs) {
        int guideType = (int)_objs[0];
        switch (guideType) {
            case 2003:
                for (int i = 0; i != Singleton<ArenaMgr>.Instance.opponentList.Count && i != opponentList.Count; ++i) {
                    UIWidgetEffect.BeginEffect(this, "UI_GuideCircle", opponentList[i].buttonChallenge.gameObject);
                    break;
                }
                break;
            default :
                break;
        }
    }
    #endregion

    #region 网络消息
    /// <summary>
    /// Card info and team replies both redraw the team slots, because either can change the cards
    /// shown.
    /// </summary>
    private void OnGetCardInfoResult(NetworkPacket _msg) {
        RefreshTeamView();
    }

    /// <summary>
    /// The record flag follows ArenaMgr.needShowRecordFlag after each record list reply.
    /// </summary>
    private void OnGetRecordList(NetworkPacket _msg) {
        sptRecordFlag.gameObject.SetActive(Singleton<ArenaMgr>.Instance.needShowRecordFlag);
    }

    private void OnGetOpponentList(NetworkPacket _msg) {
        RefreshOpponentView();
    }

    private void OnGetCardTeam(NetworkPacket _msg) {
        RefreshTeamView();
    }

    /// <summary>
    /// Redraws grade, stats and timers; the countdown subscription is added again here.
    /// </summary>
    private void OnGetPlayerArenaInfo(NetworkPacket _msg) {
        RefreshArenaInfoView();
    }

    /// <summary>
    /// All four achievement replies only refresh the reward dot on the achievement button.
    /// </summary>
    private void OnS0249_LoadAchieveList(NetworkPacket _msg) {
        RefreshRwdTip();
    }

    private void OnS024a_UpdateAchieve(NetworkPacket _msg) {
        RefreshRwdTip();
    }

    private void OnS024b_LoadAchievePrizeList(NetworkPacket _msg) {
        RefreshRwdTip();
    }

    private void OnS024c_PickUpAchievePrize(NetworkPacket _msg) {
        RefreshRwdTip();
    }
    #endregion
}
