/*
 * Shows the defence team of one tower in a mine: the owner's name, team level and up to four card
 * slots. OpenTeamView stores the mine data and tower index before opening the window, and OnOpen
 * then draws from them. The replace button passes the same mine, tower and team to the defence
 * window. The window listens for one network message only while it is open and redraws from the
 * stored mine data when it arrives.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using RenreVio;
using c2g;
using core;

public class TeamViewWindow : BaseWindowWrapper<TeamViewWindow>
{
    private UIButton buttonBack;
    private UIButton buttonReplace;
    private UILabelEx lblName;
    private UILabelEx lblTeamLvl;
    /// <summary>
    /// Four slots built once at init from pooled cards. RefreshTeam only shows, hides or refills
    /// them.
    /// </summary>
    private UITeamCardGroup[] battleGroups = new UITeamCardGroup[4];
    /// <summary>
    /// Unlock-level labels built with 1-based slot numbers. They are set up here but left hidden.
    /// </summary>
    private UILabelEx[] unlockBattle = new UILabelEx[4];
    private TDMineInfo mineInfo = new TDMineInfo();
    /// <summary>
    /// Index into mineInfo.tdDefenceTeams. It must be valid for the stored mine.
    /// </summary>
    private int tower = 0;

    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();

        buttonBack = uiPrefab.GetChildControl<UIButton>("Btn_Close");
        buttonReplace = uiPrefab.GetChildControl<UIButton>("Btn_Replace");
        EventDelegate.Set(buttonBack.onClick, Close);
        EventDelegate.Set(buttonReplace.onClick, OnButtonReplaceClick);

        lblName = uiPrefab.GetChildControl<UILabelEx>("Container_PlayerInfo/Lbl_Name");
        lblTeamLvl = uiPrefab.GetChildControl<UILabelEx>("Container_PlayerInfo/Lbl_Lv");

        for (int i = 0; i < 4; i++)
        {
            string name = string.Format("TeamInfor{0}", i + 1);
            GameObject group = uiPrefab.GetChildControl<Transform>(name).gameObject;
            battleGroups[i] = new UITeamCardGroup();
            battleGroups[i].InitGroup(Singleton<CardPoolManager>.Instance.RequireCard(group, true));

            name = string.Format("TeamInfor{0}/Lbl_OpenLevel", i + 1);
            unlockBattle[i] = uiPrefab.GetChildControl<UILabelEx>(name);
            unlockBattle[i].text = GameMessage.GetLang("OpenPositionLevel", RefTeamexp.GetOpenBattleLevel(i + 1));
            unlockBattle[i].gameObject.SetActive(false);
        }
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();

        Singleton<ProtolHandler>.Instance.RegisterHandler(18, 26, S121a_GuildTD_AddOrUpdateMine);
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        RefreshTeam();
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();
        Singleton<ProtolHandler>.Instance.UnregisterHandler(18, 26, S121a_GuildTD_AddOrUpdateMine);
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    void RefreshTeam()
    {
        var defenceTeam = mineInfo.tdDefenceTeams[tower];
        // With no team, the window keeps whatever it drew before, and the labels and slots are not
        // cleared.
        if (defenceTeam.team == null)
        {
            return;
        }
        lblName.text = defenceTeam.ownerName;
        lblTeamLvl.text = defenceTeam.owenerTeamLvl.ToString();

        List<CardInfo> cardInfos = defenceTeam.team.recordBattle;
        // Slots past the card count are hidden. For example, two cards fill slots 0 and 1 and hide
        // slots 2 and 3. Cards beyond the fourth are not shown.
        for (int i = 0; i != 4; ++i)
        {
            if (i < cardInfos.Count)
            {
                CardInfo card = cardInfos[i];

                battleGroups[i].parent.SetActive(true);
                battleGroups[i].SetCardGroupValue(card);
            }
            else
            {
                battleGroups[i].parent.SetActive(false);
            }
        }
    }

    void OnButtonReplaceClick()
    {
        var defenceTeam = mineInfo.tdDefenceTeams[tower];
        // The replace button does nothing when the tower has no team.
        if (defenceTeam.team == null)
        {
            return;
        }

        TDDefenceWindow.instance.OpenWindow(mineInfo, tower, defenceTeam.team);
    }

    public void OpenTeamView(TDMineInfo _mineInfo, int _tower)
    {
        // Both values must be stored before Open, because OnOpen calls RefreshTeam, which reads
        // them.
        mineInfo = _mineInfo;
        tower = _tower;
        Open();
    }

    void S121a_GuildTD_AddOrUpdateMine(NetworkPacket _msg)
    {
        // Nothing is read from the packet. The redraw uses whatever the stored mineInfo holds at
        // that moment.
        RefreshTeam();
    }
}
