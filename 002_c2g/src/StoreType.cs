/// <summary>
/// Store kinds, with None at 0 and EquipStore last, at 9.
/// </summary>
public enum StoreType
{
    None,
    SecretStore,
    ChallengeStore,
    MagicBox,
    ArenaStore,
    GoldStore,
    GuildStore,
    LimitedStore,
    LimitedLevelStore,
    EquipStore
}
