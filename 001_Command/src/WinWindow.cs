/*
 * Shows the victory result window after a fight. One of three OpenWinWindow overloads (normal
 * fight, endless fight, element level) fills the role experience rows, button visibility and
 * reward totals, then GeneralOpenHandle disables both buttons and starts the tween chain. Tween
 * finish callbacks registered in OnInitUIControlLogic drive the rest: the reward list tween starts
 * the role exp rows, the experience tween starts a per-frame counter, the gold tween counts gold,
 * and the last tween hands the remaining prizes to the chest window. After that, LevelChangeHandle
 * enables the buttons and opens follow-up windows by dungeon type. OnClose unregisters the counter
 * and resets labels and stars.
 */
using UnityEngine;
using c2g;
using System.Collections.Generic;
using core;
using System;
using System.Timers;
public class WinWindow : BaseWindowWrapper<WinWindow>
{

    private UIButton btn_OneMoreTime;
    private UIButton btn_NextLevel;
    /// <summary>
    /// Three fixed star slots. SetStar and the init loop expect children named 0 to 2 under
    /// Grid_Score and Spt_WinBG.
    /// </summary>
    private UISprite[] starList = new UISprite[3];
    //背景闪烁图片
    private GameObject[] starBg = new GameObject[3];
    private UIPanel starPanel;
    private UIPanel starBgPanel;
    //等级
    private UILabelEx teamLevel;
    //经验条
    private UIProgressBar levelPercent;
    private UISprite levelUp;
    //经验和金币
    private UILabelEx addExp;
    private UILabelEx addGold;
    private UIButton elementDamage;

    private UITweener firstTween;
    private UITweener lastTween;

    //好友经验条
    private UIRoleExp[] roleExp = new UIRoleExp[4];

    /// <summary>
    /// Progress of the experience count-up, from 0 to 1. RewardView resets it and AddExpNumber
    /// advances it.
    /// </summary>
    private float lerpExpTime;

    /// <summary>
    /// The team's total experience before the fight, derived in RewardView.
    /// </summary>
    private int oldExp;
    private int rewardExp;
    private int rewardGold;

    private TweenScale bgScaleTween;
    private TweenAlpha rewardTween;
    private TweenAlpha goldTween;
    private TweenAlpha expTween;

    //元素反应按钮
    private UIButton damageButton;
    #region init
    protected override void OnInitUIControlLogic()
    {
        //按鈕
        btn_OneMoreTime = uiPrefab.GetChildControl<UIButton>("Container_Btn/Btn_OneMoreTime");
        btn_NextLevel = uiPrefab.GetChildControl<UIButton>("Container_Btn/Btn_NextLevel");
        EventDelegate.Set(btn_OneMoreTime.onClick, OneMoreTimeEvent);
        EventDelegate.Set(btn_NextLevel.onClick, NextLevelEvent);

        // Child names are the index itself, so star i is Grid_Score/i and its background is
        // Spt_WinBG/i_bg.
        for (int i = 0; i < 3; i++)
        {
            starList[i] = uiPrefab.GetChildControl<UISprite>("Grid_Score/" + i);
            starBg[i] = uiPrefab.GetChildControl<Transform>("Spt_WinBG/" + i + "_bg").gameObject;
        }
        starPanel = uiPrefab.GetChildControl<UIPanel>("Grid_Score");
        starBgPanel = uiPrefab.GetChildControl<UIPanel>("Spt_WinBG");
        teamLevel = uiPrefab.GetChildControl<UILabelEx>("Container_Level/Lbl_TeamLv");
        levelPercent = uiPrefab.GetChildControl<UIProgressBar>("Container_Level/UIPrg_Exp");
        levelUp = uiPrefab.GetChildControl<UISprite>("Container_Level/UIPrg_Exp/Spt_LevelUp");
        addExp = uiPrefab.GetChildControl<UILabelEx>("Container_Level/Lbl_Exp");

        addGold = uiPrefab.GetChildControl<UILabelEx>("Container_Gold/Lbl_Gold");
        elementDamage = uiPrefab.GetChildControl<UIButton>("Container_Gold/Btn_Damage");
        // Add, unlike Set, keeps any handlers already on the button.
        EventDelegate.Add(elementDamage.onClick, ElementDamageWindow.Open);


        // firstTween and bgScaleTween come from the same Spt_WinBG object. SetStar times the star
        // effects from firstTween's delay and duration.
        firstTween = uiPrefab.GetChildControl<UITweener>("Spt_WinBG");
        lastTween = uiPrefab.GetChildControl<UITweener>("Container_Btn");
        rewardTween = uiPrefab.GetChildControl<TweenAlpha>("UISv_Reward");
        bgScaleTween = uiPrefab.GetChildControl<TweenScale>("Spt_WinBG");
        goldTween = uiPrefab.GetChildControl<TweenAlpha>("Container_Gold");
        expTween = uiPrefab.GetChildControl<TweenAlpha>("Container_Level");

        // These callbacks run each time their tween finishes, which is how the opening animation
        // moves forward step by step.
        EventDelegate.Add(rewardTween.onFinished, OnShowRole);
        EventDelegate.Add(goldTween.onFinished, OnShowGold);
        EventDelegate.Add(expTween.onFinished, OnShowExp);
        EventDelegate.Add(bgScaleTween.onFinished, OnBgScaleFinish);

        // Four rows, at paths UISpr_Role_0 to UISpr_Role_3; the exp views fill rows in this order.
        for (int i = 0; i < roleExp.Length; i++)
        {
            roleExp[i] = new UIRoleExp();
            string path = string.Format("UISv_Reward/RoleList/UISpr_Role_{0}", i);
            roleExp[i].InitGroup(uiPrefab.GetChildControl<Transform>(path).gameObject);
        }

        subUIPanels.Add(starBgPanel);
        subUIPanels.Add(starBgPanel);
        subUIPanels.Add(starPanel);



        OnResetEvent();

        damageButton = uiPrefab.GetChildControl<UIButton>("Container_Btn/Btn_Damage");
        EventDelegate.Set(damageButton.onClick, ElementDamageWindow.Open);
    }
    #endregion init

    #region window

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        SoundManager.instance.PlaySound("ui_fight_win");
        // Both are added while open and removed again in OnPreClose; the return key runs only the
        // last one added, OnEscape.
        EventDelegate.Add(Launch.OnClickReturn, OneMoreTimeEvent);
        EventDelegate.Add(Launch.OnClickReturn, OnEscape); 
    }
    protected override void OnOpen()
    {
        base.OnOpen();
    }
    protected override void OnClose()
    {
        base.OnClose();
        // Removes the per-frame counter that OnShowExp added, so a closed window stops updating
        // its labels.
        EventDelegate.Remove(WindowManager.Instance.onUpdate, AddExpNumber);
        for (int i = 0; i < roleExp.Length; i++)
        {
            roleExp[i].SetGroupValue(null);
        }
        SetStar(0);
        addExp.text = "0";
        addGold.text = "0";
        teamLevel.text = "0";
    }
    protected override void OnPreClose()
    {
        base.OnPreClose();
        EventDelegate.Remove(Launch.OnClickReturn, OneMoreTimeEvent);
        EventDelegate.Remove(Launch.OnClickReturn, OnEscape);
    }
    #endregion window


    #region view
    private void OnEscape()
    {
        // Acts only while ArenaResultWindow's isEscape flag is set, and clears it so a second
        // return press does nothing until the flag is set again.
        if (ArenaResultWindow.instance.isEscape == true)
        {
            NextLevelEvent();
            ArenaResultWindow.instance.isEscape = false;
        }
    }
    private void AddExpNumber()
    {
        // Adds half of the real frame time each frame, so the count-up takes about two seconds.
        // The clamp makes the last step land exactly on 1 and on the full reward.
        if (lerpExpTime < 1)
        {
            lerpExpTime += 0.5f * RealTime.deltaTime;
            lerpExpTime = Mathf.Min(1f, lerpExpTime);
            UpdateExpView();
        }
    }

    private void UpdateExpView()
    {
        // Example: oldExp 900, rewardExp 300 and lerpExpTime 0.5 give curExp 150 and targetExp
        // 1050. If GetTotalExp of the new level is 1000 and its upgrade cost is 500, the bar shows
        // 50 / 500 = 0.1.
        float curExp = Mathf.Lerp(0, rewardExp, lerpExpTime);
        addExp.text = "[b]" + curExp.ToString("F0");

        float targetExp = oldExp + curExp;
        int srcLevel = RefTeamexp.GetLevelByExp(oldExp);
        int newLevel = RefTeamexp.GetLevelByExp((int)targetExp);

        int needExp = RefTeamexp.GetUpgradeExp(newLevel);
        float curExpInLevel = targetExp - RefTeamexp.GetTotalExp(newLevel);

        teamLevel.text = newLevel.ToString();
        levelPercent.value = curExpInLevel / needExp;

        // The level-up mark fades in only on the final step, and only if the count-up crossed a
        // level.
        if (lerpExpTime == 1 && newLevel != srcLevel)
        {
            TweenAlpha tweenAlpha = TweenAlpha.Begin(levelUp.gameObject, 0.15f, 1f);
            tweenAlpha.from = 0;
        }
    }
    private void LevelChangeHandle()
    {
        // When the flag is set, the level-up window runs first and calls OnLevelChangeFinish when
        // it is done.
        if (Singleton<PlayerInforMgr>.Instance.levelChange)
        {
            LevelUpWindow.instance.OpenLevelChangeWindow(OnLevelChangeFinish);
        }
        else
        {
            OnLevelChangeFinish();
        }
    }
    private void OnLevelChangeFinish()
    {
        // The buttons that GeneralOpenHandle disabled become usable only here, after the chest and
        // level-up steps.
        WinMsg.SendMsg(WinMsgType.FocusButton, btn_NextLevel.gameObject);
        btn_OneMoreTime.isEnabled = true;
        btn_NextLevel.isEnabled = true;
        if (Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType == DungeonType.Normal)
        {
            if (Singleton<BossLevelMgr>.Instance.newBossCount > 0)
            {
                BossAppearWindow.instance.OpenBossAppear(false);
            }
        }
        else if (Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType == DungeonType.Endless)
        {
            if (Singleton<CombatMgr>.Instance.isEndlessBoss == false)
            {
                ClimbTowerBuffWindow.instance.OpenWindow(Singleton<CombatMgr>.Instance.endlessStar, Singleton<CombatMgr>.Instance.currentLevelID);
            }
            else
            {
                // On an endless boss floor no buff window opens; the flag lets the return key move
                // on through OnEscape.
                ArenaResultWindow.instance.isEscape = true;
            }
        }
        else if (Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType == DungeonType.Element)
        {
            ElementRewardWindow.instance.OpenWindow(Singleton<ElementLevelMgr>.Instance.elementResData.toSelect);
        }


    }
    #endregion view

    #region logic
    /// <summary>
    /// 打开窗口
    /// </summary>
    public void OpenWinWindow(c2g.S_CommitFight.data fightResults)
    {
        SetRoleExpView(fightResults.cardInfos);
        btn_NextLevel.gameObject.SetActive(true);
        // Retry is offered only for levels marked Repeated.
        btn_OneMoreTime.gameObject.SetActive(RefLevel.GetRefLevel(fightResults.levelID).Repeated);
        RewardView(fightResults.addExp, fightResults.prizeList);
        GeneralOpenHandle();
        SetStar(fightResults.star);
        elementDamage.gameObject.SetActive(false);
        // Lets the return key go to NextLevelEvent through OnEscape.
        ArenaResultWindow.instance.isEscape = true;
    }
    public void OpenWinWindow(c2g.S_CommitEndlessFight.data fightResult,int starNum)
    {
        SetEndLessExpView();
        btn_NextLevel.gameObject.SetActive(true);
        btn_OneMoreTime.gameObject.SetActive(false);
        // An endless result has no base experience, though TeamExp prizes in the list still add to
        // rewardExp.
        RewardView(0, fightResult.prizeList);
        GeneralOpenHandle();
        SetStar(starNum);
        elementDamage.gameObject.SetActive(false);
    }
    public void OpenWinWindow(c2g.S_CommitElemLevel.data fightResult)
    {
        SetNoneExpView();
        btn_NextLevel.gameObject.SetActive(true);
        btn_OneMoreTime.gameObject.SetActive(true);
        // Element levels pass an empty prize list, so only teamExp is counted and the chest step
        // gets nothing.
        RewardView(fightResult.teamExp, new List<core.FightPrize.data>());
        GeneralOpenHandle();
        SetStar(0);
        elementDamage.gameObject.SetActive(true);
    }
    /// <summary>
    /// Expects at most four messages, one per row; rows past the message count are emptied.
    /// </summary>
    private void SetRoleExpView(List<core.CardTeamUpdateInfo.msg> _data)
    {
        int msgNum = _data.Count;
        for (int i = 0; i < msgNum; ++i)
        {
            roleExp[i].SetGroupValue(_data[i]);
        }

        for (int i = msgNum; i < roleExp.Length; ++i)
        {
            roleExp[i].SetGroupValue(null);
        }


    }
    /// <summary>
    /// Shows the first four slots of the normal team's recordBattle and packs the non-null cards
    /// into the leading rows. Old and current exp and level are equal, so no growth animates.
    /// </summary>
    private void SetNoneExpView()
    {
        for (int i = 0; i < roleExp.Length; ++i)
        {
            roleExp[i].SetGroupValue(null);
        }
        int showIndex = 0;
        for (int i = 0; i < roleExp.Length; ++i)
        {
            // Reads indexes 0 to 3, so recordBattle must have at least four entries.
            CardInfo card = Singleton<CardTeamMgr>.Instance.normalTeam.recordBattle[i];
            if (card == null)
            {
                continue;
            }
            core.CardTeamUpdateInfo.msg cardData = new core.CardTeamUpdateInfo.msg();
            cardData.oldExp = card.exp;
            cardData.currExp = card.exp;
            cardData.oldGrade = card.level;
            cardData.currGrade = card.level;
            cardData.sId = card.sId;
            roleExp[showIndex].SetGroupValue(cardData);
            showIndex++;
        }
    }
    private void SetEndLessExpView()
    {
        List<CardInfo> cardInfoList = Singleton<CardTeamMgr>.Instance.endlessTeam.recordBattle;
        int showIndex = 0;
        // Bounded by both the row count and the list length.
        for (int i = 0; i < Math.Min(roleExp.Length, cardInfoList.Count); ++i)
        {
            CardInfo card = cardInfoList[i];
            if (card == null)
            {
                continue;
            }
            core.CardTeamUpdateInfo.msg cardData = new core.CardTeamUpdateInfo.msg();
            cardData.oldExp = card.exp;
            cardData.currExp = card.exp;
            cardData.oldGrade = card.level;
            cardData.currGrade = card.level;
            cardData.sId = card.sId;
            roleExp[showIndex].SetGroupValue(cardData);
            showIndex++;
        }


        // Empties the rows left over after packing.
        for (int i = showIndex; i < roleExp.Length; ++i)
        {
            roleExp[i].SetGroupValue(null);
        }
    }
    //界面公用逻辑
    private void GeneralOpenHandle()
    {
        btn_OneMoreTime.isEnabled = false;
        btn_NextLevel.isEnabled = false;
        // Resets the tweens before starting the first one, so a reopened window replays the whole
        // chain from the start.
        uiPrefab.ResetTween(false);
        firstTween.gameObject.BeginTween();
        DoOpen();
        addGold.text = "0";
        addExp.text = "0";
        UIWidgetEffect.BeginEffect(this, "UI_WinWindow", uiPrefab);
    }
    #region win logic
    /// <summary>
    /// Splits the prizes: gold and team experience entries are summed into rewardGold and rewardExp
    /// and removed from the caller's list, and the rest goes to the chest window when lastTween
    /// finishes.
    /// </summary>
    protected void RewardView(int addExp, List<core.FightPrize.data> prizeList)
    {
        lerpExpTime = 0.0f;
        rewardExp = addExp;
        rewardGold = 0;
        // Walks backwards so RemoveAt does not shift entries that have not been visited yet.
        for (int i = prizeList.Count - 1; i >= 0; i--)
        {
            core.FightPrize.data prize = prizeList[i];
            PrizeType prizeType = (PrizeType)prize.prizeType;
            if (prizeType == PrizeType.Gold)
            {
                rewardGold += prize.amount;
                prizeList.RemoveAt(i);
            }
            else if (prizeType == PrizeType.TeamExp)
            {
                rewardExp += prize.amount;
                prizeList.RemoveAt(i);
            }
        }
        // The true argument makes this a one-shot delegate that is removed after it fires, so
        // reopening the window does not queue the chest window twice.
        EventDelegate.Add(lastTween.onFinished, () => OpenChestsWindow.instance.GetChests(prizeList, LevelChangeHandle), true);
        // Player info already includes the reward, so subtracting it gives the total before the
        // fight. Example with made-up values: GetTotalExp of level 5 is 1000, plus exp 200, minus
        // rewardExp 300, gives oldExp 900.
        oldExp = RefTeamexp.GetTotalExp(Singleton<PlayerInforMgr>.Instance.playerInfo.teamLevel) + Singleton<PlayerInforMgr>.Instance.playerInfo.exp - rewardExp;
        levelUp.alpha = 0;
        levelUp.gameObject.ResetTween(true);
        // Draws the starting state at lerpExpTime 0, showing the old level and bar before the
        // count-up.
        UpdateExpView();
    }

    /// <summary>
    /// Star i lights when i is below _evaluate. Each lit star's effect starts after the opening
    /// tween plus the tween times of the stars lit before it. Example: firstTween with delay 0.2
    /// and duration 0.5 starts star 0 at 0.7; if each star tween lasts 0.3 with no delay, star 1
    /// starts at 1.0 and star 2 at 1.3.
    /// </summary>
    protected void SetStar(int _evaluate)
    {
        starPanel.alpha = 1;
        float startTime = firstTween.delay + firstTween.duration;
        for (int i = 0, imax = starList.Length; i != imax; ++i)
        {
            if (i < _evaluate)
            {
                starList[i].enabled = true;
                UINormalEffect.BeginEffect(this, "UI_Star_1", starList[i].gameObject, startTime, 1f);
                UITweener tween = starList[i].GetComponent<UITweener>();
                startTime += tween.delay + tween.duration;
            }
            else
            {
                starList[i].enabled = false;
            }
            // All three backgrounds show when at least one star is earned and hide when none is.
            starBg[i].SetActive(_evaluate > 0);
        }
    }
    #endregion win logic

    #region button
    protected void NextLevelEvent()
    {
        // Each branch sends ReturnCity with a callback that opens a recorded window and closes the
        // rest; dungeon types not listed do nothing.
        if (Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType == DungeonType.Normal)
        {
            // Normal levels also switch back to the last scene before returning.
            RiskLevelsWindow.instance.SwitchLastScene();
            Send.SendMsg(SendType.ReturnCity, new Action(WindowManager.Instance.OpenRecordAndCloseAll<LevelInfoWindow>));
        }
        else if (Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType == DungeonType.Trail)
        {
            Send.SendMsg(SendType.ReturnCity, new Action(WindowManager.Instance.OpenRecordAndCloseAll<CombatWindow>));
        }
        else if (Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType == DungeonType.Endless)
        {
            // On the last endless layer the player goes to the climb preparation window instead of
            // the next combat.
            if (RefEndlessLevel.IsLastLayer(Singleton<EndlessLevelMgr>.Instance.progressInfo.data.currentLevel))
            {
                Send.SendMsg(SendType.ReturnCity, new Action(WindowManager.Instance.OpenRecordAndCloseAll<ClimbTowerPrepareWindow>));
            }
            else
            {
                Send.SendMsg(SendType.ReturnCity, new Action(WindowManager.Instance.OpenRecordAndCloseAll<CombatWindow>));
            }
        }
        else if (Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType == DungeonType.Element)
        {
            Send.SendMsg(SendType.ReturnCity, new Action(WindowManager.Instance.OpenRecordAndCloseAll<ElementWindow>));
        }
    }
    protected void OneMoreTimeEvent()
    {
        // Normal, Trail and Element retries all return to CombatWindow; other dungeon types do
        // nothing.
        if (Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType == DungeonType.Normal)
        {
            Send.SendMsg(SendType.ReturnCity, new Action(WindowManager.Instance.OpenRecordAndCloseAll<CombatWindow>));
        }
        else if (Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType == DungeonType.Trail)
        {
            Send.SendMsg(SendType.ReturnCity, new Action(WindowManager.Instance.OpenRecordAndCloseAll<CombatWindow>));
        }
        else if (Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType == DungeonType.Element)
        {
            Send.SendMsg(SendType.ReturnCity, new Action(WindowManager.Instance.OpenRecordAndCloseAll<CombatWindow>));
        }
    }
    #endregion button

    #endregion logic

    #region tween
    private void OnShowRole()
    {
        // Starts every row, including rows emptied with null.
        for (int i = 0; i < roleExp.Length; i++)
        {
            roleExp[i].BeginAddExp();
        }
    }
    private void OnShowGold()
    {
        // Hides the gold label when there is no gold; otherwise counts it up from 0.
        addGold.gameObject.SetActive(rewardGold > 0);
        if (rewardGold > 0)
        {
            UIGrowthValue.Begin(addGold, 0, rewardGold);
        }
    }
    private void OnShowExp()
    {
        // The counter runs every frame until OnClose removes it; AddExpNumber stops changing
        // anything once lerpExpTime reaches 1.
        EventDelegate.Add(WindowManager.Instance.onUpdate, AddExpNumber);
    }
    private void OnBgScaleFinish()
    {
        //在这里显示金币数字
        if (Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType == DungeonType.Trail || Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType == DungeonType.Endless)
        {
            // Enabling the gold container tween leads to OnShowGold when it finishes; other
            // dungeon types leave it off here.
            goldTween.enabled = true;
        }
    }
    #endregion tween


}
