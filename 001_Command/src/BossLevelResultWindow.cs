/*
 * Shows the result of a boss fight: damage dealt, its share of the boss's health, a counting
 * team-experience bar, gold and flame-gold counters and four role experience groups.
 * OpenBossLevelResult must run first, because it fills the reward fields, draws the start state,
 * plays the win or lose title and then opens the window. Finish callbacks on the container tweens
 * then chain the rest: gold counting, per-frame experience counting, and after the buttons, a
 * possible level-up window and boss appearance. Guide-end messages are only handled between
 * OnPreOpen and OnPreClose.
 */
using UnityEngine;
using c2g;

public class BossLevelResultWindow : BaseWindowWrapper<BossLevelResultWindow> {
    UILabelEx damage = default(UILabelEx);
    UILabelEx percentDamage = default(UILabelEx);
    UILabelEx teamLevel = default(UILabelEx);
    UIProgressBar levelPercent = default(UIProgressBar);
    UISprite levelUp = default(UISprite);
    UILabelEx addExp = default(UILabelEx);
    UILabelEx addGold = default(UILabelEx);
    UILabelEx addFlameGold = default(UILabelEx);
    UIButton btn_Next = default(UIButton);
    UIButton btn_Home = default(UIButton);
    UIButton btn_Retry = default(UIButton);
    UITweener lostFirstTween = default(UITweener);
    UITweener winFirstTween = default(UITweener);
    UITweener goldTween = default(UITweener);
    UITweener expTween = default(UITweener);
    UITweener bottonTween = default(UITweener);
    TweenAlpha flameGoldTween = default(TweenAlpha);

    /// <summary>
    /// Four fixed slots, bound to RoleList/UISpr_Role_0 to 3; slots beyond the fight's card count
    /// are cleared with null.
    /// </summary>
    private UIRoleExp[] roleExp = new UIRoleExp[4];

    /// <summary>
    /// Progress of the experience count from 0 to 1; it is reset to 0 on each OpenBossLevelResult.
    /// </summary>
    private float lerpExpTime = 0f;
    /// <summary>
    /// Cumulative team experience before this fight's reward, so the bar can replay the gain from
    /// there.
    /// </summary>
    private int oldExp = 0;
    private int rewardExp = 0;
    private int rewardGold = 0;
    private int rewardFlameGold = 0;

    private UIButton damageButton;

    public BossLevelResultWindow() {}

    protected override void OnInitUIControlLogic() {
        base.OnInitUIControlLogic();

        damage = uiPrefab.GetChildControl<UILabelEx>("Lbl_Damage");
        percentDamage = uiPrefab.GetChildControl<UILabelEx>("Lbl_Damage/Lbl_Percent");

        btn_Home = uiPrefab.GetChildControl<UIButton>("Container_Btn/Btn_Home");
        btn_Next = uiPrefab.GetChildControl<UIButton>("Container_Btn/Btn_Return");
        btn_Retry = uiPrefab.GetChildControl<UIButton>("Container_Btn/Btn_Retry");

        // Home calls the main window directly, while Next and Retry send a ReturnCity message
        // first.
        EventDelegate.Set(btn_Home.onClick, BaseWindowWrapper<MainWindow>.instance.ReturnCityMainWindow);
        EventDelegate.Set(btn_Next.onClick, () => { OnReturnWindowEvent(); });
        EventDelegate.Set(btn_Retry.onClick, () => { OnRetryEvent(); });

        #region 胜利动画
        teamLevel = uiPrefab.GetChildControl<UILabelEx>("Container_Level/Lbl_TeamLv");
        levelPercent = uiPrefab.GetChildControl<UIProgressBar>("Container_Level/UIPrg_Exp");
        levelUp = uiPrefab.GetChildControl<UISprite>("Container_Level/UIPrg_Exp/Spt_LevelUp");
        addExp = uiPrefab.GetChildControl<UILabelEx>("Container_Level/Lbl_Exp");

        addGold = uiPrefab.GetChildControl<UILabelEx>("Container_Gold");
        goldTween = uiPrefab.GetChildControl<UITweener>("Container_Gold");
        addFlameGold = uiPrefab.GetChildControl<UILabelEx>("Container_BossGold");
        flameGoldTween = uiPrefab.GetChildControl<TweenAlpha>("Container_BossGold");

        expTween = uiPrefab.GetChildControl<UITweener>("Container_Level");
        bottonTween = uiPrefab.GetChildControl<UITweener>("Container_Btn");

        // These tween callbacks are added once at init, so each later play of the same tweens
        // starts gold counting, experience counting and level-change handling again.
        EventDelegate.Add(goldTween.onFinished, OnShowGold);
        EventDelegate.Add(expTween.onFinished, OnShowExp);

        EventDelegate.Add(bottonTween.onFinished, LevelChangeHandle);
        #endregion

        lostFirstTween = uiPrefab.GetChildControl<UITweener>("Lose_Title");
        winFirstTween = uiPrefab.GetChildControl<UITweener>("Win_Title");

        for (int idx = 0; idx < roleExp.Length; idx++) {
            this.roleExp[idx] = new UIRoleExp();
            string path = string.Format("RoleList/UISpr_Role_{0}", idx);
            this.roleExp[idx].InitGroup(this.uiPrefab.GetChildControl<Transform>(path).gameObject);
        }

        this.damageButton = uiPrefab.GetChildControl<UIButton>("Container_Btn/Btn_Damage");
        EventDelegate.Set(this.damageButton.onClick, () => {
            ElementDamageWindow.Open();
        });
    }

    protected override void OnPreOpen() {
        base.OnPreOpen();

        WinMsg.RegisterMsg(WinMsgType.GuideEnd, OnGuideNext);
    }

    protected override void OnOpen() {
        base.OnOpen();
        foreach (UIRoleExp item in this.roleExp) {
            item.BeginAddExp();
        }

        // Flame gold is only revealed after the title tween when the activity icon is not hidden.
        if (ActivityMgr.Instance.GetIconShowType(ActivityType.FlameGoldRank) != core.ProtoEnum.IconShowType.HIDE) {
            EventDelegate.Add(this.winFirstTween.onFinished, OnShowFlameGold);
            EventDelegate.Add(this.lostFirstTween.onFinished, OnShowFlameGold);
        }
    }

    protected override void OnPreClose() {
        base.OnPreClose();

        WinMsg.UnregisterMsg(WinMsgType.GuideEnd, OnGuideNext);
    }

    protected override void OnClose() {
        base.OnClose();
    }

    void AddExpNumber() {
        if (this.lerpExpTime < 1.0f) {
            // 动画控制
            this.lerpExpTime += 0.5f * RealTime.deltaTime;
            // Clamping makes the last Lerp land exactly on rewardExp and lets the exact 1.0f check
            // in UpdateExpView fire.
            this.lerpExpTime = Mathf.Min(1.0f, this.lerpExpTime);

            this.UpdateExpView();
        }
    }

    void UpdateExpView() {
        // With rewardExp 200 and lerpExpTime 0.5, the label shows 100.
        float curExp = Mathf.Lerp(0, this.rewardExp, this.lerpExpTime);
        this.addExp.text = "[b]" + curExp.ToString("F0");

        float allExp = this.oldExp + curExp;

        int oldLvl = RefTeamexp.GetLevelByExp(this.oldExp);
        int teamLvl = RefTeamexp.GetLevelByExp((int)allExp);

        int levelUpExp = RefTeamexp.GetUpgradeExp(teamLvl);
        // This is the experience held inside the current level: with allExp 1200, GetTotalExp 1000
        // and GetUpgradeExp 400, the bar shows 200 / 400 = 0.5.
        float cacheExp = allExp - RefTeamexp.GetTotalExp(teamLvl);

        this.teamLevel.text = teamLvl.ToString();
        this.levelPercent.value = cacheExp / levelUpExp;

        // The level-up sprite fades from 0 to 1 over 0.15 s only at the end of the count, and only
        // if the level reached differs from the starting one.
        if (this.lerpExpTime == 1.0f && teamLvl != oldLvl) {
            TweenAlpha tween = TweenAlpha.Begin(this.levelUp.gameObject, 0.15f, 1.0f);
            tween.from = 0.0f;
        }
    }

    void LevelChangeHandle() {
        // When the player's level changed, the level-up window runs first and calls
        // OnLevelChangeFinish when it is done.
        if (PlayerInforMgr.Instance.levelChange) {
            BaseWindowWrapper<LevelUpWindow>.instance.OpenLevelChangeWindow(OnLevelChangeFinish);
            return;
        }

        OnLevelChangeFinish();
    }

    void OnLevelChangeFinish() {
        if (BossLevelMgr.Instance.newBossCount > 0) {
            BaseWindowWrapper<BossAppearWindow>.instance.OpenBossAppear(true);
        }
    }

    public void OpenBossLevelResult(c2g.S_CommitBossFight.data data, bool win) {
        // 显示数据
        RefCard refCard = RefCard.GetCardData(CombatMgr.Instance.bossRefID);
        this.damage.text = "" + (data.damage);
        // P2 prints the damage-to-grown-health ratio as a percentage with two decimals, so 0.25
        // shows as 25.00 percent.
        this.percentDamage.text = string.Format("({0:P2})", data.damage / refCard.GetGrowHp(CombatMgr.Instance.bossLevel));

        this.lerpExpTime = 0;
        this.rewardExp = data.addExp;
        // The stored level and experience are treated as already including the reward: with 5000
        // total for the level, 300 exp and reward 200, oldExp is 5100.
        this.oldExp = RefTeamexp.GetTotalExp(PlayerInforMgr.Instance.playerInfo.teamLevel) +
            PlayerInforMgr.Instance.playerInfo.exp - this.rewardExp;
        this.rewardGold = data.prizeGold;
        this.rewardFlameGold = data.flameGold;
        // All three counters start at "0" until their tweens trigger counting.
        this.addFlameGold.text = this.addExp.text = this.addGold.text = "0";

        // Draws the bar at lerpExpTime 0 so the window opens showing the pre-reward level.
        this.UpdateExpView();

        int count = data.cardInfos.Count;
        for (int idx = 0; idx != count; idx++) {
            this.roleExp[idx].SetGroupValue(data.cardInfos[idx]);
        }

        for (int idx = count; idx != this.roleExp.Length; idx++) {
            this.roleExp[idx].SetGroupValue(null);
        }

        //胜利失败面板
        this.lostFirstTween.gameObject.SetActive(!win);
        this.winFirstTween.gameObject.SetActive(win);
        uiPrefab.ResetTween(false);

        // Retry is only offered after a loss.
        if (win) {
            UIWidgetEffect.BeginEffect(this, "UI_WinWindow", uiPrefab);
            SoundManager.instance.PlaySound("ui_fight_win");
            this.btn_Retry.gameObject.SetActive(false);
            this.winFirstTween.gameObject.SetActive(true);
            this.winFirstTween.PlayForward();
        } else {
            UIWidgetEffect.BeginEffect(this, "UI_FailWindow", uiPrefab);
            this.btn_Retry.gameObject.SetActive(true);
            this.lostFirstTween.gameObject.SetActive(true);
            this.lostFirstTween.PlayForward();
        }

        // The window opens only after all data and title tweens are set.
        DoOpen();
    }

    void OnShowGold() {
        // A zero gold reward hides the label; otherwise it counts from 0 to rewardGold, with 5f
        // passed as the growth setting.
        this.addGold.gameObject.SetActive(rewardGold > 0);
        if (rewardGold > 0)
            UIGrowthValue.Begin(this.addGold, 0, rewardGold, 5f);
    }

    void OnShowFlameGold() {
        core.FGActivityInfo.data flameGoldInfo = ActivityMgr.Instance.flameGoldInfo;
        // endTime is in seconds and is scaled to milliseconds for FromUTC.
        System.DateTime endTime = TimeUtil.FromUTC(flameGoldInfo.endTime * 1000L);
        System.TimeSpan span = endTime - VersionMgr.Instance.ServerTime;
        // The label is shown only while the activity has not ended, but the tween and counter
        // start either way.
        this.addFlameGold.gameObject.SetActive(span.TotalHours >= 0);
        this.flameGoldTween.PlayForward();
        UIGrowthValue.Begin(this.addFlameGold, 0, rewardFlameGold, 5f);
    }

    void OnShowExp() {
        // From here AddExpNumber runs on every window-manager update and stops changing the view
        // once lerpExpTime reaches 1.
        EventDelegate.Add(WindowManager.Instance.onUpdate, AddExpNumber);
    }

    void OnGuideNext(object[] _objs) {
        // The first message argument is the id of the guide step that ended.
        int id = (int)_objs[0];
        // 引导到该窗口下一步: this version names no guide step in code, so the ended step's next one
        // in the guide table tells whether the guide goes on in this window.
        RefGuide guide = RefGuide.GetGuide(id);
        RefGuide next = guide != null ? RefGuide.GetGuide(guide.NextID) : null;
        // The guide circle marks the Next button only when the following step's ClickWindow names
        // this class.
        if (next != null && next.ClickWindow == GetType().Name) {
            UIWidgetEffect.BeginEffect(this, "UI_GuideCircle", this.btn_Next.gameObject);
        }
    }

    protected void OnReturnWindowEvent() {
        // Both return paths send ReturnCity, then open the recorded target window and close all
        // others: the boss level list here, the combat window for Retry.
        Send.SendMsg(SendType.ReturnCity, new System.Action(WindowManager.Instance.OpenRecordAndCloseAll<BossLevelInfoWindow>));
    }

    protected void OnRetryEvent() {
        Send.SendMsg(SendType.ReturnCity, new System.Action(WindowManager.Instance.OpenRecordAndCloseAll<CombatWindow>));
    }
}
