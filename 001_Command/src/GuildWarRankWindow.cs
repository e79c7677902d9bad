/*
 * Two-tab ranking window for guilds and single players, using one scroll view with a separate
 * table for each tab. OnPreOpen registers handlers for replies 10/51 and 10/52 and requests both
 * lists. Each handler fills its table from GuildWarMgr's cached list and sets the player's own
 * rank label. The tab toggles call the same handlers with a null packet to redraw from the cached
 * data, then reset the scroll. OnPreClose removes both handlers.
 */
using System.Collections.Generic;
using UnityEngine;

public class GuildWarRankWindow : BaseWindowWrapper<GuildWarRankWindow>
{
    private UIButton btnClose;

    private UITable tableGuild;
    private UITable tableSingle;

    private UIPanel panel;
    private UIScrollView scroll;

    private GameObject guildTemp;
    private GameObject singleTemp;

    private UILabelEx myGuildRank;
    private UILabelEx mySingleRank;

    private UIToggle toggleGuild;
    private UIToggle toggleSingle;

    private List<GuilWarRankGroup> guildRankList = new List<GuilWarRankGroup>();
    private List<SingleRankGroup> singleRankList = new List<SingleRankGroup>();

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();

        btnClose = uiPrefab.GetChildControl<UIButton>("Btn_Out");
        EventDelegate.Add(btnClose.onClick, OnReturn);

        guildRankList.Clear();
        singleRankList.Clear();

        tableGuild = uiPrefab.GetChildControl<UITable>("UISv_RankList/Panel/UIGuildGrid");
        tableSingle = uiPrefab.GetChildControl<UITable>("UISv_RankList/Panel/UISingleGrid");

        guildTemp = uiPrefab.GetChildControl<Transform>("UISv_RankList/Group_Rank").gameObject;
        singleTemp = uiPrefab.GetChildControl<Transform>("UISv_RankList/Group_Player").gameObject;
        // Both row templates stay hidden; each table holds clones of one of them.
        guildTemp.SetActive(false);
        singleTemp.SetActive(false);

        myGuildRank = uiPrefab.GetChildControl<UILabelEx>("Lbl_GuildRank");
        mySingleRank = uiPrefab.GetChildControl<UILabelEx>("Lbl_SingleRank");

        toggleGuild = uiPrefab.GetChildControl<UIToggle>("Tge_Guild");
        EventDelegate.Add(toggleGuild.onChange, ChangeToGuild);
        toggleSingle = uiPrefab.GetChildControl<UIToggle>("Tge_Player");
        EventDelegate.Add(toggleSingle.onChange, ChangeToSingle);

        panel = uiPrefab.GetChildControl<UIPanel>("UISv_RankList/Panel");
        scroll = uiPrefab.GetChildControl<UIScrollView>("UISv_RankList/Panel");

        subUIPanels.Add(panel);
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();

        // Both handlers are registered before the two requests are sent, so neither reply lacks a
        // receiver.
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(10, 51, S0a33_GuildRankList);
        PluginSingleton<ProtolHandler>.Instance.RegisterHandler(10, 52, S0a34_PlayerRankList);
        Singleton<GuildWarMgr>.Instance.Send_GuildWarRankList();
        Singleton<GuildWarMgr>.Instance.Send_GuildWarSingleRankList();
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // Selects the guild tab each time the window opens.
        toggleGuild.value = true;
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(10, 51, S0a33_GuildRankList);
        PluginSingleton<ProtolHandler>.Instance.UnregisterHandler(10, 52, S0a34_PlayerRankList);
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    private void ChangeToGuild()
    {
        // The toggle's onChange is also raised for the tab being switched off; this guard makes
        // only the tab turning on redraw.
        if (!toggleGuild.value)
        {
            return;
        }
        // A null packet is accepted because the handler reads only cached manager data and never
        // the packet.
        S0a33_GuildRankList(null);
        tableGuild.Reposition();
        scroll.ResetPosition();
    }

    private void ChangeToSingle()
    {
        if (!toggleSingle.value)
        {
            return;
        }
        S0a34_PlayerRankList(null);
        tableSingle.Reposition();
        scroll.ResetPosition();
    }

    private void S0a33_GuildRankList(RenreVio.NetworkPacket _msg)
    {
        // A rank of zero or less leaves the label empty. For example, rank 7 shows the "Rank" text
        // followed by 7.
        myGuildRank.text = Singleton<GuildWarMgr>.Instance.myGuildRank > 0 ? GameMessage.GetLang("Rank") + Singleton<GuildWarMgr>.Instance.myGuildRank : string.Empty;
        // The row pool grows only when the guild list is longer than before; surplus rows are
        // hidden instead of destroyed.
        for (int i = 0; i < Singleton<GuildWarMgr>.Instance.guildRankList.Count; ++i)
        {
            if (i >= guildRankList.Count)
            {
                GuilWarRankGroup group = new GuilWarRankGroup();
                group.InitGroup(NGUITools.AddChild(tableGuild.gameObject, guildTemp));
                guildRankList.Add(group);
            }
            guildRankList[i].SetGroupValue(Singleton<GuildWarMgr>.Instance.guildRankList[i]);
        }
        for (int i = Singleton<GuildWarMgr>.Instance.guildRankList.Count; i < guildRankList.Count; ++i)
        {
            guildRankList[i].parent.SetActive(false);
        }
        tableGuild.Reposition();
    }

    private void S0a34_PlayerRankList(RenreVio.NetworkPacket _msg)
    {
        // Works like the guild label: a rank above zero is shown after the "Rank" text, and
        // otherwise the label is empty.
        mySingleRank.text = Singleton<GuildWarMgr>.Instance.mySingleRank > 0 ? GameMessage.GetLang("Rank") + Singleton<GuildWarMgr>.Instance.mySingleRank : string.Empty;
        // This uses the same pooling as the guild table, with SingleRankGroup rows cloned from the
        // player template.
        for (int i = 0; i < Singleton<GuildWarMgr>.Instance.singleRankList.Count; ++i)
        {
            if (i >= singleRankList.Count)
            {
                SingleRankGroup group = new SingleRankGroup();
                group.InitGroup(NGUITools.AddChild(tableSingle.gameObject, singleTemp));
                singleRankList.Add(group);
            }
            singleRankList[i].SetGroupValue(Singleton<GuildWarMgr>.Instance.singleRankList[i]);
        }
        for (int i = Singleton<GuildWarMgr>.Instance.singleRankList.Count; i < singleRankList.Count; ++i)
        {
            singleRankList[i].parent.SetActive(false);
        }
        tableSingle.Reposition();
    }
}
