/*
 * Victory window for a TD mine level. OpenWindow resets and starts the tweens, writes the level
 * name into the reward text and splits the prize list. TeamExp entries are summed and removed, and
 * one remaining item is kept for display. Tween-finished events then drive the rest: the level
 * container's tween starts a per-frame experience count-up, and the reward label's tween reveals
 * the item count. The button container's tween checks for a level change before focusing the
 * next-level button.
 */
using System.Collections.Generic;
using System.Linq;
using RenreVio;
using c2g;
using UnityEngine;
using core;

public class TDWinWindow : BaseWindowWrapper<TDWinWindow>
{
    #region 控件
    UILabelEx teamLevel;
    UIProgressBar expPercent;
    UISprite levelUp;
    UILabelEx addExp;
    UILabelEx lblReward;
    UIButton btn_NextLevel;
    UIButton damageButton;                              //伤害统计按钮

    UIButton btn_OneMoreTime;

    UITweener firstTween;
    UITweener lastTween;
    TweenAlpha goldTween;
    TweenAlpha expTween;
    TweenAlpha bgTween;

    UILabel lblItemCount;
    UISprite sptItemIcon;
    #endregion

    float lerpExpTime;
    int oldExp;
    int rewardExp;
    /// <summary>
    /// Item shown after the reward tween; null when the prize list holds only experience.
    /// </summary>
    core.UniformItem.data reward;

    #region 初始化方法
    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();

        damageButton = uiPrefab.GetChildControl<UIButton>("Container_Btn/Btn_Damage");
        btn_NextLevel = uiPrefab.GetChildControl<UIButton>("Container_Btn/Btn_NextLevel");
        btn_OneMoreTime = uiPrefab.GetChildControl<UIButton>("Container_Btn/Btn_OneMoreTime");

        EventDelegate.Set(damageButton.onClick, ElementDamageWindow.Open);
        EventDelegate.Set(btn_NextLevel.onClick, NextLevelEvent);
        EventDelegate.Set(btn_OneMoreTime.onClick, OneMoreTimeEvent);

        teamLevel = uiPrefab.GetChildControl<UILabelEx>("Container_Level/Lbl_TeamLv");
        expPercent = uiPrefab.GetChildControl<UIProgressBar>("Container_Level/UIPrg_Exp");
        levelUp = uiPrefab.GetChildControl<UISprite>("Container_Level/UIPrg_Exp/Spt_LevelUp");
        addExp = uiPrefab.GetChildControl<UILabelEx>("Container_Level/Lbl_Exp");

        lblReward = uiPrefab.GetChildControl<UILabelEx>("Lbl_Reward");

        firstTween = uiPrefab.GetChildControl<UITweener>("Container_Level");
        lastTween = uiPrefab.GetChildControl<UITweener>("Container_Btn");



        goldTween = uiPrefab.GetChildControl<TweenAlpha>("Lbl_Reward");
        expTween = uiPrefab.GetChildControl<TweenAlpha>("Container_Level");
        bgTween = uiPrefab.GetChildControl<TweenAlpha>("Spt_BgMid");

        lblItemCount = uiPrefab.GetChildControl<UILabel>("Lbl_Reward2");
        sptItemIcon = uiPrefab.GetChildControl<UISprite>("Lbl_Reward2/Spt_NewName");

        // These persistent handlers fire each time the tweens finish: the item reveal and the
        // start of the experience count-up.
        EventDelegate.Add(goldTween.onFinished, OnShowItem);
        EventDelegate.Add(expTween.onFinished, OnShowExp);
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();

        SoundManager.instance.PlaySound("ui_fight_win");
    }
    #endregion

    #region 按钮事件
    protected void NextLevelEvent()
    {
        Send.SendMsg(SendType.ReturnCity, new System.Action(WindowManager.Instance.OpenRecordAndCloseAll<ChallengeWindow>));
    }

    protected void OneMoreTimeEvent()
    {
        Send.SendMsg(SendType.ReturnCity, new System.Action(WindowManager.Instance.OpenRecordAndCloseAll<TDTeamWindow>));
    }
    #endregion

    #region 主要功能

    void OnShowExp()
    {
        // AddExpNumber remains registered on the manager's update event after the count finishes;
        // it does nothing once lerpExpTime is 1.
        EventDelegate.Add(WindowManager.Instance.onUpdate, AddExpNumber);
    }

    void AddExpNumber()
    {
        if (lerpExpTime < 1)
        {
            // A rate of 0.5 per second makes the full count take two seconds of real time.
            lerpExpTime += 0.5f * RealTime.deltaTime;
            lerpExpTime = Mathf.Min(1, lerpExpTime);
            UpdateExpView();
        }
    }

    void UpdateExpView()
    {
        // Example: the level starts at total 1000 and needs 500 more; oldExp 900 plus 300 counted
        // gives 1200, so the bar is (1200-1000)/500 = 0.4.
        float exp = Mathf.Lerp(0, rewardExp, lerpExpTime);
        addExp.text = "[b]" + exp.ToString("F0");

        float totalExp = oldExp + exp;

        int oldLevel = RefTeamexp.GetLevelByExp(oldExp);
        int level = RefTeamexp.GetLevelByExp((int)totalExp);

        int levelExp = RefTeamexp.GetUpgradeExp(level);
        float exceedExp = totalExp - RefTeamexp.GetTotalExp(level);

        teamLevel.text = level.ToString();
        expPercent.value = exceedExp / levelExp;

        // Mathf.Min returns exactly 1, so this matches on the single final update, and the
        // level-up sprite fades in once if the level changed.
        if (lerpExpTime == 1 && level != oldLevel)
        {
            TweenAlpha alpha = TweenAlpha.Begin(levelUp.gameObject, 0.15f, 1f);
            alpha.from = 0;
        }
    }

    void OnShowItem()
    {
        if (reward == null)
        {
            lblItemCount.text = string.Empty;
        }
        else
        {
            RefUniformItem refUniform = RefUniformItem.GetRef(reward.itemID);
            RefIcon.SetSprite(sptItemIcon, ItemMgr.GetItemIconID(refUniform.ItemType, refUniform.ItemID));
            // Counts the label up from 0 to the reward amount.
            UIGrowthValue.Begin(lblItemCount, 0, reward.count, 5);
        }
    }


    public void OpenWindow(int mineId, int refId, List<core.UniformItem.data> prizeList)
    {
        uiPrefab.ResetTween(false);
        firstTween.gameObject.BeginTween(true, true);

        bgTween.PlayForward();

        RefTDMine refMine = RefTDMine.GetRef(refId);
        if (refMine != null)
        {
            RefLevel refLevel = RefLevel.GetRefLevel(refMine.Level);
            // With no mine record the reward text is left empty.
            lblReward.text = string.Format(GameMessage.GetLang("$TDWinTip"), refLevel.GetName());
        }
        else
        {
            lblReward.text = string.Empty;
        }

        lblItemCount.text = "0";

        RewardView(prizeList);

        DoOpen();

        UIWidgetEffect.BeginEffect(this, "UI_WinWindow", uiPrefab, true);
    }

    protected void RewardView(List<core.UniformItem.data> prizeList)
    {
        lerpExpTime = 0;
        rewardExp = 0;

        reward = null;

        // Runs backwards so RemoveAt never shifts unvisited entries, and it removes TeamExp
        // entries from the caller's own list; the kept reward is the lowest-index non-experience
        // entry, so [itemA, exp, itemB] keeps itemA.
        for (int i = prizeList.Count - 1; i >= 0 ; --i)
        {
            core.UniformItem.data data = prizeList[i];

            RefUniformItem refUniform = RefUniformItem.GetRef(data.itemID);

            PrizeType prize = refUniform.ItemType;

            if (prize == PrizeType.TeamExp)
            {
                rewardExp += data.count;

                prizeList.RemoveAt(i);
            }
            else
            {
                reward = data;
            }
        }

        // One-shot: the level-change check runs on the next finish of the button container's
        // tween.
        EventDelegate.Add(lastTween.onFinished, LevelChangeHandle, true);

        // Current level total plus current experience minus the reward gives the pre-reward total,
        // so 1000 + 300 - 400 gives 900.
        oldExp = RefTeamexp.GetTotalExp(Singleton<PlayerInforMgr>.Instance.playerInfo.teamLevel) + Singleton<PlayerInforMgr>.Instance.playerInfo.exp - rewardExp;

        levelUp.alpha = 0;
        levelUp.gameObject.ResetTween(true);

        // Draws the starting state, with zero added and the bar at the old level.
        UpdateExpView();
    }

    void LevelChangeHandle()
    {
        if (Singleton<PlayerInforMgr>.Instance.levelChange)
        {
            LevelUpWindow.instance.OpenLevelChangeWindow(OnLevelChangeFinish);
        }
        else
        {
            OnLevelChangeFinish();
        }
    }

    void OnLevelChangeFinish()
    {
        WinMsg.SendMsg(WinMsgType.FocusButton, btn_NextLevel.gameObject);
    }
    #endregion
}
