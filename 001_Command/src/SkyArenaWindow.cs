/*
 * Drives the sky arena main panel. It shows the current run's win and loss progress, the normal
 * team, the grade rewards and buttons for challenge, give-up, store, rules and achievements.
 * OnInitUIControlLogic binds controls once. OnPreOpen registers the network handlers, which
 * OnPreClose removes again, and calls RefreshUI. RefreshUI reads SkyArenaMgr.skyArenaData and fans
 * out to the win bar, loss toggles, team cards and reward tip. Later win changes are animated by a
 * coroutine chain: bar fill, treasure-box flip, dust effect, reward refresh and the chest window.
 * The UI stays shaded from the start of that chain until the last step unshades it.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using core;
using core.ProtoEnum;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class SkyArenaWindow : BaseWindowWrapper<SkyArenaWindow>
{
    private UILabel fightPowerLabel;
    private UIButton changeTeamButton;
    private UILabel todayLeftLabel;
    private UILabel lblFighting;
    private UIButton gotoArenaStoreButton;
    private UIButton skyArenaRuleButton;
    private UIButton challengeButton;
    private UIButton btnGiveUp;

    private UILabel challengeBtnLabel;
    private UILabel addGold;
    /// <summary>
    /// Sum of all gold entries in the current grade reward, after any doubling; OnShowGold counts
    /// the gold label up to it.
    /// </summary>
    private int rewardGold;
    /// <summary>
    /// False until the first refresh that has gold, so the count-up animation is skipped when the
    /// window first fills in.
    /// </summary>
    private bool firstRefeshGold;
    // Cleared by the sweep window once a sweep's rewards have been shown.
    public bool isSweeped;
    private UILabel allWinNumLabel;

    /// <summary>
    /// False until SetWinNumber has drawn the bar once; before that, win values are applied
    /// instantly rather than animated.
    /// </summary>
    private bool initWinNum;
    /// <summary>
    /// Win count the bar and label currently show. It can lag skyArenaData.win while an animation
    /// runs, and it is compared with new values to decide whether to animate.
    /// </summary>
    private int progressBarWinNum;
    private UILabel winNumberLabel;
    private UIProgressBar winProgressBar;

    private UITable giftTable;
    private UIPanel giftPanel;
    private UIButton achivementBtn;
    private UISprite rwdTipSprite;

    private UISprite boxDownSprite;
    private UISprite boxStaticSprite;
    private UIPanel winPanel;

    /// <summary>
    /// Four battle slots and three reserve slots; a null entry means no pooled card is attached to
    /// that slot.
    /// </summary>
    private List<Transform> battlePos = new List<Transform>(new Transform[4]);
    private List<UITeamCardGroup> battleTeam = new List<UITeamCardGroup>(new UITeamCardGroup[4]);
    private List<Transform> reservePos = new List<Transform>(new Transform[4]);
    private List<UITeamCardGroup> reserveTeam = new List<UITeamCardGroup>(new UITeamCardGroup[3]);
    private List<ItemGroup> giftList = new List<ItemGroup>();

    // 翻红盒子的胜场列表
    private List<int> winNumChangeRedBoxList = new List<int>();

    /// <summary>
    /// Set by the first SetFailNum call; PlayLoseToggleEffect only plays its effect once this is
    /// true.
    /// </summary>
    private bool initLoseNum;
    private UIToggle lose1Toggle;
    private UIToggle lose2Toggle;
    private UIToggle lose3Toggle;

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        // Each slot's open-level hint is filled here once; RefreshTeamViewUI later only toggles
        // whether it is visible.
        for (int i = 0; i != this.battleTeam.Count; ++i)
        {
            var str = string.Format("Container_Team/Spt_TeamMember{0}", i + 1);
            battlePos[i] = uiPrefab.GetChildControl<Transform>(str);

            // 显示开放提示
            str = string.Format("Container_Team/Spt_TeamMember{0}/Lbl_OpenLevel", i + 1);
            var openLabel = uiPrefab.GetChildControl<UILabelEx>(str);
            openLabel.text = GameMessage.GetLang("OpenPositionLevel", RefTeamexp.GetOpenBattleLevel(i + 1));
        }

        for (int i = 0; i != this.reserveTeam.Count; ++i)
        {
            var str = string.Format("Container_Friend/Spt_ReserveMember{0}", i + 1);
            reservePos[i] = uiPrefab.GetChildControl<Transform>(str);

            // 显示开放提示
            str = string.Format("Container_Friend/Spt_ReserveMember{0}/Lbl_OpenLevel", i + 1);
            var openLabel = uiPrefab.GetChildControl<UILabelEx>(str);
            openLabel.text = GameMessage.GetLang("OpenPositionLevel", RefTeamexp.GetOpenLittleFriendLevel(i + 1));
        }

        this.fightPowerLabel = uiPrefab.GetChildControl<UILabel>("Lbl_Power");
        this.changeTeamButton = uiPrefab.GetChildControl<UIButton>("Btn_Exange");
        changeTeamButton.onClick.Set(DefaultOpen.OpenNormalTeamWindow);
        this.todayLeftLabel = uiPrefab.GetChildControl<UILabel>("Lbl_FightTime");
        this.lblFighting = uiPrefab.GetChildControl<UILabel>("Lbl_Fighting");

        this.gotoArenaStoreButton = uiPrefab.GetChildControl<UIButton>("Btn_Shop");
        gotoArenaStoreButton.onClick.Set(() => BaseWindowWrapper<ShopStaticWindow>.instance.OpenWindow(StoreType.ArenaStore));

        this.skyArenaRuleButton = uiPrefab.GetChildControl<UIButton>("Btn_Rule");
        skyArenaRuleButton.onClick.Set(BaseWindowWrapper<SkyArenaRuleWindow>.Open);

        this.challengeButton = uiPrefab.GetChildControl<UIButton>("Btn_Fight");
        challengeButton.onClick.Set(() =>
        {
            // Status 0 with no attempts left means no run is active and none can start, so the
            // select window is not opened.
            if (Singleton<SkyArenaMgr>.Instance.skyArenaData.status == 0 && Singleton<SkyArenaMgr>.Instance.skyArenaData.remain == 0)
            {
                GameMessage.ShowSystemNotice(GameMessage.GetLang("TodaySkyArenaFightNumUseOut"), MessageWindowType.FlyUp);
                return;
            }

            ///打开选人界面
            BaseWindowWrapper<SkyArenaSelectWindow>.Open();
            // Opens the select window first, then asks the server for defenders; the reply is
            // handled outside this window.
            Singleton<SkyArenaMgr>.Instance.SendGetSkyArenaDefenders();
        });
        challengeBtnLabel = uiPrefab.GetChildControl<UILabel>("Btn_Fight/Lbl_Content");

        winProgressBar = uiPrefab.GetChildControl<UIProgressBar>("UIPrg_WinTime");
        allWinNumLabel = uiPrefab.GetChildControl<UILabel>("Panel_Win/Lbl_AllWinNum");
        winNumberLabel = uiPrefab.GetChildControl<UILabel>("Panel_Win/Lbl_WinTime");

        rwdTipSprite = uiPrefab.GetChildControl<UISprite>("Panel_Win/Btn_Reward/Spt_Tip");
        boxDownSprite = uiPrefab.GetChildControl<UISprite>("Panel_Win/Spt_Win");
        boxStaticSprite = uiPrefab.GetChildControl<UISprite>("Panel_Win/Spt_WinGo");
        winPanel = uiPrefab.GetChildControl<UIPanel>("Panel_Win");
        addGold = uiPrefab.GetChildControl<UILabel>("Panel_Win/Lbl_Money");

        giftTable = uiPrefab.GetChildControl<UITable>("UISv_Reward/Panel/UIGrid");
        giftPanel = uiPrefab.GetChildControl<UIPanel>("UISv_Reward/Panel");
        giftList.Clear();

        lose1Toggle = uiPrefab.GetChildControl<UIToggle>("Container_Lose/Tge_Lose1");
        lose2Toggle = uiPrefab.GetChildControl<UIToggle>("Container_Lose/Tge_Lose2");
        lose3Toggle = uiPrefab.GetChildControl<UIToggle>("Container_Lose/Tge_Lose3");

        this.achivementBtn = this.uiPrefab.GetChildControl<UIButton>("Panel_Win/Btn_Reward");
        this.achivementBtn.onClick.Set(() => BaseWindowWrapper<AchieveWindow>.instance.OpenWindow(TaskType.TJCompetitive));
        btnGiveUp = uiPrefab.GetChildControl<UIButton>("Btn_GiveUp");
        btnGiveUp.onClick.Set(OnGiveUpClick);

        //赛会独拥有的红点胜场
        winNumChangeRedBoxList.Add(0);
        winNumChangeRedBoxList.Add(2);
        winNumChangeRedBoxList.Add(5);
        winNumChangeRedBoxList.Add(8);
        winNumChangeRedBoxList.Add(9);

        // The win and gift panels are added to subUIPanels, presumably so the base wrapper handles
        // them along with the main panel.
        this.subUIPanels.Add(this.winPanel);
        this.subUIPanels.Add(this.giftPanel);
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        // Team changes (3,9) refresh only the cards; the four arena messages 112 to 115 redraw the
        // whole panel; 120 is the give-up reply; 2/73 to 2/76 are achievement messages that only
        // refresh the reward tip.
        Singleton<ProtolHandler>.Instance.RegisterHandler(3,
            9,
            OnUpdateTeamMemberInfo);
        Singleton<ProtolHandler>.Instance.RegisterHandler(6, 112, OnRefreshSkyArenaPanel);
        Singleton<ProtolHandler>.Instance.RegisterHandler(6, 113, OnRefreshSkyArenaPanel);
        Singleton<ProtolHandler>.Instance.RegisterHandler(6, 114, OnRefreshSkyArenaPanel);
        Singleton<ProtolHandler>.Instance.RegisterHandler(6, 115, OnRefreshSkyArenaPanel);

        Singleton<ProtolHandler>.Instance.RegisterHandler(6, 120, OnGiveUpTJArenaFight);

        EventDelegate.Add(Launch.OnClickReturn, OnReturn);

        Singleton<ProtolHandler>.Instance.RegisterHandler(2,
            73, OnS0249_LoadAchieveList);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2,
            74, OnS024a_UpdateAchieve);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2,
            75, OnS024b_LoadAchievePrizeList);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2,
            76, OnS024c_PickUpAchievePrize);

        EventDelegate.Add(Launch.OnClickReturn, OnReturn);

        BaseWindowWrapper<PlayerResourceBarWindow>.instance.SwitchWindow(ToggleWindow.SkyArenaMain);
        // The progress bar effect starts before RefreshUI, so it is already running when the first
        // values are drawn.
        UINormalEffect.BeginEffect(this, "UI_ProgressBar", winProgressBar.gameObject, 0, 0, true);
        RefreshUI();
    }
    protected override void OnPreClose()
    {
        // Every handler added in OnPreOpen is removed here with the same keys and delegates, so a
        // closed window gets no packets.
        base.OnPreClose();
        Singleton<ProtolHandler>.Instance.UnregisterHandler(3,
            9,
            OnUpdateTeamMemberInfo);

        Singleton<ProtolHandler>.Instance.UnregisterHandler(6, 112, OnRefreshSkyArenaPanel);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(6, 113, OnRefreshSkyArenaPanel);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(6, 114, OnRefreshSkyArenaPanel);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(6, 115, OnRefreshSkyArenaPanel);

        Singleton<ProtolHandler>.Instance.UnregisterHandler(6, 120, OnGiveUpTJArenaFight);
        EventDelegate.Remove(Launch.OnClickReturn, OnReturn);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2,
            73, OnS0249_LoadAchieveList);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2,
            74, OnS024a_UpdateAchieve);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2,
            75, OnS024b_LoadAchievePrizeList);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2,
            76, OnS024c_PickUpAchievePrize);

        EventDelegate.Remove(Launch.OnClickReturn, OnReturn);
    }

    private void RefreshUI()
    {
        //开始界面的设置
        core.TJArenaInfo.data data = Singleton<SkyArenaMgr>.Instance.skyArenaData;
        allWinNumLabel.text = data.winTotal.ToString();
        fightPowerLabel.text = Singleton<CardTeamMgr>.Instance.normalTeam.GetTeamPower().ToString();

        // Zero or negative remaining attempts are drawn in red using NGUI colour markup.
        if (data.remain <= 0)
        {
            todayLeftLabel.text = string.Format("[ff0000]{0}[-]", data.remain);
        }
        else
        {
            todayLeftLabel.text = data.remain.ToString();
        }

        // Status 0 is treated as no active run: the button reads as a new fight and the remaining
        // count is shown. Any other status means a run is in progress, so the button reads as
        // selecting a player and the fighting label replaces the count.
        if (0 == data.status)
        {
            challengeBtnLabel.text = GameMessage.GetLang("SkyArenaFight");
            todayLeftLabel.gameObject.SetActive(true);
            lblFighting.gameObject.SetActive(false);
        }
        else
        {
            challengeBtnLabel.text = GameMessage.GetLang("SkyArenaSelectPlayer");
            lblFighting.gameObject.SetActive(true);
            todayLeftLabel.gameObject.SetActive(false);
        }

        //进度条与其他显示刷新
        SetWinNumber(data.win);

        // If the second loss toggle is already lit and the last fight was a loss, this is the
        // third loss. It is forced to 3 so the third toggle animates, whatever data.lose now
        // holds. SetFailNum then resets the result to NONE, so this branch runs once per loss.
        if (lose2Toggle.value && Singleton<SkyArenaMgr>.Instance.result == TJArenaFightResult.TJARENA_FIGHT_LOSE)
        {
            SetFailNum(3); // 失败
        }
        else
        {
            SetFailNum(data.lose);
        }

        boxStaticSprite.gameObject.SetActive(true);
        boxStaticSprite.gameObject.ResetTween(true);

        RefreshTeamViewUI();
        RefreshRwdTip();
        // Give-up is hidden under the same condition that makes OnGiveUpClick refuse: no active
        // run and no attempts left.
        btnGiveUp.gameObject.SetActive(!(Singleton<SkyArenaMgr>.Instance.skyArenaData.status == 0 && !(Singleton<SkyArenaMgr>.Instance.skyArenaData.remain > 0)));
    }

    void RefreshRewardView()
    {
        core.TJArenaInfo.data data = Singleton<SkyArenaMgr>.Instance.skyArenaData;
        // Rewards come from the current grade's RewardID. Gold entries go to the gold label and
        // all other entries become item icons.
        List<RewardStruct> rewardList = RefReward.GetRewardList(RefTJArenaGrade.GetRef(data.grade).RewardID);
        List<RewardStruct> gifRewardList = new List<RewardStruct>();
        rewardGold = 0;
        foreach (var reward in rewardList)
        {
            // With the double-drop flag equal to 1, each count is doubled. For example, gold 100
            // and one item x3 become 200 gold and x6.
            reward.count = Singleton<ActivityMgr>.Instance.doubleDropData.tjarenaOpen == 1 ? reward.count * 2 : reward.count;
            if (reward.ItemType == PrizeType.Gold)
            {
                rewardGold += reward.count;
            }
            else
            {
                gifRewardList.Add(reward);
            }
        }

        addGold.text = rewardGold.ToString();
        OnShowGold();

        // ItemGroup views are kept in giftList and reused across refreshes. A new one is created
        // only when this reward has more items than any earlier refresh, and surplus views are
        // hidden below.
        for (int i = 0; i < gifRewardList.Count; i++)
        {
            ItemGroup itemGroup = null;
            if (i >= giftList.Count)
            {
                itemGroup = new ItemGroup();
                itemGroup.InitGroup(giftTable.gameObject.AddChild(Singleton<CommonControlMgr>.Instance.PrefabItem));
                giftList.Add(itemGroup);
            }
            itemGroup = giftList[i];
            itemGroup.parent.SetActive(true);
            itemGroup.SetGroupValue(gifRewardList[i], false);
            itemGroup.UseItemTips(UIWidget.Pivot.Top);
        }
        for (int i = gifRewardList.Count; i < giftList.Count; i++)
        {
            giftList[i].parent.SetActive(false);
        }
        // Reposition is needed after showing or hiding children so the table lays out only the
        // active items.
        giftTable.Reposition();
    }

    void RefreshTeamViewUI()
    {
        // Only slots up to the player's unlocked count are filled. The index goes straight into
        // the four-entry battle lists, so the count must not exceed 4, and the reserve count must
        // not exceed 3.
        int totalBattleNumber = Singleton<PlayerInforMgr>.Instance.GetTotalBattleNumber();
        for (int i = 0; i != totalBattleNumber; ++i)
        {
            var card = Singleton<CardTeamMgr>.Instance.normalTeam.recordBattle[i];
            if (null != card)
            {
                // A pooled card view is requested only when a slot first gets a card. When a slot
                // empties, the view is cleared, returned to the pool and the entry nulled, so each
                // view is held by one slot at a time.
                if (null == battleTeam[i])
                {
                    this.battleTeam[i] = new UITeamCardGroup();
                    this.battleTeam[i].InitGroup(
                        Singleton<CardPoolManager>.Instance.RequireCard(this.battlePos[i].gameObject, true));
                }
                this.battleTeam[i].SetCardGroupValue(card);
            }
            else if (null != battleTeam[i])
            {
                this.battleTeam[i].SetCardGroupValue(null);
                Singleton<CardPoolManager>.Instance.Recycle(this.battleTeam[i].parent);
                this.battleTeam[i] = null;
            }
            //隐藏开放提示
            battlePos[i].Find("Lbl_OpenLevel").gameObject.SetActive(false);
        }
        //显示未开放的位置
        for (int i = totalBattleNumber; i < 4; i++)
        {
            Transform cnt = battlePos[i].Find("Lbl_OpenLevel");
            cnt.gameObject.SetActive(true);
        }

        int totalLittleFriend = Singleton<PlayerInforMgr>.Instance.GetTotalLittleFriend();
        for (int i = 0; i != totalLittleFriend; ++i)
        {
            var card = Singleton<CardTeamMgr>.Instance.normalTeam.recordReserve[i];
            if (null != card)
            {
                if (null == reserveTeam[i])
                {
                    this.reserveTeam[i] = new UITeamCardGroup();
                    this.reserveTeam[i].InitGroup(
                        Singleton<CardPoolManager>.Instance.RequireCard(this.reservePos[i].gameObject, true));
                }
                this.reserveTeam[i].SetCardGroupValue(card);
            }
            else if (null != reserveTeam[i])
            {
                this.reserveTeam[i].SetCardGroupValue(null);
                Singleton<CardPoolManager>.Instance.Recycle(this.reserveTeam[i].parent);
                this.reserveTeam[i] = null;
            }
            //隐藏开放提示
            reservePos[i].Find("Lbl_OpenLevel").gameObject.SetActive(false);
        }
        //显示未开放的位置
        for (int i = totalLittleFriend; i < 3; i++)
        {
            Transform cnt = reservePos[i].Find("Lbl_OpenLevel");
            cnt.gameObject.SetActive(true);
        }
    }

    void RefreshRwdTip()
    {
        // The red tip shows while at least one arena achievement is reached; each achievement
        // packet handler calls this.
        rwdTipSprite.gameObject.SetActive(Singleton<AchivementMgr>.Instance.GetReachCnt(TaskType.TJCompetitive) > 0);
    }

    void SetWinNumber(int _num)
    {
        // Valid win counts run from 0 to TJArenaMaxWin inclusive; anything else is logged and
        // ignored, leaving the display unchanged.
        var maxWin = RefGeneral.GetIntValue("TJArenaMaxWin", 0);
        if (_num < 0 || _num > maxWin)
        {
            Debug.LogError(string.Format("SkyArenaWindow -> SetWinNumber pass _num is error -> {0}", _num));
            return;
        }

        if (initWinNum == false)
        {
            // Walks down to the nearest box threshold at or below the win count, stopping at 0.
            // With 7 wins it checks 7 and 6, stops at 5 and shows TreasureChests5.
            var num = _num;

            while (num > 0)
            {
                if (winNumChangeRedBoxList.Contains(num) == true)
                {
                    break;
                }

                --num;
            }

            RefIcon.SetSprite(boxStaticSprite, string.Format("TreasureChests{0}", num));
            RefIcon.SetSprite(boxDownSprite, string.Format("TreasureChests{0}", num));
            RefreshRewardView();
            progressBarWinNum = _num;
            winNumberLabel.text = "Divine" + _num;
            winProgressBar.value = (float)_num / (float)maxWin;

            initWinNum = true;
        }
        else
        {
            // After the first draw, any change shades the UI and starts the animated chain, which
            // unshades it on every path except some missing-sprite ones. An equal value does
            // nothing.
            if (progressBarWinNum != _num)
            {
                UIEffectControl.Instance.ShadeNGUI(true);
                CoDelegator.Coroutine(ChangeWinLabelNum(_num));
            }
        }
    }

    /// <summary>
    /// Waits 0.5s, plays the label effect, waits 1s more, then starts the bar animation as a
    /// separate coroutine.
    /// </summary>
    IEnumerator ChangeWinLabelNum(int _num)
    {
        yield return new WaitForSeconds(0.5f);

        UINormalEffect.BeginEffect(this, "UI_SkyArena_PrgMove1", winNumberLabel.gameObject, 0, 0, true);
        yield return new WaitForSeconds(1f);

        CoDelegator.Coroutine(ChangeProgressBar(_num));
    }

    IEnumerator ChangeProgressBar(int _num)
    {
        var maxWinNum = RefGeneral.GetIntValue("TJArenaMaxWin", 0);

        // A win count of 0 means either a completed run after a win, which fills the bar to full,
        // or a reset after losses or a give-up, which drops the bar to empty.
        if (_num == 0)
        {
            //如果是因为胜利导致要清零（两场全部全胜的情况）
            if (Singleton<SkyArenaMgr>.Instance.result == TJArenaFightResult.TJARENA_FIGHT_WIN)
            {
                // The displayed count becomes the maximum so the final label and box flip use the
                // top threshold, even though the server value is 0.
                progressBarWinNum = maxWinNum;
                // Fills the rest of the bar in 45 equal steps, one per frame. From 0.8 each step
                // is about 0.0044. If the bar is already full, interval is 0 and nothing animates.
                float interval = (1 - winProgressBar.value) / 45;

                if (interval > 0)
                {
                    while (winProgressBar.value < 1)
                    {
                        winProgressBar.value += interval;
                        yield return null;
                    }

                    if (winNumChangeRedBoxList.Contains(progressBarWinNum) == true)
                    {
                        var ts = uiPrefab.GetChildControl<Transform>("Panel_Win/Spt_" + progressBarWinNum);

                        if (null != ts)
                        {
                            UINormalEffect.BeginEffect(this, "UI_SkyArena_PrgMove2", ts.gameObject, 0, 0, true);
                            yield return new WaitForSeconds(1f);

                            PlayChangeRwdAnim(progressBarWinNum);
                        }
                    }
                    else
                    {
                        UIEffectControl.Instance.ShadeNGUI(false);
                    }
                }
            }
            else
            {
                // Reset path: the bar jumps to 0 and the box for threshold 0 plays its change
                // animation, provided a Spt_0 child exists.
                progressBarWinNum = _num;
                winProgressBar.value = 0;

                var ts = uiPrefab.GetChildControl<Transform>("Panel_Win/Spt_" + progressBarWinNum);

                if (null != ts)
                {
                    UINormalEffect.BeginEffect(this, "UI_SkyArena_PrgMove2", ts.gameObject, 0, 0, true);
                    yield return new WaitForSeconds(1f);

                    PlayChangeRwdAnim(_num);
                }
                else
                {
                    UIEffectControl.Instance.ShadeNGUI(false);
                }
            }
        }
        else
        {
            progressBarWinNum = _num;
            // Moves from the current fill to _num/maxWin in 45 per-frame steps. With a maximum of
            // 9, going from 2 to 3 wins moves 0.222 to 0.333 in steps of about 0.0025.
            float interval = ((float)_num / (float)maxWinNum - winProgressBar.value) / 45;

            if (interval > 0)
            {
                while (winProgressBar.value < (float)_num / (float)maxWinNum)
                {
                    winProgressBar.value += interval;
                    yield return null;
                }

                // The box flips only when the new count is exactly a threshold. Reaching 3 or 4
                // just fills the bar and unshades.
                if (winNumChangeRedBoxList.Contains(_num) == true)
                {
                    var ts = uiPrefab.GetChildControl<Transform>("Panel_Win/Spt_" + progressBarWinNum);

                    if (null != ts)
                    {
                        UINormalEffect.BeginEffect(this, "UI_SkyArena_PrgMove2", ts.gameObject, 0, 0, true);

                        yield return new WaitForSeconds(1f);

                        PlayChangeRwdAnim(_num);
                    }
                }
                else
                {
                    UIEffectControl.Instance.ShadeNGUI(false);
                }
            }
            else
            {
                // A target at or below the current fill is not animated; the bar jumps there and
                // the UI is unshaded.
                winProgressBar.value = (float)_num / (float)maxWinNum;
                UIEffectControl.Instance.ShadeNGUI(false);
            }
        }

        // The label takes progressBarWinNum, so after a completed run it shows the maximum rather
        // than 0.
        winNumberLabel.text = "Divine" + progressBarWinNum;
    }

    void SetFailNum(int _num)
    {
        // Valid loss counts run from 0 to TJArenaMaxLose. The error text names SetWinNumber but is
        // logged from here.
        var maxLose = RefGeneral.GetIntValue("TJArenaMaxLose", 0);
        if (_num < 0 || _num > maxLose)
        {
            Debug.LogError(string.Format("SkyArenaWindow -> SetWinNumber pass _num is error -> {0}", _num));
            return;
        }

        // One coroutine per toggle. Toggle n is lit once the loss count reaches n. For example, 2
        // losses light toggles 1 and 2 and clear 3.
        CoDelegator.Coroutine(PlayLoseToggleEffect(lose1Toggle, _num >= 1));
        CoDelegator.Coroutine(PlayLoseToggleEffect(lose2Toggle, _num >= 2));
        CoDelegator.Coroutine(PlayLoseToggleEffect(lose3Toggle, _num >= 3));

        if (initLoseNum == false)
        {
            initLoseNum = true;
        }

        // A LOSE result is used up once losses are drawn, so RefreshUI will not force three losses
        // again on the next refresh.
        if (Singleton<SkyArenaMgr>.Instance.result == TJArenaFightResult.TJARENA_FIGHT_LOSE)
        {
            Singleton<SkyArenaMgr>.Instance.result = TJArenaFightResult.TJARENA_FIGHT_NONE;
        }
    }

    IEnumerator PlayLoseToggleEffect(UIToggle _toggle, bool _val)
    {
        // The effect plays only when a toggle turns on after the first draw. Turning off, or the
        // first draw, sets the value directly.
        if (_val != false && _toggle.value == false && initLoseNum == true)
        {
            yield return new WaitForSeconds(0.5f);

            UINormalEffect.BeginEffect(this, "UI_SkyArena_PrgMove2", _toggle.gameObject, 0, 0, true);

            yield return new WaitForSeconds(1f);
            _toggle.value = _val;
            var winPrizeCountList = Singleton<SkyArenaMgr>.Instance.winCountPrize;

            // A newly lit loss toggle can come with pending win-count prizes from the manager; if
            // any are queued, the chest window opens.
            if (winPrizeCountList != null && winPrizeCountList.Count > 0)
            {
                PlayGetRewardEffect();
            }
        }
        else
        {
            _toggle.value = _val;
        }
    }

    void OnShowGold()
    {
        // The first call that has gold only sets the flag. Later calls run the label from 0 up to
        // rewardGold, using 15 as the growth argument.
        if (this.rewardGold > 0)
        {
            if (firstRefeshGold)
                UIGrowthValue.Begin(this.addGold, 0f, this.rewardGold, 15f);
            firstRefeshGold = true;
        }
    }

    void OnUpdateTeamMemberInfo(RenreVio.NetworkPacket _msg)
    {
        this.RefreshTeamViewUI();
    }

    void OnRefreshSkyArenaPanel(RenreVio.NetworkPacket _msg)
    {
        RefreshUI();
    }

    /// <summary>
    /// 服务器回复放弃通知
    /// </summary>
    /// <param name="_msg"></param>
    void OnGiveUpTJArenaFight(RenreVio.NetworkPacket _msg)
    {
        // The server confirmed the give-up, so all three loss toggles are lit and the reward list
        // is rebuilt.
        SetFailNum(3);
        RefreshRewardView();
    }

    void OnS0249_LoadAchieveList(RenreVio.NetworkPacket _msg)
    {
        RefreshRwdTip();
    }

    void OnS024a_UpdateAchieve(RenreVio.NetworkPacket _msg)
    {
        RefreshRwdTip();
    }

    void OnS024b_LoadAchievePrizeList(RenreVio.NetworkPacket _msg)
    {
        RefreshRwdTip();
    }

    void OnS024c_PickUpAchievePrize(RenreVio.NetworkPacket _msg)
    {
        RefreshRwdTip();
    }

    private void OnGiveUpClick()
    {
        // Giving up is refused when no run is active and no attempts remain, matching the
        // condition that hides the button in RefreshUI.
        if (Singleton<SkyArenaMgr>.Instance.skyArenaData.status == 0 &&
            Singleton<SkyArenaMgr>.Instance.skyArenaData.remain <= 0)
        {
            GameMessage.ShowMessage("CanNotGiveUp");
            return;
        }

        // The delegate paired with the OK text sends the give-up request; the one paired with
        // Cancel does nothing. The panel then updates through OnGiveUpTJArenaFight.
        BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(
            GameMessage.GetLang("SkyArenaGiveUp_Tip"),
            GameMessage.GetLang("Cancel"),
            GameMessage.GetLang("OK"), delegate { },
            delegate
            {
                Singleton<SkyArenaMgr>.Instance.SendGiveUp();
            });
    }

    public void PlayGetRewardEffect()
    {
        // Opens the chest window with the queued prizes. When it calls back, the queue is cleared
        // and the box sprites, loss toggles and bar are reset to 0.
        BaseWindowWrapper<OpenChestsWindow>.instance.GetChests(Singleton<SkyArenaMgr>.Instance.winCountPrize, () =>
        {
            Singleton<SkyArenaMgr>.Instance.winCountPrize.Clear();

            RefIcon.SetSprite(boxStaticSprite, string.Format("TreasureChests{0}", 0));
            RefIcon.SetSprite(boxDownSprite, string.Format("TreasureChests{0}", 0));

            lose1Toggle.value = false;
            lose2Toggle.value = false;
            lose3Toggle.value = false;

            winProgressBar.value = 0;
        });

        // The result is cleared before SetWinNumber(0), so if the bar showed wins,
        // ChangeProgressBar takes the reset branch, not the full-run branch, and plays the box
        // change for threshold 0.
        Singleton<SkyArenaMgr>.Instance.result = TJArenaFightResult.TJARENA_FIGHT_NONE;
        SetWinNumber(0);
    }

    public void PlayChangeRwdAnim(int _winNum)
    {
        // Does nothing unless the count is a box threshold. The static box tweens first, and only
        // when that tween ends are both sprites swapped to the new chest and the drop tween
        // started.
        if (winNumChangeRedBoxList.Contains(_winNum) == true)
        {
            boxStaticSprite.gameObject.SetActive(true);
            boxStaticSprite.gameObject.ResetTween(true);
            boxStaticSprite.gameObject.BeginTween(true, true);

            boxStaticSprite.gameObject.TweenFinishAction(true, () =>
            {
                RefIcon.SetSprite(boxStaticSprite, string.Format("TreasureChests{0}", _winNum));
                RefIcon.SetSprite(boxDownSprite, string.Format("TreasureChests{0}", _winNum));

                boxDownSprite.gameObject.SetActive(true);
                boxDownSprite.gameObject.ResetTween(true);
                boxDownSprite.gameObject.BeginTween(true, true);

                CoDelegator.Coroutine(PlayerDustEffect());
            });
        }
    }

    /// <summary>
    /// Timing comes from the drop tween on boxDownSprite. Dust appears at 80% of its duration, and
    /// the tweens are reset after the remaining 20%.
    /// </summary>
    IEnumerator PlayerDustEffect()
    {
        TweenPosition tweenPos = boxDownSprite.GetComponent<TweenPosition>();

        yield return new WaitForSeconds(tweenPos.duration * 0.8f);
        UINormalEffect.BeginEffect(this, "UI_SkyArenaBoxDust", boxStaticSprite.gameObject, 0, 0, true);

        yield return new WaitForSeconds(tweenPos.duration * 0.2f);
        boxStaticSprite.gameObject.ResetTween(true);
        boxDownSprite.gameObject.ResetTween(true);
        // Rewards are rebuilt after the flip so the item list matches the grade. Any prizes still
        // queued open the chest window before the UI is unshaded at the end.
        RefreshRewardView();
        var winPrizeCountList = Singleton<SkyArenaMgr>.Instance.winCountPrize;

        if (winPrizeCountList != null && winPrizeCountList.Count > 0)
        {
            PlayGetRewardEffect();
        }

        UIEffectControl.Instance.ShadeNGUI(false);
    }
}
