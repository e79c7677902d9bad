/*
 * Static entry points that open each screen or popup, so that buttons, prompts and links share one
 * path per window. Most full screens go through OpenScreen; others call a method on their window's
 * singleton instance that takes a tab, type or id, and a few call Open directly. OpenMainWindow is
 * the one path that resets the window stack rather than adding to it.
 */
using System;
using UnityEngine;

/// <summary>
/// The openers of the game's screens, as buttons, prompts and jump links call them: a full
/// screen closes what was open (recorded, so that its return button brings it back) and comes
/// with the resource bar; a popup opens over what is there.
/// </summary>
public static class DefaultOpen
{
    /// <summary>
    /// Both the target's singleton instance and the resource bar's instance go to
    /// OpenAndRecordAllOpen, which is how the bar comes with every screen opened through this
    /// helper.
    /// </summary>
    private static void OpenScreen<T>() where T : BaseWindowWrapper<T>
    {
        WindowManager.Instance.OpenAndRecordAllOpen<T>(BaseWindowWrapper<T>.instance, BaseWindowWrapper<PlayerResourceBarWindow>.instance);
    }

    /// <summary>
    /// Back to the city's main screen: every window closes and the return records are dropped.
    /// </summary>
    public static void OpenMainWindow()
    {
        // Closing comes before clearing the records; if the records were kept, a return button on
        // a later screen could bring back a window from before the trip home.
        WindowManager.Instance.CloseAllWindow();
        WindowManager.Instance.recordOpenList.Clear();
        // The main window and the bar open directly rather than through OpenScreen, so the city
        // screen is not itself recorded as a step to return to.
        BaseWindowWrapper<MainWindow>.Open();
        BaseWindowWrapper<PlayerResourceBarWindow>.Open();
    }

    public static void OpenRechargeWindow()
    {
        Singleton<ShopBuyCrystalMgr>.Instance.OpenShopBuyCrystalWindow();
    }

    public static void OpenFirstBuyWindow()
    {
        BaseWindowWrapper<FirstBuyWindow>.Open();
    }

    public static void OpenDivinationWindow()
    {
        BaseWindowWrapper<DivinationWindow>.instance.OpenDivinationWindow();
    }

    public static void OpenSpecialDivination()
    {
        OpenScreen<SpecialDivinationWindow>();
    }

    public static void OpenMarketShopWindow()
    {
        // With no tab asked for, MarketTab.None is passed and OpenShopMarket decides which tab
        // shows.
        OpenMarketShopWindow(MarketTab.None);
    }

    public static void OpenMarketShopWindow(MarketTab _tab)
    {
        BaseWindowWrapper<ShopMarketWindow>.instance.OpenShopMarket(_tab);
    }

    public static void OpenGuildShopWindow()
    {
        BaseWindowWrapper<ShopStaticWindow>.instance.OpenWindow(StoreType.GuildStore);
    }

    public static void OpenNormalTeamWindow()
    {
        BaseWindowWrapper<CardTeamWindow>.instance.OpenTeamWindow(TeamType.Normal);
    }

    public static void OpenArenaTeamWindow()
    {
        BaseWindowWrapper<CardTeamWindow>.instance.OpenTeamWindow(TeamType.Arena);
    }

    public static void OpenHeroWindow()
    {
        // Without a type, the hero list opens on CardDetailType.Hero.
        OpenHeroWindow(CardDetailType.Hero);
    }

    public static void OpenHeroWindow(CardDetailType _type)
    {
        BaseWindowWrapper<MainWindow>.instance.OpenHeroWindowEvent(_type);
    }

    public static void OpenUpgradeWindow()
    {
        // The leader is the first slot of the normal team; when that slot is null, 0 is passed
        // instead of a card id.
        CardInfo leader = Singleton<CardTeamMgr>.Instance.normalTeam.recordBattle[0];
        BaseWindowWrapper<UpgradeWindow>.instance.OpenUpgradeWindow(leader != null ? leader.sId : 0);
    }

    public static void OpenEquipWindow()
    {
        BaseWindowWrapper<EquipWindow>.instance.OpenWindow(EquipWindow.ViewState.CardList);
    }

    public static void OpenAtlasWindow()
    {
        OpenScreen<CardManualWindow>();
    }

    public static void OpenRecyleWindow()
    {
        // Recyle_Type.None is the default mode when no recycle type is given.
        BaseWindowWrapper<RecyleWindow>.instance.DefaultOpen(Recyle_Type.None);
    }

    public static void OpenBagWindow()
    {
        OpenScreen<BagWindow>();
    }

    public static void OpenTaskWindow()
    {
        BaseWindowWrapper<MissionAndAchieveWindow>.instance.DefaultOpen();
    }

    public static void OpenHappySevenWindow()
    {
        BaseWindowWrapper<HappySevenWindow>.instance.OpenWindow();
    }

    public static void OpenSigninWindow()
    {
        OpenScreen<ActSignWindow>();
    }

    public static void OpenPlayerWindow()
    {
        BaseWindowWrapper<PlayerDetialWindow>.Open();
    }

    public static void OpenMailWindow()
    {
        BaseWindowWrapper<MailWindow>.Open();
    }

    /// <summary>
    /// The chat on the channel it last showed (or that SwitchToPrivateChat chose).
    /// </summary>
    public static void OpenChatWindow()
    {
        OpenScreen<ChatWindow>();
    }

    /// <summary>
    /// The chat on a channel; _name is the friend for a private chat.
    /// </summary>
    public static void OpenChatWindow(core.ProtoEnum.ChatType _type, string _name)
    {
        // Unlike the overload above, this goes through the chat window's own OpenChat, which
        // receives the channel and the friend's name.
        BaseWindowWrapper<ChatWindow>.instance.OpenChat(_type, _name);
    }

    public static void OnGameFriendWindow()
    {
        // The friends window and the add-friend entry below share one window and differ only in
        // the tab they open on.
        BaseWindowWrapper<FriendsWindow>.instance.OpenWindow(FriendsWindow.TabType.Friend);
    }

    public static void OpenAddFriendWindow()
    {
        BaseWindowWrapper<FriendsWindow>.instance.OpenWindow(FriendsWindow.TabType.AddFriend);
    }

    public static void OnOpenActivities()
    {
        OpenScreen<ActivityWindow>();
    }

    /// <summary>
    /// The activity window on the tab of _at (_festivalID picks a festival tab).
    /// </summary>
    public static void OpenActivityWindow(ActivityType _at, int _festivalID)
    {
        ActivityWindow window = BaseWindowWrapper<ActivityWindow>.instance;
        // The callback must be added before opening so it is there when opening finishes; the NGUI
        // oneShot flag (true) removes it after one call, so a later plain open does not jump back
        // to this tab.
        EventDelegate.Add(window.OnOpenFinalCallBack, () => { window.SetCurrentTab(_at, _festivalID); }, true);
        OpenScreen<ActivityWindow>();
    }

    public static void OpenRiskLevelWindow()
    {
        // The parameterless form is the normal adventure.
        OpenRiskLevelWindow(AdventureType.Normal);
    }

    public static void OpenRiskLevelWindow(AdventureType _type)
    {
        BaseWindowWrapper<RiskLevelsWindow>.instance.OpenRiskLevelWindow(_type);
    }

    public static void OpenLevelPrepareWindow(int _levelId)
    {
        // The level id is turned into its RefLevel row here; the lookup's result is passed on as
        // it is.
        OpenLevelPrepareWindow(RefLevel.GetRefLevel(_levelId));
    }

    public static void OpenLevelPrepareWindow(RefLevel _level)
    {
        BaseWindowWrapper<LevelInfoWindow>.instance.OpenLevelInfoWindow(_level);
    }

    public static void OpenBossLevelWindow()
    {
        OpenScreen<BossLevelWindow>();
    }

    public static void OpenChallengeWindow()
    {
        OpenScreen<ChallengeWindow>();
    }

    public static void OpenPvpWindow()
    {
        OpenScreen<ArenaPrepareWindow>();
    }

    public static void OpenSkyArenaWindow()
    {
        OpenScreen<SkyArenaWindow>();
    }

    public static void OpenTrialWindow()
    {
        OpenScreen<TrialSelectWindow>();
    }

    public static void OpenClimbTowerWindow()
    {
        OpenScreen<ClimbTowerInforWindow>();
    }

    public static void OpenEndlessPrepareWindow()
    {
        OpenScreen<ClimbTowerPrepareWindow>();
    }

    public static void OpenActivityTowerWindow()
    {
        OpenScreen<ClimbTowerInforJpWindow>();
    }

    public static void OpenActivityTowerPrepareWindow()
    {
        OpenScreen<ClimbTowerPrepareEnWindow>();
    }

    public static void OpenElementLevel()
    {
        OpenScreen<ElementSelectWindow>();
    }

    public static void OpenWorldBossWindow()
    {
        OpenScreen<WorldBossWindow>();
    }

    /// <summary>
    /// A player in a guild goes to the guild's grounds; one without a guild finds one.
    /// </summary>
    public static void OpenGuildWindow()
    {
        // A guildInfo sid of 0 means the player has no guild.
        if (Singleton<GuildMgr>.Instance.guildInfo.sid != 0)
        {
            // EnterGuildStage is handed to the ReturnGuild message as an Action rather than called
            // here.
            Send.SendMsg(SendType.ReturnGuild, new Action(GuildStage.EnterGuildStage));
        }
        else
        {
            OpenScreen<GuildQueryWindow>();
        }
    }

    public static void OpenGuildDonateWindow(GuildBuildingType _type)
    {
        // The building type picks which building's donations the window shows.
        BaseWindowWrapper<GuildDonateWindow>.instance.OpenGuildDonateWindow(_type);
    }

    public static void OpenGuildDungeonWindow()
    {
        OpenScreen<GuildDungeonWindow>();
    }

    public static void OpenGuildDungeonLevelWindow(int _dungeonID)
    {
        // The dungeon id is passed straight to OpenGuildLevel.
        BaseWindowWrapper<GuildLevelWindow>.instance.OpenGuildLevel(_dungeonID);
    }

    public static void OpenTDWindow()
    {
        OpenScreen<TDInfoWindow>();
    }
}
