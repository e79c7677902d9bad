/*
 * Shows the defense panel for a stronghold owned by the player's guild: its name, revive usage,
 * garrison count, reward score and a scrollable list of defender teams. OpenPointTeamWindow loads
 * the stronghold and guild-point data and opens the window only for the player's own guild. While
 * it is open, war-state packets refresh the whole panel, team packets refresh only the list, and a
 * successful fight-record reply opens the log window. The sort and fire toggles exclude each other
 * and switch every team row between sorting, fire and index views.
 */
using c2g;
using core;
using RenreVio;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GuildWarDefendWindow : BaseWindowWrapper<GuildWarDefendWindow>
{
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
    /// 阵位排序
    /// </summary>
    private UIToggle sorting;

    /// <summary>
    /// 英雄解雇
    /// </summary>
    private UIToggle fire;

    /// <summary>
    /// 战斗报告
    /// </summary>
    private UIButton warReport;

    /// <summary>
    /// 复活次数
    /// </summary>
    private UILabelEx reviveTimes;

    /// <summary>
    /// 驻守人数
    /// </summary>
    private UILabelEx defendCount;

    /// <summary>
    /// 奖励点数
    /// </summary>
    private UILabelEx defendReward;

    /// <summary>
    /// 布阵展示的面板
    /// </summary>
    private UIPanel teamPanel;

    /// <summary>
    /// 布阵的列表
    /// </summary>
    private UITable teamTable;

    /// <summary>
    /// 布阵滚动区域
    /// </summary>
    private UIScrollView teamScroll;

    /// <summary>
    /// 布阵模板
    /// </summary>
    private GameObject teamPrefab;

    #endregion

    #region 数据定义

    /// <summary>
    /// 据点信息
    /// </summary>
    private StrongHoldInfo strongHoldInfo;

    /// <summary>
    /// 据点对象
    /// </summary>
    private GuildPointInfo guildPointInfo;

    /// <summary>
    /// 据点防守的数据对象集合
    /// </summary>
    private List<DefendTeamGroup> defenderList = new List<DefendTeamGroup>();

    #endregion

    #region 初始化 展示 关闭 重置

    /// <summary>
    /// 初始化窗口
    /// </summary>
    protected override void OnInitUIControlLogic()
    {
        // Binds the widgets once. The team template stays hidden and is only cloned by
        // RefreshTeamList.
        base.OnInitUIControlLogic();
        #region 绑定控件
        btnClose = uiPrefab.GetChildControl<UIButton>("Btn_Close");
        EventDelegate.Add(btnClose.onClick, OnReturn);
        pointName = uiPrefab.GetChildControl<UILabelEx>("Lbl_Title");
        sorting = uiPrefab.GetChildControl<UIToggle>("Btn_Sort");
        fire = uiPrefab.GetChildControl<UIToggle>("Btn_KickOut");
        warReport = uiPrefab.GetChildControl<UIButton>("Btn_Log");

        // Toggle changes go to SortPointTeam and FirePointTeam, and the log button sends a
        // fight-record query.
        EventDelegate.Add(sorting.onChange, SortPointTeam);
        EventDelegate.Add(fire.onChange, FirePointTeam);
        EventDelegate.Add(warReport.onClick, ViewWarReport);

        reviveTimes = uiPrefab.GetChildControl<UILabelEx>("Lbl_Rebirth");
        defendCount = uiPrefab.GetChildControl<UILabelEx>("Lbl_Defensive");
        defendReward = uiPrefab.GetChildControl<UILabelEx>("Lbl_Reward");
        #endregion

        teamPanel = uiPrefab.GetChildControl<UIPanel>("UISv_Player/Panel");
        teamTable = uiPrefab.GetChildControl<UITable>("UISv_Player/Panel/UIGrid");
        teamScroll = uiPrefab.GetChildControl<UIScrollView>("UISv_Player/Panel");
        teamPrefab = uiPrefab.GetChildControl<Transform>("UISv_Player/Prafab_Temp").gameObject;
        teamPrefab.SetActive(false);

        defenderList.Clear();

        subUIPanels.Add(teamPanel);
    }

    /// <summary>
    /// 创建之前
    /// </summary>
    protected override void OnPreOpen()
    {
        base.OnPreOpen();
        // Packets (10,16) and (10,17) rebuild the whole panel, (10,36) and (10,37) only the team
        // list, and (10,56) is the fight-record reply. OnPreClose unregisters the same five.
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(10, 16, RefreshPointInfo);
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(10, 17, RefreshPointInfo);

        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(10, 36, RefreshTeamList);
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(10, 37, RefreshTeamList);

        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(10, 56, S0a38_QueryFightRecord);
    }

    /// <summary>
    /// 创建之后
    /// </summary>
    protected override void OnOpen()
    {
        base.OnOpen();
        // Passes null because the refresh doesn't read the packet.
        RefreshPointInfo(null);

    }

    /// <summary>
    /// 关闭之前
    /// </summary>
    protected override void OnPreClose()
    {
        base.OnPreClose();
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(10, 16, RefreshPointInfo);
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(10, 17, RefreshPointInfo);

        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(10, 36, RefreshTeamList);
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(10, 37, RefreshTeamList);

        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(10, 56, S0a38_QueryFightRecord);
    }

    /// <summary>
    /// 关闭之后
    /// </summary>
    protected override void OnClose()
    {
        base.OnClose();
    }

    /// <summary>
    /// 返回操作
    /// </summary>
    public override void OnReturn()
    {
        // Both toggles are cleared and the scroll is reset before the base return, so the next
        // opening starts in index view at the top.
        sorting.value = false;
        fire.value = false;
        teamScroll.ResetPosition();
        base.OnReturn();
    }

    #endregion

    #region 业务逻辑

    /// <summary>
    /// 刷新布阵悬浮框
    /// </summary>
    private void RefreshTeamTips()
    {
        // Every row's tooltip gets guildPointInfo.selfSignup.
        for (int i = 0; i < defenderList.Count; i++)
        {
            defenderList[i].RefreshTips(guildPointInfo.selfSignup);
        }
    }

    /// <summary>
    /// 布阵卡牌排序
    /// </summary>
    private void SortPointTeam()
    {
        // Turning sorting on clears fire first, then puts every row in sorting view. Turning it
        // off returns the rows to index view only when fire is also off.
        if (sorting.value)
        {
            fire.value = false;
            for (int i = 0; i < defenderList.Count; i++)
            {
                defenderList[i].ChangeViewMode(DefendTeamGroup.ViewMode.ViewSorting);
            }
        }
        else if (!fire.value)
        {
            for (int i = 0; i < defenderList.Count; i++)
            {
                defenderList[i].ChangeViewMode(DefendTeamGroup.ViewMode.ViewIndex);
            }
        }
    }

    /// <summary>
    /// 解雇布阵卡牌
    /// </summary>
    private void FirePointTeam()
    {
        // Mirrors SortPointTeam: turning fire on clears sorting and shows the fire view, and
        // turning it off returns to index view only when sorting is off.
        if (fire.value)
        {
            sorting.value = false;
            for (int i = 0; i < defenderList.Count; i++)
            {
                defenderList[i].ChangeViewMode(DefendTeamGroup.ViewMode.ViewFire);
            }
        }
        else if (!sorting.value)
        {
            for (int i = 0; i < defenderList.Count; i++)
            {
                defenderList[i].ChangeViewMode(DefendTeamGroup.ViewMode.ViewIndex);
            }
        }
    }

    /// <summary>
    /// 刷新排序动画
    /// </summary>
    public void RotateSort()
    {
        // Does nothing unless sorting is on; then it plays each row's rotateSort tween forward.
        if (sorting.value)
        {
            for (int i = 0; i < defenderList.Count; i++)
            {
                defenderList[i].rotateSort.PlayForward();
            }
        }
    }

    /// <summary>
    /// 查看战报
    /// </summary>
    private void ViewWarReport()
    {
        // The reply arrives as packet (10,56) and is handled by S0a38_QueryFightRecord.
        Singleton<GuildWarMgr>.Instance.Send_QueryFightRecord(strongHoldInfo.id);
    }

    #endregion


    #region 数据刷新

    /// <summary>
    /// 刷新据点信息
    /// </summary>
    private void RefreshPointInfo(NetworkPacket _msg)
    {
        // During the layout (Garrison) stage the sort and fire buttons depend on the member's job
        // permissions; during Plunder both are hidden. In any other state their visibility is left
        // as it was.
        if (Singleton<GuildWarMgr>.Instance.guildWarInfo.state == GuildWarState.Garrison)
        {
            // In the Garrison stage each toggle is visible only when the member's job value for it
            // is above 0.
            sorting.gameObject.SetActive(Singleton<GuildMgr>.Instance.memberInfo.jobInfo.SortPointTeam > 0);
            fire.gameObject.SetActive(Singleton<GuildMgr>.Instance.memberInfo.jobInfo.FirePointTeam > 0);
        }
        else if (Singleton<GuildWarMgr>.Instance.guildWarInfo.state == GuildWarState.Plunder)
        {
            sorting.gameObject.SetActive(false);
            fire.gameObject.SetActive(false);
        }
        // Both toggles are cleared on every refresh, so the rebuilt rows end in index view.
        sorting.value = false;
        fire.value = false;

        pointName.text = strongHoldInfo.strongHold.GetName();
        // Total revives are GuildWarReviveRate times garrisonCount, truncated to an int, and the
        // remaining count is that total minus reviveAmount. E.g. a rate of 1.5 with 3 garrisons
        // gives 4 total, and with 1 already used the label shows 3 of 4.
        int simpleCount = (int)(PluginSingleton<GeneralDefine>.Instance.GuildWarReviveRate * strongHoldInfo.garrisonCount);
        int reviveCount = simpleCount - guildPointInfo.reviveAmount;
       
        reviveTimes.text = GameMessage.GetLang("Point_ReviveTims", reviveCount, simpleCount);
        // Shows the current garrison count against the quality's DefenderCount.
        defendCount.text = GameMessage.GetLang("Point_DefenderCount", strongHoldInfo.garrisonCount, guildPointInfo.strongHoldQuality.DefenderCount);
        defendReward.text = GameMessage.GetLang("Point_RewardScore", strongHoldInfo.strongHoldQuality.Score);

        // The team list is rebuilt after the labels, with null because the packet isn't read.
        RefreshTeamList(null);
    }

    /// <summary>
    /// 布阵数据项刷新
    /// </summary>
    /// <param name="_msg"></param>
    private void RefreshTeamList(NetworkPacket _msg)
    {
        // Rows are created from the template as needed and reused by index; rows beyond the
        // defender list are hidden, not destroyed.
        for (int i = 0; i < guildPointInfo.defenderList.Count; i++)
        {
            if (defenderList.Count <= i)
            {
                DefendTeamGroup item = new DefendTeamGroup();
                item.InitGroup(NGUITools.AddChild(teamTable.gameObject, teamPrefab));
                defenderList.Add(item);
            }
            defenderList[i].SetGroupValue(guildPointInfo.defenderList[i]);
        }
        for (int i = guildPointInfo.defenderList.Count; i < defenderList.Count; i++)
        {
            defenderList[i].parent.SetActive(false);
        }
        // Reapplies the current toggle mode to every row, including new ones, then refreshes the
        // tooltips and repositions the table.
        SortPointTeam();
        FirePointTeam();
        RefreshTeamTips();
        teamTable.Reposition();
    }

    /// <summary>
    /// 查看战报接口
    /// </summary>
    /// <param name="_msg"></param>
    private void S0a38_QueryFightRecord(NetworkPacket _msg)
    {
        c2g.S_GuildWar_QueryFightRecord.data data = _msg.GetPacketData<c2g.S_GuildWar_QueryFightRecord.data>();
        // The log window opens only on a success result; any other result does nothing here.
        if (data.ret == core.ProtoEnum.GeneralErrorResult.success)
        {
            BaseWindowWrapper<GuildWarPointLogWindow>.Open();
        }
    }

    #endregion

    #region 开关方式

    /// <summary>
    /// 打开据点布阵窗口
    /// </summary>
    /// <param name="_id"></param>
    public void OpenPointTeamWindow(int _id)
    {
        // Both lookups happen before the checks, so the fields are set even when the method
        // returns without opening.
        strongHoldInfo = Singleton<GuildWarMgr>.Instance.GetStrongHoldInfo(_id);
        guildPointInfo = Singleton<GuildWarMgr>.Instance.GetGuildPointInfo(_id);
        if (strongHoldInfo == null)
        {
            return;
        }
        // The window opens only for a stronghold held by the player's guild.
        if (strongHoldInfo.guildID != Singleton<GuildMgr>.Instance.guildInfo.sid)
        {
            return;
        }
        DoOpen();
    }

    #endregion
}
