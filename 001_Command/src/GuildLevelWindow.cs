/*
 * Drives the guild dungeon screen: one boss level node and up to four normal level nodes, a
 * dungeon progress bar, remaining attempts and refresh counts, and buttons to open or reset the
 * dungeon, page between dungeons and view the boss damage ranking. OpenGuildLevel sets the
 * dungeonInfo that every refresh reads, so it comes first. While the window is open it listens for
 * server packets: dungeon updates and level updates each redraw their half of the screen, a rank
 * reply opens GuildLevelRankWindow, and a successful enter reply opens the prepare window.
 * Progress values use a 0 to 10000 scale, where 10000 means cleared.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using c2g;
using core;

/// <summary>
/// 公会副本木桩
/// </summary>
public class GuildLevelWindow : BaseWindowWrapper<GuildLevelWindow>
{
    UIButtonEx buttonStart;
    UIButton buttonRule;
    UIButton damageRank;
    UIButton buttonLeft;
    UIButton buttonRight;
    
    UILabelEx levelName;
    UILabelEx challengeTimes;
    UIProgressBar dungeonProgress;
    UILabelEx percent;
    Transform bossPercent;
    UILabelEx closeTimes;
    UILabelEx guildDonate;
    public UILabelEx openTime;

    /// <summary>
    /// Public because GuildLevelRankWindow reads its dungeonLevelInfo.totalHp to scale its damage
    /// bars.
    /// </summary>
    public GuildLevelGroup bossLevel;
    /// <summary>
    /// Fixed set of normal level slots bound to LevelPoint/Level1 to Level4; a dungeon with more
    /// normal levels shows only its first four.
    /// </summary>
    GuildLevelGroup[] normalLevelList = new GuildLevelGroup[4];

    UIPanel levelPanel;
    /// <summary>
    /// The dungeon on screen; set by OpenGuildLevel and the arrow buttons, and read by every
    /// refresh and, through the window instance, by GuildLevelGroup.EnterGuildLevel.
    /// </summary>
    GuildDungeonInfo dungeonInfo;

    public GuildLevelWindow()
    {
    }

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        buttonStart = uiPrefab.GetChildControl<UIButtonEx>("Btn_Start");
        EventDelegate.Add(buttonStart.onClick, OpenGuildDungeon);
        buttonRule = uiPrefab.GetChildControl<UIButton>("Btn_Rule");
        EventDelegate.Add(buttonRule.onClick, BaseWindowWrapper<GuildLevelRuleWindow>.Open);
        damageRank = uiPrefab.GetChildControl<UIButton>("Btn_DpsRank");
        EventDelegate.Add(damageRank.onClick, ViewDamageRank);
        buttonLeft = uiPrefab.GetChildControl<UIButton>("Btn_Left");
        EventDelegate.Add(buttonLeft.onClick, ChangeLeft);
        buttonRight = uiPrefab.GetChildControl<UIButton>("Btn_Right");
        EventDelegate.Add(buttonRight.onClick, ChangeRight);

        levelName = uiPrefab.GetChildControl<UILabelEx>("Lbl_LevelName");
        challengeTimes = uiPrefab.GetChildControl<UILabelEx>("Lbl_ResidueTime");
        dungeonProgress = uiPrefab.GetChildControl<UIProgressBar>("UIPrg_Progress");
        bossPercent = uiPrefab.GetChildControl<Transform>("UIPrg_Progress/Spt_BossPoint");
        percent = uiPrefab.GetChildControl<UILabelEx>("UIPrg_Progress/Lbl_Content");
        closeTimes = uiPrefab.GetChildControl<UILabelEx>("Lbl_LastTime");
        openTime = uiPrefab.GetChildControl<UILabelEx>("Lbl_OpenTime");
        // Both configured times are seconds since midnight, the same scale EnterGuildLevel
        // compares against the current time of day.
        openTime.text = string.Format("{0}-{1}", TimeUtil.SecondsToTime_HourMin(Singleton<GeneralDefine>.Instance.GuildDungeonCloseTime),
                                TimeUtil.SecondsToTime_HourMin(Singleton<GeneralDefine>.Instance.GuildDungeonOpenTime));
        guildDonate = uiPrefab.GetChildControl<UILabelEx>("Group_Donate/Lbl_Value");

        bossLevel = new GuildLevelGroup();
        bossLevel.InitGroup(uiPrefab.GetChildControl<Transform>("LevelPoint/Boss").gameObject);
        for (int i = 0; i < normalLevelList.Length; i++)
        {
            normalLevelList[i] = new GuildLevelGroup();
            // Child names are 1-based, so slot i binds to LevelPoint/Level(i+1).
            normalLevelList[i].InitGroup(uiPrefab.GetChildControl<Transform>("LevelPoint/Level" + (i + 1)).gameObject);
        }

        levelPanel = uiPrefab.GetChildControl<UIPanel>("LevelPoint");
        subUIPanels.Add(levelPanel);
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        // These handlers are added here and removed in OnPreClose, so the window only reacts to
        // these packets between those two calls.
        EventDelegate.Add(Launch.OnClickReturn, OnReturn);
        Singleton<ProtolHandler>.Instance.RegisterHandler(16, 19, OnGetGuildInfo);
        Singleton<ProtolHandler>.Instance.RegisterHandler(16, 161, S10a1_UpdateGuildDungeon);
        Singleton<ProtolHandler>.Instance.RegisterHandler(16, 166, S10a6_UpdateGuildLevel);
        Singleton<ProtolHandler>.Instance.RegisterHandler(16, 170, S10a6_QueryDamageRank);
        Singleton<ProtolHandler>.Instance.RegisterHandler(16, 176, S10b0_RestartGuildDungeon);
        Singleton<ProtolHandler>.Instance.RegisterHandler(16, 177, S10b1_EnterGuildLevel);
        BaseWindowWrapper<PlayerResourceBarWindow>.instance.SwitchWindow(ToggleWindow.GuildLevel);
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        RefreshWnd();
        guildDonate.text = Singleton<GuildMgr>.Instance.guildInfo.donate.ToString();
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
        EventDelegate.Remove(Launch.OnClickReturn, OnReturn);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(16, 19, OnGetGuildInfo);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(16, 161, S10a1_UpdateGuildDungeon);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(16, 166, S10a6_UpdateGuildLevel);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(16, 170, S10a6_QueryDamageRank);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(16, 176, S10b0_RestartGuildDungeon);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(16, 177, S10b1_EnterGuildLevel);
        // Also stops the per-frame countdown that RefreshDungeonInfo may have added.
        EventDelegate.Remove(WindowManager.Instance.onUpdate, CutDownTime);
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    void RefreshWnd()
    {
        RefreshDungeonInfo();
        RefreshLevelView();
    }

    /// <summary>
    /// Runs every frame through WindowManager.onUpdate while an open, unfinished dungeon is shown,
    /// rewriting the time left until expireTime.
    /// </summary>
    private void CutDownTime()
    {
        closeTimes.text = GameMessage.GetLang("krGuildLevelCloseTime") + ":\n" + TimeUtil.SecondsToTime_One((dungeonInfo.expireTime - System.DateTime.Now).TotalSeconds);
    }

    void RefreshDungeonInfo()
    {
        //隐藏换关
        int idx = Singleton<GuildDungeonMgr>.Instance.dungeonList.IndexOf(dungeonInfo);
        // Arrows are hidden at the ends of the list; e.g. with three dungeons, index 0 hides left
        // and index 2 hides right.
        buttonLeft.gameObject.SetActive(idx > 0);
        buttonRight.gameObject.SetActive(idx < Singleton<GuildDungeonMgr>.Instance.dungeonList.Count - 1);
        bool isFighting = Singleton<GuildDungeonMgr>.Instance.CheckDungeonFighting(dungeonInfo, false);
        bool isUnlock = Singleton<GuildDungeonMgr>.Instance.CheckDungeonUnlock(dungeonInfo, false);
        //按钮权限判断
        bool canOperate = Singleton<GuildMgr>.Instance.memberInfo.jobInfo.GuildJob == GuildJob.President || Singleton<GuildMgr>.Instance.memberInfo.jobInfo.GuildJob == GuildJob.Elder;
        // Start is shown only to a president or elder, and only while the dungeon is unlocked and
        // not being fought.
        buttonStart.gameObject.SetActive(canOperate && !isFighting && isUnlock);
        //左边:刷新和次数
        levelName.text = dungeonInfo.dungeonData.GetName();
        // Remaining attempts; zero or below is drawn in red, e.g. DayRepeat 3 with 3 attempts
        // shows a red 0/3.
        int left = dungeonInfo.dungeonData.DayRepeat - dungeonInfo.attempts;
        string leftColor = left <= 0 ? "[FF0000]" : "[FFFFFF]";
        challengeTimes.text = string.Format("{0}{1}[-]/{2}", leftColor, left, dungeonInfo.dungeonData.DayRepeat);
        //右边:进度
        float percentValue = (float)dungeonInfo.progress / 10000;
        dungeonProgress.value = percentValue;
        percent.text = string.Format("{0:P2}", percentValue);
        //boss一整个进度条的比例值
        float bossPercentValue = (float)dungeonInfo.dungeonData.BossProgress / 10000;
        // Moves only the marker's x to the BossProgress fraction along the bar's foreground
        // widget.
        Vector3 pos = bossPercent.CulculateWidgetPercentPosition(dungeonProgress.foregroundWidget, bossPercentValue);
        bossPercent.localPosition = bossPercent.localPosition.SetX(pos.x);
        //下边:挑战按钮和进度
        left = dungeonInfo.dungeonData.DayRefreshTimes - dungeonInfo.todayRefreshTimes;
        leftColor = left <= 0 ? "[FF0000]" : "[FFFFFF]";
        string desc = string.Format("({0}{1}[-]/{2})", leftColor, left, dungeonInfo.dungeonData.DayRefreshTimes);
        // States other than NotOpen and Open leave the button text and close label unchanged.
        switch (dungeonInfo.state)
        {
            case GuildDungeonState.NotOpen:
                buttonStart.content.text = GameMessage.GetLang("$GuildLevel_Open") + desc;
                closeTimes.text = GameMessage.GetLang("$GuildLevel_Closed");
                EventDelegate.Remove(WindowManager.Instance.onUpdate, CutDownTime);
                break;
            case GuildDungeonState.Open:
                // A full dungeon stops the countdown and shows the finished text instead.
                if (percentValue >= 1)
                {
                    EventDelegate.Remove(WindowManager.Instance.onUpdate, CutDownTime);
                    closeTimes.text = GameMessage.GetLang("$GuildLevel_Finish");
                } 
                else
                {
                    // Starts the per-frame countdown and writes its first value right away, so the
                    // label does not wait for the next update.
                    EventDelegate.Add(WindowManager.Instance.onUpdate, CutDownTime);
                    closeTimes.text = GameMessage.GetLang("$GuildLevel_TimeLimit") + '\n' + TimeUtil.SecondsToTime_One((dungeonInfo.expireTime - System.DateTime.Now).TotalSeconds);
                }
                buttonStart.content.text = GameMessage.GetLang("$GuildLevel_Reset") + desc;
                break;
        }
        // Enabled only while refreshes remain, whatever the state.
        buttonStart.isEnabled = left > 0;
    }

    void RefreshLevelView()
    {
        //boss level
        int bossLevelID = dungeonInfo.dungeonData.BossLevelID;
        GuildLevelInfo bossInfo = Singleton<GuildDungeonMgr>.Instance.GetDungeonLevelInfo(bossLevelID);
        // The boss info is flagged before it is shown.
        bossInfo.isBossLevel = true;
        bossLevel.SetGroupValue(bossInfo, true);
        // The damage rank button is usable once the boss level is no longer locked.
        damageRank.isEnabled = bossInfo.state != GuildLevelState.Locked;
        //normal Level
        int normalCount = Mathf.Min(normalLevelList.Length, dungeonInfo.dungeonData.NormalLevelIDList.Count);
        for (int i = 0; i < normalCount; i++)
        {
            int normalID = dungeonInfo.dungeonData.NormalLevelIDList[i];
            GuildLevelInfo normalInfo = Singleton<GuildDungeonMgr>.Instance.GetDungeonLevelInfo(normalID);
            normalLevelList[i].SetGroupValue(normalInfo, false);
        }
        for (int i = normalCount; i < normalLevelList.Length; i++)
        {
            normalLevelList[i].SetGroupValue(null, false);
        }
    }

    void OpenGuildDungeon()
    {
        // The role is checked again at click time, showing a message instead of acting.
        if (Singleton<GuildMgr>.Instance.memberInfo.jobInfo.GuildJob != GuildJob.President && Singleton<GuildMgr>.Instance.memberInfo.jobInfo.GuildJob != GuildJob.Elder)
        {
            GameMessage.ShowMessage("OnlyPresidentUsed");
            return;
        }
        switch (dungeonInfo.state)
        {
            case GuildDungeonState.NotOpen:
                // Asks for confirmation of the CostDonate price against the guild's current
                // donate, then sends the restart request for this dungeon id.
                BaseWindowWrapper<OpenFunctionWindow>.instance.OpenFunctionTips(dungeonInfo.dungeonData.CostDonate,
                    Singleton<GuildMgr>.Instance.guildInfo.donate, "$Win_GuildLevelOpen_Title",
                    () => {
                        Singleton<GuildDungeonMgr>.Instance.Send_RestartGuildDungeo(dungeonInfo.dungeonData.ID);
                });
                break;
            case GuildDungeonState.Open:
                // A reset goes through RestartGuildDungeon after the same cost confirmation.
                BaseWindowWrapper<OpenFunctionWindow>.instance.OpenFunctionTips(dungeonInfo.dungeonData.CostDonate,
                    Singleton<GuildMgr>.Instance.guildInfo.donate, "$Win_GuildLevelReset_Title", RestartGuildDungeon);
                break;
        }
    }

    void RestartGuildDungeon()
    {
        // A cleared dungeon (progress 10000) restarts at once; an unfinished one needs a second
        // confirmation, and cancelling does nothing.
        if (dungeonInfo.progress >= 10000)
        {
            Singleton<GuildDungeonMgr>.Instance.Send_RestartGuildDungeo(dungeonInfo.dungeonData.ID);
        }
        else
        {
            BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("$GuildLevel_RestartTip"),
                () => {
                Singleton<GuildDungeonMgr>.Instance.Send_RestartGuildDungeo(dungeonInfo.dungeonData.ID);
            }, UnityEngineExtends.DoNothing);
        }
    }

    void ViewDamageRank()
    {
        // Only sends the query; the rank window opens when the reply reaches
        // S10a6_QueryDamageRank.
        Singleton<GuildDungeonMgr>.Instance.Send_QueryDungeonLevelRank(dungeonInfo.dungeonData.BossLevelID);
    }

    void ChangeLeft()
    {
        int idx = Singleton<GuildDungeonMgr>.Instance.dungeonList.IndexOf(dungeonInfo);
        // Clamped at the first dungeon, so pressing left there just redraws the same one.
        if (idx > 0)
        {
            idx--;
        }
        dungeonInfo = Singleton<GuildDungeonMgr>.Instance.dungeonList[idx];
        RefreshWnd();
    }
    void ChangeRight()
    {
        int idx = Singleton<GuildDungeonMgr>.Instance.dungeonList.IndexOf(dungeonInfo);
        if (idx < Singleton<GuildDungeonMgr>.Instance.dungeonList.Count - 1)
        {
            idx++;
        }
        GuildDungeonInfo curDungeon = Singleton<GuildDungeonMgr>.Instance.dungeonList[idx];
        // If CheckDungeonUnlock rejects the next dungeon, the move is refused and the current
        // dungeon stays.
        if (!Singleton<GuildDungeonMgr>.Instance.CheckDungeonUnlock(curDungeon, true))
        {
            return;
        }
        dungeonInfo = curDungeon;
        RefreshWnd();
    }

    /// <summary>
    /// 进入公会界面
    /// </summary>
    /// <param name="_msg"></param>
    void OnGetGuildInfo(RenreVio.NetworkPacket _msg)
    {
        // The guild info reply only updates the donate label.
        guildDonate.text = Singleton<GuildMgr>.Instance.guildInfo.donate.ToString();
    }

    void S10a1_UpdateGuildDungeon(RenreVio.NetworkPacket _msg)
    {
        // Only the dungeon half is redrawn; level nodes update through the 16/166 handler.
        RefreshDungeonInfo();
    }

    void S10a6_UpdateGuildLevel(RenreVio.NetworkPacket _msg)
    {
        RefreshLevelView();
    }

    void S10a6_QueryDamageRank(RenreVio.NetworkPacket _msg)
    {
        BaseWindowWrapper<GuildLevelRankWindow>.Open();
    }

    void S10b0_RestartGuildDungeon(RenreVio.NetworkPacket _msg)
    {
        // Any result other than success is shown through GameMessage using the result's enum name.
        var data = _msg.GetPacketData<c2g.S_RestartGuildDungeon.data>();
        var result = data.result;
        switch (result)
        {
            case core.ProtoEnum.RestartGuildDungeon.RESTART_GUILD_DUNGEON_SUCCESS:
                RefreshWnd();
                break;
            default:
                GameMessage.ShowMessage(data.result.ToString());
                break;
        }
    }

    void S10b1_EnterGuildLevel(RenreVio.NetworkPacket _msg)
    {
        var data = _msg.GetPacketData<c2g.S_EnterGuildLevel.data>();
        var result = data.result;
        switch (result)
        {
            case core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS:
                // The level id from the reply, not the clicked node, selects the info passed to
                // the prepare window.
                BaseWindowWrapper<GuildLevelPrepareWindow>.instance.OpenGuildLevelPrepare(Singleton<GuildDungeonMgr>.Instance.GetDungeonLevelInfo(data.levelId));
                break;
            default:
                GameMessage.ShowMessage(data.result.ToString());
                break;
        }
    }

    /// <summary>
    /// 进入副本查看
    /// </summary>
    /// <param name="_dungeonID"></param>
    public void OpenGuildLevel(int _dungeonID)
    {
        // The dungeon is set before opening, because OnOpen refreshes from dungeonInfo at once;
        // the resource bar window opens alongside.
        dungeonInfo = Singleton<GuildDungeonMgr>.Instance.GetDungeonInfo(_dungeonID);
        WindowManager.Instance.OpenAndRecordAllOpen<GuildLevelWindow>(BaseWindowWrapper<GuildLevelWindow>.instance, BaseWindowWrapper<PlayerResourceBarWindow>.instance);
    }

    [Serializable]
    public class GuildLevelGroup : UIGroup
    {
        public UILabelEx levelName;
        public UISprite useCamp;
        public UIProgressBar progress;
        public UILabelEx percent;
        public GameObject finish;

        public UISprite opening;
        public GameObject fighting;
        public GameObject locked;

        public UISprite playerIcon;
        public UILabelEx playerName;
        public UILabelEx playerLevel;
        public UILabelEx fightTime;

        /// <summary>
        /// Set by SetGroupValue and read by the click and countdown handlers.
        /// </summary>
        public GuildLevelInfo dungeonLevelInfo;

        public override void InitGroup(GameObject _parent)
        {
            base.InitGroup(_parent);
            groupButton = NGUITools.AddMissingComponent<UIEventTrigger>(_parent);
            levelName = _parent.GetChildControl<UILabelEx>("Lbl_Level");
            useCamp = _parent.GetChildControl<UISprite>("Spt_Limit");
            progress = _parent.GetChildControl<UIProgressBar>("UIPrg_Progress");
            percent = _parent.GetChildControl<UILabelEx>("UIPrg_Progress/Lbl_Content");
            finish = _parent.GetChildControl<Transform>("Spt_Done").gameObject;
			opening = _parent.GetChildControl<UISprite>("Spt_Open");
            opening.gameObject.SetActive(true);
			fighting = _parent.GetChildControl<Transform>("Container_Player").gameObject;
            locked = _parent.GetChildControl<Transform>("Spt_Lock").gameObject;

            playerIcon = _parent.GetChildControl<UISprite>("Container_Player/Spt_Player");
            playerName = _parent.GetChildControl<UILabelEx>("Container_Player/Lbl_Name");
            playerLevel = _parent.GetChildControl<UILabelEx>("Container_Player/Lbl_Level");
            fightTime = _parent.GetChildControl<UILabelEx>("Container_Player/Lbl_Fighting");
        }

        /// <summary>
        /// A null level hides the node, resets sid and calls ClearGroup. Otherwise the markers
        /// follow progress and state: done at 10000, the open effect on any unfinished, unlocked
        /// level, the open sprite only when Free, the player container when Prepare or Fighting,
        /// and the lock when Locked.
        /// </summary>
        public void SetGroupValue(GuildLevelInfo _guildLevel, bool _isBoss)
        {
            sid = _guildLevel != null ? _guildLevel.dungeonLevelData.ID : 0;
            parent.SetActive(_guildLevel != null);
            if (_guildLevel == null)
            {
                ClearGroup();
                return;
            }
            dungeonLevelInfo = _guildLevel;
            levelName.text = _guildLevel.levelData.GetName();
            RefIcon.SetSprite(useCamp, Singleton<GeneralDefine>.Instance.GetCampIcon(_guildLevel.levelData.UseCampType));
            float percentValue = (float)_guildLevel.progress / 10000;
            progress.value = percentValue;
            percent.text = string.Format("{0:P2}", percentValue);
            finish.SetActive(_guildLevel.progress >= 10000);

            if (_guildLevel.progress < 10000 && _guildLevel.state != GuildLevelState.Locked)
            {
                // Effect names differ between the boss node and normal nodes, e.g. the boss uses
                // UI_Guild_2_B and UI_Guild_2_F.
                UIWidgetEffect.BeginEffect(BaseWindowWrapper<GuildLevelWindow>.instance,  _isBoss ? "UI_Guild_2_B" : "UI_Guild_1_B", opening.gameObject);
                UINormalEffect.BeginEffect(BaseWindowWrapper<GuildLevelWindow>.instance,  _isBoss ? "UI_Guild_2_F" : "UI_Guild_1_F", opening.gameObject);
            }
            else
            {
                UIWidgetEffect.StopEffect(opening.gameObject);
                UINormalEffect.StopEffect(opening.gameObject);
            }

            opening.enabled = _guildLevel.progress < 10000 && _guildLevel.state == GuildLevelState.Free;
            fighting.SetActive(_guildLevel.progress < 10000 && 
                (_guildLevel.state == GuildLevelState.Prepare || _guildLevel.state == GuildLevelState.Fighting));
            locked.SetActive(_guildLevel.state == GuildLevelState.Locked);
            // A countdown to dueTime runs for every level; when it finishes, TimeOut asks the
            // server for fresh info on this level.
            UICutDown cutDown = UICutDown.Begin(fightTime, _guildLevel.dueTime, string.Empty);
            fightTime.gameObject.SetActive(true);
            EventDelegate.Add(cutDown.onFinished, TimeOut);
            if (_guildLevel.state == GuildLevelState.Prepare || _guildLevel.state == GuildLevelState.Fighting)
            {
                // The challenger icon is set only while someone is preparing or fighting, but the
                // name and level are written in every state.
                RefIcon.SetSprite(playerIcon, _guildLevel.challenger.icon);
            }
            playerName.text = _guildLevel.challenger.name;
            playerLevel.text = _guildLevel.challenger.teamLevel.ToString();
            EventDelegate.Add(groupButton.onClick, EnterGuildLevel);
        }

        void TimeOut()
        {
            Singleton<GuildDungeonMgr>.Instance.Send_QueryGuildLevelInfo(dungeonLevelInfo.dungeonLevelData.ID);
        }

        public void EnterGuildLevel()
        {
            // Seconds since midnight; a time between GuildDungeonCloseTime and
            // GuildDungeonOpenTime counts as closed, e.g. with close 0 and open 28800, 10800
            // (03:00) is refused.
            double curSeconds = (System.DateTime.Now.TimeOfDay).TotalSeconds;
            if (curSeconds >= Singleton<GeneralDefine>.Instance.GuildDungeonCloseTime && curSeconds <= Singleton<GeneralDefine>.Instance.GuildDungeonOpenTime)
            {
                GameMessage.ShowMessage("GuildDungeonClosed");
                return;
            }
            // Cleared, locked or occupied levels ignore the click without a message.
            if (dungeonLevelInfo.progress >= 10000 || dungeonLevelInfo.state == GuildLevelState.Locked
                || dungeonLevelInfo.state == GuildLevelState.Prepare || dungeonLevelInfo.state == GuildLevelState.Fighting)
            {
                return;
            }
            // Attempts are counted per dungeon, on the window's current dungeonInfo, not per
            // level.
            if(BaseWindowWrapper<GuildLevelWindow>.instance.dungeonInfo.attempts >= BaseWindowWrapper<GuildLevelWindow>.instance.dungeonInfo.dungeonData.DayRepeat)
            {
                GameMessage.ShowMessage("TimesOut");
                return;
            }
            // The reply is handled by S10b1_EnterGuildLevel on the window.
            Singleton<GuildDungeonMgr>.Instance.Send_EnterGuildLevel(dungeonLevelInfo.dungeonLevelData.ID);
        }
    }
}
