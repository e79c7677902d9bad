/*
 * Shows the reward summary after a guild level fight: team experience counting up on a level bar,
 * guild gold counting up, and the dungeon progress bar filling from its old to its new value.
 * OpenWindow (or OpenGuildWarResult, which converts guild war prizes first) fills the shared
 * state, and RewardView splits experience out of the prize list. Tween finish events then start
 * per-frame counters hooked to WindowManager.onUpdate, which OnClose unhooks. When the button
 * container's tween finishes, the remaining prizes go to the chest window, then the level-up
 * window if needed, then focus moves to the next-level button.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GuildLevelResultWindow : BaseWindowWrapper<GuildLevelResultWindow>
{
	private UILabelEx teamLevel;

    private UIProgressBar expPercent;

    private UISprite levelUp;

    private UILabelEx addExp;
    private UILabelEx addGuildGold;
    private UIProgressBar dungeonPer;
    private UILabelEx lblDungeonPer;
    private UILabelEx lblThisTimePer;

    private UIButton btn_NextLevel;

	private UIButton damageButton;

    private UITweener firstTween;
    private UITweener lastTween;

    private TweenAlpha levelPerTween;
    private TweenAlpha guilldGoldTween;
    private TweenAlpha expTween;

    /// <summary>
    /// Interpolation factor from 0 to 1 for the experience count-up; it is reset to 0 by each
    /// RewardView call.
    /// </summary>
    private float lerpExpTime;

    /// <summary>
    /// Total experience before this fight's reward, used as the fixed start point of the count-up.
    /// </summary>
    private int oldExp;
    private int rewardExp;
    private int rewardGuildGold;
    /// <summary>
    /// Progress fractions from 0 to 1; lastLevelPer is moved toward targetLevelper each frame.
    /// </summary>
    private float lastLevelPer;
    private float targetLevelper;
    

    protected override void OnInitUIControlLogic()
    {
        damageButton = uiPrefab.GetChildControl<UIButton>("Container_Btn/Btn_Damage");
        btn_NextLevel = uiPrefab.GetChildControl<UIButton>("Container_Btn/Btn_NextLevel");

        EventDelegate.Set(damageButton.onClick, ElementDamageWindow.Open);
        EventDelegate.Set(btn_NextLevel.onClick, NextLevelEvent);

        teamLevel = uiPrefab.GetChildControl<UILabelEx>("Container_Level/Lbl_TeamLv");
        expPercent = uiPrefab.GetChildControl<UIProgressBar>("Container_Level/UIPrg_Exp");
        levelUp = uiPrefab.GetChildControl<UISprite>("Container_Level/UIPrg_Exp/Spt_LevelUp");
        addExp = uiPrefab.GetChildControl<UILabelEx>("Container_Level/Lbl_Exp");

        addGuildGold = uiPrefab.GetChildControl<UILabelEx>("Lbl_Reward");
        dungeonPer = uiPrefab.GetChildControl<UIProgressBar>("UIPrg_Progress");
        lblDungeonPer = uiPrefab.GetChildControl<UILabelEx>("UIPrg_Progress/Lbl_Content");
        lblThisTimePer = uiPrefab.GetChildControl<UILabelEx>("UIPrg_Progress/Lbl_ThisTime");

        firstTween = uiPrefab.GetChildControl<UITweener>("Container_Level");
        lastTween = uiPrefab.GetChildControl<UITweener>("Container_Btn");

        levelPerTween = uiPrefab.GetChildControl<TweenAlpha>("UIPrg_Progress");
        guilldGoldTween = uiPrefab.GetChildControl<TweenAlpha>("Lbl_Reward");
        // Same object path as firstTween, so the experience count-up starts when the opening tween
        // of the level container finishes.
        expTween = uiPrefab.GetChildControl<TweenAlpha>("Container_Level");

        EventDelegate.Add(levelPerTween.onFinished, OnShowLevelPer);
        EventDelegate.Add(guilldGoldTween.onFinished, OnShowGuildGold);
        EventDelegate.Add(expTween.onFinished, OnShowExp);

    }
    
    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        SoundManager.instance.PlaySound("ui_fight_win");
    }
    protected override void OnOpen()
    {
        base.OnOpen();

    }

    protected override void OnClose()
    {
        base.OnClose();
        // The counters are hooked to a shared per-frame event, so they must be unhooked here or
        // they keep running after the window closes.
        EventDelegate.Remove(WindowManager.Instance.onUpdate, AddExpNumber);
        EventDelegate.Remove(WindowManager.Instance.onUpdate, AddLevelPerNumber);
        addExp.text = "0";
        addGuildGold.text = "0";
        teamLevel.text = "0";
    }

    public void OpenWindow(c2g.S_CommitFightResult.data data)
    {
        uiPrefab.ResetTween(false);
        uiPrefab.BeginTween(firstTween.gameObject);
        RewardView(data.plst);
        rewardGuildGold= data.donate;
        // Progress arrives in hundredths of a percent: oldProgress 2500 becomes 0.25 on the bar
        // and "25.00%" on the label.
        lastLevelPer = data.oldProgress / 10000.0f;
        dungeonPer.value = lastLevelPer;
        lblDungeonPer.text = (lastLevelPer * 100).ToString("F2") + "%";
        targetLevelper = data.curProgress / 10000.0f;
        // The gain is shown in percent directly, e.g. curProgress 3000 and oldProgress 2500 give
        // "+5.00%".
        lblThisTimePer.text = "+" + ((data.curProgress - data.oldProgress)/100.0f).ToString("F2") + "%";
        DoOpen();
        UIWidgetEffect.BeginEffect(this, "UI_OverWindow", uiPrefab);
    }

    /// <summary>
    /// Guild war empty-point fight: the prizes shown as a guild level result, with the damage done
    /// as this fight's progress.
    /// </summary>
    public void OpenGuildWarResult(List<core.PrizeItem.data> _prize, int _damage)
    {
        // Only plst and curProgress are filled, so oldProgress and donate keep whatever the new
        // data object starts with.
        c2g.S_CommitFightResult.data data = new c2g.S_CommitFightResult.data();
        foreach (core.PrizeItem.data item in _prize)
        {
            RefUniformItem refItem = RefUniformItem.GetRef(item.uniformId);
            // Prizes whose uniform ID has no reference entry are dropped from the result.
            if (refItem == null)
                continue;
            core.FightPrize.data prize = new core.FightPrize.data();
            prize.prizeType = (int)refItem.ItemType;
            prize.prizeID = refItem.ItemID;
            prize.amount = item.number;
            data.plst.Add(prize);
        }
        data.curProgress = _damage;
        OpenWindow(data);
    }

    protected void RewardView(List<core.FightPrize.data> prizeList)
    {

        lerpExpTime = 0;

        rewardExp = 0;
        // Walks backward so RemoveAt does not skip entries; TeamExp prizes are summed and removed
        // from the caller's list itself, leaving only the prizes the chest window should show.
        for (int i = prizeList.Count - 1; i >= 0; i--)
        {
            core.FightPrize.data prize = prizeList[i];

            PrizeType prizeType = (PrizeType)prize.prizeType;
            if (prizeType == PrizeType.TeamExp)
            {
                rewardExp += prize.amount;
                prizeList.RemoveAt(i);
            }
        }

        // Registered one-shot, so it fires for this opening only when the button container's tween
        // finishes.
        EventDelegate.Add(lastTween.onFinished,
            delegate()
            {
                OpenChestsWindow.instance.GetChests(prizeList, LevelChangeHandle);
            }, true);



        // Player info already includes the reward, so the reward is subtracted from the current
        // total to get the pre-fight total.
        oldExp = RefTeamexp.GetTotalExp(Singleton<PlayerInforMgr>.Instance.playerInfo.teamLevel) +
	    Singleton<PlayerInforMgr>.Instance.playerInfo.exp - rewardExp;
        
        levelUp.alpha = 0;
        levelUp.gameObject.ResetTween(true);
        UpdateExpView();
    }

    protected void NextLevelEvent()
    {
        Send.SendMsg(SendType.ReturnGuild, new Action(WindowManager.Instance.OpenRecordAndCloseAll<GuildLevelPrepareWindow>));
    }

    void AddExpNumber()
    {
        if (lerpExpTime < 1)
        {
            // Rate 0.5 per second, so the count-up takes about two seconds and stops once the
            // factor is clamped to 1.
            lerpExpTime += 0.5f * RealTime.deltaTime;
            lerpExpTime = Mathf.Min(1, lerpExpTime);
            UpdateExpView();
        }
    }

    void UpdateExpView()
    {
        // With oldExp 1000, rewardExp 200 and factor 0.5, the label shows 100 and the bar uses
        // total 1100 for its level and fraction.
        float showExp = Mathf.Lerp(0, rewardExp, lerpExpTime);

        addExp.text = "[b]"+showExp.ToString("F0");

        float newTotalExp = oldExp + showExp;

        int oldlevel = RefTeamexp.GetLevelByExp(oldExp);
        int newlevel = RefTeamexp.GetLevelByExp((int)newTotalExp);

        int currentLevelMaxExp = RefTeamexp.GetUpgradeExp(newlevel);

        float newExp = newTotalExp - RefTeamexp.GetTotalExp(newlevel);

        teamLevel.text = newlevel.ToString();
        expPercent.value = newExp / currentLevelMaxExp;

        // Only true on the final frame of the count-up, so the level-up sprite fades in once, and
        // only if the reward crossed a level.
        if (lerpExpTime == 1 && newlevel != oldlevel)
        {
            TweenAlpha alphaTween = TweenAlpha.Begin(levelUp.gameObject, 0.15f, 1);
            alphaTween.from = 0f;
        }
    }


    void LevelChangeHandle()
    {
        // Both paths end in OnLevelChangeFinish, directly or as the level-up window's callback.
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
        WinMsg.SendMsg(WinMsgType.FocusButton, this.btn_NextLevel.gameObject);
    }


    void OnShowGuildGold()
    {
        UIGrowthValue.Begin(addGuildGold, 0, rewardGuildGold, 5f);
    }


    void OnShowExp()
    {
        EventDelegate.Add(WindowManager.Instance.onUpdate, AddExpNumber);
    }

    void OnShowLevelPer()
    {
        EventDelegate.Add(WindowManager.Instance.onUpdate, AddLevelPerNumber);
    }

    void AddLevelPerNumber()
    {
        // Moves 0.5 of the bar per second, i.e. 50 percentage points per second; if the target is
        // not above the start, the bar stays unchanged.
        if (lastLevelPer < targetLevelper)
        {
            lastLevelPer += 0.5f * RealTime.deltaTime;
            lastLevelPer = Mathf.Min(lastLevelPer, targetLevelper);
            dungeonPer.value = lastLevelPer;
            lblDungeonPer.text = (lastLevelPer * 100).ToString("F2") + "%";
        }
    }
}
