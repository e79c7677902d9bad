/// <summary>
/// Values follow declaration order from None = 0 to EnterActivity = 80.
/// </summary>
public enum WinMsgType
{
    None,
    CardChanged,
    UpdateMailCount,
    UpdateTaskCount,
    UpdateFriendGive,
    UpdateSendToFriend,
    UpdateFriendReq,
    LevelSelect,
    /// <summary>
    /// WindowClose is 8, far from WindowOpen at 64.
    /// </summary>
    WindowClose,
    RetrySession,
    UpdateRuneCount,
    UpdateUniformItem,
    UpdateLevelInfo,
    UpdateCardManual,
    UpdateActivityCount,
    UpdateChallengeCount,
    UpdateBossLevel,
    UpdateLoadingProgress,
    UpdateCardTeam,
    UpdateWorldBossBuff,
    UpdateGuildMemberCount,
    UpdateRefdataVersion,
    UpdateFriendName,
    UpdateFriendActionRemind,
    ApplicationPauseFalse,
    DailyRefreshValueChanged,
    SelectChipToMelt,
    ShopMarketUpdate,
    UpdateChampionshipEntry,
    OnCheckChampionExistReward,
    GuildWarScale,
    ClearPlayerCache,
    UpdateHappySeven,
    UpdateFateHero,
    ShowMessage,
    GetReward,
    UpdateExchangeState,
    OpenNpcGuideWindow,
    EnUpdateExchangeRedTagState,
    CardListCountChanged,
    ArmoryEnRefreshReward,
    Server7DaysGetReward,
    ReachLevel,
    /// <summary>
    /// GuideGroupEnd is 43; the Guide members are spread across the list, not grouped.
    /// </summary>
    GuideGroupEnd,
    FirstIntoGame,
    BossLevelFailed,
    BossLevelWin,
    GetEvolveStone,
    OpenFriendsWindow,
    LevelFailed,
    UpgradeSkill,
    EnterBossAppear,
    GuideBossLevel,
    EnterNewSystem,
    OpenVipUpgrade,
    /// <summary>
    /// GuideBegin is 55, and GuideEnd comes later at 76.
    /// </summary>
    GuideBegin,
    GuideAutoBattle,
    GuideEnergyFull,
    GuideBloodBall,
    GuideEneryBall,
    GuideSelectMob,
    GuideMobDie,
    BossSkill,
    MobSkill,
    WindowOpen,
    FocusCard,
    FocusGroup,
    FocusButton,
    FocusTask,
    FocusAchieve,
    FocusDaily,
    /// <summary>
    /// SendProto is 71, and ReceiveProto is 77.
    /// </summary>
    SendProto,
    FocusSkill,
    BeginCombat,
    MeetBoss,
    EndCombat,
    GuideEnd,
    ReceiveProto,
    UnlockEffectEnd,
    EnterArena,
    EnterActivity
}
