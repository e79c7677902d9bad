/*
 * Builds the pre-battle window for attacking one guild-war stronghold, in one of two modes.
 * OpenPlunderPrepare sets the mode in the static fields type and strongHoldInfo before the window
 * opens. OnOpen shows the player's normal team, then RefreshPointInfo fills the stronghold panel
 * (defender health and a countdown for Plunder, a monster model preview for EmptyFight), and
 * RefreshDamageRank fills a pooled ranking list. Starting a fight records the team's card ids in
 * GuildWarMgr and sends the begin request. The close button, the global return event, a war-state
 * packet and an expired countdown all leave through OnReturn.
 */
using core;
using c2g;
using RenreVio;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// OpenPlunderPrepare must set the static type and strongHoldInfo before the window opens, because
/// OnOpen and OnReturn read them.
/// </summary>
public class GuildPlunderPrepareWindow : BaseWindowWrapper<GuildPlunderPrepareWindow>
{
    #region 指针处理
    /// <summary>
    /// 据点类型
    /// </summary>
    public enum PointType
    {
        /// <summary>
        /// The stronghold still has a garrison: the window shows the defender's team and health and
        /// runs a preparation countdown.
        /// </summary>
        Plunder,
        /// <summary>
        /// The stronghold has no garrison: the window shows a monster preview from the empty level
        /// and runs no countdown.
        /// </summary>
        EmptyFight
    }

    /// <summary>
    /// 据点的伤害排行对象
    /// </summary>
    public class GuildRankGroup : UIGroup
    {
        /// <summary>
        /// 排名
        /// </summary>
        public UILabelEx ranking;

        /// <summary>
        /// 排名
        /// </summary>
        public UISprite sptRanking;

        /// <summary>
        /// 公会的头像
        /// </summary>
        public UISprite guildIcon;

        /// <summary>
        /// 公会的名称
        /// </summary>
        public UILabelEx guildName;

        /// <summary>
        /// 伤害值
        /// </summary>
        public UILabelEx score;

        /// <summary>
        /// The rank sprite is a child of the rank label, so hiding the label in SetGroupValue also
        /// hides the sprite.
        /// </summary>
        public override void InitGroup(GameObject _parent)
        {
            base.InitGroup(_parent);
            ranking = _parent.GetChildControl<UILabelEx>("Lbl_Rank");
            sptRanking = _parent.GetChildControl<UISprite>("Lbl_Rank/Spt_Rank");
            guildIcon = _parent.GetChildControl<UISprite>("Spt_Icon");
            guildName = _parent.GetChildControl<UILabelEx>("Lbl_Name");
            score = _parent.GetChildControl<UILabelEx>("Lbl_Score");
        }

        /// <summary>
        /// A null entry hides the row, clears it and leaves sid at 0; otherwise the row is filled
        /// according to the mode.
        /// </summary>
        public void SetGroupValue(GuildRankInfo _data, PointType _type)
        {
            sid = (_data != null) ? (_data.sid) : (0);
            parent.SetActive(_data != null);
            if (_data == null)
            {
                ClearGroup();
                return;
            }
            // Plunder rows show the guild icon, EmptyFight rows show the rank label and its sprite
            // instead, so the two never show together.
            ranking.gameObject.SetActive(_type == PointType.EmptyFight);
            guildIcon.gameObject.SetActive(_type == PointType.Plunder);

            switch (_type)
            {
                case PointType.Plunder:
                    GuildMgr.SetGuildIcon(guildIcon, _data.icon);
                    guildName.text = _data.name;
                    score.text = GameMessage.GetLang("guildDamageScore") + ":" + _data.score.ToString();
                    break;
                case PointType.EmptyFight:
                    // Ranks of 3 or lower get only an icon from ArenaRankIcon and an empty label;
                    // a higher rank gets its rank text over the shared "ArenaRankBg" sprite.
                    ranking.text = (_data.rank <= 3) ? string.Empty : GeneralDefine.GetRankString(_data.rank);
                    RefIcon.SetSprite(sptRanking, (_data.rank <= 3) ? ArenaMgr.ArenaRankIcon[_data.rank] : "ArenaRankBg");
                    guildName.text = _data.name;
                    score.text = GameMessage.GetLang("guildDamage") + ":" + _data.score.ToString();
                    break;
                default:
                    break;
            }

            // The rank is zero-padded to eight digits so the names compare in rank order as text,
            // e.g. rank 3 gives 00000003 and rank 12 gives 00000012, which sorts after it.
            parent.name = _data.rank.ToString("D8");
        }


    }

    #endregion

    #region UI控件

    /// <summary>
    /// 关闭按钮
    /// </summary>
    private UIButton btnClose;

    /// <summary>
    /// 据点名称
    /// </summary>
    private UILabelEx pointName;

    /// <summary>
    /// 据点说明
    /// </summary>
    private UILabelEx explain;

    /// <summary>
    /// 出战
    /// </summary>
    private UIButton beginFight;

    // 占领方的面板
    /// <summary>
    /// 占领方的图标、布阵缓存
    /// </summary>
    private GameObject defenderGo;

    /// <summary>
    /// 占领方的名称
    /// </summary>
    private UILabelEx defenderName;

    /// <summary>
    /// 占领方的头像
    /// </summary>
    private UISprite portrait;

    /// <summary>
    /// 占领方的进度条
    /// </summary>
    private UIProgressBar progress;

    /// <summary>
    /// 占领方的血量百分比 
    /// </summary>
    private UILabelEx percent;

    /// <summary>
    /// 占领方的布阵上限时间
    /// </summary>
    private UILabelEx prepareTime;

    // 其他的面板

    /// <summary>
    /// 布阵限时任务的奖励图标
    /// </summary>
    private UISprite rewardIcon;

    /// <summary>
    /// 布阵限时任务的奖励条目
    /// </summary>
    private UILabelEx rewardCount;

    /// <summary>
    /// 头像
    /// </summary>
    private UITexture avatar;

    /// <summary>
    /// 模型预览
    /// </summary>
    private ModelPreview preview;

    /// <summary>
    /// 排序的面板
    /// </summary>
    private UIPanel rankPanel;

    /// <summary>
    /// 排序的列表
    /// </summary>
    private UITable rankTable;

    /// <summary>
    /// 排序列表的滚动
    /// </summary>
    private UIScrollView rankScroll;

    /// <summary>
    /// 排序预设
    /// </summary>
    private GameObject rankPrefab;

    /// <summary>
    /// 对指定公会排名显示
    /// </summary>
    private UILabelEx viewMyRank;

    /// <summary>
    /// 我的布阵
    /// </summary>
    private UITeamDataGroup teamView = new UITeamDataGroup();

    /// <summary>
    /// 交换默认战队
    /// </summary>
    private UIButton changeTeam;

    #endregion

    #region 数据定义

    /// <summary>
    /// 剩余的布阵时间
    /// </summary>
    private DateTime dueTime;

    /// <summary>
    /// 列表数据集合
    /// </summary>
    private List<GuildRankGroup> signupGuildList = new List<GuildRankGroup>();

    /// <summary>
    /// 当前打开据点的类型
    /// </summary>
    public static PointType type = PointType.Plunder;

    #endregion


    #region 初始化 展示 关闭 重置

    /// <summary>
    /// 当前要打开的据点
    /// </summary>
    public static StrongHoldInfo strongHoldInfo = null;

    /// <summary>
    /// Binds every widget once. Pressing the defender container shows the defender's team tips, and
    /// releasing it hides them.
    /// </summary>
    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        #region 绑定控件
        btnClose = uiPrefab.GetChildControl<UIButton>("Btn_Close");
        pointName = uiPrefab.GetChildControl<UILabelEx>("Lbl_Title");
        explain = uiPrefab.GetChildControl<UILabelEx>("Lbl_Explain");
        beginFight = uiPrefab.GetChildControl<UIButton>("Btn_Fight");

        EventDelegate.Add(btnClose.onClick, OnReturn);
        EventDelegate.Add(beginFight.onClick, BeginFight);


        defenderGo = uiPrefab.GetChildControl<Transform>("Container_Defend").gameObject;
        var etTeamInfo = defenderGo.AddMissingComponent<UIEventTrigger>();
        EventDelegate.Add(etTeamInfo.onPress, ViewDefenderTeam);
        EventDelegate.Add(etTeamInfo.onRelease, Singleton<GuildWarTeamTips>.Instance.HideToolTips);

        defenderName = uiPrefab.GetChildControl<UILabelEx>("Container_Defend/Lbl_Name");
        portrait = uiPrefab.GetChildControl<UISprite>("Container_Defend/Spt_Player");
        progress = uiPrefab.GetChildControl<UIProgressBar>("Container_Defend/UIPrg_Hp");
        percent = uiPrefab.GetChildControl<UILabelEx>("Container_Defend/UIPrg_Hp/Lbl_Content");
        prepareTime = uiPrefab.GetChildControl<UILabelEx>("Container_Defend/Lbl_Time");

        rewardIcon = uiPrefab.GetChildControl<UISprite>("Lbl_Reward/Spt_Icon");
        rewardCount = uiPrefab.GetChildControl<UILabelEx>("Lbl_Reward");

        avatar = uiPrefab.GetChildControl<UITexture>("Tex_BossBg");
        #endregion

        #region 排序
        // The row pool starts empty, and RefreshDamageRank adds rows as it needs them.
        signupGuildList.Clear();
        rankPanel = uiPrefab.GetChildControl<UIPanel>("UISv_Rank/Panel");
        rankTable = uiPrefab.GetChildControl<UITable>("UISv_Rank/Panel/UIGrid");
        rankScroll = uiPrefab.GetChildControl<UIScrollView>("UISv_Rank/Panel");
        rankPrefab = uiPrefab.GetChildControl<Transform>("UISv_Rank/Panel/Prefab_Temp").gameObject;
        // The template stays hidden and is only cloned by RefreshDamageRank.
        rankPrefab.SetActive(false);

        viewMyRank = uiPrefab.GetChildControl<UILabelEx>("UISv_Rank/Lbl_Info");
        changeTeam = uiPrefab.GetChildControl<UIButton>("Btn_Exange");
        // The swap button opens the normal team window. The team shown here is refreshed only in
        // OnOpen.
        EventDelegate.Add(changeTeam.onClick, DefaultOpen.OpenNormalTeamWindow);
        teamView.InitGroup(uiPrefab.GetChildControl<Transform>("Container_Team").gameObject);
        #endregion

        subUIPanels.Add(rankPanel);
    }

    /// <summary>
    /// 创建前
    /// </summary>
    protected override void OnPreOpen()
    {
        base.OnPreOpen();

        // Both war-state packets (10,16) and (10,17) route to RefreshWarState while the window is
        // open. OnPreClose removes the same pairs, so each registration needs its matching
        // unregister.
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(10, 16, RefreshWarState);
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(10, 17, RefreshWarState);

        // The global return event also leaves this window through OnReturn, and OnPreClose unhooks
        // it.
        EventDelegate.Add(Launch.OnClickReturn, OnReturn);

    }

    /// <summary>
    /// 创建后
    /// </summary>
    protected override void OnOpen()
    {
        base.OnOpen();
        // The team is shown first. The point info and the ranking then read the static fields set
        // by OpenPlunderPrepare.
        teamView.SetGroupValue(Singleton<CardTeamMgr>.Instance.normalTeam);
        RefreshPointInfo();
        RefreshDamageRank();
    }

    /// <summary>
    /// 关闭前
    /// </summary>
    protected override void OnPreClose()
    {
        base.OnPreClose();

        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(10, 16, RefreshWarState);
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(10, 17, RefreshWarState);

        EventDelegate.Remove(Launch.OnClickReturn, OnReturn);
    }

    /// <summary>
    /// 关闭后
    /// </summary>
    protected override void OnClose()
    {
        base.OnClose();
        Singleton<GuildWarTeamTips>.Instance.HideToolTips();
        // Releases the model preview that RefreshPointInfo may have created in EmptyFight mode.
        ModelPreviewManager.Instance.DestroyModelPreview(preview, avatar.gameObject, avatar);
    }

    /// <summary>
    /// 返回操作
    /// </summary>
    public override void OnReturn()
    {
        // After the base return, only Plunder mode resets the team record and tells the server the
        // player left preparation for this stronghold; EmptyFight sends nothing.
        base.OnReturn();
        switch (type)
        {
            case PointType.Plunder:
                Singleton<CardTeamMgr>.Instance.normalTeam.ResetTeamRecord();
                Singleton<GuildWarMgr>.Instance.Send_ExitPlunderPrepare(strongHoldInfo.id);
                break;
            case PointType.EmptyFight:
                break;
            default:
                break;
        }
        // Stops the countdown in every mode, which also keeps CutDownTime from calling OnReturn
        // again once the time has run out.
        EventDelegate.Remove(WindowManager.Instance.onUpdate, CutDownTime);
    }

    #endregion

    #region 数据刷新

    /// <summary>
    /// 刷新据点数据
    /// </summary>
    private void RefreshPointInfo()
    {
        // The explain label reads pointLevel later. It stays null if neither mode's lookup finds a
        // level.
        RefLevel pointLevel = null;
        defenderGo.SetActive(type == PointType.Plunder);
        switch (type)
        {
            case PointType.Plunder:
                ArenaOpponentInfo defender = Singleton<GuildWarMgr>.Instance.defender;
                defenderName.text = defender.name;
                RefIcon.SetSprite(portrait, defender.icon);

                // Each GuildWarCardInfo card in the defender's battle and reserve rows adds 1 to
                // sumHealth and its health fraction to curHealth. A negative curHp counts as full
                // health, 0 adds nothing, and any other value adds curHp/maxHp. Example: battle
                // cards at -1 and at 50 of 200, plus a reserve card at 0, give 1.25 / 3, about
                // 0.4167, shown as roughly 41.67% by the P2 format.
                float curHealth = 0f, sumHealth = 0f;
                List<CardInfo> battleCards = Singleton<GuildWarMgr>.Instance.defenderTeam.recordBattle;
                for (int i = 0; i < battleCards.Count; i++)
                {
                    // Cards of any other CardInfo type are skipped and don't count toward the
                    // total.
                    if (!(battleCards[i] is GuildWarCardInfo)) continue;
                    GuildWarCardInfo card = battleCards[i] as GuildWarCardInfo;
                    sumHealth++;
                    if (card.curHp != 0)
                    {
                        curHealth += (card.curHp < 0) ? 1f : (float)card.curHp / (float)card.maxHp;
                    }
                }
                List<CardInfo> reserveCards = Singleton<GuildWarMgr>.Instance.defenderTeam.recordReserve;
                for (int i = 0; i != reserveCards.Count; ++i)
                {
                    if (!(reserveCards[i] is GuildWarCardInfo)) continue;
                    GuildWarCardInfo card = reserveCards[i] as GuildWarCardInfo;
                    sumHealth++;
                    if (card.curHp != 0)
                    {
                        curHealth += (card.curHp < 0) ? 1f : (float)card.curHp / (float)card.maxHp;
                    }
                }

                // The result is the mean health fraction over the counted cards, fed to the bar
                // and to the percent label.
                float value = curHealth / sumHealth;
                this.progress.value = value;
                percent.text = string.Format("{0:P2}", value);
                // In this mode the description level comes from PlunderLevelID; EmptyFight uses
                // EmptyLevelID.
                pointLevel = RefLevel.GetRefLevel(strongHoldInfo.strongHold.PlunderLevelID);
                break;
            case PointType.EmptyFight:
                pointLevel = RefLevel.GetRefLevel(strongHoldInfo.strongHold.EmptyLevelID);
                // A preview is built only when the level has at least one monster, using the first
                // monster's card data.
                if (pointLevel != null && pointLevel.Monsters.Count > 0)
                {
                    RefCard emptyAvatar = RefCard.GetCardData(pointLevel.Monsters[0]);
                    // The old preview is destroyed and the field cleared before creating a new
                    // one, so a failed creation leaves preview null rather than pointing at the
                    // destroyed preview.
                    ModelPreviewManager.Instance.DestroyModelPreview(preview, avatar.gameObject, avatar);
                    preview = null;
                    preview = ModelPreviewManager.Instance.CreateModelPreview(emptyAvatar, avatar);
                    // Click and drag on the avatar texture are forwarded to the preview only when
                    // one was created.
                    if (preview != null)
                    {
                        UIEventListener.Get(avatar.gameObject).onClick = preview.ClickAvatar;
                        UIEventListener.Get(avatar.gameObject).onDrag = preview.DragAvatar;
                    }
                }
                break;
            default:
                break;
        }

        // The title is the stronghold name followed, in parentheses, by the quality score and the
        // localized score word.
        pointName.text = strongHoldInfo.strongHold.GetName() + string.Format("({0})", strongHoldInfo.strongHoldQuality.Score + GameMessage.GetLang("$Win_Act_Divination_Score"));
        explain.text = (pointLevel != null) ? pointLevel.GetIntro() : string.Empty;
        // The fight button stays enabled only while today's guild-war challenge count is below
        // GuildWarDailyChallengeCount; reaching the limit disables it.
        beginFight.isEnabled = (Singleton<DailyRefreshValueMgr>.Instance.GetDailyRefreshValue(DailyRefresh_ValueType.GuildWarChallenge) < PluginSingleton<GeneralDefine>.Instance.GuildWarDailyChallengeCount);

        // Only the first reward is shown, because the loop breaks after one pass. An empty list
        // leaves the icon and count as they were.
        List<RewardStruct> rewards = RefReward.GetRewardList(strongHoldInfo.strongHoldQuality.RewardID);
        for (int i = 0; i < rewards.Count; i++)
        {
            RewardStruct reward = rewards[i];
            RefIcon.SetSprite(rewardIcon, RefUniformItem.GetItemIconID(reward.ItemType, reward.ItemID));
            rewardCount.text = GameMessage.GetLang("$GuildWar_OwnReward", reward.count);
            break;
        }
    }

    /// <summary>
    /// 刷新伤害排行榜
    /// </summary>
    private void RefreshDamageRank()
    {
        // The row pool grows to match plunderGuildList. Rows beyond the list are hidden, not
        // destroyed, so later refreshes reuse them.
        int count = Singleton<GuildWarMgr>.Instance.plunderGuildList.Count;

        int rank = 0;
        for (int i = 0; i < count; i++)
        {
            if (signupGuildList.Count <= i)
            {
                GuildRankGroup item = new GuildRankGroup();
                item.InitGroup(NGUITools.AddChild(rankTable.gameObject, rankPrefab));
                signupGuildList.Add(item);
            }

            // The player's guild is matched by sid. If it is absent, rank stays 0 and viewMyRank
            // is left empty.
            if (Singleton<GuildWarMgr>.Instance.plunderGuildList[i].sid == Singleton<GuildMgr>.Instance.guildInfo.sid)
            {
                rank = Singleton<GuildWarMgr>.Instance.plunderGuildList[i].rank;
            }

            // Every row takes the current mode, so the whole list switches between icon and rank
            // display together.
            signupGuildList[i].SetGroupValue(Singleton<GuildWarMgr>.Instance.plunderGuildList[i], type);
        }
        for (int i = count; i < signupGuildList.Count; i++)
        {
            signupGuildList[i].parent.SetActive(false);
        }

        viewMyRank.text = (rank != 0) ? (GameMessage.GetLang("Rank") + rank) : (string.Empty);

        // The table is repositioned once after all rows are filled, and then the scroll view
        // returns to its start.
        rankTable.Reposition();
        rankScroll.ResetPosition();
    }

    #endregion

    #region 逻辑处理
    /// <summary>
    /// 剩余时间刷新
    /// </summary>
    private void CutDownTime()
    {
        // Runs every frame through WindowManager.onUpdate and only in Plunder mode. The seconds
        // left can drop below zero; at 0 or below the window returns, which also unhooks this
        // method.
        double time = dueTime.Subtract(DateTime.Now).TotalSeconds;
        prepareTime.text = TimeUtil.SecondsToTime_One(time);
        if (time <= 0)
        {
            OnReturn();
        }
    }

    /// <summary>
    /// 查看对方布阵
    /// </summary>
    private void ViewDefenderTeam()
    {
        // The tooltip is anchored at the top of the defender container and uses the defender team
        // and info held by GuildWarMgr.
        Singleton<GuildWarTeamTips>.Instance.ShowTeamTips(defenderGo, UIWidget.Pivot.Top,
            Singleton<GuildWarMgr>.Instance.defenderTeam, Singleton<GuildWarMgr>.Instance.defender);
    }

    /// <summary>
    /// 开始战斗
    /// </summary>
    private void BeginFight()
    {
        // 布阵未满有弹窗提示
        if (Singleton<CardTeamMgr>.Instance.normalTeam.CheckBattleNotFull())
        {
            // If the battle row isn't full, a prompt asks first: Accept goes on to RecordFightData
            // and Cancel does nothing.
            BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(GameMessage.GetLang("WaringNotFull"),
                GameMessage.GetLang("Cancel"), GameMessage.GetLang("Accept"), UnityEngineExtends.DoNothing, RecordFightData);
        }
        else
        {
            RecordFightData();
        }
    }

    /// <summary>
    /// 记录战斗数据
    /// </summary>
    private void RecordFightData()
    {
        // With fewer than 3 minutes left before the stage ends, a message is shown and nothing
        // starts, leaving the countdown running.
        TimeSpan time = Singleton<GuildWarMgr>.Instance.guildWarInfo.stageDueTime.Subtract(DateTime.Now);
        if (time.TotalMinutes < 3)
        {
            GameMessage.ShowMessage("GuildWar_Calculate");
            return;
        }

        // From here the fight goes ahead: the countdown stops so it can't close the window, and
        // GuildWarMgr's per-fight counter and lists are emptied.
        EventDelegate.Remove(WindowManager.Instance.onUpdate, CutDownTime);
        Singleton<GuildWarMgr>.Instance.fightCount = 0;
        Singleton<GuildWarMgr>.Instance.teamHpList.Clear();
        Singleton<GuildWarMgr>.Instance.damageRecordList.Clear();
        Singleton<GuildWarMgr>.Instance.prize.Clear();

        // Checks the first 4 battle slots and, below, the first 3 reserve slots of the normal
        // team. Each filled slot adds an entry keyed by the card's sId with curHp -1 and curEnergy
        // 0, and empty slots are skipped.
        for (int i = 0; i < 4; i++)
        {
            // 战队数据记录
            if (Singleton<CardTeamMgr>.Instance.normalTeam.recordBattle[i] != null)
            {
                core.TDMineInfo.tdCardInfo battleCardHp = new core.TDMineInfo.tdCardInfo();
                battleCardHp.curEnergy = 0;
                battleCardHp.curHp = -1;
                battleCardHp.sid = Singleton<CardTeamMgr>.Instance.normalTeam.recordBattle[i].sId;
                Singleton<GuildWarMgr>.Instance.teamHpList.Add(battleCardHp.sid, battleCardHp);
            }
        }

        for (int i = 0; i < 3; i++)
        {
            // 战队数据记录
            if (Singleton<CardTeamMgr>.Instance.normalTeam.recordReserve[i] != null)
            {
                core.TDMineInfo.tdCardInfo reserveCardHp = new core.TDMineInfo.tdCardInfo();
                reserveCardHp.curEnergy = 0;
                reserveCardHp.curHp = -1;
                reserveCardHp.sid = Singleton<CardTeamMgr>.Instance.normalTeam.recordReserve[i].sId;
                Singleton<GuildWarMgr>.Instance.teamHpList.Add(reserveCardHp.sid, reserveCardHp);
            }
        }

        // The begin request is sent only after teamHpList holds the whole team.
        Singleton<GuildWarMgr>.Instance.Send_BeginPlunderFight(strongHoldInfo.id);
    }

    /// <summary>
    /// 刷新战斗状态
    /// </summary>
    private void RefreshWarState(NetworkPacket _msg)
    {
        // The window closes by itself when either war state packet reports that the Plunder stage has ended.
        if (Singleton<GuildWarMgr>.Instance.guildWarInfo.state != GuildWarState.Plunder)
        {
            // Any war state other than Plunder reported by either packet closes the window through
            // OnReturn.
            OnReturn();
        }
    }

    #endregion

    #region 开关接口

    /// <summary>
    /// 打开攻打据点窗口
    /// </summary>
    /// <param name="_id"></param>
    public void OpenPlunderPrepare(int _id)
    {
        // The stronghold is stored in the static field that the refresh methods and OnReturn read.
        strongHoldInfo = Singleton<GuildWarMgr>.Instance.GetStrongHoldInfo(_id);
        if (strongHoldInfo.garrisonCount > 0)
        {
            // A garrisoned stronghold opens in Plunder mode with a countdown of
            // GuildWarPrepareTime seconds from now. The countdown is hooked before the window
            // opens.
            dueTime = DateTime.Now.AddSeconds(PluginSingleton<GeneralDefine>.Instance.GuildWarPrepareTime);
            type = PointType.Plunder;
            EventDelegate.Add(WindowManager.Instance.onUpdate, CutDownTime);
            WindowManager.Instance.OpenAndRecordAllOpen<GuildPlunderPrepareWindow>(instance);
        }
        else if (strongHoldInfo.state == StrongHoldState.Empty || strongHoldInfo.garrisonCount <= 0)
        {
            // Without a garrison the window opens in EmptyFight mode with no countdown, so dueTime
            // is not set.
            type = PointType.EmptyFight;
            WindowManager.Instance.OpenAndRecordAllOpen<GuildPlunderPrepareWindow>(instance);
        }
        else
        {
            Debug.LogError("据点战斗错误");
        }

    }

    #endregion

}
