/*
 * Shows the championship signup screen: rewards for each rank, the signup cost in FlameGold,
 * countdown labels and a signup button, all read from the ChampionshipMgr singleton.
 * OnInitUIControlLogic binds the controls once. OnPreOpen registers the protocol handlers, window
 * messages and label update callbacks, and OnPreClose removes exactly the same set, so each open
 * is balanced by a close. Refresh is the central redraw: it runs on open and from server replies,
 * and when a reward is still pending it requests that reward instead of drawing. Signing up sends
 * a join request and disables the button until an OK reply runs Refresh again.
 */
using System;
using System.Collections.Generic;
using c2g;
using core;
using RenreVio;
using UnityEngine;
using Championship;

public class ChampionshipWindow : BaseWindowWrapper<ChampionshipWindow>
{
    /// <summary>
    /// One group per rank, bound to Container_Rank1 to Container_Rank3. Both the init loop and
    /// RefreshRewards iterate over this array's length, so resizing it needs matching containers in
    /// the prefab.
    /// </summary>
    private RewardGroup[] rewardGroups = new RewardGroup[3];

    private UIButtonEx btbSign;
    private UILabelEx lblTime;
    private UILabelEx lblSignCost;
    private UILabelEx lblCountTime;
    private UILabelEx lblSuccess;

    private GameObject effectPlace;

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();

        UIButtonEx btClose = uiPrefab.GetChildControl<UIButtonEx>("Btn_Close");
        EventDelegate.Set(btClose.onClick, new EventDelegate.Callback(Close));

        UIButtonEx btRuleEx = uiPrefab.GetChildControl<UIButtonEx>("Btn_Rule");
        EventDelegate.Set(btRuleEx.onClick, () =>
        {
            BaseWindowWrapper<RuleWindow>.instance.OpenWindow(RuleType.Championship);
        });

        lblTime = uiPrefab.GetChildControl<UILabelEx>("Lbl_Time");
        lblSignCost = uiPrefab.GetChildControl<UILabelEx>("Btn_Signup/Lbl_Cost");
        lblCountTime = uiPrefab.GetChildControl<UILabelEx>("Lbl_CountTime");
        lblCountTime.gameObject.SetActive(true);
        lblSuccess = uiPrefab.GetChildControl<UILabelEx>("Lbl_Successful");

        btbSign = uiPrefab.GetChildControl<UIButtonEx>("Btn_Signup");
        EventDelegate.Set(btbSign.onClick, new EventDelegate.Callback(OnSignup));

        // Group i binds to "Container_Rank" + (i + 1), so index 0 uses Container_Rank1 and, in
        // RefreshRewards, round 1.
        for(int i = 0; i < rewardGroups.Length; ++i)
        {
            RewardGroup group = new RewardGroup();
            group.InitGroup(uiPrefab.GetChildControl<Transform>("Container_Rank" + (i + 1)).gameObject);
            rewardGroups[i] = group;
        }

        effectPlace = uiPrefab.GetChildControl<Transform>("Effect").gameObject;
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();

        // Handlers are keyed by (21, n) pairs. Each must be unregistered in OnPreClose with the
        // same key and method, or replies would still reach the closed window.
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(21, 2, S1502_UpdateJinBiaoSaiActivity);
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(21, 5, S1505_JinBiaoSaiApplyJoin);
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(21, 6, S1506_JinBiaoSaiEnterRoom);
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(21, 20, S1514_JinBiaoSaiFetchReward);
       
        WinMsg.RegisterMsg((WinMsgType)WinMsgType.ApplicationPauseFalse, new BroadcastCallBack(OnApplicationPauseFalse));
        WinMsg.RegisterMsg((WinMsgType)WinMsgType.ReachLevel, new BroadcastCallBack(OnReachLevel));
        WinMsg.RegisterMsg((WinMsgType)WinMsgType.UpdateUniformItem, new BroadcastCallBack(OnUpdateItem));

        // The time labels' update callbacks recompute the reward refresh text and the signup
        // countdown whenever they fire. They are removed in OnPreClose.
        EventDelegate.Add(lblTime.UpdateCallBack, new EventDelegate.Callback(RefreshTime));
        EventDelegate.Add(lblCountTime.UpdateCallBack, new EventDelegate.Callback(RefreshSignedTip));
    }

    protected override void OnOpen()
    {
        base.OnOpen();

        Refresh();
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(21, 2, S1502_UpdateJinBiaoSaiActivity);
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(21, 5, S1505_JinBiaoSaiApplyJoin);
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(21, 6, S1506_JinBiaoSaiEnterRoom);
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(21, 20, S1514_JinBiaoSaiFetchReward);

        WinMsg.UnregisterMsg((WinMsgType)WinMsgType.ApplicationPauseFalse, new BroadcastCallBack(OnApplicationPauseFalse));
        WinMsg.UnregisterMsg((WinMsgType)WinMsgType.ReachLevel, new BroadcastCallBack(OnReachLevel));
        WinMsg.UnregisterMsg((WinMsgType)WinMsgType.UpdateUniformItem, new BroadcastCallBack(OnUpdateItem));

        EventDelegate.Remove(lblTime.UpdateCallBack, new EventDelegate.Callback(RefreshTime));
        EventDelegate.Remove(lblCountTime.UpdateCallBack, new EventDelegate.Callback(RefreshSignedTip));
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    /// <summary>
    /// When IsExistReward is true, this sends C1514 and returns without redrawing;
    /// S1514_JinBiaoSaiFetchReward then calls Refresh again. The signup button is enabled only
    /// while the event has started and the player has not signed up.
    /// </summary>
    void Refresh()
    {
        if (Singleton<ChampionshipMgr>.Instance.IsExistReward())
        {
            Singleton<ChampionshipMgr>.Instance.Send_C1514_JinBiaoSaiFetchReward();
            return;
        }

        RefreshTime();
        RefreshRewards();
        RefreshSignupCost();

        bool isChampionshipStart = Singleton<ChampionshipMgr>.Instance.IsChampionshipStart();
        bool signed = Singleton<ChampionshipMgr>.Instance.playerInfo.applyStatus;
        btbSign.isEnabled = isChampionshipStart && !signed;
        RefreshSignedTip();

        // A signed-up player sees the UI_Slime effect, scaled to 0.35, at effectPlace; otherwise
        // any effect there is stopped.
        if (signed)
        {
            UIEffect effect = UIWidgetEffect.BeginEffect(this, "UI_Slime", effectPlace, true);
            effect.ScaleEffect(0.35f);
        }
        else
        {
            UIWidgetEffect.StopEffect(effectPlace);
        }

        // Reward ids are handed to the chest window and then cleared, so later Refresh calls (for
        // example from S1502) do not show the same chests again.
        if (Singleton<ChampionshipMgr>.Instance.rewardIds.Count > 0)
        {
            BaseWindowWrapper<OpenChestsWindow>.instance.GetChests(RefReward.GetRewardList(Singleton<ChampionshipMgr>.Instance.rewardIds), null);
            Singleton<ChampionshipMgr>.Instance.rewardIds.Clear();
        }
    }

    void RefreshSignupCost()
    {
        lblSignCost.text = Singleton<ChampionshipMgr>.Instance.CalcSignupCost().ToString();
        RefreshCostColor();
    }

    /// <summary>
    /// Reads the cost back from the label text rather than recomputing it; text that does not parse
    /// leaves signupCost at 0. The label turns red when the player holds less FlameGold than that
    /// amount.
    /// </summary>
    void RefreshCostColor()
    {
        int signupCost = 0;
        int.TryParse(lblSignCost.text, out signupCost);
        bool enough = ItemMgr.CheckItemCount(PrizeType.FlameGold, signupCost);
        lblSignCost.color = enough ? Color.white : Color.red;
    }

    /// <summary>
    /// The round number is i + 1, so rewardGroups[0] shows the round 1 rewards taken from
    /// activtyInfo.rewards.
    /// </summary>
    void RefreshRewards()
    {
        List<RewardItem> rewards = Singleton<ChampionshipMgr>.Instance.activtyInfo.rewards;
        for (int i = 0; i < rewardGroups.Length; ++i)
        {
            List<RewardStruct> list = Singleton<ChampionshipMgr>.Instance.GetRoundRewards((i + 1), rewards);
            rewardGroups[i].SetGroupValue(list);
        }
    }

    /// <summary>
    /// Remaining time is refreshTime minus ServerTime in seconds; for example, a refresh 3600 s
    /// after server time passes 3600 to the formatter. Zero or negative remaining time leaves the
    /// text empty, and the label is visible only while the activity IsStart.
    /// </summary>
    void RefreshTime()
    {
        Championship.ActivityInfo info = Singleton<ChampionshipMgr>.Instance.activtyInfo;
        
        DateTime refreshTime = info.refreshTime;
        double totalSeconds = refreshTime.Subtract(info.ServerTime).TotalSeconds;
        lblTime.text = totalSeconds > 0 ? GameMessage.GetLang("ChampionshipRewardRefrsh", TimeUtil.SecondsToTime_Twe(totalSeconds)) : string.Empty;
        lblTime.gameObject.SetActive(info.IsStart());
    }

    /// <summary>
    /// A signed-up player sees only the success label; the countdown and signup button are hidden.
    /// Otherwise the label shows the end countdown if the event has started, the open countdown if
    /// it has not started, and is hidden once it has ended.
    /// </summary>
    void RefreshSignedTip()
    {
        Championship.ActivityInfo info = Singleton<ChampionshipMgr>.Instance.activtyInfo;
        
        bool signed = Singleton<ChampionshipMgr>.Instance.playerInfo.applyStatus;
        lblCountTime.gameObject.SetActive(!signed);
        lblSuccess.gameObject.SetActive(signed);
        btbSign.gameObject.SetActive(!signed);
        if (signed)
        {
            return;
        }

        if (info.IsStart())
        {
            lblCountTime.gameObject.SetActive(true);
            lblCountTime.text = GameMessage.GetLang("ChampionEndCountDown", TimeUtil.SecondsToTime_Twe(info.EndRemain));
        }
        else if (info.NotStartYet())
        {
            int second = info.BeginRemain;
            string time_str = string.Empty;
            // 86400 seconds is one day. A wait of that length or more, such as 90000 s, uses
            // SecondsToTime_One; a shorter one, such as 3600 s, uses SecondsToTime_Twe.
            if (second >= 86400)
            {
                time_str = TimeUtil.SecondsToTime_One(second);
            }
            else
            {
                time_str = TimeUtil.SecondsToTime_Twe(second);
            }
            lblCountTime.gameObject.SetActive(true);
            lblCountTime.text = GameMessage.GetLang("ChampionOpenCountDown", time_str);
        }
        else if (info.IsEnd())
        {
            lblCountTime.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Checks run in a fixed order. A failed level gate returns silently. If the event has ended, a
    /// message is shown, the entry is told to update and the window closes. Finally the FlameGold
    /// cost from CalcSignupCost is checked. On success the join request is sent and the button is
    /// disabled, which blocks repeat sends until a later Refresh re-evaluates it.
    /// </summary>
    void OnSignup()
    {
        if (!Singleton<PlayerInforMgr>.Instance.ChcekConsumeLevel(Singleton<ChampionshipMgr>.Instance.openLevel))
        {
            return;
        }

        if (Singleton<ChampionshipMgr>.Instance.activtyInfo.IsEnd())
        {
            GameMessage.ShowMessage("ChampionshipIsEnd");
            WinMsg.SendMsg((WinMsgType)WinMsgType.UpdateChampionshipEntry);
            Close();
            return;
        }

        int costValue = Singleton<ChampionshipMgr>.Instance.CalcSignupCost();
        if(Singleton<PlayerInforMgr>.Instance.CheckCurrency(PrizeType.FlameGold, costValue, true))
        {
            Singleton<ChampionshipMgr>.Instance.Send_C1505_JinBiaoSaiApplyJoin();
            btbSign.isEnabled = false;
        }
    }

    #region network

    void S1502_UpdateJinBiaoSaiActivity(NetworkPacket _msg)
    {
        Refresh();
    }

    /// <summary>
    /// Only an OK result redraws; any other result leaves the button as OnSignup set it until
    /// another Refresh.
    /// </summary>
    void S1505_JinBiaoSaiApplyJoin(NetworkPacket _msg)
    {
        c2g.S_JinBiaoSaiApplyJoin.data data = _msg.GetPacketData<c2g.S_JinBiaoSaiApplyJoin.data>();
        if (data.result == core.ProtoEnum.GeneralErrorResult.OK)
        {
            Refresh();
        }
    }

    /// <summary>
    /// Entering the room replaces this window with ChampionshipReadyWindow.
    /// </summary>
    void S1506_JinBiaoSaiEnterRoom(NetworkPacket _msg)
    {
        BaseWindowWrapper<ChampionshipReadyWindow>.instance.OpenWindow();
        Close();
    }

    void S1514_JinBiaoSaiFetchReward(NetworkPacket _msg)
    {
        Refresh();
    }

    #endregion

    #region event

    /// <summary>
    /// On resume from pause, requests fresh activity and player data; the S1502 reply then triggers
    /// Refresh.
    /// </summary>
    void OnApplicationPauseFalse(params object[] _objs)
    {
        Singleton<ChampionshipMgr>.Instance.Send_C1502_UpdateJinBiaoSaiActivity();
        Singleton<ChampionshipMgr>.Instance.Send_C1503_UpdateJinBiaoSaiPlayer();
    }

    /// <summary>
    /// A level change recomputes the cost label and its color.
    /// </summary>
    void OnReachLevel(params object[] _objs)
    {
        RefreshSignupCost();
    }

    /// <summary>
    /// Expects _objs[0] to be a PrizeType. Only FlameGold changes matter, because the cost color is
    /// checked against that currency.
    /// </summary>
    void OnUpdateItem(params object[] _objs)
    {
        PrizeType type = (PrizeType)_objs[0];
        if(type == PrizeType.FlameGold)
        {
            RefreshSignupCost();
        }
    }

    #endregion

    /// <summary>
    /// One rank's row of three reward slots, bound to Reward/Prefab_Reward1 to
    /// Reward/Prefab_Reward3. SetGroupValue fills the first min(slots, items) slots and hides the
    /// rest; with 2 rewards, slots 0 and 1 show and slot 2 is hidden, and any rewards beyond 3 are
    /// not shown.
    /// </summary>
    public class RewardGroup : UIGroup
    {
        public ItemGroup[] itemGroups = new ItemGroup[3];

        public override void InitGroup(GameObject _parent)
        {
            base.InitGroup(_parent);

            for(int i = 0; i < itemGroups.Length; ++i)
            {
                itemGroups[i] = new ItemGroup();
                string childPath = string.Format("Reward/Prefab_Reward{0}", (i + 1));
                itemGroups[i].InitGroup(_parent.GetChildControl<Transform>(childPath).gameObject);
            }
        }

        public void SetGroupValue(List<RewardStruct> _itemList)
        {
            int count = Mathf.Min(itemGroups.Length, _itemList.Count);

            for(int i = 0; i < count; ++i)
            {
                itemGroups[i].parent.SetActive(true);
                itemGroups[i].SetGroupValue(_itemList[i]);
                itemGroups[i].UseItemTips(UIWidget.Pivot.Right);
            }
            for (int i = count; i < itemGroups.Length; ++i)
            {
                itemGroups[i].parent.SetActive(false);
            }
        }
    }
}
