/*
 * Runs the tower-climb information window: it shows five level nodes for the current group of five
 * levels, plus the level name, reset count and sweep controls, all read from the shared
 * EndlessLevelMgr progress state. OnPreOpen registers four server-reply handlers, and the query,
 * sweep, finish and reset replies lead to RefreshWnd or to the level coroutine. RefreshWnd calls
 * OnDuringSweep, which writes ChallengeLevel. A changed value starts Co_RefreshLevelGroup, which
 * sets each LevelUIGroup either directly or through its animated coroutine. OnPreClose unregisters
 * the handlers, and OnClose puts challengeLevel back to -1 so the next open redraws the nodes even
 * if the level is unchanged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ClimbTowerInforWindow : BaseWindowWrapper<ClimbTowerInforWindow>
{

    private UIButton btnRule;
    private UIButton btnRank;
    private UIButton btnStore;
    private UIButton btnSweep;
    private UIButton btnFinish;
    private UILabelEx lblSweepLeftTime;

    private UILabelEx lblLevelName;
    private UILabelEx lblLeftResetTimes;
    private UIButton btnReset;
    private UIButton btnViewReward;

    /// <summary>
    /// Node states as SetLevelState draws them: Done shows the done sprite, Unlock shows the door
    /// with a circle effect and a click handler, Lock shows the lock sprite, and Faild shows the
    /// door with the lose sprite. None has no case there, so it only records the state and clears
    /// clicks.
    /// </summary>
    public enum EndlessLevelState
    {
        None = 0,
        Done,
        Unlock,
        Lock,
        Faild
    }
    /// <summary>
    /// A level number paired with its state; Equals compares both fields. The state field is
    /// mutable, and Co_RefreshLevelGroup changes it after the object has already been applied once.
    /// </summary>
    public class LevelStateData
    {
        public int level;
        public EndlessLevelState state;

        public LevelStateData(int _level, EndlessLevelState _state)
        {
            this.level = _level;
            this.state = _state;
        }
        public override bool Equals(object _obj)
        {
            if (_obj is LevelStateData)
            {
                var that = _obj as LevelStateData;
                return (this.level == that.level && this.state == that.state);
            }
            return false;
        }
        public override int GetHashCode()
        {
            // XOR of both field hashes, so two instances that are equal under Equals always
            // produce the same hash.
            return this.level.GetHashCode() ^ this.state.GetHashCode();
        }

        public string GetString() { return string.Format("Level:  {0},     EndlessLevelState:  {1}", level, state); }
    }
    /// <summary>
    /// One of the five level nodes. lstState remembers the last applied state so Co_SetGroupValue
    /// can tell whether a transition needs an animation.
    /// </summary>
    public class LevelUIGroup : UIGroup
    {
        public UISprite sptDone;
        public UILabelEx lblLevel;
        public UISprite sptDoor;
        public UISprite sptLock;
        public UISprite sptLose;

        /// <summary>
        /// Starts as Lock, so a node first shown as Lock or Faild is set without animation, and one
        /// first shown as Done or Unlock animates.
        /// </summary>
        private EndlessLevelState lstState = EndlessLevelState.Lock;

        private UIPanel uiPanel;

        protected BaseWindow window;
        public LevelUIGroup(BaseWindow _window, int _idx) { window = _window; }

        public override void InitGroup(GameObject _parent)
        {
            base.InitGroup(_parent);
            groupButton = _parent.AddMissingComponent<UIEventTrigger>();
            sptDone = _parent.GetChildControl<UISprite>("Spt_Done");
            lblLevel = _parent.GetChildControl<UILabelEx>("Lbl_Level");
            sptDoor = _parent.GetChildControl<UISprite>("Spt_Open");
            sptLock = _parent.GetChildControl<UISprite>("Spt_Lock");
            // If the lock sprite carries its own UIPanel, it is added to the owning window's
            // subUIPanels list.
            uiPanel = sptLock.GetComponent<UIPanel>();
            if (uiPanel != null)
            {
                window.subUIPanels.Add(uiPanel);
            }
            sptLose = _parent.GetChildControl<UISprite>("Spt_Lose");

            // Every node starts with an empty label and all four sprites hidden until a state is
            // applied.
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

            this.ClearEffect();
        }

        /// <summary>
        /// Applies a state immediately with no animation; null clears the node instead.
        /// </summary>
        public void SetGroupValue(LevelStateData _stateData)
        {
            if (_stateData == null)
            {
                this.ClearGroup();
                return;
            }

            lblLevel.text = string.Format(GameMessage.GetLang("$ClimbTowerInfoLevel"), _stateData.level);

            this.SetLevelState(_stateData);

        }

        /// <summary>
        /// Animated version of SetGroupValue. The fly effect on the door sprite plays only when the
        /// state changes into Done or Unlock; an unchanged state, Faild or Lock is applied at once.
        /// Example: lstState Lock with a new state Unlock plays UI_EndlessFlyDown, waits for it to
        /// finish, then applies Unlock.
        /// </summary>
        public IEnumerator Co_SetGroupValue(LevelStateData _stateData)
        {
            if (_stateData == null)
            {
                this.ClearGroup();
                yield break;
            }

            lblLevel.text = string.Format(GameMessage.GetLang("$ClimbTowerInfoLevel"), _stateData.level);

            if (this.lstState == _stateData.state
                || _stateData.state == EndlessLevelState.Faild
                || _stateData.state == EndlessLevelState.Lock)
            {
                this.SetLevelState(_stateData);
                yield break;
            }

            string effectName = string.Empty;
            if (_stateData.state == EndlessLevelState.Done)
            {
                effectName = "UI_EndlessFlyUp";
            }
            else if (_stateData.state == EndlessLevelState.Unlock)
            {
                effectName = "UI_EndlessFlyDown";
            }

            var isFinish = false;
            var effect = UINormalEffect.BeginEffect(window, effectName, sptDoor.gameObject, 0f, 1.5f);
            // The OnFinished callback sets isFinish, and the loop below yields one frame at a time
            // until then, so callers that yield on this coroutine wait for the whole effect.
            EventDelegate.Add(effect.OnFinished, new EventDelegate.Callback(() => { isFinish = true; }));
            // Scales the effect by the node's x scale so it matches the node's displayed size.
            effect.ScaleEffect(parent.transform.localScale.x);
            while (!isFinish)
            {
                yield return null;
            }

            this.SetLevelState(_stateData);
        }
        /// <summary>
        /// Records the new state first, then clears any earlier click handler so that only the
        /// Unlock case ends with one. Each case stops running effects and shows its own sprite
        /// combination and label color.
        /// </summary>
        private void SetLevelState(LevelStateData _stateData)
        {
            this.lstState = _stateData.state;

            if (groupButton != null)
            {
                groupButton.onClick.Clear();
            }
            switch (_stateData.state)
            {
                case EndlessLevelState.Done:
                    this.ClearEffect();
                    sptDone.gameObject.SetActive(true);
                    sptDoor.gameObject.SetActive(false);
                    sptLock.gameObject.SetActive(false);
                    sptLose.gameObject.SetActive(false);
                    lblLevel.color = Color.white;
                    break;
                case EndlessLevelState.Unlock:
                    this.ClearEffect();
                    var effect = UIWidgetEffect.BeginEffect(window, "UI_EndlessCircle_1", parent.gameObject);
                    effect.ScaleEffect(parent.transform.localScale.x);
                    sptDoor.gameObject.SetActive(true);
                    sptDone.gameObject.SetActive(false);
                    sptLock.gameObject.SetActive(false);
                    sptLose.gameObject.SetActive(false);
                    lblLevel.color = Color.yellow;
                    // Clicking the unlocked node opens the prepare window, but the click is
                    // ignored while a sweep is in progress.
                    this.SetOnClickCall(new EventDelegate.Callback(() =>
                    {
                        if (Singleton<EndlessLevelMgr>.Instance.progressInfo.data.sweepStatus)
                        {
                            return;
                        }
                        DefaultOpen.OpenEndlessPrepareWindow();
                    }), false);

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
                    this.ClearEffect();
                    sptDoor.gameObject.SetActive(true);
                    sptLose.gameObject.SetActive(true);
                    sptDone.gameObject.SetActive(false);
                    sptLock.gameObject.SetActive(false);
                    lblLevel.color = Color.white;
                    break;
            }
        }

        /// <summary>
        /// Stops the circle effects SetLevelState attaches to the node root and to the lock sprite.
        /// </summary>
        public void ClearEffect()
        {
            UIWidgetEffect.StopEffect(parent.gameObject);
            UIWidgetEffect.StopEffect(sptLock.gameObject);
        }
    }

    /// <summary>
    /// Filled in OnInitUIControlLogic from LevelPoint/Level1..Level5, so index i shows the (i+1)th
    /// level of the current group.
    /// </summary>
    private LevelUIGroup[] levelGroups = new LevelUIGroup[5];

    /// <summary>
    /// -1 means nothing is drawn yet, so any real level differs from it and triggers a redraw;
    /// OnClose restores it.
    /// </summary>
    private int challengeLevel = -1;
    /// <summary>
    /// Write-only. Setting the same value again does nothing; a new value starts a full node redraw
    /// on uiWindow.
    /// </summary>
    public int ChallengeLevel
    {
        set
        {
            if (this.challengeLevel != value)
            {
                this.challengeLevel = value;
                uiWindow.StartCoroutine(Co_RefreshLevelGroup(this.challengeLevel));
            }
        }
    }

    /// <summary>
    /// While true, the group-of-five path first sets every node to Lock, so the later animated
    /// calls start from Lock. It is cleared after that path completes.
    /// </summary>
    private bool firstView = true;
    /// <summary>
    /// curLevel is the last cleared level (currentLevel, or currentSweepLevel during a sweep, or 0
    /// after a reset). The first branch plays the group-completion flip; the second draws the group
    /// containing the next level to fight.
    /// </summary>
    public IEnumerator Co_RefreshLevelGroup(int curLevel)
    {
        int fightLevel = 0;
        int groupIdx = 0;
        int startLevel = 0;
        var isFaild = Singleton<EndlessLevelMgr>.Instance.progressInfo.isDead;

        // The highest group-end level for which the flip has already been played, stored in
        // PlayerPrefs so it survives restarts.
        var lstGroupEnd = PlayerPrefs.GetInt(EndlessLevelMgr.ENDLESSLEVEL_DONE_KEY, 0);

        //====================特别：翻牌动作
        //情况1：挑战成功, 刚好爬上一组，走翻牌动作
        if (isFaild == false && curLevel > 0 && curLevel % 5 == 0 && curLevel > lstGroupEnd)
        {
            // 战报过一次即可
            PlayerPrefs.SetInt(EndlessLevelMgr.ENDLESSLEVEL_DONE_KEY, curLevel);

            //当前完成翻牌
            for (var i = 0; i < 5; i += 1)
            {
                // Covers the five levels of the group that just ended: curLevel 10 gives levels 6
                // to 10.
                var level = curLevel - 5 + i + 1;
                var state = EndlessLevelState.Done;
                var sd = new LevelStateData(level, state);
                // Nodes 0 to 3 are set directly; only the fifth one plays the fly-up animation and
                // is waited on.
                if (i != 4)
                {
                    levelGroups[i].SetGroupValue(sd);
                }
                else
                {
                    yield return uiWindow.StartCoroutine(levelGroups[i].Co_SetGroupValue(sd));
                }
            }

            //最高关卡，不再显示
            if (Singleton<EndlessLevelMgr>.Instance.progressInfo.IsReachLastLevel)
            {
                yield break;
            }

            //可以展望下一组
            yield return new WaitForSeconds(1f);

            // Levels curLevel+1 to curLevel+5 are first set to Lock, so when the first one is
            // switched to Unlock its lstState differs and the fly-down animation plays.
            LevelStateData target = null;
            for (var i = 0; i < 5; i += 1)
            {
                var level = curLevel + i + 1;
                var state = EndlessLevelState.Lock;
                var sd = new LevelStateData(level, state);
                if (i == 0)
                {
                    target = sd;
                }
                levelGroups[i].SetGroupValue(sd);
            }
            target.state = EndlessLevelState.Unlock;
            yield return uiWindow.StartCoroutine(levelGroups[0].Co_SetGroupValue(target));
        }
        //情况2：其他情况
        else
        {
            //正在挑战的关卡
            fightLevel = curLevel + 1;

            //最高关卡，仍显示最后一组
            if (Singleton<EndlessLevelMgr>.Instance.progressInfo.IsReachLastLevel)
            {
                // When the last level is reached, the group is shifted back by one so the final
                // group stays visible. For example, curLevel 50 gives groupIdx 10 and levels 46 to
                // 50, where the other formula would give 51 to 55.
                groupIdx = (curLevel - 5) / 5 + 1;
            }
            else
            {
                // Example: curLevel 7 gives groupIdx 2, startLevel 6, nodes 6 to 10, and
                // fightLevel 8 at index 2. curLevel 10 gives levels 11 to 15 with fightLevel 11 at
                // index 0.
                groupIdx = curLevel / 5 + 1;
            }

            startLevel = (groupIdx - 1) * 5 + 1;

            var levelData = new List<LevelStateData>();

            var idx = 0;
            //开始
            for (var i = 0; i < 5; i += 1)
            {
                var level = 0;
                var state = EndlessLevelState.Lock;
                level = startLevel + i;
                if (this.firstView)
                {
                    levelGroups[i].SetGroupValue(new LevelStateData(level, state));
                }

                // Levels before fightLevel are Done, fightLevel itself is Faild or Unlock
                // depending on isDead, and later levels are Lock. On this path fightLevel always
                // falls inside the five nodes, so idx is set.
                if (level < fightLevel)
                {
                    state = EndlessLevelState.Done;
                }
                else if (level == fightLevel)
                {
                    idx = i;
                    state = (isFaild ? EndlessLevelState.Faild : EndlessLevelState.Unlock);
                }
                else if (level > fightLevel)
                {
                    state = EndlessLevelState.Lock;
                }
                levelData.Add(new LevelStateData(level, state));
            }

            //最高关卡，不播放特效
            if (Singleton<EndlessLevelMgr>.Instance.progressInfo.IsReachLastLevel)
            {
                // At the last level every node is set directly, with no animation.
                for (var i = 0; i < 5; i += 1)
                {
                    var sd = levelData[i];
                    levelGroups[i].SetGroupValue(sd);
                }
            }
            else
            {
                for (var i = 0; i < 5; i += 1)
                {
                    var sd = levelData[i];

                    //上一个播放特效，当前直接设置
                    if (idx > 0 && i == (idx - 1))
                    {
                        yield return uiWindow.StartCoroutine(levelGroups[idx - 1].Co_SetGroupValue(sd));
                    }
                    else if (i == idx)//等待当前设置
                    {

                        yield return uiWindow.StartCoroutine(levelGroups[i].Co_SetGroupValue(sd));
                    }
                    else
                    {
                        levelGroups[i].SetGroupValue(sd);
                    }
                }

            }

            this.firstView = false;

        }

    }

    /// <summary>
    /// Caches the prefab controls and wires the buttons. EventDelegate.Set replaces any existing
    /// handlers, while Add appends to them.
    /// </summary>
    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();

        // 取得物件
        {
            btnRule = uiPrefab.GetChildControl<UIButton>("Btn_Rule");
            btnRank = uiPrefab.GetChildControl<UIButton>("Btn_WeekRank");
            btnStore = uiPrefab.GetChildControl<UIButton>("Btn_Award");
            btnSweep = uiPrefab.GetChildControl<UIButton>("Btn_WipeOut");
            btnFinish = uiPrefab.GetChildControl<UIButton>("Btn_Done");
            lblSweepLeftTime = uiPrefab.GetChildControl<UILabelEx>("Lbl_WipeOutLastTime");

            lblLevelName = uiPrefab.GetChildControl<UILabelEx>("TowerLevelInfor/Lbl_LevelName");
            lblLeftResetTimes = uiPrefab.GetChildControl<UILabelEx>("Lbl_ResidueTime");
            btnReset = uiPrefab.GetChildControl<UIButton>("Btn_Again");
            btnViewReward = uiPrefab.GetChildControl<UIButton>("Btn_Reward");
        }

        //按钮事件
        EventDelegate.Set(btnRule.onClick, OnOpenRuleWnd);
        EventDelegate.Set(btnRank.onClick, OpenWeekRankWnd);
        EventDelegate.Set(btnStore.onClick, OpenExchangeRewardWnd);
        EventDelegate.Add(btnSweep.onClick, OnSweepStart);
        EventDelegate.Add(btnFinish.onClick, OnFinishSweep);
        EventDelegate.Add(btnReset.onClick, OnReset);
        EventDelegate.Add(btnViewReward.onClick, OnViewReward);

        //初始UI组
        for (var i = 0; i < 5; i += 1)
        {
            var path = string.Format("LevelPoint/Level{0}", i + 1);
            var obj = uiPrefab.GetChildControl<Transform>(path).gameObject;
            var group = new LevelUIGroup(this, i);
            group.InitGroup(obj);
            levelGroups[i] = group;
        }
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();

        // Handlers are registered before the query below is sent, so its reply is caught.
        // OnPreClose unregisters the same four pairs.
        Singleton<ProtolHandler>.Instance.RegisterHandler(5, 64, OnS0540_QueryEndlessInfo);
        Singleton<ProtolHandler>.Instance.RegisterHandler(5, 71, OnS0547_SweepEndless);
        Singleton<ProtolHandler>.Instance.RegisterHandler(5, 72, OnS0548_FinishEndlessSweep);
        Singleton<ProtolHandler>.Instance.RegisterHandler(5, 74, OnS054a_ResetEndlessLevel);

        //返回事件 
        EventDelegate.Add(Launch.OnClickReturn, OnReturn);

        // 设置玩家资成显示
        BaseWindowWrapper<PlayerResourceBarWindow>.instance.SwitchWindow(ToggleWindow.ClimbTowerInforWindow);

        // 发送协议
        Singleton<EndlessLevelMgr>.Instance.Send_QueryEndlessInfo();

        //监听游戏暂停回复
        WinMsg.RegisterMsg(WinMsgType.ApplicationPauseFalse, OnApplicationPauseFalse);
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();

        //反向注册消息
        Singleton<ProtolHandler>.Instance.UnregisterHandler(5, 64, OnS0540_QueryEndlessInfo);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(5, 71, OnS0547_SweepEndless);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(5, 72, OnS0548_FinishEndlessSweep);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(5, 74, OnS054a_ResetEndlessLevel);

        //反向注册消息
        WinMsg.UnregisterMsg(WinMsgType.ApplicationPauseFalse, OnApplicationPauseFalse);

        //返回事件 
        EventDelegate.Remove(Launch.OnClickReturn, OnReturn);
    }

    /// <summary>
    /// Draws from the cached progress data right away; the reply to the query sent in OnPreOpen
    /// calls RefreshWnd again.
    /// </summary>
    protected override void OnOpen()
    {
        base.OnOpen();
        // 刷新 Window
        this.RefreshWnd();
    }

    protected override void OnClose()
    {
        base.OnClose();

        // Stops the sweep countdown updates, clears challengeLevel so a reopen redraws the nodes,
        // and stops the node effects.
        EventDelegate.Remove(this.lblSweepLeftTime.UpdateCallBack, this.SetSweepLeftTime);

        this.challengeLevel = -1;
        foreach (var group in levelGroups) group.ClearEffect();
    }

    // 扫荡中的表示方式
    private void OnDuringSweep(bool _isDuringSweep)
    {
        // During a sweep, the Finish button replaces Sweep, reset is disabled and the countdown
        // label is shown.
        btnSweep.gameObject.SetActive(!_isDuringSweep);
        btnFinish.gameObject.SetActive(_isDuringSweep);
        btnReset.isEnabled = !_isDuringSweep;
        lblSweepLeftTime.SetActive(_isDuringSweep);

        // During a sweep the nodes follow currentSweepLevel and the label ticks through
        // UpdateCallBack. Otherwise the ticking stops and the nodes follow currentLevel. Either
        // write redraws only if the level changed.
        if (_isDuringSweep)
        {
            this.ChallengeLevel = Singleton<EndlessLevelMgr>.Instance.progressInfo.data.currentSweepLevel;
            this.SetSweepLeftTime();
            EventDelegate.Add(this.lblSweepLeftTime.UpdateCallBack, this.SetSweepLeftTime);
        }
        else
        {
            EventDelegate.Remove(this.lblSweepLeftTime.UpdateCallBack, this.SetSweepLeftTime);
            this.ChallengeLevel = Singleton<EndlessLevelMgr>.Instance.progressInfo.data.currentLevel;
        }
    }

    /// <summary>
    /// 更新高塔扫荡剩余时间
    /// </summary>
    private void SetSweepLeftTime()
    {
        // Remaining seconds are truncated toward zero (90.7 s gives 90), and a negative value
        // after the end time is shown as 0.
        var span = Singleton<EndlessLevelMgr>.Instance.sweepEndTime.Subtract(DateTime.Now);
        var spanSeconds = (int)span.TotalSeconds;

        if (spanSeconds < 0)
        {
            lblSweepLeftTime.text = TimeUtil.SecondsToTime_Twe(0);
            return;
        }

        lblSweepLeftTime.text = TimeUtil.SecondsToTime_Twe(spanSeconds);
    }

    // 统一的UI刷新的方法
    private void RefreshWnd()
    {
        // Single refresh path used on open, after the query reply and after a finished sweep.
        var info = Singleton<EndlessLevelMgr>.Instance.progressInfo;

        // Also sets ChallengeLevel, which is what redraws the level nodes.
        OnDuringSweep(info.data.sweepStatus);

        //当前的关卡
        int nowLevelID = info.data.currentLevel + 1;
        //获取静态档中玩家当前挑战关卡
        RefEndlessLevel levelRef = RefEndlessLevel.GetRef(nowLevelID);
        // Past the last configured level there is no entry, so the last entry of the endlessLevels
        // values list is used for the name instead.
        if (levelRef == null)
        {
            List<RefEndlessLevel> lstRef = new List<RefEndlessLevel>(Singleton<RefDataMgr>.Instance.endlessLevels.Values);
            int lstCount = lstRef.Count;
            if (lstCount > 0)
            {
                levelRef = lstRef[lstCount - 1];
                //用于显示已经通关后的关卡名称
            }
        }
        //关卡名称
        lblLevelName.text = GameMessage.GetLang(levelRef.GroupName);

        //关卡通关目标
        var conditions = new List<string>();
        foreach (var condition in levelRef.ConditionIDList)
        {
            var conditionRef = RefLevelCondition.GetRef(condition);
            if (conditionRef == null) continue;
            conditions.Add(conditionRef.GetComment());
        }

        // Shows resetCount against the daily DailyChallengeTimes value.
        lblLeftResetTimes.text = string.Format("{0}/{1}", info.data.resetCount, Singleton<EndlessLevelMgr>.Instance.DailyChallengeTimes);
        // The Sweep button is enabled only when CheckCanSweep passes.
        btnSweep.isEnabled = CheckCanSweep(info);

        //判定未领奖励
        if (info.data.waitSweepReward)
        {
            BaseWindowWrapper<ClimbTowerReward>.instance.OpenWnd(Singleton<EndlessLevelMgr>.Instance.curSweepStartLevel);

            //如果扫荡登陆推送窗口还开着，则先关闭推送窗口
            if (BaseWindowWrapper<SystemPromptWindow>.instance.hasOpen)
            {
                BaseWindowWrapper<SystemPromptWindow>.Close();
            }
        }
    }

    // 验证是否可扫荡
    private bool CheckCanSweep(EndlessLevelInfo _info)
    {
        // Sweep needs a live run, a nonzero data.level, and data.level in a later group of five
        // than currentLevel. Example: currentLevel 7 (group 2) and level 12 (group 3) gives true;
        // currentLevel 10 and level 14, both group 3, gives false.
        if (_info.isDead) return false;
        if (_info.data.level == 0) return false;

        var currentGroup = _info.data.currentLevel / 5 + 1;
        var maxGroup = _info.data.level / 5 + 1;

        if (currentGroup >= maxGroup) return false;

        return true;
    }

    // 发送查询
    private void OnS0540_QueryEndlessInfo(RenreVio.NetworkPacket _msg)
    {
        RefreshWnd();
    }

    // 开始扫荡
    private void OnS0547_SweepEndless(RenreVio.NetworkPacket _msg)
    {
        // Only a successful reply switches the window into sweep mode.
        var result = _msg.GetPacketData<c2g.S_SweepEndless.data>();
        if (result.success)
        {
            OnDuringSweep(true);
        }
    }

    // 完成扫荡回复
    private void OnS0548_FinishEndlessSweep(RenreVio.NetworkPacket _msg)
    {
        var result = _msg.GetPacketData<c2g.S_FinishSweepEndless.data>();
        // A failed finish reply changes nothing on screen.
        if (result.success == false) return;

        RefreshWnd();

    }

    // 重置层数返回
    private void OnS054a_ResetEndlessLevel(RenreVio.NetworkPacket _msg)
    {
        var _result = _msg.GetPacketData<c2g.S_ResetEndlessLevel.data>();
        // A failed reset reply changes nothing.
        if (_result.success == false) { return; }

        // Clears the local failed flag and level before redrawing. The coroutine is started
        // directly with level 0 (nodes 1 to 5, level 1 Unlock), so challengeLevel keeps its
        // previous value.
        Singleton<EndlessLevelMgr>.Instance.progressInfo.isDead = false;
        Singleton<EndlessLevelMgr>.Instance.progressInfo.data.currentLevel = 0;

        uiWindow.StartCoroutine(Co_RefreshLevelGroup(0));
    }

    //===============================================================
    #region-按钮事件
    //规则弹窗
    private void OnOpenRuleWnd()
    {
        BaseWindowWrapper<ClimbTowerExplainWindow>.Open();
    }

    //周排行榜
    private void OpenWeekRankWnd()
    {
        BaseWindowWrapper<ClimbTowerRankWindow>.Open();
    }

    //兑换奖励
    private void OpenExchangeRewardWnd()
    {
        BaseWindowWrapper<ShopStaticWindow>.instance.OpenWindow(StoreType.ChallengeStore);
    }
    /// 开始扫荡
    private void OnSweepStart()
    {
        // Checks run in order, and the first failing one shows its tip and stops. Only when all
        // pass does a confirmation prompt appear, and Send_SweepEndless is sent only if the player
        // confirms.
        var info = Singleton<EndlessLevelMgr>.Instance.progressInfo;
        if (info.data.sweepStatus)
        {
            Debug.Log("出错了,当前扫荡正在进行中...");
            return;
        }
        if (info.data.waitSweepReward)
        {
            //XX关卡尚未领取奖励，无法继续扫荡
            BaseWindowWrapper<CenterTipsWindow>.instance.AddFadeTips(Color.white, GameMessage.GetLang("NoGetReapRwd"));
            return;
        }
        if (info.data.currentLevel >= info.data.level)
        {
            //已扫荡至最高关卡
            BaseWindowWrapper<CenterTipsWindow>.instance.AddFadeTips(Color.white, GameMessage.GetLang("HadReapMaxLevel"));
            return;
        }
        if (info.isDead)
        {
            //挑战至XX关，挑战失败，无法扫荡，请重置层数后挑战
            BaseWindowWrapper<CenterTipsWindow>.instance.AddFadeTips(Color.white, GameMessage.GetLang("FightFailAndCantReap"));
            return;
        }
        if (Singleton<PlayerInforMgr>.Instance.GetVipInfo().CanEndlessCleanSweep == false)
        {
            var sweepOpenLevel = Singleton<EndlessLevelMgr>.Instance.SweepOpenLevel;
            BaseWindowWrapper<CenterTipsWindow>.instance.AddFadeTips(Color.white, string.Format(GameMessage.GetLang("EndlessSweepVipTip"), sweepOpenLevel));//达到xViP解锁扫荡功能
            return;
        }
        // A true result from the equipment-limit check aborts the sweep.
        if (Singleton<ItemMgr>.Instance.CheckEquipLimit(true))
        {
            return;
        }
        // SweapMaxLevel is wrapped in NGUI color markup before being inserted into the prompt
        // text.
        var textColor = string.Format("[0000FF]{0}[-]", Singleton<EndlessLevelMgr>.Instance.progressInfo.SweapMaxLevel);
        BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(
            string.Format(GameMessage.GetLang("EndlessSweepLevelTip"), textColor),
            Singleton<EndlessLevelMgr>.Instance.Send_SweepEndless,
            UnityEngineExtends.DoNothing);
    }

    /// <summary>
    /// Finishing a sweep early costs crystals based on the time left.
    /// </summary>
    private void OnFinishSweep()
    {
        // The VIP check applies only when openVipView is on.
        if (Singleton<VersionMgr>.Instance.openVipView && !Singleton<PlayerInforMgr>.Instance.GetVipInfo().ImmediateEndlessCleanSweep)
        {
            int needVipLevel = Singleton<EndlessLevelMgr>.Instance.ImmediateCleanSweepOpenLevel;
            BaseWindowWrapper<CenterTipsWindow>.instance.AddFadeTips(Color.white, string.Format(GameMessage.GetLang("EndlessSweepVipTip"), needVipLevel));
            return;
        }

        var span = Singleton<EndlessLevelMgr>.Instance.sweepEndTime.Subtract(DateTime.Now);
        int leftSec = (int)span.TotalSeconds;
        // Clamped at 0 so the cost and the shown time are never computed from a negative span.
        if (leftSec < 0)
        {
            leftSec = 0;
        }
        var costPrice = Singleton<EndlessLevelMgr>.Instance.CalculateFinishSweep(leftSec);
        var notifyMessage = string.Format(GameMessage.GetLang("ReapImmediatelyFinishAndCostCrystal"), TimeUtil.SecondsToTime_Twe(leftSec), costPrice);
        BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(notifyMessage,
          () =>
          {
              // Crystals are checked only after confirmation; the finish request is sent only if
              // the count is enough.
              if (ItemMgr.CheckItemCount(PrizeType.Crystal, costPrice, 0, true))
              {
                  Singleton<EndlessLevelMgr>.Instance.Send_FinishEndlessSweep();
              }
          }, UnityEngineExtends.DoNothing);
    }

    private void OnReset()
    {
        var info = Singleton<EndlessLevelMgr>.Instance.progressInfo;
        // A resetCount of 0 blocks the reset; otherwise the request is sent only after the player
        // confirms the prompt.
        if (info.data.resetCount == 0)
        {
            //今日没有重置次数
            BaseWindowWrapper<CenterTipsWindow>.instance.AddFadeTips(Color.white, GameMessage.GetLang("TodayNoResetNum"));
            return;
        }
        BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("ReseChallengeAndIsContinue"), Singleton<EndlessLevelMgr>.Instance.Send_ResetEndlessLevel, UnityEngineExtends.DoNothing);
    }

    private void OnViewReward()
    {
        // The reward window is opened at the current cleared level.
        BaseWindowWrapper<ClimbRewardWindow>.instance.OpenWnd(Singleton<EndlessLevelMgr>.Instance.progressInfo.data.currentLevel);
    }

    private void OnApplicationPauseFalse(object[] _objs)
    {
        Singleton<EndlessLevelMgr>.Instance.Send_QueryEndlessInfo();
    }

    #endregion
}
