/*
 * Preparation screen for a HideAndSeek or Nightmare trial, showing the weekly and three daily
 * recommended heroes, the reward hint and claimable-reward marker, the boss model, the team slots
 * with their total star bonus, and the remaining attempts and energy cost. OpenWindow stores the
 * trial type and level, asks ChallengeMgr for trial info and opens the window together with the
 * resource bar. While the window is open, three server handlers redraw the screen as replies
 * arrive, and OnPreClose unregisters them and clears it. The fight button runs a chain of checks
 * before it sends the enter request.
 */
using System.Collections.Generic;
using UnityEngine;

public class TrialReadyWindow : BaseWindowWrapper<TrialReadyWindow>
{
    private BuffCardGroup weekRecommendHeroUI;
    /// <summary>
    /// Three daily slots, bound to the R1 to R3 nodes in OnInitUIControlLogic.
    /// </summary>
    private BuffCardGroup[] dayRecommendHeroUI = new BuffCardGroup[3];
    
    private GameObject reward1DescGO;
    private GameObject reward2DescGO;
    private UIButton moreRewardButton;
    private UISprite rwdButtonHasRwdSprite;
    private UISprite rwdButtonNoRwdSprite;
    
    private UILabel curTeamStarNumLabel;
    private UILabel starAdditionLabel;
    /// <summary>
    /// One view per team slot, bound to the Role_0 to Role_3 nodes; RefreshHeroTeamUI indexes it by
    /// battle position.
    /// </summary>
    private TrailHeroUI[] teamHeroUI = new TrailHeroUI[4];
    private UIButton changeTeamMemberButton;
    
    private UIButton ruleButton;
    private UITexture avatar;
    private ModelPreview preview;

    private UILabel leftChallengeCntLabel;
    private UILabel challengeCostCurrency;
    private UIButton startChallengeButton;

    /// <summary>
    /// 每个试炼对于唯一id
    /// </summary>
    private TrialLevelType currentTrailLevelType;
    private RefLevel currentRefLv;
    
    /// <summary>
    /// 试炼难度，目前只有一种~~留个扩展
    /// </summary>
    private int levelDiffculty = 1;

    /// <summary>
    /// Replaced in OnInitUIControlLogic by the cost label's own colour, so RefreshBaseUI can turn
    /// the label back from red.
    /// </summary>
    private Color originCostLabelColor = Color.black;

    public void OpenWindow(TrialLevelType _tLT, RefLevel _refLv)
    {
        // Only the two trial types with a non-null level are handled; anything else leaves the
        // window untouched.
        if ((_tLT != TrialLevelType.HideAndSeek && _tLT != TrialLevelType.Nightmare) || _refLv == null)
        {
            return;
        }

        // The request is only sent here; the refreshes below use whatever data the managers
        // already hold.
        Singleton<ChallengeMgr>.Instance.Query_TrialInfo();
        
        // Stored before opening so every refresh and button handler reads this trial and level.
        currentTrailLevelType = _tLT;
        currentRefLv = _refLv;
        
        WindowManager.Instance.OpenAndRecordAllOpen<TrialReadyWindow>(BaseWindowWrapper<TrialReadyWindow>.instance, BaseWindowWrapper<PlayerResourceBarWindow>.instance);
        RefreshBaseUI();
        RefreshHeroTeamUI();
    }

    protected override void OnInitUIControlLogic()
    {
        #region 推荐卡牌

        this.weekRecommendHeroUI = new BuffCardGroup();
        this.weekRecommendHeroUI.InitGroup(uiPrefab.GetChildControl<Transform>("Container_RecomendList/UISpr_Week").gameObject);
        
        for (int i = 0; i < dayRecommendHeroUI.Length; i++)
        {
            string dailyHeroPath = string.Format("Container_RecomendList/UISpr_R{0}", i + 1);
            dayRecommendHeroUI[i] = new BuffCardGroup();
            dayRecommendHeroUI[i].InitGroup(uiPrefab.GetChildControl<Transform>(dailyHeroPath).gameObject);
        }
        
        #endregion

        #region 奖励显示

        this.reward1DescGO = uiPrefab.GetChildControl<Transform>("Reward/Reward1").gameObject;
        this.reward2DescGO = uiPrefab.GetChildControl<Transform>("Reward/Reward2").gameObject;
        this.moreRewardButton = uiPrefab.GetChildControl<UIButton>("Reward/Btn_More");
        this.rwdButtonHasRwdSprite = this.moreRewardButton.gameObject.GetChildControl<UISprite>("Spt_Yes");
        this.rwdButtonNoRwdSprite = this.moreRewardButton.gameObject.GetChildControl<UISprite>("Spt_No");

        // The reward, team and rule buttons read currentTrailLevelType and currentRefLv when
        // clicked, not when set up, so they follow the latest OpenWindow call.
        EventDelegate.Set(this.moreRewardButton.onClick, () =>
        {
            BaseWindowWrapper<TrialRewardWindow>.instance.OpenWindow(currentTrailLevelType, currentRefLv);
        });

        #endregion

        #region 队伍星级

        this.curTeamStarNumLabel = uiPrefab.GetChildControl<UILabel>("RoleList/Lbl_Star");
        this.starAdditionLabel = uiPrefab.GetChildControl<UILabel>("RoleList/Lbl_StarReward");

        for (int i = 0; i < teamHeroUI.Length; i++)
        {
            string heroUIPath = string.Format("RoleList/UISpr_Role_{0}", i);
            teamHeroUI[i] = new TrailHeroUI(uiPrefab.GetChildControl<Transform>(heroUIPath).gameObject);
        }

        this.changeTeamMemberButton = uiPrefab.GetChildControl<UIButton>("Btn_Replace");
        EventDelegate.Set(this.changeTeamMemberButton.onClick, () =>
        {
            DefaultOpen.OpenNormalTeamWindow();
        });

        #endregion

        #region 右上角试炼敌人规则
        
        this.ruleButton = uiPrefab.GetChildControl<UIButton>("Btn_Rule");
        EventDelegate.Set(this.ruleButton.onClick, () =>
        {
            BaseWindowWrapper<TrailRuleWindow>.instance.OpenWindow(currentTrailLevelType);
        });
        
        this.avatar = uiPrefab.GetChildControl<UITexture>("Contianer_EnemyInfo/Spt_BossAvater");
        #endregion

        #region 底部试炼信息

        this.leftChallengeCntLabel = uiPrefab.GetChildControl<UILabel>("Lbl_AtkTime");
        this.challengeCostCurrency = uiPrefab.GetChildControl<UILabel>("Lbl_SpendHealth");
        this.originCostLabelColor = this.challengeCostCurrency.color;
        this.startChallengeButton = uiPrefab.GetChildControl<UIButton>("Btn_Fight");
        EventDelegate.Set(this.startChallengeButton.onClick, StartChallenge);

        #endregion
        
        ClearUI();
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        // Handlers are registered on each opening and removed in OnPreClose with the same
        // arguments. Card info and level progress replies redraw everything, while
        // recommended-hero updates redraw only the base section.
        Singleton<ProtolHandler>.Instance.RegisterHandler(3, 2, OnGetCardInfoResult);
        Singleton<ProtolHandler>.Instance.RegisterHandler(5, 2, OnLevelProgressUpdate);
        Singleton<ProtolHandler>.Instance.RegisterHandler(5, 84, OnWeeklyDailyHeroRefresh);

        BaseWindowWrapper<PlayerResourceBarWindow>.instance.SwitchWindow(ToggleWindow.TrialPrepare);

        EventDelegate.Add(Launch.OnClickReturn, OnReturn);
        
        // Redraws from the data the managers hold at the moment the window opens.
        RefreshUI();
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
        Singleton<ProtolHandler>.Instance.UnregisterHandler(3, 2, OnGetCardInfoResult);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(5, 2, OnLevelProgressUpdate);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(5, 84, OnWeeklyDailyHeroRefresh);

        EventDelegate.Remove(Launch.OnClickReturn, OnReturn);
        ClearUI();
    }

    void StartChallenge()
    {
        // Checks run in order and the first failure stops the request. The trial must be open and
        // have attempts left, the player must hold enough Activity for the level's energy cost,
        // and CheckEquipLimit must return false.
        var info = Singleton<ChallengeMgr>.Instance.GetTrialLevelType(currentTrailLevelType);
        if(!info.open)
        {
            BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("TrialLevelIsClosed"), OnReturn);
            return;
        }
        if (info.GetRemainTimes() <= 0)
        {
            GameMessage.ShowSystemNoticeEx("TodayNoChance", MessageWindowType.FlyUp);
            return;
        }
        if(!ItemMgr.CheckItemCount(PrizeType.Activity, currentRefLv.Energy))
        {
            return;
        }
        if (Singleton<ItemMgr>.Instance.CheckEquipLimit())
        {
            return;
        }

        // Only the trial type and the fixed difficulty are sent; the level record is used here
        // only for the energy check.
        Singleton<CombatMgr>.Instance.Send_EnterTrialLevel(currentTrailLevelType, levelDiffculty);
    }

    /// <summary>
    /// Resets every dynamic part to an empty state: reward hints and both reward-button markers are
    /// hidden, labels are blanked, and every team slot is shown as empty.
    /// </summary>
    void ClearUI()
    {
        NGUITools.SetActive(reward1DescGO, false);
        NGUITools.SetActive(reward2DescGO, false);
        
        curTeamStarNumLabel.text = string.Empty;
        starAdditionLabel.text = string.Empty;

        for (int i = 0; i < teamHeroUI.Length; i++)
        {
            teamHeroUI[i].ClearUI();
        }

        leftChallengeCntLabel.text = string.Empty;
        challengeCostCurrency.text = string.Empty;

        NGUITools.SetActive(rwdButtonHasRwdSprite.gameObject, false);
        NGUITools.SetActive(rwdButtonNoRwdSprite.gameObject, false);
    }

    void RefreshUI()
    {
        // Clearing first means a slot whose card is missing stays shown as empty instead of
        // keeping an earlier hero.
        ClearUI();
        RefreshHeroTeamUI();
        RefreshBaseUI();
    }

    void RefreshBaseUI()
    {
        // 获取数据
        var trialInfo = Singleton<ChallengeMgr>.Instance.GetTrialLevelType(currentTrailLevelType);
        // Without trial info or recommended-hero data the method stops before any section is
        // drawn, so rewards, boss and costs stay as they were.
        if(trialInfo == null)
        {
            Debug.LogError("TrialReadyWindowNew -> RefreshBaseUI info is null");
            return;
        }

        if (Singleton<ChallengeMgr>.Instance.trialHeroInfo == null)
        {
            return;
        }

        // 刷新推荐卡牌
        this.weekRecommendHeroUI.SetData(Singleton<ChallengeMgr>.Instance.trialHeroInfo.weeklyHeroRefId, Singleton<ChallengeMgr>.Instance.trialHeroInfo.weeklyHeroDmgMultiple);
        dayRecommendHeroUI[0].SetData(Singleton<ChallengeMgr>.Instance.trialHeroInfo.dailyHeroRefId_1, Singleton<ChallengeMgr>.Instance.trialHeroInfo.dailyHeroDmgMultiple_1);
        dayRecommendHeroUI[1].SetData(Singleton<ChallengeMgr>.Instance.trialHeroInfo.dailyHeroRefId_2, Singleton<ChallengeMgr>.Instance.trialHeroInfo.dailyHeroDmgMultiple_2);
        dayRecommendHeroUI[2].SetData(Singleton<ChallengeMgr>.Instance.trialHeroInfo.dailyHeroRefId_3, Singleton<ChallengeMgr>.Instance.trialHeroInfo.dailyHeroDmgMultiple_3);

        // 刷新奖励状态
        if(currentTrailLevelType == TrialLevelType.HideAndSeek)
        {
            NGUITools.SetActive(this.reward2DescGO, true);
        }
        if(currentTrailLevelType == TrialLevelType.Nightmare)
        {
            NGUITools.SetActive(this.reward1DescGO, true);
        }

        // The more-reward button shows the has-reward marker when at least one prize status is
        // Can, and the no-reward marker otherwise.
        bool hasPrizeGetFlag = false;
        for (int i = 0; i < trialInfo.prizeStatusList.Count; i++)
        {
            if(trialInfo.prizeStatusList[i] == (int)FetchStatus.Can)
            {
                hasPrizeGetFlag = true;
                break;
            }
        }

        if(hasPrizeGetFlag)
        {
            NGUITools.SetActive(this.rwdButtonHasRwdSprite.gameObject, true);
            NGUITools.SetActive(this.rwdButtonNoRwdSprite.gameObject, false);
        }
        else
        {
            NGUITools.SetActive(this.rwdButtonHasRwdSprite.gameObject, false);
            NGUITools.SetActive(this.rwdButtonNoRwdSprite.gameObject, true);
        }

        // 刷新敌对boss
        if (currentRefLv.Monsters.Count > 0)
        {
            // Only the first monster of the level is previewed.
            var cardData = RefCard.GetCardData(currentRefLv.Monsters[0]);
            if(null != cardData)
            {
                // The previous preview is destroyed before a new one is created, so repeated
                // refreshes do not stack boss models. Drag and click on the texture are then
                // routed to the new preview.
                ModelPreviewManager.Instance.DestroyModelPreview(preview, avatar.parent.gameObject, avatar);

                preview = ModelPreviewManager.Instance.CreateModelPreview(cardData, avatar, null);
                UIEventListener.Get(avatar.gameObject).onDrag = preview.DragAvatar;
                UIEventListener.Get(avatar.gameObject).onClick = preview.ClickAvatar;
            }
        }

        // 剩余挑战次数
        leftChallengeCntLabel.text = string.Format(GameMessage.GetLang("$TrialAtkTime"), trialInfo.GetRemainTimes());
        // The cost turns red when the player's activity is below the level's energy: with 5
        // activity and a cost of 6 it is red, and with 6 it keeps the original colour.
        challengeCostCurrency.color = Singleton<PlayerInforMgr>.Instance.playerInfo.activity < currentRefLv.Energy ? Color.red : originCostLabelColor;
        challengeCostCurrency.text = currentRefLv.Energy.ToString();
    }

    void RefreshHeroTeamUI()
    {
        // 前4个队伍角色
        int totalStarNum = 0;
        // Iterates the battle slots the player currently has, pairing slot i of the normal team
        // with view i; empty team positions are skipped and keep their cleared look.
        for (int i = 0, count = Singleton<PlayerInforMgr>.Instance.GetTotalBattleNumber(); i < count; i++)
        {
            var cardInfo = Singleton<CardTeamMgr>.Instance.normalTeam.recordBattle[i];
            if (null != cardInfo)
            {
                teamHeroUI[i].RefreshUI(i, cardInfo);
                totalStarNum += cardInfo.starLevel;
            }
        }

        // 刷新星级加成
        float teamStarAddition = RefTrialStarAddition.GetHeroStarAddtion(totalStarNum) / 100f;
        this.curTeamStarNumLabel.text = string.Format("{0}", totalStarNum);
        this.starAdditionLabel.text = string.Format("{0}%", teamStarAddition);
    }

    // 获取英雄信息的回调
    void OnGetCardInfoResult(RenreVio.NetworkPacket _msg)
    {
        RefreshUI();
    }

    // 关卡进度更新的回调
    void OnLevelProgressUpdate(RenreVio.NetworkPacket _msg)
    {
        RefreshUI();
    }

    // 试炼推荐角色更新的回调
    void OnWeeklyDailyHeroRefresh(RenreVio.NetworkPacket _msg)
    {
        // Redraws only the base section; team slots are left as they are.
        RefreshBaseUI();
    }
    
    /// <summary>
    /// Wraps one team slot: a pooled card view under the slot node, a lock label naming the team
    /// level that unlocks the slot, and an empty-slot background.
    /// </summary>
    private class TrailHeroUI
    {
        private GameObject parent;
        
        private UITeamCardGroup heroView = new UITeamCardGroup();
        private UILabel openHeroLvLabel;
        private UISprite noHeroBgSprite;

        public TrailHeroUI(GameObject _parent)
        {
            // A null node leaves the view unbound, with no card requested from the pool.
            if (null == _parent)
            {
                Debug.LogError("TrialReadyWindowNew -> TrailHeroUI parent object is null");
                return;
            }

            this.parent = _parent;
            this.openHeroLvLabel = this.parent.GetChildControl<UILabel>("Lbl_OpenLevel");
            this.noHeroBgSprite = this.parent.GetChildControl<UISprite>("Spt_Bg");
            // The card object is taken from CardPoolManager with the slot node as its parent.
            this.heroView.InitGroup(Singleton<CardPoolManager>.Instance.RequireCard(this.parent, true));
        }

        public void RefreshUI(int _index, CardInfo _cardInfo)
        {
            if (null == _cardInfo)
            {
                Debug.LogError("TrialReadyWindowNew -> RefreshUI _cardInfo is null");
                return;
            }

            NGUITools.SetActive(this.heroView.parent, true);
            this.heroView.SetCardGroupValue(_cardInfo);
            
            // Slot positions are 1-based in the team level table, so index 0 looks up position 1.
            int needLevel = RefTeamexp.GetOpenBattleLevel(_index + 1);
            if (Singleton<PlayerInforMgr>.Instance.playerInfo.teamLevel < needLevel)
            {
                // The card is still shown; the label only adds the team level that opens this
                // position.
                this.openHeroLvLabel.text = GameMessage.GetLang("OpenPositionLevel", needLevel);
                NGUITools.SetActive(this.openHeroLvLabel.gameObject, true);
            }
            else
            {
                NGUITools.SetActive(this.openHeroLvLabel.gameObject, false);
            }
            
            NGUITools.SetActive(this.noHeroBgSprite.gameObject, false);
        }

        public void ClearUI()
        {
            // Reverses RefreshUI: the card data is cleared and hidden, the lock label is hidden
            // and the empty background is shown.
            this.heroView.SetCardGroupValue(null);
            NGUITools.SetActive(this.heroView.parent, false);
            this.openHeroLvLabel.gameObject.SetActive(false);
            NGUITools.SetActive(this.noHeroBgSprite.gameObject, true);
        }
    }
}
