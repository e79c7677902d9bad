/// <summary>
/// Windows that can be toggled, numbered implicitly from None at 0 to GuildDungeon at 39. Inserting
/// an entry shifts every later number, which would change any stored or compared values.
/// </summary>
public enum ToggleWindow
{
    None,
    Home,
    Level,
    LevelPrepare,
    ArenaPrepare,
    Divination,
    EquipBag,
    UpgradeCard,
    Shop,
    BossLevel,
    BossPrepare,
    Activity,
    Bag,
    Friend,
    ClimbTowerInforWindow,
    Mission,
    Challenge,
    TrialSelect,
    TrialPrepare,
    WorldBoss,
    SignIn,
    ChatWin,
    CardManual,
    Recyle,
    ElementSelect,
    ElementPrepare,
    SkyArenaMain,
    GuildQuery,
    MyGuild,
    SpecialDivination,
    Recharge,
    CheckOtherTeam,
    GuildLevel,
    GuildStage,
    TDInfo,
    TDMapView,
    EquipDetail,
    GuildWar,
    /// <summary>
    /// ActivityTower is 38.
    /// </summary>
    ActivityTower,
    GuildDungeon
}
