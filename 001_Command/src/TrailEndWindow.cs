/*
 * Result window shown at the end of a trial fight. OpenWinWindow opens the window, resets every
 * child tween except the window's own alpha and scale tweens, and starts the level container's
 * tween. By trial type it shows the gold or the experience container, pulls the TeamExp total out
 * of the prize list and fills the score and reward labels. The experience count-up starts at once
 * and runs on the window manager's update event until OnClose removes it. While the window is
 * open, the Launch.OnClickReturn event triggers the same restart as the restart button.
 */
using RenreVio;
using c2g;
using System.Collections.Generic;
using UnityEngine;
using core;
using System.Linq;

public class TrailEndWindow : BaseWindowWrapper<TrailEndWindow>
{
    #region 控件
    UIButton btnNext;
    UIButton btnRestart;

    UILabelEx lblScore;
    UILabelEx lblPrize;
    UILabelEx lblStarAdd;
    UILabelEx lblTotal;


    UIWidget containerGold;
    UIWidget containerExp;

    UILabelEx teamLevel;
    UIProgressBar levelPercent;
    UISprite levelUp;
    UILabelEx addExp;

    UIButton damageButton;                                  //伤害统计按钮
    #endregion


    float lerpExpTime;
    int oldExp;
    int rewardExp;

    #region 初始化方法
    UITweener firstTween;

    /// <summary>
    /// All child tweens, collected once at init and reset on every open.
    /// </summary>
    UITweener[] windowTweens;
    protected override void OnInitUIControlLogic()
    {
        btnNext = uiPrefab.GetChildControl<UIButton>("Container_Btn/Btn_NextLevel");
        btnRestart = uiPrefab.GetChildControl<UIButton>("Container_Btn/Btn_OneMoreTime");

        lblScore = uiPrefab.GetChildControl<UILabelEx>("Container_Reward/Lbl_PointValue");
        lblPrize = uiPrefab.GetChildControl<UILabelEx>("Container_Reward/Lbl_PointRewardValue");
        lblStarAdd = uiPrefab.GetChildControl<UILabelEx>("Container_Reward/Lbl_StarRewardValue");
        lblTotal = uiPrefab.GetChildControl<UILabelEx>("Container_Reward/Lbl_ResultValue");

        containerGold = uiPrefab.GetChildControl<UIWidget>("Container_Reward/Lbl_ResultValue/Gold");
        containerExp = uiPrefab.GetChildControl<UIWidget>("Container_Reward/Lbl_ResultValue/Exp");
        teamLevel = uiPrefab.GetChildControl<UILabelEx>("Container_Level/Lbl_TeamLv");
        levelPercent = uiPrefab.GetChildControl<UIProgressBar>("Container_Level/UIPrg_Exp");
        levelUp = uiPrefab.GetChildControl<UISprite>("Container_Level/UIPrg_Exp/Spt_LevelUp");
        addExp = uiPrefab.GetChildControl<UILabelEx>("Container_Level/Lbl_Exp");

        windowTweens = uiPrefab.GetComponentsInChildren<UITweener>(true);
        // Clearing the window's own alpha and scale tweens leaves null slots, which the reset loop
        // skips.
        System.Array.Clear(windowTweens, System.Array.IndexOf<UITweener>(windowTweens, this.uiWindow.tweenAlpha), 1);
        System.Array.Clear(windowTweens, System.Array.IndexOf<UITweener>(windowTweens, this.uiWindow.tweenScale), 1);

        firstTween = uiPrefab.GetChildControl<UITweener>("Container_Level");

        EventDelegate.Set(btnNext.onClick, OnReturnMain);
        EventDelegate.Set(btnRestart.onClick, OnRestartClick);

        damageButton = uiPrefab.GetChildControl<UIButton>("Container_Btn/Btn_Damage");
        EventDelegate.Set(damageButton.onClick, ElementDamageWindow.Open);
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();

        SoundManager.instance.PlaySound("ui_fight_win");

        UIWidgetEffect.BeginEffect(this, "UI_OverWindow", uiPrefab, true);

        // Added on pre-open and removed on pre-close, so the event restarts the fight only while
        // this window is showing.
        EventDelegate.Add(Launch.OnClickReturn, OnRestartClick);
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();

        EventDelegate.Remove(Launch.OnClickReturn, OnRestartClick);
    }

    protected override void OnOpen()
    {
        base.OnOpen();
    }

    #endregion

    #region 打开方式
    /// <summary>
    /// 打开窗口
    /// </summary>
    public void OpenWinWindow(c2g.S_CommitTrialFight.data fightResults)
    {
        DoOpen();


        // Each tween returns to its start and is disabled, so only tweens begun afterwards,
        // starting with firstTween, play.
        for (int i = 0, max = windowTweens.Length; i < max; ++i)
        {
            UITweener tween = windowTweens[i];
            if (tween != null)
            {
                tween.ResetToBeginning();
                tween.enabled = false;
            }
        }

        firstTween.gameObject.BeginTween(true, true);

        TrialLevelType type = (TrialLevelType)fightResults.trialTypeId;

        // Nightmare trials show the gold container; every other type shows the experience
        // container.
        containerGold.gameObject.SetActive(type == TrialLevelType.Nightmare);
        containerExp.gameObject.SetActive(type != TrialLevelType.Nightmare);

        // GetAddExp removes the TeamExp entries from the reply's list and returns their sum.
        RewardView(GetAddExp(fightResults.prizeList));

        // Called directly rather than from a tween event, so the experience count-up starts as
        // soon as the window opens.
        OnShowExp();

        // Nightmare shows the damage held by CombatMgr; other types show the score from the reply.
        if (type == TrialLevelType.Nightmare)
        {
            lblScore.text = Singleton<CombatMgr>.Instance.curTrailDamage.ToString();
        }
        else
        {
            lblScore.text = fightResults.score.ToString();
        }
        
        lblPrize.text = fightResults.scoreReward.ToString();
        lblStarAdd.text = fightResults.starReward.ToString();
        lblTotal.text = fightResults.totalReward.ToString();
    }

    int GetAddExp(List<core.FightPrize.data> prizeList)
    {
        int count = 0;

        // Iterating backwards keeps RemoveAt from skipping entries: [exp 50, item, exp 30] removes
        // 30 and then 50, returns 80 and leaves [item].
        for (int i = prizeList.Count - 1; i >= 0; --i)
        {
            core.FightPrize.data data = prizeList[i];
            PrizeType prize = (PrizeType)data.prizeType;
            if (prize == PrizeType.TeamExp)
            {
                count += data.amount;
                prizeList.RemoveAt(i);

                continue;
            }
        }

        return count;
    }


    protected override void OnClose()
    {
        base.OnClose();

        // Stops the per-frame count-up that OnShowExp registered.
        EventDelegate.Remove(WindowManager.Instance.onUpdate, AddExpNumber);
    }

    void OnReturnMain()
    {
        Send.SendMsg(SendType.ReturnCity, new System.Action(DefaultOpen.OpenMainWindow));
    }

    void OnRestartClick()
    {
        Send.SendMsg(SendType.ReturnCity, new System.Action(WindowManager.Instance.OpenRecordAndCloseAll<CombatWindow>));
    }
    #endregion

    #region 经验计算
    void RewardView(int addExp)
    {
        lerpExpTime = 0;
        rewardExp = addExp;

        // Current level total plus current experience minus the reward gives the pre-reward total
        // the bar animates from.
        oldExp = RefTeamexp.GetTotalExp(Singleton<PlayerInforMgr>.Instance.playerInfo.teamLevel) + Singleton<PlayerInforMgr>.Instance.playerInfo.exp - rewardExp;
        teamLevel.text = RefTeamexp.GetLevelByExp(oldExp).ToString();

        // Hides the level-up sprite so it fades in only if the level changes by the end of the
        // count-up.
        levelUp.alpha = 0;
        levelUp.gameObject.ResetTween(true);

        UpdateExpView();
    }

    void OnShowExp()
    {
        EventDelegate.Add(WindowManager.Instance.onUpdate, AddExpNumber);
    }

    void AddExpNumber()
    {
        if (lerpExpTime < 1)
        {
            // A rate of 0.5 per second makes the count-up last two seconds of real time; the clamp
            // stops at exactly 1.
            lerpExpTime += 0.5f * RealTime.deltaTime;
            lerpExpTime = Mathf.Min(1, lerpExpTime);
            UpdateExpView();
        }
    }

    void UpdateExpView()
    {
        float exp = Mathf.Lerp(0, rewardExp, lerpExpTime);
        addExp.text = "[b]" + exp.ToString("F0");

        float totalExp = oldExp + exp;

        int oldLevel = RefTeamexp.GetLevelByExp(oldExp);
        int level = RefTeamexp.GetLevelByExp((int)totalExp);

        int levelExp = RefTeamexp.GetUpgradeExp(level);
        // Experience past the current level's start, divided by that level's upgrade requirement,
        // gives the bar's fraction.
        float exceedExp = totalExp - RefTeamexp.GetTotalExp(level);

        teamLevel.text = level.ToString();
        levelPercent.value = exceedExp / levelExp;

        // lerpExpTime reaches exactly 1 on only one update, so the fade-in starts once when the
        // level changed.
        if (lerpExpTime == 1 && level != oldLevel)
        {
            TweenAlpha alpha = TweenAlpha.Begin(levelUp.gameObject, 0.15f, 1f);
            alpha.from = 0;
        }
    }
    #endregion
}
