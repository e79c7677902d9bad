/*
 * Shows another player's profile header and card team, switching between the normal and arena
 * lineups with two tabs. OpenWnd stores the target and opens the window. OnPreOpen registers the
 * reply handler and requests both lineups, and each successful reply calls RefreshWnd, which reads
 * the cached ArenaInfo and CardTeamData from OtherPlayerMgr. RefreshWnd fills the header, then the
 * five avatar slots and the pooled battle and reserve cards for the current viewType. ClearUI
 * returns every pooled card; it runs on close and whenever the selected lineup has no data yet.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using c2g;

/// <summary>
///查看其他队伍窗口
/// </summary>
public class CheckOtherTeamWindow : BaseWindowWrapper<CheckOtherTeamWindow>
{

    private UISprite sptPortrait;
    private UILabelEx lblTeamLvl;
    private UILabelEx lblName;
    private UILabelEx lblGuildName;
    private UILabelEx rankGrade;
    private UISprite sptRankGrade;
    private UILabelEx lblTeamPower;

    /// <summary>
    /// Lineup currently drawn. It is set directly on open and through ViewType when a tab is
    /// clicked.
    /// </summary>
    private TeamType viewType = TeamType.Normal;

    /// <summary>
    /// Target chosen in OpenWnd. Its id keys every request and cache lookup, so it must be set
    /// before the window opens.
    /// </summary>
    private InteractiveObj data;
    private CardTeamData cardTeamData;

    /// <summary>
    /// Index 0 is the Normal tab and index 1 the Arena tab.
    /// </summary>
    private UIToggle[] viewTges = new UIToggle[2];
    private List<Transform> battlePos = new List<Transform>() { null, null, null, null };
    /// <summary>
    /// 正在上场的卡牌队伍
    /// </summary>
    private List<UITeamCardGroup> battleTeam = new List<UITeamCardGroup>() { null, null, null, null };
    private List<Transform> reservePos = new List<Transform>() { null, null, null, null };
    private List<UITeamCardGroup> reserveTeam = new List<UITeamCardGroup>() { null, null, null };

    /// <summary>
    /// Five avatar groups: indexes 0 to 3 mirror the battle slots and index 4 shows one reserve
    /// card.
    /// </summary>
    private List<ViewAvatarGroup> roleArray = new List<ViewAvatarGroup>() { null, null, null, null, null };

    /// <summary>
    /// Header data, read again from the OtherPlayerMgr cache on each refresh and dropped on close.
    /// </summary>
    private ArenaInfo playerInfo;

    public TeamType ViewType
    {
        set
        {
            // Refreshes only on a real change, so clicking the tab that is already selected
            // redraws nothing.
            if (viewType != value)
            {
                viewType = value;
                RefreshWnd();
            }
        }
    }


    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();

        sptPortrait = uiPrefab.GetChildControl<UISprite>("Upper_BGone/Spt_Portrait");

        lblTeamLvl = uiPrefab.GetChildControl<UILabelEx>("Upper_BGone/Lbl_Level");

        lblName = uiPrefab.GetChildControl<UILabelEx>("Upper_BGone/Lbl_Name");

        lblGuildName = uiPrefab.GetChildControl<UILabelEx>("Upper_BGone/Lbl_GuildName");

        rankGrade = uiPrefab.GetChildControl<UILabelEx>("Upper_BGone/Lbl_Grade");

        sptRankGrade = uiPrefab.GetChildControl<UISprite>("Upper_BGone/Lbl_Grade/Spt_LevelPicture");

        lblTeamPower = uiPrefab.GetChildControl<UILabelEx>("Upper_BGone/Lbl_Power");

        // 页签,队伍显示方式

        UIButtonEx[] btnChoiceArray = new UIButtonEx[] {
			uiPrefab.gameObject.GetChildControl<UIButtonEx>("Team/Tge_Normal"),
			uiPrefab.gameObject.GetChildControl<UIButtonEx>("Team/Tge_Arena")};

        // The buttons and the toggles are looked up on the same two children. The buttons drive
        // the view switch, and the toggles only hold the selected state.
        EventDelegate.Add(btnChoiceArray[0].onClick, () =>
        {
            ViewType = TeamType.Normal;
        });
        EventDelegate.Add(btnChoiceArray[1].onClick, () =>
        {
            ViewType = TeamType.Arena;
        });

		viewTges[0] = uiPrefab.gameObject.GetChildControl<UIToggle>("Team/Tge_Normal");
		viewTges[1] = uiPrefab.gameObject.GetChildControl<UIToggle>("Team/Tge_Arena");

        // 队伍
        for (int i = 0; i != battleTeam.Count; i++)
        {
            // Slot objects are named from 1, so list index i maps to Spt_TeamMember{i+1}. The
            // open-level hint text is set once here, from the level that unlocks that position.
            string str = string.Format("Team/Spt_TeamMember{0}", i + 1);
            battlePos[i] = uiPrefab.GetChildControl<Transform>(str);

            str = string.Format("Team/Spt_TeamMember{0}/Lbl_OpenLevel", i + 1);
            UILabelEx openLvTips = uiPrefab.GetChildControl<UILabelEx>(str);
            openLvTips.text = GameMessage.GetLang("OpenPositionLevel", RefTeamexp.GetOpenBattleLevel(i + 1));
        }
        for (int i = 0; i != reserveTeam.Count; i++)
        {
            string str = string.Format("Team/Spt_ReserveMember{0}", i + 1);
            reservePos[i] = uiPrefab.GetChildControl<Transform>(str);

            str = string.Format("Team/Spt_ReserveMember{0}/Lbl_OpenLevel", i + 1);
            UILabelEx openLvTips = uiPrefab.GetChildControl<UILabelEx>(str);
            openLvTips.text = GameMessage.GetLang("OpenPositionLevel", RefTeamexp.GetOpenLittleFriendLevel(i + 1));

        }
       

        // 队伍角色形象
        for (int i = 0; i < roleArray.Count; i++)
        {
            roleArray[i] = new ViewAvatarGroup();

            // Avatar groups are named from 0, unlike the slot names, and each one starts empty.
            string str = string.Format("TeamRoleInfo_{0}", i);
            roleArray[i].InitGroup(uiPrefab.GetChildControl<Transform>(str).gameObject);
            roleArray[i].SetCardGroupValue(null, 0);
        }
    }

    protected override void OnPreOpen()
    {
        base.OnPreOpen();

        // 打开战斗管理窗口基础窗口
        BaseWindowWrapper<PlayerResourceBarWindow>.instance.SwitchWindow(ToggleWindow.CheckOtherTeam);

        // 注册队伍信息回调
        Singleton<ProtolHandler>.Instance.RegisterHandler(6, 52, OnGetOtherPlayerInfo, false);

        // 默认使用Normal队伍视图
        viewTges[0].value = true;
        // Assigned directly rather than through ViewType, so no refresh runs before any reply has
        // arrived. Both lineups are requested next, and each successful reply refreshes the
        // window, so switching tabs can draw from the cache once the arena reply has come in.
        viewType = TeamType.Normal;

        // 请求查看其他队伍信息
        Singleton<OtherPlayerMgr>.Instance.Send_QueryOtherPlayerInfo(data.id, TeamType.Normal);

        // 同时请求竞技场队伍
        Singleton<OtherPlayerMgr>.Instance.Send_QueryOtherPlayerInfo(data.id, TeamType.Arena);
    }

    protected override void OnPreClose()
    {
        base.OnPreClose();

        // 反注册队伍信息回调
        Singleton<ProtolHandler>.Instance.UnregisterHandler(6, 52, OnGetOtherPlayerInfo);
    }

    protected override void OnOpen()
    {
        base.OnOpen();
    }

    protected override void OnClose()
    {
        base.OnClose();

        // Both references are dropped and the slots are cleared, which hands the pooled cards back
        // before the window can be reopened for another player.
        cardTeamData = null;
        playerInfo = null;
        ClearUI();
    }

    /// <summary>
    /// 打开窗口
    /// </summary>
    /// <param name="_data"></param>
    public void OpenWnd(InteractiveObj _data)
    {
        if (_data == null)
        {
            return;
        }

        // Stored before opening because OnPreOpen sends its requests with data.id.
        data = _data;

        // Opens this window together with the resource bar window.
        WindowManager.Instance.OpenAndRecordAllOpen<CheckOtherTeamWindow>(
            new BaseWindow[] { BaseWindowWrapper<CheckOtherTeamWindow>.instance, BaseWindowWrapper<PlayerResourceBarWindow>.instance });
    }

    /// <summary>
    /// 刷新窗口
    /// </summary>
    private void RefreshWnd()
    {
        // When the arena info cache has no entry, the header keeps whatever it showed last.
        playerInfo = Singleton<OtherPlayerMgr>.Instance.GetArenaInfo(data.id);
        if (playerInfo != null)
        {
            RefIcon.SetSprite(sptPortrait, RefModel.GetModel(RefCard.GetCardData(playerInfo.icon).ModelID).GetIconID());
            lblName.text = playerInfo.name;
            lblGuildName.text = playerInfo.guildName;
            lblTeamLvl.text = playerInfo.teamLevel.ToString();

            // The score is mapped to a grade index, which selects both the label text and the
            // icon.
            int gradeID = ArenaMgr.GetArenaGrade(playerInfo.score);
            rankGrade.text = ArenaMgr.ArenaGradeLabel[gradeID];
            RefIcon.SetSprite(sptRankGrade, ArenaMgr.ArenaGradeIcon[gradeID]);
        }

        // A missing lineup clears the team slots and the power label but leaves the header as
        // filled above.
        cardTeamData = Singleton<OtherPlayerMgr>.Instance.GetCardTeamData(data.id, viewType, true);

        if (cardTeamData == null)
        {
            ClearUI();
            return;
        }

        // 刷新队伍战斗力
        lblTeamPower.text = cardTeamData.GetTeamPower().ToString();

        OnRefreshToBattleTeam();
        RefreshTeamView();
    }

    /// <summary>
    /// 清空界面
    /// </summary>
    private void ClearUI()
    {
        lblTeamPower.text = string.Empty;

        for (int i = 0; i < roleArray.Count; i++)
        {
            roleArray[i].SetCardGroupValue(null, 0);
        }

        // The bounds match the four battle slots and three reserve slots. Each filled slot resets
        // its card, returns the object to CardPoolManager and becomes null, so RefreshTeamView
        // will require a fresh one.
        for (int i = 0; i < 4; i++)
        {
            if (battleTeam[i] != null)
            {
                battleTeam[i].SetCardGroupValue(null);
                Singleton<CardPoolManager>.Instance.Recycle(battleTeam[i].parent);
                battleTeam[i] = null;
            }
        }

        for (int i = 0; i < 3; i++)
        {
            if (reserveTeam[i] != null)
            {
                reserveTeam[i].SetCardGroupValue(null);
                Singleton<CardPoolManager>.Instance.Recycle(reserveTeam[i].parent);
                reserveTeam[i] = null;
            }
        }
    }

    /// <summary>
    /// 刷新队伍角色形象
    /// </summary>
    private void OnRefreshToBattleTeam()
    {
        // Every avatar is reset first, so a slot with no card in the new lineup does not keep an
        // old one.
        for (int i = 0; i < roleArray.Count; i++)
        {
            roleArray[i].SetCardGroupValue(null, 0);
        }

        if (cardTeamData == null)
        {
            return;
        }


        for (int i = 0; i != 4; i++)
        {
            CardInfo cardInfo = cardTeamData.recordBattle[i];
            // The card is passed even when null, which empties that avatar. The depth is one below
            // the window's Depth.
            roleArray[i].SetCardGroupValue(cardInfo, Depth - 1);
        }

        // The loop runs once, for avatar index 4.
        for (int i = 4; i != 5; i++)
        {
            List<CardInfo> to = new List<CardInfo>();

            for (int j = 0; j != 3; j++)
            {
                CardInfo cardInfo = cardTeamData.recordReserve[j];
                if (cardInfo != null)
                {
                    to.Add(cardInfo);
                }
            }

            if (to.Count > 0)
            {
                // One non-null reserve card is picked at random. With reserves in positions 0 and
                // 2, each shows about half the time; with no reserves the fifth avatar stays empty
                // from the reset above.
                int ran = UnityEngine.Random.Range(0, to.Count);
                roleArray[i].SetCardGroupValue(to[ran], Depth - 1);
            }
        }
    }

    /// <summary>
    /// 刷新队伍显示
    /// </summary>
    private void RefreshTeamView()
    {
        // With no lineup nothing is drawn. Otherwise the battle count comes from the team level's
        // TotalBattleNumber, capped at 4 because the loop uses != and indexes four-entry lists.
        // For example, a value of 2 fills slots 0 and 1, and the loop after it shows the unlock
        // hint on slots 2 and 3.
        if (cardTeamData == null)
        {
            return;
        }

        // 可参战的卡牌数量
        int totalBattle = Mathf.Min(RefTeamexp.GetRefTeamexp(data.teamLvl).TotalBattleNumber, 4);

        // 上场
        for (int i = 0; i != totalBattle; i++)
        {
            //  实际放置的卡牌
            CardInfo cardInfo = cardTeamData.recordBattle[i];

            if (cardInfo != null)
            {
                // An existing group is reused. Only an empty slot requires a new card object from
                // the pool, placed under the slot anchor.
                if (battleTeam[i] == null)
                {
                    battleTeam[i] = new UITeamCardGroup();
                    battleTeam[i].InitGroup(Singleton<CardPoolManager>.Instance.RequireCard(battlePos[i].gameObject, true));
                }

                battleTeam[i].SetCardGroupValue(cardInfo);
                battleTeam[i].SetTeamType(viewType);
            }
            else
            {
                // A slot that has become empty since the last draw gives its card object back to
                // the pool.
                if (battleTeam[i] != null)
                {
                    battleTeam[i].SetCardGroupValue(null);
                    Singleton<CardPoolManager>.Instance.Recycle(battleTeam[i].parent);
                    battleTeam[i] = null;
                }
            }

            // Reachable slots hide the unlock hint whether or not a card is placed.
            battlePos[i].Find("Lbl_OpenLevel").gameObject.SetActive(false);
        }

        // 没有上场的位置
        for (int i = totalBattle; i < 4; i++)
        {
            battlePos[i].Find("Lbl_OpenLevel").gameObject.SetActive(true);
        }

        // 可助阵的卡牌数量
        int totalReserve = Mathf.Min(RefTeamexp.GetRefTeamexp(data.teamLvl).TotalLittleFriend, 3);

        // 助阵
        for (int i = 0; i != totalReserve; i++)
        {
            //  实际放置的卡牌
            CardInfo cardInfo = cardTeamData.recordReserve[i];
            // Reserve slots follow the same reuse, recycle and hint rules, with the count from
            // TotalLittleFriend capped at 3.
            if (cardInfo != null)
            {
                if (reserveTeam[i] == null)
                {
                    reserveTeam[i] = new UITeamCardGroup();
                    reserveTeam[i].InitGroup(Singleton<CardPoolManager>.Instance.RequireCard(reservePos[i].gameObject, true));
                }

                reserveTeam[i].SetCardGroupValue(cardInfo);
                reserveTeam[i].SetTeamType(viewType);
            }
            else
            {
                if (reserveTeam[i] != null)
                {
                    reserveTeam[i].SetCardGroupValue(null);
                    Singleton<CardPoolManager>.Instance.Recycle(reserveTeam[i].parent);
                    reserveTeam[i] = null;
                }
            }

            reservePos[i].Find("Lbl_OpenLevel").gameObject.SetActive(false);
        }

        // 没有助阵的位置
        for (int i = totalReserve; i < 3; i++)
        {
            reservePos[i].Find("Lbl_OpenLevel").gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 接收到其他玩家查看的队伍信息
    /// </summary>
    /// <param name="_msg"></param>
    private void OnGetOtherPlayerInfo(RenreVio.NetworkPacket _msg)
    {
        // This local data shadows the field, and RefreshWnd still uses the field's id. A reply for
        // either lineup redraws the current one, and a failed reply leaves the window as it is.
        var data = _msg.GetPacketData<c2g.S_QueryArenaTeamInfo.data>();
        if (!data.success)
        {
            return;
        }

        RefreshWnd();
    }
}
