/*
 * Shows the battle-defeat screen and sends the player on from it. LoseWindow wires its buttons
 * once in OnInitUIControlLogic. OpenLoseWindow rewinds the screen's tweens, opens the window and
 * plays an effect. OnOpen then starts the title tween, and when that tween finishes,
 * LevelFailedMsg places a guide highlight on one button. The upgrade-style buttons return to the
 * city main window and queue a one-shot callback on the resource bar's open event, so the target
 * screen opens once the city is back. ResultRoleProxy fills one hero slot on a result screen and
 * animates its experience bar over about 1.5 seconds through the window manager's update event.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LoseWindow : BaseWindowWrapper<LoseWindow> 
{
     public UIButton btn_Return;
     public UIButton btn_OneMoreTime;


    private UIButton goUpgradeLevel;
    private UIButton goUpgradeStar;
    private UIButton goUpgradeQuality;
    private UIButton goUpgradeEquip;
    private UIButton goDivination;
    private UIButton goShop;

    /// <summary>
    /// Tween on Tex_Title. Its onFinished runs LevelFailedMsg, so the guide highlight appears only
    /// after the title animation ends.
    /// </summary>
    private UITweener firstTween;
    
    /// <summary>
    /// Every UITweener under the prefab, including inactive ones. The window's own alpha and scale
    /// tweens are nulled out at init, so only the content tweens get rewound.
    /// </summary>
    UITweener[] windowTweens;

   
    private UIButton damageButton;

    protected override void OnInitUIControlLogic()
    {
        //|/ Container_Btn顶部按钮
        btn_Return = uiPrefab.GetChildControl<UIButton>("Container_Btn/Btn_Return");
        btn_OneMoreTime = uiPrefab.GetChildControl<UIButton>("Container_Btn/Btn_OneMoreTime");

        //|/ Container_Btn2 下部按钮
        goUpgradeLevel = uiPrefab.GetChildControl<UIButton>("Container_Btn2/Btn_Upgrade");
        goUpgradeStar = uiPrefab.GetChildControl<UIButton>("Container_Btn2/Btn_Evolve");
        goUpgradeQuality = uiPrefab.GetChildControl<UIButton>("Container_Btn2/Btn_Advance");
        goUpgradeEquip = uiPrefab.GetChildControl<UIButton>("Container_Btn2/Btn_Equip");
        goDivination = uiPrefab.GetChildControl<UIButton>("Container_Btn2/Btn_Divination");
        goShop = uiPrefab.GetChildControl<UIButton>("Container_Btn2/Btn_Shop");

        EventDelegate.Set(goUpgradeLevel.onClick, GotoUpdradeLevel);
        EventDelegate.Set(goUpgradeStar.onClick, GotoUpdradeStar);
        EventDelegate.Set(goUpgradeQuality.onClick, GotoUpdradeQuality);
        EventDelegate.Set(goUpgradeEquip.onClick, GotoUpdradeStar);  // 装备强化 跳转到 英雄界面的 星级强化
        EventDelegate.Set(goDivination.onClick, GotoDivination);
        EventDelegate.Set(goShop.onClick, GotoShop);

        // The true argument includes inactive children, so hidden parts of the prefab are rewound
        // too.
        windowTweens = uiPrefab.GetComponentsInChildren<UITweener>(true);
        // Array.Clear on one slot sets it to null. The rewind loop in OpenLoseWindow skips nulls,
        // which leaves the window's own fade and scale tweens untouched.
        Array.Clear(windowTweens, Array.IndexOf(windowTweens, uiWindow.tweenAlpha), 1);
        Array.Clear(windowTweens, Array.IndexOf(windowTweens, uiWindow.tweenScale), 1);

        firstTween = uiPrefab.GetChildControl<UITweener>("Tex_Title");

        // Add rather than Set, so any finish handlers already on the title tween are kept.
        EventDelegate.Add(firstTween.onFinished, LevelFailedMsg);


        EventDelegate.Set(btn_Return.onClick, BaseWindowWrapper<MainWindow>.instance.ReturnCityMainWindow);
        EventDelegate.Set(btn_OneMoreTime.onClick, OneMoreTimeEvent);
        
        damageButton = uiPrefab.GetChildControl<UIButton>("Container_Btn/Btn_Damage");
        EventDelegate.Set(damageButton.onClick, BaseWindowWrapper<ElementDamageWindow>.Open);
    }


    /// <summary>
    /// Each Goto method follows the same order. It first returns to the city main window, then adds
    /// a one-shot callback to PlayerResourceBarWindow's OnOpenCallBack. The target screen therefore
    /// opens when the resource bar next opens, and the callback removes itself after firing once.
    /// </summary>
    private void GotoUpdradeLevel()
    {
        BaseWindowWrapper<MainWindow>.instance.ReturnCityMainWindow();
        EventDelegate.Add(BaseWindowWrapper<PlayerResourceBarWindow>.instance.OnOpenCallBack, DefaultOpen.OpenUpgradeWindow, true);
        
    }
    private void GotoUpdradeStar()
    {
        BaseWindowWrapper<MainWindow>.instance.ReturnCityMainWindow();
        // Star and quality both open the hero window and differ only in the CardDetailType passed:
        // Hero here, Skill below.
        EventDelegate.Add(BaseWindowWrapper<PlayerResourceBarWindow>.instance.OnOpenCallBack, () => { BaseWindowWrapper<MainWindow>.instance.OpenHeroWindowEvent(CardDetailType.Hero); }, true);
    }
    private void GotoUpdradeQuality()
    {
        BaseWindowWrapper<MainWindow>.instance.ReturnCityMainWindow();
        EventDelegate.Add(BaseWindowWrapper<PlayerResourceBarWindow>.instance.OnOpenCallBack, () => { BaseWindowWrapper<MainWindow>.instance.OpenHeroWindowEvent(CardDetailType.Skill); }, true);
    }
    private void GotoUpdradeEquip()
    {
        BaseWindowWrapper<MainWindow>.instance.ReturnCityMainWindow();
        EventDelegate.Add(BaseWindowWrapper<PlayerResourceBarWindow>.instance.OnOpenCallBack, DefaultOpen.OpenEquipWindow, true);
        
    }

    private void GotoDivination()
    {
        BaseWindowWrapper<MainWindow>.instance.ReturnCityMainWindow();
        EventDelegate.Add(BaseWindowWrapper<PlayerResourceBarWindow>.instance.OnOpenCallBack, DefaultOpen.OpenDivinationWindow, true);
    }

    private void GotoShop()
    {
        BaseWindowWrapper<MainWindow>.instance.ReturnCityMainWindow();
        EventDelegate.Add(BaseWindowWrapper<PlayerResourceBarWindow>.instance.OnOpenCallBack, DefaultOpen.OpenMarketShopWindow, true);
    }


    //----------------------------------------------
    protected override void OnOpen()
    {
        base.OnOpen();
        // The title tween starts here, and its completion drives the failure guide.
        firstTween.PlayForward();
        
    }
    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        SoundManager.instance.PlaySound("ui_fight_lose");
        
        // While this window is open, Launch.OnClickReturn also triggers a retry. OnPreClose
        // removes the handler again, so it is registered only while the window is showing.
        EventDelegate.Add(Launch.OnClickReturn, OneMoreTimeEvent);
        
    }
    protected override void OnClose()
    {
        base.OnClose();
        
    }
    protected override void OnPreClose()
    {
        base.OnPreClose();
        
        EventDelegate.Remove(Launch.OnClickReturn, OneMoreTimeEvent);
    }
    protected override void OnResetEvent()
    {
        base.OnResetEvent();
    }
    public void OpenLoseWindow()
    {
        // Rewinds every remaining content tween to its start, so a reopened window replays its
        // animations instead of showing their end state.
        for (int i = 0, max = windowTweens.Length; i != max; ++i)
        {
            if (windowTweens[i] != null)
            {
                windowTweens[i].ResetToBeginning();
            }
        }
       
        DoOpen();
        UIWidgetEffect.BeginEffect(this, "UI_FailWindow", uiPrefab);
    }

    private void LevelFailedMsg()
    {
        // The key includes the player id, so each account on the device keeps its own failure
        // counter.
        string strKey = "LevelFailed" + Singleton<PlayerInforMgr>.Instance.playerInfo.id;
        int level = 1;

        // The message is sent with 1, before the stored count is read.
        WinMsg.SendMsg(WinMsgType.LevelFailed, level);

        // On the first failure, 1 is stored. On later failures, the stored count is read instead.
        // For example, the third failure reads 3, highlights Divination and stores 4.
        if (!LocalSave.HasKey(strKey))
        {
            LocalSave.SetInt(strKey, level);
        }
        else
        {
            level = LocalSave.GetInt(strKey);
        }

        // Counts 1, 2 and 3 highlight the equip, level-upgrade and divination buttons in turn. A
        // count of 4 or more matches no case, and no highlight is shown.
        switch (level)
        {
            case 1:
                //失败引导
                UINormalEffect.BeginEffect(this, "UI_GuideCircle", goUpgradeEquip.gameObject);
                break;
            case 2:
                UINormalEffect.BeginEffect(this, "UI_GuideCircle", goUpgradeLevel.gameObject);
                break;
            case 3:
                UINormalEffect.BeginEffect(this, "UI_GuideCircle", goDivination.gameObject);
                break;
        }
        // The counter grows by one on every failure and is saved back under the same key.
        ++level;
        LocalSave.SetInt(strKey, level);
    }

    /// <summary>
    /// Sends ReturnCity with a callback that passes WindowManager.OpenRecordAndCloseAll a window
    /// type chosen by dungeon type. Normal, Trail and Element use CombatWindow, Endless uses
    /// ClimbTowerPrepareWindow, and TDDefense and TDAttack use TDTeamWindow and TDStealWindow.
    /// GuildDungeon and any unlisted type send nothing.
    /// </summary>
    protected void OneMoreTimeEvent()
    {

        if (Singleton<CombatMgr>.Instance.dungeonType == DungeonType.Normal)
        {
            Send.SendMsg(SendType.ReturnCity, new Action(WindowManager.Instance.OpenRecordAndCloseAll<CombatWindow>));

        }
        else if (Singleton<CombatMgr>.Instance.dungeonType == DungeonType.Trail)
        {
            Send.SendMsg(SendType.ReturnCity, new Action(WindowManager.Instance.OpenRecordAndCloseAll<CombatWindow>));

        }
        else if (Singleton<CombatMgr>.Instance.dungeonType == DungeonType.Endless)
        {
            Send.SendMsg(SendType.ReturnCity, new Action(WindowManager.Instance.OpenRecordAndCloseAll<ClimbTowerPrepareWindow>));
        }
        else if (Singleton<CombatMgr>.Instance.dungeonType == DungeonType.Element)
        {
            Send.SendMsg(SendType.ReturnCity, new Action(WindowManager.Instance.OpenRecordAndCloseAll<CombatWindow>));
        }
        else if (Singleton<CombatMgr>.Instance.dungeonType == DungeonType.GuildDungeon)
        {
            
        }
        else if (Singleton<CombatMgr>.Instance.dungeonType == DungeonType.TDDefense)
        {
            Send.SendMsg(SendType.ReturnCity, new Action(WindowManager.Instance.OpenRecordAndCloseAll<TDTeamWindow>));
        }
        else if (Singleton<CombatMgr>.Instance.dungeonType == DungeonType.TDAttack)
        {
            Send.SendMsg(SendType.ReturnCity, new Action(WindowManager.Instance.OpenRecordAndCloseAll<TDStealWindow>));
        }
    }
}

/// <summary>
/// Controls one hero slot on a result screen. SetData must run before StartExpShow, because it
/// resets the bar and computes totalPer and totalExp. StopEvent unhooks the per-frame update early.
/// </summary>
public class ResultRoleProxy
{
    UISprite roleIcon;
    UILabelEx lblLv;
    UISprite quality;
    UIProgressBarEx expBar;
    UILabelEx lblExp;
    UILabelEx lblLvUp;

    /// <summary>
    /// Bar fractions of the level requirement, rounded to two decimals in SetData.
    /// </summary>
    float oldProgressPer;
    float curProgressPer;

    /// <summary>
    /// The level currently displayed. It is raised each time the animated bar wraps past full.
    /// </summary>
    int showLv;
    float showTime = 0;

    GameObject go;
    /// <summary>
    /// Total distance the bar travels, in bar lengths. It can exceed 1 when levels are gained.
    /// </summary>
    float totalPer = 0;

    float totalExp = 0;

    TweenAlpha lvUpTween;
    public ResultRoleProxy(GameObject _go)
    {
        go = _go;

        roleIcon = go.GetChildControl<UISprite>("Spt_Portrait");
        lblLv = go.GetChildControl<UILabelEx>("Lbl_Lv");
        quality = go.GetChildControl<UISprite>("Spt_Quality");
        expBar = go.GetChildControl<UIProgressBarEx>("UIPrg_Exp");
        lblExp = go.GetChildControl<UILabelEx>("UIPrg_Exp/Lbl_Exp");
        lblLvUp = go.GetChildControl<UILabelEx>("UIPrg_Exp/Lbl_LvUp");
        lvUpTween = go.GetChildControl<TweenAlpha>("UIPrg_Exp/Spt_Light");
    }

    public void SetData(ResultRoleInfo info)
    {
        go.SetActive(true);

        RefIcon.SetSprite(roleIcon, RefModel.GetModel(info.cardInfo.cardData.ModelID).GetIconID());
        RefIcon.SetSprite(quality, info.cardInfo.cardData.IsAwaken ? "FightAwakeIcon" : Singleton<GeneralDefine>.Instance.GetCardQualityIcon(info.cardInfo.quality));

        lblLv.text = info.oldLv.ToString();
        showLv = info.oldLv;

        showTime = 0;

        // Each fraction is divided by the requirement of its own level, then rounded to two
        // decimals by a string round trip.
        oldProgressPer = (float)info.oldExp/ RefCardExp.GetUpgradeExp(info.oldLv);
        curProgressPer = (float)info.curExp / RefCardExp.GetUpgradeExp(info.curLv);
        oldProgressPer = float.Parse(oldProgressPer.ToString("#0.00"));
        curProgressPer = float.Parse(curProgressPer.ToString("#0.00"));
        totalExp = 0;
        totalPer = 0;
        // Example: oldLv 5 with 30 of 100 (0.30), curLv 7 with 20 of 200 (0.10), and level 6
        // needing 150. num is 2. Step i=0 adds 70 and 0.70, i=1 adds 150 and 1, and i=2 adds 20
        // and 0.10. The result is totalExp 240 and totalPer 1.80.
        int num = info.curLv - info.oldLv;
        if (num == 0)
        {
            totalExp = info.curExp - info.oldExp;
            totalPer = curProgressPer - oldProgressPer;
        }
        else
        {
            for (int i = 0; i <= num; i++)
            {
                if (i == 0)
                {
                    totalExp += (RefCardExp.GetUpgradeExp(info.oldLv) - info.oldExp);
                    totalPer += (1 - oldProgressPer);
                }
                else if (i == num)
                {
                    totalExp += info.curExp;
                    totalPer += curProgressPer;
                }
                else
                {
                    totalExp += RefCardExp.GetUpgradeExp(info.oldLv + i);
                    totalPer += 1;
                }
            }
        }

        // Outside a dungeon, the bar is set to its old value and both labels are hidden.
        if (Singleton<DungeonMgr>.Instance.CurDungeon == null)
        {
            lblExp.text = "EXP+"+ totalExp;
            lblExp.enabled = false;
            lblLvUp.enabled = false;
            expBar.value = oldProgressPer;
        }
        else
        {
            // In a Normal dungeon, zero gained exp shows "EXP MAX", and the bar value is not set
            // here.
            if (totalExp == 0 && Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType == DungeonType.Normal)
            {
                lblLvUp.text = "EXP MAX";
                lblExp.enabled = false;
                lblLvUp.enabled = true;
            }
            else
            {
                lblExp.text = "EXP+" + totalExp;
                lblExp.enabled = false;
                lblLvUp.enabled = false;
                expBar.value = oldProgressPer;
                if (totalExp == 0 && Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType == DungeonType.Trail || Singleton<DungeonMgr>.Instance.CurDungeon.dungeonType ==DungeonType.Endless)
                    lblExp.enabled = true;
            }
        }
    }

    public void StartExpShow()
    {
        // Hooked only when the slot is visible and exp was gained. Otherwise the bar stays at its
        // old value.
        if (go.activeSelf && totalExp != 0)
        {
            EventDelegate.Add(WindowManager.Instance.onUpdate, UpdateExp);
        }
    }

    public void Hide()
    {
        go.SetActive(false);
    }

    public void StopEvent()
    {
        EventDelegate.Remove(WindowManager.Instance.onUpdate, UpdateExp);
    }

    /// <summary>
    /// Runs once per frame. Each frame moves the bar by totalPer / 1.5 times deltaTime, so the
    /// whole distance takes about 1.5 seconds. For totalPer 1.80, that is 1.2 bar lengths per
    /// second. After 1.5 seconds the method unhooks itself.
    /// </summary>
    void UpdateExp()
    {
        if (showTime < 1.5)
        {
            var tPer = totalPer / 1.5f * Time.deltaTime + expBar.value;

            // Crossing full counts as a level-up. It raises the shown level, swaps the exp label
            // for the level-up label and replays the light tween.
            if (tPer >= 1)
            {

                showLv += 1;
                lblLv.text = showLv.ToString();
                lblLvUp.enabled = true;
                lblExp.enabled = false;
                lvUpTween.ResetToBeginning();
                lvUpTween.PlayForward();
            }

            // Keeps only the fraction, so 1.15 becomes 0.15 and the bar restarts for the new
            // level.
            tPer %= 1;
            expBar.value = tPer;

            showTime += Time.deltaTime;
        }
        else
        {
            EventDelegate.Remove(WindowManager.Instance.onUpdate, UpdateExp);
            // In the final state, the exp label shows only if no level-up label is showing.
            lblExp.enabled=!lblLvUp.enabled;
        }
    }
}
