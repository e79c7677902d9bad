/*
 * Shows an eight-player knockout room: the bracket's progress bars, a portrait for each player, a
 * fight button for the player's current group, the reward ranks and a scrolling event log.
 * OnInitUIControlLogic finds every control and fills the group-keyed dictionaries before anything
 * else reads them. OnPreOpen registers the network handlers and OnPreClose removes the same ones.
 * Most server replies call Refresh, which reads the manager's room info and redraws everything.
 * Refresh then starts RefreshProgress, which fills bars instantly for rounds already shown and
 * animates rounds reached since lastRound. The window may then play a win or fail effect and open
 * the reward chests; quitting the room resets lastRound and every bar so the next room starts from
 * the first round.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using core;
using core.ProtoEnum;
using c2g;
using RenreVio;

public class ChampionshipReadyWindow : BaseWindowWrapper<ChampionshipReadyWindow>
{
    #region UI变量定义
    /// <summary>
    /// The bar segments that light up when one side of one group wins. idx 0 is the left player's
    /// path and idx 1 the right player's, as GetWinerProgressGroup picks them.
    /// </summary>
    public class ProgressGroup
    {
        public JBSGroupNo status;
        public JBSRoomRound round;
        public int idx;
        public int totalDelay = 0;

        /// <summary>
        /// Built from the group enum name and idx, for example "Group_8to4_A_0", so the animation
        /// curve name started in PlayMove differs for every group.
        /// </summary>
        public string tag = string.Empty;
        public List<UIProgressBarEx> lines = new List<UIProgressBarEx>();

        /// <summary>
        /// Hides every segment (value 0, alpha 0) so the bracket starts empty. totalDelay becomes
        /// the segment count because PlayMove spends one second per segment; two segments give a 2
        /// second animation.
        /// </summary>
        public ProgressGroup(JBSGroupNo _status, int _idx, params UIProgressBarEx[] _lines)
        {
            this.tag = string.Format("{0}_{1}", _status, _idx);
            this.status = _status;
            this.idx = _idx;
            this.round = Championship.RoomInfo.ConvertTo(this.status);
            this.lines.Clear();
            for (var i = 0; i < _lines.Length; i++)
            {
                var line = _lines[i];
                line.value = 0;
                line.alpha = 0;
                this.lines.Add(line);
            }
            totalDelay = this.lines.Count;
        }


        /// <summary>
        /// Fills and shows all segments at once, with no animation; used for rounds whose result
        /// was already shown.
        /// </summary>
        public void SetValue()
        {
            for (var i = 0; i < this.lines.Count; i++)
            {
                var line = this.lines[i];
                line.alpha = 1;
                line.value = 1;
            }
        }

        /// <summary>
        /// Animates the segments one after another: each goes from its current value to 1 over one
        /// second, and the wait after starting it makes the next segment begin only when this one
        /// ends.
        /// </summary>
        public IEnumerator PlayMove()
        {
            for (var i = 0; i < this.lines.Count; i++)
            {
                var progressBar = this.lines[i];
                var from = progressBar.value;
                var to = 1f;
                float delay = 1f;
                GuiCurve.StartCurve("CC_Music_FadeOut_" + this.tag, "MusicFadeOut", from, to, delay, (float f) =>
                {
                    progressBar.value = f;
                }, null);

                yield return new WaitForSeconds(delay);
            }
        }
    }

    /// <summary>
    /// One player's portrait slot. Pressing it shows that player's team tooltip and releasing it
    /// hides the tooltip.
    /// </summary>
    public class OpponentGroup : UIGroup
    {
        public UISprite portrait;
        public UISprite selfTag;
        public UILabelEx teamPower;
        public long cId;
        public int idx;

        public override void InitGroup(GameObject _parent)
        {
            base.InitGroup(_parent);

            // Adds the press and release trigger on the slot object if it is missing;
            // SetGroupValue attaches the tooltip handlers to it.
            this.groupButton = _parent.AddMissingComponent<UIEventTrigger>();
            this.portrait = _parent.GetChildControl<UISprite>("Spt_Portrait");
            this.selfTag = _parent.GetChildControl<UISprite>("Spt_Me");
            // The self marker starts hidden and this class never shows it; the window marks the
            // player's own slot with a portrait effect instead.
            this.selfTag.gameObject.SetActive(false);
            this.selfTag.depth = 6;
            this.teamPower = _parent.GetChildControl<UILabelEx>("Lbl_DPS");
        }

        /// <summary>
        /// Called on every Refresh with the slot index, which ViewOpponentTeam later uses to choose
        /// the tooltip side.
        /// </summary>
        public void SetGroupValue(ArenaInfo _player, int _index)
        {
            this.cId = _player.cid;
            this.idx = _index;
            RefIcon.SetSprite(this.portrait, _player.icon);
            EventDelegate.Add(this.groupButton.onPress, this.ViewOpponentTeam);
            EventDelegate.Add(this.groupButton.onRelease, this.HideTeamTips);

            this.teamPower.text = GameMessage.GetLang("FightPowerMax ") + _player.fightPower.ToString();
        }

        protected override void ClearGroup()
        {
            base.ClearGroup();
        }

        #region 展示队伍
        /// <summary>
        /// Takes the player's own team and arena info from local managers and any other player's
        /// from the OtherPlayerMgr cache. If the cache has nothing yet, it asks the server and runs
        /// again when the reply arrives.
        /// </summary>
        private void ViewOpponentTeam()
        {
            CardTeamData team = null;
            ArenaInfo info = null;

            if (this.cId == (long)Singleton<PlayerInforMgr>.Instance.playerInfo.id)
            {
                team = Singleton<CardTeamMgr>.Instance.GetTeam(TeamType.JBS);
                info = Singleton<ArenaMgr>.Instance.playerArenaInfo;
            }
            else
            {
                team = Singleton<OtherPlayerMgr>.Instance.GetCardTeamData(this.cId, TeamType.JBS);
                info = Singleton<OtherPlayerMgr>.Instance.GetArenaInfo(this.cId);
            }

            if (team != null && info != null)
            {
                // Slots 0 to 3 anchor the tooltip with its right edge and slots 4 to 7 with its
                // left edge, so the tooltip opens toward the inside of the bracket. Any other
                // index keeps Top.
                var pivot = UIWidget.Pivot.Top;
                switch (idx)
                {
                    case 0:
                    case 1:
                    case 2:
                    case 3:
                        pivot = UIWidget.Pivot.Right;
                        break;
                    case 4:
                    case 5:
                    case 6:
                    case 7:
                        pivot = UIWidget.Pivot.Left;
                        break;
                }

                Singleton<TeamToolTips>.Instance.ShowTeamTips(this.portrait.gameObject, pivot, team, info);
            }
            else if (this.cId != (long)Singleton<PlayerInforMgr>.Instance.playerInfo.id)
            {
                // The data is not cached yet, so it is requested. This method is added as a
                // one-shot handler of the reply event so it shows the tooltip once the data is
                // there; the player's own data is never requested here.
                Singleton<OtherPlayerMgr>.Instance.Send_QueryOtherPlayerInfo(this.cId, TeamType.JBS);
                EventDelegate.Add(Singleton<OtherPlayerMgr>.Instance.GetPlayerInfoCall, this.ViewOpponentTeam, true);
            }
        }

        /// <summary>
        /// Also removes the pending one-shot handler, so a release that comes before the reply
        /// stops a tooltip from appearing later.
        /// </summary>
        private void HideTeamTips()
        {
            Singleton<TeamToolTips>.Instance.HideToolTips();
            EventDelegate.Remove(Singleton<OtherPlayerMgr>.Instance.GetPlayerInfoCall, this.ViewOpponentTeam);
        }
        #endregion
    }

    /// <summary>
    /// The item slots of one reward rank, found as Reward/Prefab_Reward1 to Prefab_Reward3 under
    /// the rank's container.
    /// </summary>
    public class RewardGroup : UIGroup
    {
        public UICenterOnChild center;
        public ItemGroup[] itemGroups = new ItemGroup[3];

        public override void InitGroup(GameObject _parent)
        {
            base.InitGroup(_parent);

            for (var i = 0; i < this.itemGroups.Length; i++)
            {
                this.itemGroups[i] = new ItemGroup();
                string path = string.Format("Reward/Prefab_Reward{0}", i + 1);
                this.itemGroups[i].InitGroup(_parent.GetChildControl<Transform>(path).gameObject);
            }
        }

        /// <summary>
        /// Shows the first min(3, count) rewards and hides the rest. For example, 2 rewards show
        /// slots 0 and 1 and hide slot 2; 5 rewards show only the first 3.
        /// </summary>
        public void SetGroupValue(List<RewardStruct> _itemList)
        {
            var length = Mathf.Min(this.itemGroups.Length, _itemList.Count);
            for (var i = 0; i < length; i++)
            {
                this.itemGroups[i].parent.SetActive(true);
                this.itemGroups[i].SetGroupValue(_itemList[i], false);
                this.itemGroups[i].UseItemTips(UIWidget.Pivot.Right);
            }
            for (var i = length; i < this.itemGroups.Length; i++)
            {
                this.itemGroups[i].parent.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Player slots in a room; it also sizes opponentGroups and the RefreshPlayers loop, which
    /// reads that many entries of room.playerCids.
    /// </summary>
    const int Opponent_Count = 8;

    private string effectName_1 = "UI_championship01";
    private string effectName_2 = "UI_championship02";
    private string effectName_4 = "UI_championship04";
    private string effectName_5 = "UI_Headportrait_1";
    private string effectName_6 = "UI_Championshipbutton";
    private GameObject effectPlace_1;
    private GameObject effectPlace_2;
    private GameObject effectPlace_3;
    private GameObject effectPlace_Result;

    /// <summary>
    /// Every ProgressGroup in one flat list, so S1516_JinBiaoSaiQuitRoom can reset all bars without
    /// going through the dictionary.
    /// </summary>
    List<ProgressGroup> allProgressBars = new List<ProgressGroup>();
    /// <summary>
    /// Each group maps to its two ProgressGroups (left winner at idx 0, right winner at idx 1).
    /// </summary>
    Dictionary<JBSGroupNo, List<ProgressGroup>> progressBars = new Dictionary<JBSGroupNo, List<ProgressGroup>>();

    /// <summary>
    /// One fight button for each of the seven groups. lblFightings and effectPlaces have only the
    /// six non-final groups.
    /// </summary>
    Dictionary<JBSGroupNo, UIButtonEx> btnFights = new Dictionary<JBSGroupNo, UIButtonEx>();
    Dictionary<JBSGroupNo, UILabelEx> lblFightings = new Dictionary<JBSGroupNo, UILabelEx>();
    Dictionary<JBSGroupNo, GameObject> effectPlaces = new Dictionary<JBSGroupNo, GameObject>();

    OpponentGroup[] opponentGroups = new OpponentGroup[Opponent_Count];

    UILabelEx lblTime;
    UIButtonEx btbViewRecord;
    UIButtonEx btnReplace;
    UIButtonEx btnNext;
    UILabelEx lblSatusTip;

    GameObject roomEvent_Template;
    List<GameObject> lblEvents = new List<GameObject>();

    /// <summary>
    /// One entry per reward rank container, Container_Rank1 to Container_Rank4; entry i holds
    /// GetRoundRewards(i + 1).
    /// </summary>
    RewardGroup[] rewardGroups = new RewardGroup[4];

    #region UI 组件
    UIPanel uiPanel_1;
    UITable uiTable_1;
    UIScrollViewEx scroll_1;
    UIScrollBar scrollbar;

    UIPanel uiPanel_2;
    UITable uiTable_2;
    UIScrollViewEx scroll_2;
    UICenterOnChild autoCenter;
    #endregion

    #endregion

    List<long> cIds = new List<long>();
    Championship.RoomInfo room;
    /// <summary>
    /// The round whose bar animation was last played. Rounds before it are filled instantly and
    /// rounds from it up to room.round are animated. Refresh's callback moves it forward and
    /// quitting the room sets it back.
    /// </summary>
    JBSRoomRound lastRound = JBSRoomRound.Round_8to4;

    /// <summary>
    /// Runs before the window first opens and finds every control by path. The dictionaries are
    /// cleared first, so running it again does not leave stale entries in them.
    /// </summary>
    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();

        this.progressBars.Clear();
        this.btnFights.Clear();
        this.cIds.Clear();
        this.lblEvents.Clear();

        UIButtonEx btnClose = this.uiPrefab.GetChildControl<UIButtonEx>("Btn_Close");
        UIButtonEx btnRule = this.uiPrefab.GetChildControl<UIButtonEx>("Btn_Rule");
        this.lblTime = this.uiPrefab.GetChildControl<UILabelEx>("Lbl_Time");
        this.lblTime.gameObject.SetActive(true);
        this.lblTime.text = string.Empty;

        this.btnReplace = this.uiPrefab.GetChildControl<UIButtonEx>("Btn_Change");
        this.btbViewRecord = this.uiPrefab.GetChildControl<UIButtonEx>("Btn_Look");
        this.btnNext = this.uiPrefab.GetChildControl<UIButtonEx>("Btn_Next");

        this.lblSatusTip = this.uiPrefab.GetChildControl<UILabelEx>("Lbl_Game");

        EventDelegate.Set(btnClose.onClick, BaseWindowWrapper<ChampionshipReadyWindow>.Close);
        EventDelegate.Set(btnRule.onClick, () =>
        {
            BaseWindowWrapper<RuleWindow>.instance.OpenWindow(RuleType.Championship);
        });

        EventDelegate.Set(this.btnReplace.onClick, DefaultOpen.OpenArenaTeamWindow);
        EventDelegate.Set(this.btbViewRecord.onClick, this.OnViewRecord);
        EventDelegate.Set(this.btnNext.onClick, this.OnClickNext);

        // These calls fill opponentGroups, progressBars, btnFights, lblFightings and effectPlaces,
        // which every later refresh reads by index or group key.
        this.OnInitOpponents();
        this.OnInitProgressBars();
        this.OnInitFightButtons();
        this.OnInitFightingTag();

        // 房间事件
        var path = "UISv_Live/Panel";
        this.uiPanel_1 = this.uiPrefab.GetChildControl<UIPanel>(path);
        this.uiTable_1 = this.uiPrefab.GetChildControl<UITable>(path + "/UIGrid");
        this.scroll_1 = this.uiPrefab.GetChildControl<UIScrollViewEx>(path);
        this.scrollbar = this.uiPrefab.GetChildControl<UIScrollBar>("UISv_Live/Prefab_ScrollBar");
        this.scroll_1.verticalScrollBar = this.scrollbar;

        if (this.uiTable_1 != null)
        {
            // Event labels are named with zero-padded indexes in RefreshRoomEvent, so alphabetical
            // sorting keeps them in event order. Repositioning scrolls to the end so the newest
            // event is in view.
            this.uiTable_1.sorting = UITable.Sorting.Alphabetic;
            this.uiTable_1.onReposition = this.ScrollToEnd;
        }

        this.roomEvent_Template = this.uiPrefab.GetChildControl<Transform>("UISv_Live/Lbl_Live").gameObject;
        // The template stays hidden and is only cloned; the clones are made visible one by one.
        this.roomEvent_Template.SetActive(false);

        // 奖励
        path = "UISv_Reward/Panel";
        this.uiPanel_2 = this.uiPrefab.GetChildControl<UIPanel>(path);
        this.uiTable_2 = this.uiPrefab.GetChildControl<UITable>(path + "/UIGrid");
        this.scroll_2 = this.uiPrefab.GetChildControl<UIScrollViewEx>(path);
        if (this.uiTable_2 != null)
        {
            this.uiTable_2.sorting = UITable.Sorting.Alphabetic;
            // Setting repositionNow in RefreshRewards later leads here, where the current round's
            // rank is centered.
            this.uiTable_2.onReposition = OnRewardTableReposition;
        }

        this.autoCenter = this.uiPrefab.GetChildControl<UICenterOnChild>("UISv_Reward/Panel");
        this.autoCenter.enabled = false;
        // Builds four reward ranks from Container_Rank1 to Container_Rank4; the array order is the
        // rank order that GetRoundRewards and OnRewardTableReposition use.
        for (var i = 0; i < this.rewardGroups.Length; i++)
        {
            var rewardGroup = new RewardGroup();

            rewardGroup.InitGroup(
                this.uiPrefab.GetChildControl<Transform>(path + "/UIGrid/Container_Rank" + (i + 1)).gameObject
            );

            this.rewardGroups[i] = rewardGroup;
        }

        this.subUIPanels.Add(this.uiPanel_1);
        this.subUIPanels.Add(this.uiPanel_2);
        this.subUIPanels.Add(this.uiPrefab.GetChildControl<UIPanel>("RoleList"));
        this.subUIPanels.Add(this.uiPrefab.GetChildControl<UIPanel>("EffectPlace_4"));

        this.effectPlace_1 = this.uiPrefab.GetChildControl<Transform>("EffectPlace_1").gameObject;
        this.effectPlace_2 = this.uiPrefab.GetChildControl<Transform>("EffectPlace_2").gameObject;
        this.effectPlace_3 = this.uiPrefab.GetChildControl<Transform>("EffectPlace_3").gameObject;
        this.effectPlace_Result = this.uiPrefab.GetChildControl<Transform>("EffectPlace_4").gameObject;
    }

    /// <summary>
    /// Each handler registered here is removed in OnPreClose with the same arguments; any new
    /// handler must be added in both places.
    /// </summary>
    protected override void OnPreOpen()
    {
        base.OnPreOpen();

        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(21, 4, this.S1504_JinBiaoSaiRoomInfo);
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(21, 7, this.S1507_JinBiaoSaiBeginFight);
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(21, 9, this.S1509_JinBiaoSaiNotifyGroupStatus);
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(21, 16, this.S1510_JinBiaoSaiNotifyFightResult);
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(21, 17, this.S1511_JinBiaoSaiNotifyReward);
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(21, 19, this.S1513_JinBiaoSaiNotifyNewRound);
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(21, 20, this.S1514_JinBiaoSaiFetchReward);
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(21, 21, this.S1515_JinBiaoSaiNotifyRoomEvent);
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(21, 22, this.S1516_JinBiaoSaiQuitRoom);
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(21, 24, this.S1518_JinBiaoSaiUpdateGroupNo);

        // Recomputes the countdown text each time the label's update callback fires, not only on
        // Refresh.
        EventDelegate.Add(this.lblTime.UpdateCallBack, RefreshLeftTime);

        // When the app comes back from pause, OnApplicationPauseFalse asks the server again for
        // activity, player and room data; the room reply then reaches S1504_JinBiaoSaiRoomInfo and
        // redraws.
        WinMsg.RegisterMsg(WinMsgType.ApplicationPauseFalse, OnApplicationPauseFalse);
        // Asks the server for the player's team for this mode; ViewOpponentTeam later reads the
        // player's own team from the same manager.
        Singleton<CardTeamMgr>.Instance.Send_GetCardTeam(TeamType.JBS);
    }

    protected override void OnOpen()
    {
        base.OnOpen();

        this.Refresh();
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();

        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(21, 4, this.S1504_JinBiaoSaiRoomInfo);
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(21, 7, this.S1507_JinBiaoSaiBeginFight);
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(21, 9, this.S1509_JinBiaoSaiNotifyGroupStatus);
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(21, 16, this.S1510_JinBiaoSaiNotifyFightResult);
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(21, 17, this.S1511_JinBiaoSaiNotifyReward);
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(21, 19, this.S1513_JinBiaoSaiNotifyNewRound);
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(21, 20, this.S1514_JinBiaoSaiFetchReward);
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(21, 21, this.S1515_JinBiaoSaiNotifyRoomEvent);
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(21, 22, this.S1516_JinBiaoSaiQuitRoom);
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(21, 24, this.S1518_JinBiaoSaiUpdateGroupNo);

        EventDelegate.Remove(this.lblTime.UpdateCallBack, RefreshLeftTime);
        WinMsg.UnregisterMsg(WinMsgType.ApplicationPauseFalse, OnApplicationPauseFalse);
    }

    /// <summary>
    /// Also closes the countdown window, so it does not stay on screen after this window.
    /// </summary>
    protected override void OnClose()
    {
        base.OnClose();

        BaseWindowWrapper<CountdownWindow>.Close();
    }

    public void OpenWindow()
    {
        this.DoOpen();
    }

    /// <summary>
    /// Once the room is over for the player, the change-team button is swapped for the next button,
    /// which leaves the room.
    /// </summary>
    void RefreshNextButton(bool _gameOver)
    {
        this.btnReplace.gameObject.SetActive(!_gameOver);
        this.btnNext.gameObject.SetActive(_gameOver);
    }

    /// <summary>
    /// Reads the room once into this.room; every other refresh method reads that field. If the room
    /// is over and a reward is still waiting, it only sends the fetch request and returns. The
    /// reply reaches S1514_JinBiaoSaiFetchReward, which calls Refresh again, so drawing waits for
    /// that reply.
    /// </summary>
    void Refresh()
    {
        this.room = Singleton<ChampionshipMgr>.Instance.roomInfo;

		var isFaild = this.room.HasFailed();
        var isLast = this.room.round == JBSRoomRound.Round_Over || isFaild;
        if (isLast && Singleton<ChampionshipMgr>.Instance.playerInfo.rewardStatus)
        {
            Singleton<ChampionshipMgr>.Instance.Send_C1514_JinBiaoSaiFetchReward();
            return;
        }

        this.RefreshNextButton(isLast);
        this.RefreshChampionStatusTip();
        this.RefreshLeftTime();
        this.RefreshPlayers();
        this.RefreshRewards();
        this.RefreshRoomEvent();
        // The callback runs after the bars have animated. It records the round so the next Refresh
        // does not animate it again, then shows the result effect only if the manager holds reward
        // ids.
        this.uiWindow.StartCoroutine(this.RefreshProgress(() =>
        {
            this.lastRound = this.room.round;

            if (Singleton<ChampionshipMgr>.Instance.rewardIds.Count > 0)
            {
                UIEffectControl.Instance.ShadeNGUI(true);

                UIEffect hock = null;
                if (isFaild)
                {
                    // 失败
                    hock = UINormalEffect.BeginEffect(this, "UI_FailWindow", this.effectPlace_Result, 
                                     0f, 1.5f);
                    SoundManager.instance.PlaySound("ui_fight_lose",0f);
                    EventDelegate.Set(hock.OnFinished, () =>
                    {
                        BaseWindowWrapper<OpenChestsWindow>.instance.GetChests(
                            RefReward.GetRewardList(Singleton<ChampionshipMgr>.Instance.rewardIds), CheckSignupNext);

                        // The ids are cleared after the chest window takes them, so a later
                        // Refresh does not play the result and chests a second time.
                        Singleton<ChampionshipMgr>.Instance.rewardIds.Clear();
                        UINormalEffect.StopEffect(this.effectPlace_Result);
                        UIEffectControl.Instance.ShadeNGUI(false);
                    });
                }
                else
                {
                 
                    // 胜利
                    hock = UINormalEffect.BeginEffect(this, "UI_WinWindow", this.effectPlace_Result,
                                     0f, 1.5f);
                    SoundManager.instance.PlaySound("ui_fight_win",0f);
                    EventDelegate.Set(hock.OnFinished, () =>
                    {

                        BaseWindowWrapper<OpenChestsWindow>.instance.GetChests(
                            RefReward.GetRewardList(Singleton<ChampionshipMgr>.Instance.rewardIds), CheckSignupNext);

                        // Same handling as the fail branch: rewards go to the chest window, then
                        // CheckSignupNext offers to leave the room.
                        Singleton<ChampionshipMgr>.Instance.rewardIds.Clear();
                        UIEffectControl.Instance.ShadeNGUI(false);
                    });
                }
            }
        }));
    }

    /// <summary>
    /// It can be called through the label's update callback before Refresh has set room, so a null
    /// room draws nothing. A knocked-out player or a champion sees a fixed message; otherwise the
    /// text depends on the current group's status.
    /// </summary>
    void RefreshLeftTime()
    {
        if (room == null)
        {
            return;
        }

        var isFaild = this.room.HasFailed();
        if (isFaild)
        {
            this.lblTime.text = GameMessage.GetLang("ChampionDropout");
            return;
        }

        if (this.room.round == JBSRoomRound.Round_Over && this.room.IsChampion())
        {
            this.lblTime.text = GameMessage.GetLang("ChampionTip");
            return;
        }

        var info = Singleton<ChampionshipMgr>.Instance.GetCurrentGroupInfo();
        if (info == null)
        {
            this.lblTime.text = string.Empty;
            return;
        }

        // A negative remaining time is clamped to 0, and for Ready and Fighting a 0 leaves the
        // label empty instead of showing a countdown of 0. For example, -3 becomes 0 and the label
        // shows nothing.
        var time = Mathf.Max(0, Singleton<ChampionshipMgr>.Instance.GetStatusChangedRemainTime());
        switch (info.status)
        {
            case JBSGroupStatus.Group_Ready:
                this.lblTime.text = time > 0 ? GameMessage.GetLang("Champion_ReadyFight", time) : string.Empty;
                break;
            case JBSGroupStatus.Group_Forestall:
                this.lblTime.text = GameMessage.GetLang("Champion_Group_Forestall");
                break;
            case JBSGroupStatus.Group_Fighting:
                this.lblTime.text = time > 0 ? GameMessage.GetLang("Champion_Group_Fighting", time) : string.Empty;
                break;
            default:
                this.lblTime.text = string.Empty;
                break;
        }
    }

    /// <summary>
    /// A knocked-out player sees the round they lost in; a loss in the final falls to the default
    /// and shows nothing. Everyone else sees the current round, and once the room is over, the
    /// final group's result decides between the champion and runner-up text.
    /// </summary>
    void RefreshChampionStatusTip()
    {
        if (this.room.HasFailed())
        {
            var group = Singleton<ChampionshipMgr>.Instance.GetCurrentGroupInfo();
            if (group == null)
            {
                this.lblSatusTip.text = string.Empty;
                return;
            }

            switch (group.round)
            {
                case JBSRoomRound.Round_8to4:
                    this.lblSatusTip.text = GameMessage.GetLang("Champion_8to4_Dropoup");
                    break;
                case JBSRoomRound.Round_4to2:
                    this.lblSatusTip.text = GameMessage.GetLang("Champion_4to2_Dropoup");
                    break;
                default:
                    this.lblSatusTip.text = string.Empty;
                    break;
            }
        }
        else
        {
            // 显示我们的状态
            switch (this.room.round)
            {
                case JBSRoomRound.Round_8to4:
                    this.lblSatusTip.text = GameMessage.GetLang("Champion_RoomRound_8to4");
                    break;
                case JBSRoomRound.Round_4to2:
                    this.lblSatusTip.text = GameMessage.GetLang("Champion_RoomRound_4to2");
                    break;
                case JBSRoomRound.Round_Final:
                    this.lblSatusTip.text = GameMessage.GetLang("Champion_RoomRound_Final");
                    break;
                case JBSRoomRound.Round_Over:
                    var info = room.GetGroupInfo(JBSGroupNo.Group_Final_G);
                    var cId = Singleton<PlayerInforMgr>.Instance.playerInfo.id;
                    if (info != null)
                    {
                        if (info.winCid == cId)
                        {
                            this.lblSatusTip.text = GameMessage.GetLang("Champion_Champion");
                        }
                        else if (info.leftCid == cId || info.rightCid == cId)
                        {
                            this.lblSatusTip.text = GameMessage.GetLang("Champion_Second");
                        }
                    }
                    else
                    {
                        Debug.LogError("------找不到JBSGroupNo.Group_Final_G的组信息GroupInfo-----------");
                    }
                    break;
                default:
                    this.lblSatusTip.text = string.Empty;
                    break;
            }
        }
    }

    /// <summary>
    /// The current group's controls are left untouched here and are set up further down; every
    /// other group's button, fighting label and fighting effect is turned off. In the first round,
    /// a Ready or Forestall button appears at once, while later rounds first play an entry effect.
    /// </summary>
    void ShowFightBtn()
    {
        //首先灭掉所有的按钮
        var currentInfo = Singleton<ChampionshipMgr>.Instance.GetCurrentGroupInfo();

        foreach (var k in this.btnFights.Keys)
        {
            if (currentInfo == null || k != currentInfo.groupNo)
            {
                this.btnFights[k].gameObject.SetActive(false);
            }
        }

        foreach (var k in this.lblFightings.Keys)
        {
            if (currentInfo == null || k != currentInfo.groupNo)
            {
                this.lblFightings[k].gameObject.SetActive(false);
                UIWidgetEffect.StopEffect(this.effectPlaces[k].gameObject);
            }
        }

        if (currentInfo == null)
        {
            return;
        }

        // room round, initial,game over
        if (room.round == JBSRoomRound.None || room.round == JBSRoomRound.Round_Over)
        {
            return;
        }

        UIButtonEx curBtn = null;

        this.btnFights.TryGetValue(currentInfo.groupNo, out curBtn);
        if (curBtn == null)
        {
            return;
        }

        UILabelEx curFightTag = null;

        this.lblFightings.TryGetValue(currentInfo.groupNo, out curFightTag);
        if (curFightTag != null)
        {
            curFightTag.gameObject.SetActive(currentInfo.status == JBSGroupStatus.Group_Fighting);
        }

        GameObject effectPlace = null;
        this.effectPlaces.TryGetValue(currentInfo.groupNo, out effectPlace);

        if (effectPlace != null)
        {
            // The fighting effect plays only while the group is fighting. The final group has no
            // effect spot, which is why the error below is not logged for it.
            if (currentInfo.status == JBSGroupStatus.Group_Fighting)
            {
                UIWidgetEffect.BeginEffect(this, effectName_4, effectPlace.gameObject);
            }
            else
            {
                UIWidgetEffect.StopEffect(effectPlace.gameObject);
            }
        }
        else
        {
            if (currentInfo.groupNo != JBSGroupNo.Group_Final_G)
            {
                Debug.LogError("找不到放置特效的位置。JBSGroupNo:  " + currentInfo.groupNo);
            }
        }

        // The button can be clicked only in Forestall, and only then does it carry the highlight
        // effect, scaled up to 1.2 in the final.
        curBtn.isEnabled = currentInfo.status == JBSGroupStatus.Group_Forestall;

        if (currentInfo.status == JBSGroupStatus.Group_Forestall)
        {
            UIEffect effect = UIWidgetEffect.BeginEffect(this, effectName_6, curBtn.gameObject);
            effect.ScaleEffect(room.round == JBSRoomRound.Round_Final ? 1.2f : 1f);
        }
        else
        {
            UIWidgetEffect.StopEffect(curBtn.gameObject);
        }

        // In Ready the button is visible but disabled; in any other status it is hidden.
        var needShow = currentInfo.status == JBSGroupStatus.Group_Ready || currentInfo.status == JBSGroupStatus.Group_Forestall;
        if (!needShow)
        {
            curBtn.gameObject.SetActive(false);
            return;
        }

        // An already visible button is left alone so the round's entry effect does not play again
        // on every refresh.
        if (curBtn.gameObject.activeSelf)
        {
            return;
        }

        UINormalEffect effectRoot = null;

        switch (currentInfo.round)
        {
            case JBSRoomRound.Round_8to4:
                curBtn.gameObject.SetActive(true);
                break;
            case JBSRoomRound.Round_4to2:
                // The semifinal groups E and F have their own effect spots.
                GameObject place = null;
                var eulerAngles = Vector3.zero;
                if (currentInfo.groupNo == JBSGroupNo.Group_4to2_E)
                {
                    // The effect for group E is mirrored by turning it 180 degrees around Y, so
                    // the same effect works for the other side.
                    eulerAngles = new Vector3(0, -180, 0);
                    place = this.effectPlace_2;
                }
                else if (currentInfo.groupNo == JBSGroupNo.Group_4to2_F)
                {
                    place = effectPlace_3;
                }

                // The button only appears when the 2 second entry effect finishes.
                effectRoot = UINormalEffect.BeginEffect(this, effectName_2, place, 0f, 2f);
                effectRoot.gameObject.transform.rotation = Quaternion.Euler(eulerAngles);
                // 4 进2 换位特效
                EventDelegate.Set(effectRoot.OnFinished, () =>
                {
                    curBtn.gameObject.SetActive(true);
                });
                break;
            case JBSRoomRound.Round_Final:
                effectRoot = UINormalEffect.BeginEffect(this, effectName_1, this.effectPlace_1, 0f, 2f);

                EventDelegate.Set(effectRoot.OnFinished, () =>
                {
                    curBtn.gameObject.SetActive(true);
                });
                break;
        }
    }

    /// <summary>
    /// A roomNo of 0 means no room data, so the portraits keep their old content. Slot i is filled
    /// from room.playerCids[i], and only the player's own slot gets the highlight effect.
    /// </summary>
    void RefreshPlayers()
    {
        if (room.roomNo == 0)
        {
            Debug.LogError("数据错误～");
            return;
        }

        for (var i = 0; i < Opponent_Count; i++)
        {
            var arena = Singleton<ChampionshipMgr>.Instance.roomInfo.GetArenaInfo(room.playerCids[i]);

            if (arena == null)
            {
                Debug.LogError("数据错误～" + "cid: " + room.playerCids[i]);
                continue;
            }

            opponentGroups[i].SetGroupValue(arena, i);

            if ((long)Singleton<PlayerInforMgr>.Instance.playerInfo.id == arena.cid)
            {
                opponentGroups[i].PlayEffect(this, effectName_5, 1f);
            }
            else
            {
                opponentGroups[i].StopEffect();
            }
        }
    }

    /// <summary>
    /// Each of the four rank containers gets its own rewards, with the round number counted from 1.
    /// Setting repositionNow then triggers OnRewardTableReposition.
    /// </summary>
    void RefreshRewards()
    {
        // 获取所有奖励
        var rewardItems = this.room.rewards;
        for (var i = 0; i < this.rewardGroups.Length; i++)
        {
            // 获取每一轮奖励
            var items = Singleton<ChampionshipMgr>.Instance.GetRoundRewards(i + 1, rewardItems);
            this.rewardGroups[i].SetGroupValue(items);
        }

        this.uiTable_2.repositionNow = true;
    }

    /// <summary>
    /// Centers the rank for the current round. In the first round that is the third container
    /// (index 2) and in the semifinal the second (index 1); in other rounds only the scroll
    /// position is reset. Centering happens only when that rank is off screen.
    /// </summary>
    private void OnRewardTableReposition()
    {
        this.scroll_2.ResetPosition();
        var roundIdx = -1;

        switch (this.room.round)
        {
            case JBSRoomRound.Round_8to4:
                roundIdx = 2;
                break;
            case JBSRoomRound.Round_4to2:
                roundIdx = 1;
                break;
        }

        if (roundIdx == -1)
        {
            return;
        }

        var group = this.rewardGroups[roundIdx];
        if (!this.uiPanel_2.IsVisible(group.parent.gameObject.transform.position))
        {
            this.autoCenter.CenterOn(group.parent.gameObject.transform);
        }
    }

    /// <summary>
    /// Reuses label objects: clones are added only when the event list is longer than any seen
    /// before, and extra labels are hidden. For example, 5 labels and 3 events leave labels 3 and 4
    /// hidden.
    /// </summary>
    void RefreshRoomEvent()
    {
        if (room == null || room.roomNo == 0)
        {
            return;
        }

        //重新构造游戏事件
        var list = this.room.eventList;
        for (var i = 0; i < list.Count; i++)
        {
            if (i >= this.lblEvents.Count)
            {
                var go = NGUITools.AddChild(this.uiTable_1.gameObject, this.roomEvent_Template);
                this.lblEvents.Add(go);
            }
            this.lblEvents[i].SetActive(true);
            // Names like "00000009" and "00000010" sort alphabetically in numeric order; without
            // padding "10" would sort before "9" and the log would be out of order.
            this.lblEvents[i].gameObject.name = i.ToString("D8");
            var lblText = NGUITools.AddMissingComponent<UILabelEx>(this.lblEvents[i]);
            var eventInfo = list[i];
            lblText.text = this.room.GetRoomEventDesc(eventInfo);
        }
        for (var i = list.Count; i < this.lblEvents.Count; i++)
        {
            this.lblEvents[i].SetActive(false);
        }
        this.uiTable_1.repositionNow = true;
    }

    /// <summary>
    /// The loops step through round enum values as integers, so they need the round values to be
    /// consecutive in bracket order. For example, with lastRound at the first round and room.round
    /// at the final, the first loop fills nothing instantly, and the second animates the
    /// first-round winners and then the semifinal winners.
    /// </summary>
    IEnumerator RefreshProgress(EventDelegate.Callback _callBack = null)
    {
        if (this.room == null || this.room.roomNo == 0)
        {
            yield break;
        }

        // Restores the bars of rounds already shown without animating them.
        for (var i = (int)JBSRoomRound.Round_8to4; i < (int)this.lastRound; i++)
        {
            var groups = this.room.GetRoundGroups((JBSRoomRound)i);
            this.PlayerRoundProgress(groups);
        }

        // 初始状态
        if (this.room.round == JBSRoomRound.Round_8to4)
        {
            this.ShowFightBtn();
            if (this.room.HasFailed() && _callBack != null)
            {
                _callBack();
            }
            yield break;
        }

        var currentInfo = Singleton<ChampionshipMgr>.Instance.GetCurrentGroupInfo();
        // With nothing new to animate, the buttons are shown right away; in Ready they are left
        // for the round animations below.
        if (this.room.round == this.lastRound
            && currentInfo != null && currentInfo.status != JBSGroupStatus.Group_Ready)

        {
            this.ShowFightBtn();
        }

        // Shading stays on while rounds animate one after another; each round's coroutine calls
        // ShowFightBtn when it ends.
        UIEffectControl.Instance.ShadeNGUI(true);
        for (var i = (int)this.lastRound; i < (int)this.room.round; i++)
        {
            var round = (JBSRoomRound)i;
            var groups = this.room.GetRoundGroups(round);
            yield return this.uiWindow.StartCoroutine(
                this.PlayerRoundProgress_Coro(groups, this.ShowFightBtn));
        }

        if (_callBack != null)
        {
            _callBack();
        }

        UIEffectControl.Instance.ShadeNGUI(false);
    }

    /// <summary>
    /// Groups with winCid 0 have no winner yet and are skipped.
    /// </summary>
    void PlayerRoundProgress(List<Championship.GroupInfo> _groups)
    {
        for (var i = 0; i < _groups.Count; i++)
        {
            var groupInfo = _groups[i];
            if (groupInfo.winCid == 0)
            {
                continue;
            }

            var progressGroup = this.GetWinerProgressGroup(groupInfo);
            if (progressGroup == null)
            {
                Debug.LogError("出错了！！！");
                continue;
            }

            progressGroup.SetValue();
        }
    }

    /// <summary>
    /// Starts the winners' animations of every decided group at the same time, then waits the
    /// totalDelay of the last started group plus 0.3 s. Groups in one round have equal segment
    /// counts (two before the final, one in it), so a first round waits 2.3 s. If no group has a
    /// winner, the wait is 0.3 s.
    /// </summary>
    IEnumerator PlayerRoundProgress_Coro(List<Championship.GroupInfo> _groups, EventDelegate.Callback _callback)
    {
        var delay = 0;
        for (var i = 0; i < _groups.Count; i++)
        {
            var groupInfo = _groups[i];
            if (groupInfo.winCid == 0)
            {
                continue;
            }

            var progressGroup = this.GetWinerProgressGroup(groupInfo);
            if (progressGroup == null)
            {
                Debug.LogError("出错了！！！");
                continue;
            }

            delay = progressGroup.totalDelay;
            this.uiWindow.StartCoroutine(progressGroup.PlayMove());
        }

        yield return new WaitForSeconds(delay + 0.3f);

        if (_callback != null)
        {
            _callback();
        }
    }

    /// <summary>
    /// Scroll bar value 1 is the bottom of the log, where the newest event is.
    /// </summary>
    void ScrollToEnd()
    {
        this.scrollbar.value = 1f;
        this.scroll_1.UpdatePosition();
    }

    /// <summary>
    /// Slot i uses the object RoleList/UISpr_Role_i, which matches playerCids index i and the
    /// tooltip side chosen in ViewOpponentTeam.
    /// </summary>
    void OnInitOpponents()
    {
        for (var i = 0; i < Opponent_Count; i++)
        {
            var group = new OpponentGroup();
            var path = string.Format("RoleList/UISpr_Role_{0}", i);
            group.InitGroup(this.uiPrefab.GetChildControl<Transform>(path).gameObject);
            this.opponentGroups[i] = group;
        }
    }

    /// <summary>
    /// Every group gets a left-winner ProgressGroup (idx 0) and a right-winner ProgressGroup (idx
    /// 1). Before the final each has two bar segments; in the final each has one. Each is stored
    /// both by group and in the flat list.
    /// </summary>
    void OnInitProgressBars()
    {
        ProgressGroup pg = null;

        // 团战
        if (!this.progressBars.ContainsKey(JBSGroupNo.Group_8to4_A))
        {
            this.progressBars[JBSGroupNo.Group_8to4_A] = new List<ProgressGroup>();
        }

        var left = this.uiPrefab.GetChildControl<UIProgressBarEx>("4_1_0");
        var right = this.uiPrefab.GetChildControl<UIProgressBarEx>("4_1_1");
        pg = new ProgressGroup(JBSGroupNo.Group_8to4_A, 0, left, right);
        this.progressBars[JBSGroupNo.Group_8to4_A].Add(pg);
        this.allProgressBars.Add(pg);

        left = this.uiPrefab.GetChildControl<UIProgressBarEx>("4_2_0");
        right = this.uiPrefab.GetChildControl<UIProgressBarEx>("4_2_1");
        pg = new ProgressGroup(JBSGroupNo.Group_8to4_A, 1, left, right);
        this.progressBars[JBSGroupNo.Group_8to4_A].Add(pg);
        this.allProgressBars.Add(pg);

        if (!this.progressBars.ContainsKey(JBSGroupNo.Group_8to4_B))
        {
            this.progressBars[JBSGroupNo.Group_8to4_B] = new List<ProgressGroup>();
        }

        left = this.uiPrefab.GetChildControl<UIProgressBarEx>("4_3_0");
        right = this.uiPrefab.GetChildControl<UIProgressBarEx>("4_3_1");
        pg = new ProgressGroup(JBSGroupNo.Group_8to4_B, 0, left, right);
        this.progressBars[JBSGroupNo.Group_8to4_B].Add(pg);
        this.allProgressBars.Add(pg);

        left = this.uiPrefab.GetChildControl<UIProgressBarEx>("4_4_0");
        right = this.uiPrefab.GetChildControl<UIProgressBarEx>("4_4_1");
        pg = new ProgressGroup(JBSGroupNo.Group_8to4_B, 1, left, right);
        this.progressBars[JBSGroupNo.Group_8to4_B].Add(pg);
        this.allProgressBars.Add(pg);

        if (!this.progressBars.ContainsKey(JBSGroupNo.Group_8to4_C))
        {
            this.progressBars[JBSGroupNo.Group_8to4_C] = new List<ProgressGroup>();
        }
        left = this.uiPrefab.GetChildControl<UIProgressBarEx>("4_5_0");
        right = this.uiPrefab.GetChildControl<UIProgressBarEx>("4_5_1");
        pg = new ProgressGroup(JBSGroupNo.Group_8to4_C, 0, left, right);
        this.progressBars[JBSGroupNo.Group_8to4_C].Add(pg);
        this.allProgressBars.Add(pg);

        left = this.uiPrefab.GetChildControl<UIProgressBarEx>("4_6_0");
        right = this.uiPrefab.GetChildControl<UIProgressBarEx>("4_6_1");
        pg = new ProgressGroup(JBSGroupNo.Group_8to4_C, 1, left, right);
        this.progressBars[JBSGroupNo.Group_8to4_C].Add(pg);
        this.allProgressBars.Add(pg);

        if (!this.progressBars.ContainsKey(JBSGroupNo.Group_8to4_D))
        {
            this.progressBars[JBSGroupNo.Group_8to4_D] = new List<ProgressGroup>();
        }

        left = this.uiPrefab.GetChildControl<UIProgressBarEx>("4_7_0");
        right = this.uiPrefab.GetChildControl<UIProgressBarEx>("4_7_1");
        pg = new ProgressGroup(JBSGroupNo.Group_8to4_D, 0, left, right);
        this.progressBars[JBSGroupNo.Group_8to4_D].Add(pg);
        this.allProgressBars.Add(pg);

        left = this.uiPrefab.GetChildControl<UIProgressBarEx>("4_8_0");
        right = this.uiPrefab.GetChildControl<UIProgressBarEx>("4_8_1");
        pg = new ProgressGroup(JBSGroupNo.Group_8to4_D, 1, left, right);
        this.progressBars[JBSGroupNo.Group_8to4_D].Add(pg);
        this.allProgressBars.Add(pg);

        // 半决赛
        if (!this.progressBars.ContainsKey(JBSGroupNo.Group_4to2_E))
        {
            this.progressBars[JBSGroupNo.Group_4to2_E] = new List<ProgressGroup>();
        }

        left = this.uiPrefab.GetChildControl<UIProgressBarEx>("2_1_0");
        right = this.uiPrefab.GetChildControl<UIProgressBarEx>("2_1_1");
        pg = new ProgressGroup(JBSGroupNo.Group_4to2_E, 0, left, right);
        this.progressBars[JBSGroupNo.Group_4to2_E].Add(pg);
        this.allProgressBars.Add(pg);

        left = this.uiPrefab.GetChildControl<UIProgressBarEx>("2_2_0");
        right = this.uiPrefab.GetChildControl<UIProgressBarEx>("2_2_1");
        pg = new ProgressGroup(JBSGroupNo.Group_4to2_E, 1, left, right);
        this.progressBars[JBSGroupNo.Group_4to2_E].Add(pg);
        this.allProgressBars.Add(pg);

        if (!this.progressBars.ContainsKey(JBSGroupNo.Group_4to2_F))
        {
            this.progressBars[JBSGroupNo.Group_4to2_F] = new List<ProgressGroup>();
        }

        left = this.uiPrefab.GetChildControl<UIProgressBarEx>("2_3_0");
        right = this.uiPrefab.GetChildControl<UIProgressBarEx>("2_3_1");
        pg = new ProgressGroup(JBSGroupNo.Group_4to2_F, 0, left, right);
        this.progressBars[JBSGroupNo.Group_4to2_F].Add(pg);
        this.allProgressBars.Add(pg);

        left = this.uiPrefab.GetChildControl<UIProgressBarEx>("2_4_0");
        right = this.uiPrefab.GetChildControl<UIProgressBarEx>("2_4_1");
        pg = new ProgressGroup(JBSGroupNo.Group_4to2_F, 1, left, right);
        this.progressBars[JBSGroupNo.Group_4to2_F].Add(pg);
        this.allProgressBars.Add(pg);

        // 决赛
        if (!this.progressBars.ContainsKey(JBSGroupNo.Group_Final_G))
        {
            this.progressBars[JBSGroupNo.Group_Final_G] = new List<ProgressGroup>();
        }
        left = this.uiPrefab.GetChildControl<UIProgressBarEx>("1_1_0");
        pg = new ProgressGroup(JBSGroupNo.Group_Final_G, 0, left);
        this.progressBars[JBSGroupNo.Group_Final_G].Add(pg);
        this.allProgressBars.Add(pg);

        left = this.uiPrefab.GetChildControl<UIProgressBarEx>("1_2_0");
        pg = new ProgressGroup(JBSGroupNo.Group_Final_G, 1, left);
        this.progressBars[JBSGroupNo.Group_Final_G].Add(pg);
        this.allProgressBars.Add(pg);
    }

    /// <summary>
    /// All seven buttons share one click handler, which acts on the player's current group no
    /// matter which button was pressed. They start hidden until ShowFightBtn shows one.
    /// </summary>
    void OnInitFightButtons()
    {
        this.btnFights[JBSGroupNo.Group_8to4_A] = this.uiPrefab.GetChildControl<UIButtonEx>("Btn_Fight1");
        this.btnFights[JBSGroupNo.Group_8to4_B] = this.uiPrefab.GetChildControl<UIButtonEx>("Btn_Fight2");
        this.btnFights[JBSGroupNo.Group_8to4_C] = this.uiPrefab.GetChildControl<UIButtonEx>("Btn_Fight3");
        this.btnFights[JBSGroupNo.Group_8to4_D] = this.uiPrefab.GetChildControl<UIButtonEx>("Btn_Fight4");

        this.btnFights[JBSGroupNo.Group_4to2_E] = this.uiPrefab.GetChildControl<UIButtonEx>("Btn_Fight5");
        this.btnFights[JBSGroupNo.Group_4to2_F] = this.uiPrefab.GetChildControl<UIButtonEx>("Btn_Fight6");

        this.btnFights[JBSGroupNo.Group_Final_G] = this.uiPrefab.GetChildControl<UIButtonEx>("Btn_Fight7");

        foreach (var btn in this.btnFights.Values)
        {
            EventDelegate.Set(btn.onClick, OnFightButtonClick);
            btn.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The final group has no fighting label or effect spot, so ShowFightBtn's lookups return
    /// nothing for it.
    /// </summary>
    void OnInitFightingTag()
    {
        this.lblFightings[JBSGroupNo.Group_8to4_A]
            = this.uiPrefab.GetChildControl<UILabelEx>("Effect_Fight1/Lbl_Fighting");
        this.lblFightings[JBSGroupNo.Group_8to4_B]
            = this.uiPrefab.GetChildControl<UILabelEx>("Effect_Fight2/Lbl_Fighting");
        this.lblFightings[JBSGroupNo.Group_8to4_C]
            = this.uiPrefab.GetChildControl<UILabelEx>("Effect_Fight3/Lbl_Fighting");
        this.lblFightings[JBSGroupNo.Group_8to4_D]
            = this.uiPrefab.GetChildControl<UILabelEx>("Effect_Fight4/Lbl_Fighting");

        this.lblFightings[JBSGroupNo.Group_4to2_E]
            = this.uiPrefab.GetChildControl<UILabelEx>("Effect_Fight5/Lbl_Fighting");
        this.lblFightings[JBSGroupNo.Group_4to2_F]
            = this.uiPrefab.GetChildControl<UILabelEx>("Effect_Fight6/Lbl_Fighting");

        foreach (var fighting in this.lblFightings.Values)
        {
            fighting.gameObject.SetActive(false);
        }

        this.effectPlaces[JBSGroupNo.Group_8to4_A] = this.uiPrefab.GetChildControl<Transform>("Effect_Fight1").gameObject;
        this.effectPlaces[JBSGroupNo.Group_8to4_B] = this.uiPrefab.GetChildControl<Transform>("Effect_Fight2").gameObject;
        this.effectPlaces[JBSGroupNo.Group_8to4_C] = this.uiPrefab.GetChildControl<Transform>("Effect_Fight3").gameObject;
        this.effectPlaces[JBSGroupNo.Group_8to4_D] = this.uiPrefab.GetChildControl<Transform>("Effect_Fight4").gameObject;

        this.effectPlaces[JBSGroupNo.Group_4to2_E] = this.uiPrefab.GetChildControl<Transform>("Effect_Fight5").gameObject;
        this.effectPlaces[JBSGroupNo.Group_4to2_F] = this.uiPrefab.GetChildControl<Transform>("Effect_Fight6").gameObject;
    }

    /// <summary>
    /// Returns the bar path of the side that won: winCid equal to leftCid gives idx 0 and equal to
    /// rightCid gives idx 1. An unknown group or a winner on neither side returns null, and the
    /// callers log that and skip the group.
    /// </summary>
    ProgressGroup GetWinerProgressGroup(Championship.GroupInfo _info)
    {
        List<ProgressGroup> pg = null;
        this.progressBars.TryGetValue(_info.groupNo, out pg);
        if (pg == null)
        {
            return null;
        }

        var idx = -1;
        if (_info.winCid == _info.leftCid)
        {
            idx = 0;
        }
        else if (_info.winCid == _info.rightCid)
        {
            idx = 1;
        }

        if (idx == -1)
        {
            return null;
        }

        for (var i = 0; i < pg.Count; i++)
        {
            var v = pg[i];
            if (v.idx == idx)
            {
                return v;
            }
        }

        return null;
    }

    /// <summary>
    /// Confirming leaves the room through OnClickNext; cancelling does nothing.
    /// </summary>
    void CheckSignupNext()
    {
        BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(
            GameMessage.GetLang("Champion_ContinueNext"),
            this.OnClickNext,
            () => { }
        );
    }

    void OnApplicationPauseFalse(object[] objs)
    {
        Singleton<ChampionshipMgr>.Instance.Send_C1502_UpdateJinBiaoSaiActivity();
        Singleton<ChampionshipMgr>.Instance.Send_C1503_UpdateJinBiaoSaiPlayer();
        Singleton<ChampionshipMgr>.Instance.Send_C1504_JinBiaoSaiRoomInfo();
    }

    #region 响应事件
    void OnViewRecord()
    {
        BaseWindowWrapper<ChampionshipLogWindow>.Open();
    }

    /// <summary>
    /// The window only resets and closes when the server's reply reaches S1516_JinBiaoSaiQuitRoom.
    /// </summary>
    void OnClickNext()
    {
        Singleton<ChampionshipMgr>.Instance.Send_C1516_JinBiaoSaiQuitRoom();
    }

    /// <summary>
    /// Works only in Forestall. It first requests the opponent's data and starts the fight once,
    /// from the one-shot reply handler; S1507_JinBiaoSaiBeginFight then closes the window on
    /// success.
    /// </summary>
    void OnFightButtonClick()
    {
        var info = Singleton<ChampionshipMgr>.Instance.GetCurrentGroupInfo();
        if (info == null || info.status != JBSGroupStatus.Group_Forestall)
        {
            return;
        }

        var cid = info.GetDefenderCid();
        Singleton<OtherPlayerMgr>.Instance.Send_QueryOtherPlayerInfo(cid, TeamType.JBS);
        EventDelegate.Add(Singleton<OtherPlayerMgr>.Instance.GetPlayerInfoCall,
                          Singleton<ChampionshipMgr>.Instance.Send_C1507_JinBiaoSaiBeginFight, true);
    }
    #endregion

    #region 协议回调
    /// <summary>
    /// A failed result leaves the window as it is.
    /// </summary>
    private void S1504_JinBiaoSaiRoomInfo(NetworkPacket _msg)
    {
        var msgData = _msg.GetPacketData<c2g.S_JinBiaoSaiRoomInfo.data>();
        var result = msgData.result;
        if (result != GeneralErrorResult.SUCCEED)
        {
            return;
        }

        this.Refresh();
    }

    private void S1507_JinBiaoSaiBeginFight(NetworkPacket _msg)
    {
        var msgData = _msg.GetPacketData<c2g.S_JinBiaoSaiBeginFight.data>();
        var result = msgData.result;

        // The error is shown as the result's enum name.
        if (result != GeneralErrorResult.SUCCEED)
        {
            // 进入战斗失败
            BaseWindowWrapper<SystemPromptWindow>.instance.OpenAndShowTooltip(
                msgData.result.ToString(), null, null
            );
            return;
        }

        if (this.hasOpen)
        {
            BaseWindowWrapper<ChampionshipReadyWindow>.Close();
        }
    }

    /// <summary>
    /// Redraws only for a change in the player's own group, and not for a change to Ready.
    /// </summary>
    private void S1509_JinBiaoSaiNotifyGroupStatus(NetworkPacket _msg)
    {
        var msgData = _msg.GetPacketData<c2g.S_JinBiaoSaiNotifyGroupStatus.data>();
        if (msgData.groupNo == (int)Singleton<ChampionshipMgr>.Instance.playerInfo.groupNo
            && msgData.newStatus != (int)JBSGroupStatus.Group_Ready)
        {
            this.Refresh();
        }
    }

    private void S1510_JinBiaoSaiNotifyFightResult(NetworkPacket _msg)
    {
        
    }

    private void S1511_JinBiaoSaiNotifyReward(NetworkPacket _msg)
    {
        
    }

    private void S1513_JinBiaoSaiNotifyNewRound(NetworkPacket _msg)
    {
        this.Refresh();
    }

    private void S1514_JinBiaoSaiFetchReward(NetworkPacket _msg)
    {
        this.Refresh();
    }

    /// <summary>
    /// Rebuilds only the event log; bars and buttons stay as they are.
    /// </summary>
    private void S1515_JinBiaoSaiNotifyRoomEvent(NetworkPacket _msg)
    {
        this.RefreshRoomEvent();
    }

    #endregion

    #region 自己的协议
    /// <summary>
    /// Sets lastRound back to the first round and empties every bar, so the next room animates its
    /// bracket from the start.
    /// </summary>
    private void S1516_JinBiaoSaiQuitRoom(NetworkPacket _msg)
    {
        this.lastRound = JBSRoomRound.Round_8to4;
        //清空进度条的状态
        for (var i = 0; i < this.allProgressBars.Count; i++)
        {
            var pg = this.allProgressBars[i];

            for (var j = 0; j < pg.lines.Count; j++)
            {
                var line = pg.lines[j];
                line.alpha = 0;
                line.value = 0;
            }
        }

        if (this.hasOpen)
        {
            BaseWindowWrapper<ChampionshipReadyWindow>.Close();
        }
    }
    #endregion

    private void S1518_JinBiaoSaiUpdateGroupNo(NetworkPacket _msg)
    {
        
    }
}
