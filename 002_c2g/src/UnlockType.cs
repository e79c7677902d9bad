/// <summary>
/// Unlockable features, numbered implicitly from None at 0 to ClimbTimeActive at 50. The four
/// OpenBattle entries take 32 to 35, and OpenReserve1 to OpenReserve3 take 36 to 38, apart from
/// OpenReserve at 25.
/// </summary>
public enum UnlockType
{
    None,
    Level,
    Friend,
    Atlas,
    Bag,
    Upgrade,
    Detail,
    Task,
    Divination,
    BossLevel,
    Mail,
    Setting,
    Activity,
    PVP,
    Chat,
    FriendLeader,
    BuyGold,
    Shop,
    GoldShop,
    MagicBoxShop,
    SecretShop,
    LimitedShop,
    SecretEquipStore,
    Challenge,
    Equip,
    OpenReserve,
    Trial,
    Endless,
    WorldBoss,
    Element,
    SkyArena,
    TD,
    OpenBattle1,
    OpenBattle2,
    OpenBattle3,
    OpenBattle4,
    OpenReserve1,
    OpenReserve2,
    OpenReserve3,
    Cheer,
    Guild,
    Recycle,
    Sell,
    Melt,
    Rebirth,
    Merge,
    EquipWash,
    TreasureKing,
    HappySevenDay,
    EquipChant,
    // The event tower, as ClimbTowerInfoJpWindow names it.
    ClimbTimeActive
}
