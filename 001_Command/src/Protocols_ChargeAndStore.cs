/*
 * Store categories and the reasons a VIP experience change is recorded, with zero meaning none or
 * unknown.
 */
using apprise;
using ProtoBuf;

public enum StoreType
{
    None = 0,
    SecretStore = 1,
    ChallengeStore = 2,
    MagicBox = 3,
    ArenaStore = 4,
    GoldStore = 5,
    GuildStore = 6,
    LimitedStore = 7,    
    LimitedLevelStore = 8,
}

public enum VipExpChgType
{
    Unknown = 0,
    NormalCharge = 1,//充值
    UseProps = 2,//使用某个礼包
    GMSet = 3,//GM设置
    Cheat = 4,//外挂设置}
}
