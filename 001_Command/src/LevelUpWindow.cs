/*
 * Shows a level-up summary that sets the team's old and new level, experience, energy and reserve
 * values side by side, and offers a button for a newly unlocked feature. A caller runs
 * OpenLevelChangeWindow. It reads the upgrade data stored on PlayerInforMgr, opens the window,
 * fills the labels from the RefTeamexp rows for both levels and reports the new level to the
 * third-party platform. OnInitUIControlLogic must have bound the labels and button before that
 * call. Pressing the unlock button runs ReturnMainWindow, which drops the queued close callbacks
 * and routes the player back to the main window.
 */
using System;
using RenreVio;
using UnityEngine;
using c2g;
using Object = UnityEngine.Object;

/**
 * @file	Code/Game/Windows/Common/LevelUpWindow.cs.
 *
 * @brief	Implements the level up window class.
 */

/// <summary>  升级时的窗口 </summary>
public class LevelUpWindow:BaseWindowWrapper<LevelUpWindow>
{
    private UILabelEx oldLevel;
    private UILabelEx nowLevel;

    private UILabelEx oldExp;
    private UILabelEx nowExp;

    private UILabelEx oldEnergy;
    private UILabelEx nowEnergy;

    private UILabelEx oldReserve;
    private UILabelEx nowReserve;
    
    /// <summary>
    /// Visible only when UnlockFounctionMgr reports an unlock type other than None; its child label
    /// unlockName carries the key for that feature.
    /// </summary>
    private UIButton unlockButton;
    private UILabelEx unlockName;

    public LevelUpWindow(){
        ;
    }
    /// <summary>  /// 初始化UI元件 /// </summary>
	protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        oldLevel = uiPrefab.GetChildControl<UILabelEx>("Lbl_Level");
        nowLevel = uiPrefab.GetChildControl<UILabelEx>("Lbl_LevelNext");
        oldExp = uiPrefab.GetChildControl<UILabelEx>("Lbl_Exp");
        nowExp = uiPrefab.GetChildControl<UILabelEx>("Lbl_ExpNext");
        oldEnergy = uiPrefab.GetChildControl<UILabelEx>("Lbl_Energy");
        nowEnergy = uiPrefab.GetChildControl<UILabelEx>("Lbl_EnergyNext");
        oldReserve = uiPrefab.GetChildControl<UILabelEx>("Lbl_Reserve");
        nowReserve = uiPrefab.GetChildControl<UILabelEx>("Lbl_ReserveNext");

        unlockButton = uiPrefab.GetChildControl<UIButton>("Btn_UnlockFunction");
        EventDelegate.Add(unlockButton.onClick, ReturnMainWindow);
        unlockName = uiPrefab.GetChildControl<UILabelEx>("Btn_UnlockFunction/Lbl_Content");
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
    }


	protected override void OnOpen()
    {
        base.OnOpen();
        uiPrefab.BeginTween(true, false);

        // Clears the flag that OpenLevelChangeWindow checks at its end before it offers the
        // Facebook share window.
        Singleton<PlayerInforMgr>.Instance.levelChange = false;
    }

	protected override void OnPreClose()
    {
        base.OnPreClose();
    }

    void ReturnMainWindow() {
        // Discards the callbacks queued by OpenLevelChangeWindow, including the caller's, before
        // leaving by this route.
        OnCloseCallBack.Clear();
        // In a dungeon the player is first returned to the city, and OpenMainWindow is passed
        // along with that message.
        if (Singleton<StageMgr>.Instance.GameScene == GameStage.Dungeon){
            Send.SendMsg(SendType.ReturnCity, new System.Action(DefaultOpen.OpenMainWindow));
        }else{
            // Outside a dungeon, a main window that is not open is simply opened; an open one only
            // needs its effect view refreshed before this window closes.
            if (!MainWindow.instance.hasOpen){
                DefaultOpen.OpenMainWindow();
            }else if (MainWindow.instance.hasOpen){
                MainWindow.instance.CheckEffectView();
                this.DoClose();
            }
        }
    }

    /// <summary> 人物升级方法 </summary>
    public void OpenLevelChangeWindow(EventDelegate.Callback _closeCall)
    {
        // The upgrade data must already be stored on PlayerInforMgr; it supplies the old and new
        // level, experience and activity values.
        c2g.S_TeamLevelChange.data _data = Singleton<PlayerInforMgr>.Instance.upgradeData;
        DoOpen();
        // The caller's close callback is added with the one-shot flag set, and the prefab's tweens
        // are reset before the labels are filled.
        EventDelegate.Add(this.OnCloseCallBack, _closeCall, true); uiPrefab.ResetTween(false);
        // Each level's RefTeamexp row supplies the cap values; for example, old level 9 with 120
        // exp and an UpExp of 300 shows "120/300".
        RefTeamexp oldRef = RefTeamexp.GetRefTeamexp(_data.oldLvl); RefTeamexp nowRef = RefTeamexp.GetRefTeamexp(_data.lvl);
        oldLevel.text = oldRef.Level.ToString(); nowLevel.text = nowRef.Level.ToString();
        oldExp.text = string.Format("{0}/{1}", _data.oldExp, oldRef.UpExp); nowExp.text = string.Format("{0}/{1}", _data.exp, nowRef.UpExp);
        oldEnergy.text = string.Format("{0}/{1}", _data.OldActivity, oldRef.MaxEnergy); nowEnergy.text = string.Format("{0}/{1}", _data.activity, nowRef.MaxEnergy);
        oldReserve.SetText(oldRef.TotalLittleFriend, UIAnimType.None); nowReserve.SetText(nowRef.TotalLittleFriend, UIAnimType.None);
        // The button is active only for a type other than None, and the check below reads that
        // same active state.
        UnlockType unlockType = Singleton<UnlockFounctionMgr>.Instance.GetUnlockType(); unlockButton.gameObject.SetActive(unlockType != UnlockType.None);
        // With the unlock button visible, an already open main window also gets CheckEffectView
        // queued for this window's close, and the button is marked with the guide-circle effect.
        if (NGUITools.GetActive(unlockButton)){
            if (MainWindow.instance.hasOpen)
                EventDelegate.Add(OnCloseCallBack, MainWindow.instance.CheckEffectView, true);
            UIWidgetEffect.BeginEffect(this, "UI_GuideCircle", unlockButton.gameObject, true);
        }
        // Reports the new level to the third-party platform, then sends a semicolon-joined
        // statistics record: a fixed leading 9, user ID, server ID and name, player ID and name,
        // and new level.
        Singleton<ThirdPlatformMgr>.Instance.processUserLevelUp(_data.lvl); string tempPrama1 = string.Format("9;{0};{1};{2};{3};{4};{5}", 
        	Singleton<Account_ThirdPlatform>.Instance.UserID, Singleton<LoginMgr>.Instance.serverID, Singleton<LoginMgr>.Instance.severList[Singleton<LoginMgr>.Instance.serverID].name, 
        	Singleton<PlayerInforMgr>.Instance.playerInfo.id, Singleton<PlayerInforMgr>.Instance.playerInfo.name, _data.lvl); Singleton<ThirdPlatformMgr>.Instance.statisticalInterface(tempPrama1);
        // Picks the label key for the unlocked feature; a type not listed here leaves the label
        // text unchanged.
        switch (unlockType){
        case UnlockType.PVP: unlockName.text = "$Win_LevelUp_PVP"; break;
        case UnlockType.Challenge: unlockName.text = "$Win_LevelUp_Challenge"; break;
        case UnlockType.Equip: unlockName.text = "$Win_LevelUp_Equip"; break;
        case UnlockType.OpenBattle3: unlockName.text = "$Win_LevelUp_OpenBattle3"; break;
        case UnlockType.OpenBattle4: unlockName.text = "$Win_LevelUp_OpenBattle4"; break;
        case UnlockType.OpenReserve: unlockName.text = "$Win_LevelUp_OpenReserve"; break;
        case UnlockType.Trial: unlockName.text = "$Win_LevelUp_Trial"; break;
        case UnlockType.Endless: unlockName.text = "$Win_LevelUp_Endless"; break;
        case UnlockType.WorldBoss: unlockName.text = "$Win_LevelUp_WorldBoss"; break;
        case UnlockType.Element: unlockName.text = "$Win_LevelUp_Element"; break;
        case UnlockType.Guild: unlockName.text = "$Win_LevelUp_Gonghui"; break;
        case UnlockType.SkyArena: unlockName.text = "$Win_LevelUp_SkyArena"; break;
        case UnlockType.Rebirth: unlockName.text = "$Win_LevelUp_Rebirth"; break;
        case UnlockType.Merge: unlockName.text = "$Win_LevelUp_Synthesis"; break;
		case UnlockType.TD: unlockName.text = "$Win_LevelUp_TD"; break;
        case UnlockType.FriendLeader: unlockName.text = "$Win_LevelUp_FriendLeader"; break;
        default: break;
        }
        
        // From level 10 on, when VersionMgr enables the prompt, asks the main window to show the
        // app-store window; every level-up at or above 10 reaches this call.
        if (Singleton<VersionMgr>.Instance.tipsWriteComment && _data.lvl >= 10)
        {
            
            MainWindow.instance.SendShowAppStoreWnd();
        }
        // The share window opens only on multiples of 5, for example level 15 but not 16, and only
        // while levelChange is still true.
        if (Singleton<VersionMgr>.Instance.enFaceBook && _data.lvl % 5 == 0 && Singleton<PlayerInforMgr>.Instance.levelChange)
        {
            ShareRewardWindow.instance.isLevelUp = true;
            ShareRewardWindow.instance.DoOpen();
        }
    }

}
