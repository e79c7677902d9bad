/*
 * Shows a five-slot map of tower levels. Opening the window registers a packet handler, an update
 * hook and a resume listener, then asks ActivityTowerMgr for tower info. When the handler fires,
 * RefreshWnd copies the current level into ChallengeLevel, and its setter starts
 * Co_RefreshLevelGroup only when the value changes. That coroutine picks which five consecutive
 * levels to show and the state of each, then hands a LevelStateData to each LevelUIGroup, either
 * instantly or through a coroutine that waits for an effect to finish. Closing unregisters the
 * hooks and resets the level to -1 so the next open redraws.
 */
using System.Collections;
using System.Collections.Generic;
using RenreVio;
using UnityEngine;

public class ClimbTowerInforJpWindow : BaseWindowWrapper<ClimbTowerInforJpWindow>
{
    UIButton btnRule;
    /// <summary>
    /// One group per visible slot, filled in OnInitUIControlLogic; every loop below indexes all
    /// five.
    /// </summary>
    LevelUIGroup[] levelGroups = new LevelUIGroup[5];
    /// <summary>
    /// -1 means no level known yet, and Co_RefreshLevelGroup exits at once while it is negative.
    /// </summary>
    int challengeLevel = -1;
    /// <summary>
    /// Stays true until the first redraw through the non-milestone branch. While it is true, every
    /// slot is first forced to Lock so that the animations start from a known state.
    /// </summary>
    bool firstView = true;
    UILabelEx time;
    UIButton rewardBtn;
    UIButton btnViewReward;
    public int ChallengeLevel
    {
        set
        {
            // Repeated replies with the same level do nothing here, so the map only animates on
            // real progress.
            if(challengeLevel != value)
            {
                challengeLevel = value;
                uiWindow.StartCoroutine(Co_RefreshLevelGroup());
            }
        }
    }
    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        btnRule = uiPrefab.GetChildControl<UIButton>("Btn_Rule");
        EventDelegate.Set(btnRule.onClick, () => {
            BaseWindowWrapper<RuleWindow>.instance.OpenWindow(RuleType.ActivityTower);
        });

        time = uiPrefab.GetChildControl<UILabelEx>("Lbl_ResidueTime");
        btnViewReward = uiPrefab.GetChildControl<UIButton>("Btn_Reward");
        EventDelegate.Add(btnViewReward.onClick, OnViewReward);
        // Slots are named Level1 to Level5 under LevelPoint, so slot i maps to child i + 1.
        for (int i = 0; i < 5; ++i)
        {
            string path = string.Format("LevelPoint/Level{0}", i + 1);
            LevelUIGroup levelGroup = new LevelUIGroup(this, i, TowerEntranceType.Activity);
            levelGroup.InitGroup(uiPrefab.GetChildControl<Transform>(path).gameObject);
            levelGroups[i] = levelGroup;
        }
    }
    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        // The handler is registered before the query below is sent; it only calls RefreshWnd.
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(5, 128, OnS0580_QueryLevelTowerInfo);
        EventDelegate.Add(Launch.OnClickReturn, OnReturn);
        BaseWindowWrapper<PlayerResourceBarWindow>.instance.SwitchWindow(ToggleWindow.ClimbTowerInforWindow);
        Singleton<ActivityTowerMgr>.Instance.Send_QueryTowerInfo();
        WinMsg.RegisterMsg(WinMsgType.ApplicationPauseFalse, OnApplicationPauseFalse);
        // RefreshTime runs on every window-manager update while the window is open, rewriting the
        // remaining-time label each time.
        EventDelegate.Add(WindowManager.Instance.onUpdate, RefreshTime);
    }
    protected override void OnPreClose()
    {
        base.OnPreClose();
        // Each registration from OnPreOpen is undone here; leaving one in place would keep calling
        // into this window after it closes.
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(5, 128, OnS0580_QueryLevelTowerInfo);
        WinMsg.UnregisterMsg(WinMsgType.ApplicationPauseFalse, OnApplicationPauseFalse);
        EventDelegate.Remove(Launch.OnClickReturn, OnReturn);
        EventDelegate.Remove(WindowManager.Instance.onUpdate, RefreshTime);
    }
    protected override void OnOpen()
    {
        base.OnOpen();
        PluginSingleton<UnlockFounctionMgr>.Instance.FinishUnlock(UnlockType.ClimbTimeActive);
        //报名解锁msg
        WinMsg.SendMsg(WinMsgType.UPDATE_UNLOCK_STATUS, new object[] { UnlockType.ClimbTimeActive.ToString() });
    }
    protected override void OnClose()
    {
        base.OnClose();
        // Resetting this lets the next ChallengeLevel assignment after reopening differ, which
        // restarts the redraw even at the same level.
        challengeLevel = -1;
        foreach(LevelUIGroup levelGroup in levelGroups)
            levelGroup.ClearEffect();
    }
    void RefreshWnd()
    {
        TowerLevelInfo tli = Singleton<ActivityTowerMgr>.Instance.progressInfo;
        // Assigning through the property is what drives the map redraw; the rest of this method
        // only looks up the next tower's conditions.
        ChallengeLevel = Singleton<ActivityTowerMgr>.Instance.progressInfo.data.currentLevel;
        int nextLevelNum = tli.data.currentLevel + 1;
        RefLevelTower nextTower = RefLevelTower.GetRef(nextLevelNum);
        // Past the end of the table, the last entry of towerLevels.Values is used instead.
        if(nextTower == null)
        {
            List<RefLevelTower> allTower = new List<RefLevelTower>(RefLevelTower.towerLevels.Values);
            int count = allTower.Count;
            if(count != 0)
            {
                nextTower = allTower[count - 1];
            }             
        }
        List<string> conditionList = new List<string>();
        foreach(int conID in nextTower.ConditionIDList)
        {
            RefLevelCondition rlc = RefLevelCondition.GetRef(conID);
            if(rlc == null)
                continue;
            conditionList.Add(rlc.GetComment());
        }
    }
    public IEnumerator Co_RefreshLevelGroup()
    {
        if(challengeLevel < 0)
            yield break;
        int fightLevel = 0;
        int groupIdx = 0;
        int startLevel = 0;
        // Stores the highest block-ending level whose completion has already been played. It is
        // kept in PlayerPrefs so each block's completion plays once, even across sessions.
        int lstGroupEnd = PlayerPrefs.GetInt(ActivityTowerMgr.TOWERLEVEL_DONE_KEY, 0);
        // This is the milestone branch, for a level that ends a block of five not yet celebrated.
        // For example, challengeLevel 10 with a stored value of 5 marks levels 6 to 10 Done, then
        // loads 11 to 15 and opens 11. Level 0 never enters this branch, because 0 > 0 is false.
        if(challengeLevel % 5 == 0 && challengeLevel > lstGroupEnd)
        {
            // The value is saved before animating, so an interrupted animation is not replayed on
            // the next redraw.
            PlayerPrefs.SetInt(ActivityTowerMgr.TOWERLEVEL_DONE_KEY, challengeLevel);
            for(int i = 0; i < 5; ++i)
            {
                int level = challengeLevel - 5 + i + 1;
                EndlessLevelState state = EndlessLevelState.Done;
                LevelStateData sd = new LevelStateData(level, state);
                // Only the fifth slot animates; the first four switch instantly, and the coroutine
                // waits for that fly-up to finish.
                if(i != 4)
                    levelGroups[i].SetGroupValue(sd);
                else
                    yield return uiWindow.StartCoroutine(levelGroups[i].Co_SetGroupValue(sd));
            }
            // At the final level, the block stays shown as all Done and no next block is loaded.
            if(Singleton<ActivityTowerMgr>.Instance.progressInfo.IsReachLastLevel)
                yield break;
            yield return new WaitForSeconds(1f);
            LevelStateData target = null;
            // Loads the next block as Lock, then animates only its first level to Unlock. Because
            // slot 0 was just set to Lock, its stored state differs, so Co_SetGroupValue plays the
            // fly-down.
            for(int i = 0; i < 5; ++i)
            {
                int level = challengeLevel + i + 1;
                EndlessLevelState state = EndlessLevelState.Lock;
                LevelStateData sd = new LevelStateData(level, state);
                if(i == 0)
                    target = sd;
                levelGroups[i].SetGroupValue(sd);
            }
            target.state = EndlessLevelState.Unlock;
            yield return uiWindow.StartCoroutine(levelGroups[0].Co_SetGroupValue(target));
        }
        else
        {
            fightLevel = challengeLevel + 1;
            // At the final level, the last completed block is shown instead of an empty next one.
            // For example, challengeLevel 20 gives groupIdx 15 / 5 + 1 = 4 and levels 16 to 20,
            // all Done because fightLevel is 21. Without this case, 20 / 5 + 1 = 5 would show 21
            // to 25.
            if(Singleton<ActivityTowerMgr>.Instance.progressInfo.IsReachLastLevel)
                groupIdx = (challengeLevel - 5) / 5 + 1;
            else
                groupIdx = challengeLevel / 5 + 1;
            // For example, challengeLevel 7 gives groupIdx 2 and startLevel 6, so the slots show 6
            // to 10 with fightLevel 8. Levels 6 and 7 are Done, 8 is Unlock at idx 2, and 9 and 10
            // are Lock.
            startLevel = (groupIdx - 1) * 5 + 1;
            List<LevelStateData> levelData = new List<LevelStateData>();
            // idx stays 0 if no slot holds fightLevel, as at the final level.
            int idx = 0;
            for(int i = 0; i < 5; ++i)
            {
                int level = 0;
                EndlessLevelState state = EndlessLevelState.Lock;
                level = startLevel + i;
                // On the first view each slot is set to Lock before its real state is known, so
                // Co_SetGroupValue sees a state change and animates the Done and Unlock slots.
                if(firstView)
                    levelGroups[i].SetGroupValue(new LevelStateData(level, state));
                if(level < fightLevel)
                    state = EndlessLevelState.Done;
                else if(level == fightLevel)
                {
                    idx = i;
                    state = EndlessLevelState.Unlock;
                }   
                else if(level > fightLevel)
                    state = EndlessLevelState.Lock;
                levelData.Add(new LevelStateData(level, state));
            }
            // At the final level there is no animation; all slots are set instantly.
            if(Singleton<ActivityTowerMgr>.Instance.progressInfo.IsReachLastLevel)
            {
                for(int i = 0; i < 5; ++i)
                {
                    LevelStateData sd = levelData[i];
                    levelGroups[i].SetGroupValue(sd);
                }
            }
            else
            {
                //进入动画 顺序设置
                for(int i = 0; i < 5; ++i)
                {
                    LevelStateData sd = levelData[i];
                    // Only the level just cleared (slot idx - 1) and the current one (slot idx)
                    // animate, in that order, and each is waited on. Co_SetGroupValue skips the
                    // animation when the slot already had that state, so later refreshes at the
                    // same level stay still.
                    if(idx > 0 && i == idx - 1)
                    {
                        yield return uiWindow.StartCoroutine(levelGroups[idx - 1].Co_SetGroupValue(sd));
                    }
                    else if(i == idx)
                    {
                        yield return uiWindow.StartCoroutine(levelGroups[i].Co_SetGroupValue(sd));
                    }
                    else
                    {
                        levelGroups[i].SetGroupValue(sd);
                    }
                }
            }
            firstView = false;
        }
    }
    void RefreshTime()
    {
        // The text is recomputed from endTime on every call rather than counted down here.
        time.text = TimeUtil.GetActivityTime(Singleton<ActivityTowerMgr>.Instance.towerInfo.endTime);
    }
    void OnViewReward()
    {
        BaseWindowWrapper<ClimbRewardJpWindow>.instance.OpenWnd();
    }
    void OnApplicationPauseFalse(object[] _objs)
    {
        // Queries again when the app resumes, so the map catches up through the same packet
        // handler.
        Singleton<ActivityTowerMgr>.Instance.Send_QueryTowerInfo();
    }
    void OnS0580_QueryLevelTowerInfo(NetworkPacket _msg)
    {
        // The window reads progress from ActivityTowerMgr, not from _msg.
        RefreshWnd();
    }
}
/// <summary>
/// Pairs a level number with the state to display, and is passed to LevelUIGroup. Two instances are
/// equal when both fields match.
/// </summary>
public class LevelStateData
{
    public int level;
    public EndlessLevelState state;

    public LevelStateData(int _level, EndlessLevelState _state)
    {
        level = _level;
        state = _state;
    }

    public override bool Equals(object _obj)
    {
        if(_obj is LevelStateData)
        {
            LevelStateData sd = _obj as LevelStateData;
            return this.level == sd.level && this.state == sd.state;
        }
        return false;
    }
    public override int GetHashCode()
    {
        // XOR of the two field hashes, which stays consistent with Equals because equal instances
        // share both fields.
        return this.level.GetHashCode() ^ this.state.GetHashCode();
    }
    public string GetString()
    {
        return string.Format("Level:  {0},     EndlessLevelState:  {1}", level, state);
    }
}
public class LevelUIGroup : UIGroup
{
    public UISprite sptDone;
    public UILabelEx lblLevel;
    public UISprite sptDoor;
    public UISprite sptLock;
    public UISprite sptLose;
    UIPanel uiPanel;
    protected BaseWindow window;
    /// <summary>
    /// Holds the state last applied by SetLevelState; Co_SetGroupValue compares against it to
    /// decide whether to animate.
    /// </summary>
    EndlessLevelState lstState = EndlessLevelState.Lock;
    TowerEntranceType entrance = TowerEntranceType.Normal;
    public LevelUIGroup(BaseWindow _window, int _idx, TowerEntranceType _entrance)
    {
        window = _window;
        entrance = _entrance;
    }
    public override void InitGroup(GameObject _parent)
    {
        base.InitGroup(_parent);
        // Adds a click trigger to the slot root if it has none; SetLevelState fills its onClick
        // only for Unlock.
        groupButton = NGUITools.AddMissingComponent<UIEventTrigger>(_parent);
        sptDone = _parent.GetChildControl<UISprite>("Spt_Done");
        lblLevel = _parent.GetChildControl<UILabelEx>("Lbl_Level");
        sptDoor = _parent.GetChildControl<UISprite>("Spt_Open");
        sptLock = _parent.GetChildControl<UISprite>("Spt_Lock");
        uiPanel = sptLock.GetComponent<UIPanel>();
        // The lock sprite's panel, if any, is added to the owning window's subUIPanels list.
        if(uiPanel != null)
            window.subUIPanels.Add(uiPanel);
        sptLose = _parent.GetChildControl<UISprite>("Spt_Lose");
        // The slot starts blank, with every sprite hidden, until a state is set.
        ClearGroup();
    }
    protected override void ClearGroup()
    {
        base.ClearGroup();
        lblLevel.text = string.Empty;
        lblLevel.color = Color.white;
        sptDone.gameObject.SetActive(false);
        sptDoor.gameObject.SetActive(false);
        sptLock.gameObject.SetActive(false);
        sptLose.gameObject.SetActive(false);
        ClearEffect();
    }
    /// <summary>
    /// 设置状态
    /// </summary>
    public void SetGroupValue(LevelStateData _stateData)
    {
        // A null state blanks the slot instead of showing a level.
        if(_stateData == null)
        {
            ClearGroup();
            return;
        }
        lblLevel.text = string.Format(GameMessage.GetLang("$ClimbTowerInfoLevel"), _stateData.level);
        SetLevelState(_stateData);
    }
    public IEnumerator Co_SetGroupValue(LevelStateData _stateData)
    {
        if(_stateData == null)
        {
            ClearGroup();
            yield break;
        }
        lblLevel.text = string.Format(GameMessage.GetLang("$ClimbTowerInfoLevel"), _stateData.level);
        // Lock and Faild are applied without animation, as is any state equal to the last one, so
        // repeating a refresh does not replay an effect.
        if(lstState == _stateData.state ||
            _stateData.state == EndlessLevelState.Faild ||
            _stateData.state == EndlessLevelState.Lock)
        {
            SetLevelState(_stateData);
            yield break;
        }
        // Done plays a fly-up and Unlock plays a fly-down on the door sprite.
        string effectName = string.Empty;
        if(_stateData.state == EndlessLevelState.Done)
            effectName = "UI_EndlessFlyUp";
        else if(_stateData.state == EndlessLevelState.Unlock)
            effectName = "UI_EndlessFlyDown";
        bool isFinish = false;
        var effect = UINormalEffect.BeginEffect(window, effectName, sptDoor.gameObject);
        // The effect's OnFinished callback sets the flag that the loop below polls once per frame,
        // and the state is applied only after it fires.
        EventDelegate.Add(effect.OnFinished, () =>
        {
            isFinish = true;
        });
        // Scaled by the slot root's x scale so the effect matches a resized slot.
        effect.ScaleEffect(parent.transform.localScale.x);
        while(!isFinish)
            yield return null;
        SetLevelState(_stateData);
    }
    void SetLevelState(LevelStateData _stateData)
    {
        lstState = _stateData.state;
        // Handlers are cleared first so that only an Unlock slot ends up clickable.
        if(groupButton != null)
            groupButton.onClick.Clear();
        switch(_stateData.state)
        {
            case EndlessLevelState.Done:
                // Each case stops the earlier effects before showing its own sprites, so an effect
                // from a previous state does not linger.
                ClearEffect();
                sptDone.gameObject.SetActive(true);
                sptDoor.gameObject.SetActive(false);
                sptLock.gameObject.SetActive(false);
                sptLose.gameObject.SetActive(false);
                lblLevel.color = Color.white;
                break;
            case EndlessLevelState.Unlock:
                ClearEffect();
                var effect = UIWidgetEffect.BeginEffect(window, "UI_EndlessCircle_1", parent.gameObject);
                effect.ScaleEffect(parent.transform.localScale.x);
                sptDoor.gameObject.SetActive(true);
                sptDone.gameObject.SetActive(false);
                sptLock.gameObject.SetActive(false);
                sptLose.gameObject.SetActive(false);
                lblLevel.color = Color.yellow;
                // For a Normal entrance, the click returns early while EndlessLevelMgr reports
                // sweepStatus. Otherwise the matching prepare window opens and its entranceType is
                // set to this slot's entrance.
                SetOnClickCall(() => {
                    if(entrance == TowerEntranceType.Normal)
                    {
                        if(Singleton<EndlessLevelMgr>.Instance.progressInfo.data.sweepStatus)
                            return;
                        DefaultOpen.OpenEndlessPrepareWindow();
                    }
                    else
                    {
                        DefaultOpen.OpenActivityTowerPrepareWindow();
                    }
                    BaseWindowWrapper<ClimbTowerPrepareEnWindow>.instance.entranceType = entrance;
                });
                break;
            case EndlessLevelState.Lock:
                ClearEffect();
                var effect2 = UIWidgetEffect.BeginEffect(window, "UI_EndlessCircle_2", sptLock.gameObject);
                effect2.ScaleEffect(parent.transform.localScale.x);
                sptLock.gameObject.SetActive(true);
                sptDone.gameObject.SetActive(false);
                sptDoor.gameObject.SetActive(false);
                sptLose.gameObject.SetActive(false);
                lblLevel.color = Color.gray;
                break;
            case EndlessLevelState.Faild:
                ClearEffect();
                sptDoor.gameObject.SetActive(true);
                sptLose.gameObject.SetActive(true);
                sptDone.gameObject.SetActive(false);
                sptLock.gameObject.SetActive(false);
                lblLevel.color = Color.white;
                break;
        }
    }
    /// <summary>
    /// 清理小关节点的特效
    /// </summary>
    public void ClearEffect()
    {
        // These are the two objects SetLevelState attaches circle effects to: the slot root for
        // Unlock and the lock sprite for Lock.
        UIWidgetEffect.StopEffect(parent.gameObject);
        UIWidgetEffect.StopEffect(sptLock.gameObject);
    }
}
