/*
 * Network message enums marked for protobuf-net: ProtoContract gives the schema name of each enum,
 * and each ProtoEnum gives a member's wire name and number. In every member the Value equals the
 * C# constant, so casting a member to int yields the number used on the wire. Most result enums
 * use 0 for success, a few start at 1 and leave 0 unnamed, and some give one value several names.
 */
using ProtoBuf;

namespace core.ProtoEnum
{
    /// <summary>
    /// Outcome of binding an account: 0 is success, and every nonzero member names a distinct
    /// failure reason.
    /// </summary>
    [ProtoContract(Name = "AccountBind")]
    public enum AccountBind
    {
        [ProtoEnum(Name = "AccountBind_Success", Value = 0)]
        AccountBind_Success = 0,
        [ProtoEnum(Name = "AccountBind_Failed", Value = 1)]
        AccountBind_Failed = 1,
        [ProtoEnum(Name = "AccountBind_AccountAlreadyBind", Value = 2)]
        AccountBind_AccountAlreadyBind = 2,
        [ProtoEnum(Name = "AccountBind_SDKCheckFailed", Value = 3)]
        AccountBind_SDKCheckFailed = 3,
        [ProtoEnum(Name = "AccountBind_SDKAlreadyBind", Value = 4)]
        AccountBind_SDKAlreadyBind = 4,
        [ProtoEnum(Name = "AccountBind_CreateBindInfoFailed", Value = 5)]
        AccountBind_CreateBindInfoFailed = 5,
        [ProtoEnum(Name = "AccountBind_SaveBindInfoFailed", Value = 6)]
        AccountBind_SaveBindInfoFailed = 6,
        [ProtoEnum(Name = "AccountBind_BindInfoNotFound", Value = 7)]
        AccountBind_BindInfoNotFound = 7,
    }

    /// <summary>
    /// 0 is AppStoreScore_NoScore, which is also the value a zeroed field holds.
    /// </summary>
    [ProtoContract(Name = "AppStoreScoreType")]
    public enum AppStoreScoreType
    {
        [ProtoEnum(Name = "AppStoreScore_NoScore", Value = 0)]
        AppStoreScore_NoScore = 0,
        [ProtoEnum(Name = "AppStoreScore_Good", Value = 1)]
        AppStoreScore_Good = 1,
        [ProtoEnum(Name = "AppStoreScore_Bad", Value = 2)]
        AppStoreScore_Bad = 2,
        [ProtoEnum(Name = "AppStoreScore_NoThanks", Value = 3)]
        AppStoreScore_NoThanks = 3,
    }

    /// <summary>
    /// Numbered from 1, so default(CardAwakenResult) is 0, which no member names; a zeroed field
    /// prints as "0".
    /// </summary>
    [ProtoContract(Name = "CardAwakenResult")]
    public enum CardAwakenResult
    {
        [ProtoEnum(Name = "CARD_AWAKEN_SUCCESS", Value = 1)]
        CARD_AWAKEN_SUCCESS = 1,
        [ProtoEnum(Name = "CARD_AWAKEN_FAILED", Value = 2)]
        CARD_AWAKEN_FAILED = 2,
        [ProtoEnum(Name = "CARD_AWAKEN_NOT_LOGIN", Value = 3)]
        CARD_AWAKEN_NOT_LOGIN = 3,
        [ProtoEnum(Name = "CARD_AWAKEN_NOT_ENOUGH_STARLEVEL", Value = 4)]
        CARD_AWAKEN_NOT_ENOUGH_STARLEVEL = 4,
        [ProtoEnum(Name = "CARD_AWAKEN_NOT_ENOUGH_GOLD", Value = 5)]
        CARD_AWAKEN_NOT_ENOUGH_GOLD = 5,
        [ProtoEnum(Name = "CARD_AWAKEN_NOT_ENOUGH_SPAR", Value = 6)]
        CARD_AWAKEN_NOT_ENOUGH_SPAR = 6,
        [ProtoEnum(Name = "CARD_AWAKEN_NOT_ENOUGH_EVOLUTIONSTONE", Value = 7)]
        CARD_AWAKEN_NOT_ENOUGH_EVOLUTIONSTONE = 7,
        [ProtoEnum(Name = "CARD_AWAKEN_NOT_ENOUGH_QUALITY", Value = 8)]
        CARD_AWAKEN_NOT_ENOUGH_QUALITY = 8,
    }

    /// <summary>
    /// Each member after None is a power of two, so members can be OR-ed together, for example
    /// GotRune | GotEvolveStone = 5; there is no [Flags] attribute, so ToString on 5 gives "5"
    /// rather than a list of names.
    /// </summary>
    [ProtoContract(Name = "CardRebirthType")]
    public enum CardRebirthType
    {
        [ProtoEnum(Name = "CardRebirthType_None", Value = 0)]
        CardRebirthType_None = 0,
        [ProtoEnum(Name = "CardRebirthType_GotRune", Value = 1)]
        CardRebirthType_GotRune = 1,
        [ProtoEnum(Name = "CardRebirthType_GotExpDust", Value = 2)]
        CardRebirthType_GotExpDust = 2,
        [ProtoEnum(Name = "CardRebirthType_GotEvolveStone", Value = 4)]
        CardRebirthType_GotEvolveStone = 4,
        [ProtoEnum(Name = "CardRebirthType_GotCardCost", Value = 8)]
        CardRebirthType_GotCardCost = 8,
        /// <summary>
        /// 16 is the fifth bit, so the next member in this pattern would take 32.
        /// </summary>
        [ProtoEnum(Name = "CardRebirthType_GotSkillCostGold", Value = 16)]
        CardRebirthType_GotSkillCostGold = 16,
    }

    /// <summary>
    /// Chat channel: 0 for none and 1 to 3 for the named channels.
    /// </summary>
    [ProtoContract(Name = "ChatType")]
    public enum ChatType
    {
        [ProtoEnum(Name = "CHATTYPE_NONE", Value = 0)]
        CHATTYPE_NONE = 0,
        [ProtoEnum(Name = "CHATTYPE_WORLD", Value = 1)]
        CHATTYPE_WORLD = 1,
        [ProtoEnum(Name = "CHATTYPE_GUILD", Value = 2)]
        CHATTYPE_GUILD = 2,
        [ProtoEnum(Name = "CHATTYPE_COMPANY", Value = 3)]
        CHATTYPE_COMPANY = 3,
    }

    /// <summary>
    /// Starts at 1 like CardAwakenResult, so 0 has no name; NAME_EXISTS (3) is the only failure
    /// more specific than CREATE_FAILED.
    /// </summary>
    [ProtoContract(Name = "CreateRoleResult")]
    public enum CreateRoleResult
    {
        [ProtoEnum(Name = "CREATE_SUCCESS", Value = 1)]
        CREATE_SUCCESS = 1,
        [ProtoEnum(Name = "CREATE_FAILED", Value = 2)]
        CREATE_FAILED = 2,
        [ProtoEnum(Name = "NAME_EXISTS", Value = 3)]
        NAME_EXISTS = 3,
    }

    /// <summary>
    /// 0 is a none state kept apart from success (1) and failure (2), so a zeroed value counts as
    /// neither.
    /// </summary>
    [ProtoContract(Name = "CrystalBuyResult")]
    public enum CrystalBuyResult
    {
        [ProtoEnum(Name = "CrystalBuy_NONE", Value = 0)]
        CrystalBuy_NONE = 0,
        [ProtoEnum(Name = "CrystalBuyResult_SUCCESS", Value = 1)]
        CrystalBuyResult_SUCCESS = 1,
        [ProtoEnum(Name = "CrystalBuyResult_FAILED", Value = 2)]
        CrystalBuyResult_FAILED = 2,
    }

    /// <summary>
    /// Starts at 1; 4 and 5 are the two hero-type condition failures.
    /// </summary>
    [ProtoContract(Name = "EndlessResult")]
    public enum EndlessResult
    {
        [ProtoEnum(Name = "EndlessLEVEL_SUCCESS", Value = 1)]
        EndlessLEVEL_SUCCESS = 1,
        [ProtoEnum(Name = "EndlessLEVEL_FAILED", Value = 2)]
        EndlessLEVEL_FAILED = 2,
        [ProtoEnum(Name = "EndlessLEVEL_NOT_LOGIN", Value = 3)]
        EndlessLEVEL_NOT_LOGIN = 3,
        [ProtoEnum(Name = "EndlessLEVEL_CONDITION_FAILED_HEROTYPEONLY", Value = 4)]
        EndlessLEVEL_CONDITION_FAILED_HEROTYPEONLY = 4,
        [ProtoEnum(Name = "EndlessLEVEL_CONDITION_FAILED_EXCEPTHEROTYPE", Value = 5)]
        EndlessLEVEL_CONDITION_FAILED_EXCEPTHEROTYPE = 5,
    }

    /// <summary>
    /// Twelve names share 0, so any of them compares equal to the same success code; Enum.ToString
    /// on 0 may return any one of those names, so code should compare values, not text.
    /// </summary>
    [ProtoContract(Name = "GeneralErrorResult")]
    public enum GeneralErrorResult
    {
        [ProtoEnum(Name = "GENERAL_SUCCESS", Value = 0)]
        GENERAL_SUCCESS = 0,
        [ProtoEnum(Name = "CodeOk", Value = 0)]
        CodeOk = 0,
        [ProtoEnum(Name = "GenErrResSuccess", Value = 0)]
        GenErrResSuccess = 0,
        [ProtoEnum(Name = "GeneralErrorResult_Successed", Value = 0)]
        GeneralErrorResult_Successed = 0,
        [ProtoEnum(Name = "OK", Value = 0)]
        OK = 0,
        [ProtoEnum(Name = "SUCCEED", Value = 0)]
        SUCCEED = 0,
        [ProtoEnum(Name = "SUCCESS", Value = 0)]
        SUCCESS = 0,
        [ProtoEnum(Name = "SUCCESSED", Value = 0)]
        SUCCESSED = 0,
        [ProtoEnum(Name = "Succeed", Value = 0)]
        Succeed = 0,
        [ProtoEnum(Name = "Success", Value = 0)]
        Success = 0,
        [ProtoEnum(Name = "Successed", Value = 0)]
        Successed = 0,
        /// <summary>
        /// Differs from Success only by case, which C# allows; a case-insensitive Enum.Parse of
        /// "success" yields 0 either way.
        /// </summary>
        [ProtoEnum(Name = "success", Value = 0)]
        success = 0,
        /// <summary>
        /// Codes from 1 up are failures, most of them about world boss fights.
        /// </summary>
        [ProtoEnum(Name = "LOW_VIP_LEVEL", Value = 1)]
        LOW_VIP_LEVEL = 1,
        [ProtoEnum(Name = "NOT_FOUND_ALIVE_WORLDBOSS", Value = 2)]
        NOT_FOUND_ALIVE_WORLDBOSS = 2,
        [ProtoEnum(Name = "NOT_FOUND_BOSSLEVEL_SID", Value = 3)]
        NOT_FOUND_BOSSLEVEL_SID = 3,
        [ProtoEnum(Name = "WORLDBOSS_BOSSISDEAD", Value = 4)]
        WORLDBOSS_BOSSISDEAD = 4,
        [ProtoEnum(Name = "WORLDBOSS_FIGHT_CHALLENGE_IN_CD", Value = 5)]
        WORLDBOSS_FIGHT_CHALLENGE_IN_CD = 5,
        [ProtoEnum(Name = "WORLDBOSS_FIGHT_NOT_START", Value = 6)]
        WORLDBOSS_FIGHT_NOT_START = 6,
        [ProtoEnum(Name = "WORLDBOSS_FIGHT_OVER", Value = 7)]
        WORLDBOSS_FIGHT_OVER = 7,
    }

    /// <summary>
    /// 0 is success and every other member a refusal; 8 and 9 cover third-party platform
    /// authentication.
    /// </summary>
    [ProtoContract(Name = "LoginResult")]
    public enum LoginResult
    {
        [ProtoEnum(Name = "SUCCESS", Value = 0)]
        SUCCESS = 0,
        [ProtoEnum(Name = "FAILED", Value = 1)]
        FAILED = 1,
        [ProtoEnum(Name = "NOUSER", Value = 2)]
        NOUSER = 2,
        [ProtoEnum(Name = "EMPTYPASS", Value = 3)]
        EMPTYPASS = 3,
        [ProtoEnum(Name = "PASSWORDERROR", Value = 4)]
        PASSWORDERROR = 4,
        [ProtoEnum(Name = "IPINBANLIST", Value = 5)]
        IPINBANLIST = 5,
        [ProtoEnum(Name = "SERVERFULL", Value = 6)]
        SERVERFULL = 6,
        [ProtoEnum(Name = "USERONLINE", Value = 7)]
        USERONLINE = 7,
        [ProtoEnum(Name = "PLATFORM_THIRDAUTHFAILED", Value = 8)]
        PLATFORM_THIRDAUTHFAILED = 8,
        [ProtoEnum(Name = "PLATFORM_THIRDAUTHTIMEOUT", Value = 9)]
        PLATFORM_THIRDAUTHTIMEOUT = 9,
    }

    /// <summary>
    /// Fail and FightResult_Lose share 1, so either name compares equal to the other.
    /// </summary>
    [ProtoContract(Name = "FightResult")]
    public enum FightResult
    {
        [ProtoEnum(Name = "Success", Value = 0)]
        Success = 0,
        [ProtoEnum(Name = "Fail", Value = 1)]
        Fail = 1,
        [ProtoEnum(Name = "FightResult_Lose", Value = 1)]
        FightResult_Lose = 1,
        [ProtoEnum(Name = "kKeepWin", Value = 2)]
        kKeepWin = 2,
    }

    /// <summary>
    /// Only success is named, so any nonzero code has no name here.
    /// </summary>
    [ProtoContract(Name = "ItemRecycleResult")]
    public enum ItemRecycleResult
    {
        [ProtoEnum(Name = "ITEM_RECYCLE_SUCCESS", Value = 0)]
        ITEM_RECYCLE_SUCCESS = 0,
    }

    [ProtoContract(Name = "IconShowType")]
    public enum IconShowType
    {
        [ProtoEnum(Name = "HIDE", Value = 0)]
        HIDE = 0,
        [ProtoEnum(Name = "FALSH", Value = 1)]
        FALSH = 1,
    }

    /// <summary>
    /// Win is 1 and lose 2, unlike FightResult, where 0 is Success; raw ints from the two enums do
    /// not mean the same thing.
    /// </summary>
    [ProtoContract(Name = "TJArenaFightResult")]
    public enum TJArenaFightResult
    {
        [ProtoEnum(Name = "TJARENA_FIGHT_NONE", Value = 0)]
        TJARENA_FIGHT_NONE = 0,
        [ProtoEnum(Name = "TJARENA_FIGHT_WIN", Value = 1)]
        TJARENA_FIGHT_WIN = 1,
        [ProtoEnum(Name = "TJARENA_FIGHT_LOSE", Value = 2)]
        TJARENA_FIGHT_LOSE = 2,
    }

    /// <summary>
    /// A single member, valued 10; any other value cast to this type has no name.
    /// </summary>
    [ProtoContract(Name = "ModuleNum")]
    public enum ModuleNum
    {
        [ProtoEnum(Name = "GuildWarModule", Value = 10)]
        GuildWarModule = 10,
    }

    /// <summary>
    /// Kinds of guild log entry, numbered 0 to 8.
    /// </summary>
    [ProtoContract(Name = "GuildLogType")]
    public enum GuildLogType
    {
        [ProtoEnum(Name = "Down3", Value = 0)]
        Down3 = 0,
        [ProtoEnum(Name = "EditDes", Value = 1)]
        EditDes = 1,
        [ProtoEnum(Name = "EditIcon", Value = 2)]
        EditIcon = 2,
        [ProtoEnum(Name = "Fire", Value = 3)]
        Fire = 3,
        [ProtoEnum(Name = "Job1Change", Value = 4)]
        Job1Change = 4,
        [ProtoEnum(Name = "PermmitJoin", Value = 5)]
        PermmitJoin = 5,
        [ProtoEnum(Name = "UpGrade1", Value = 6)]
        UpGrade1 = 6,
        [ProtoEnum(Name = "UpGrade2", Value = 7)]
        UpGrade2 = 7,
        [ProtoEnum(Name = "ExitGuild", Value = 8)]
        ExitGuild = 8,
    }

    /// <summary>
    /// 0 is MoneyRefreshType_All, and 1 to 4 each name a single kind.
    /// </summary>
    [ProtoContract(Name = "MoneyRefreshType")]
    public enum MoneyRefreshType
    {
        [ProtoEnum(Name = "MoneyRefreshType_All", Value = 0)]
        MoneyRefreshType_All = 0,
        [ProtoEnum(Name = "MoneyRefreshType_Activity", Value = 1)]
        MoneyRefreshType_Activity = 1,
        [ProtoEnum(Name = "MoneyRefreshType_Tokens", Value = 2)]
        MoneyRefreshType_Tokens = 2,
        [ProtoEnum(Name = "MoneyRefreshType_SkillPoint", Value = 3)]
        MoneyRefreshType_SkillPoint = 3,
        [ProtoEnum(Name = "MoneyRefreshType_TDActivity", Value = 4)]
        MoneyRefreshType_TDActivity = 4,
    }

    /// <summary>
    /// Both names are 0, so they are interchangeable.
    /// </summary>
    [ProtoContract(Name = "EnhanceEquipResult")]
    public enum EnhanceEquipResult
    {
        [ProtoEnum(Name = "ENHANCE_EQUIP_SUCCESS", Value = 0)]
        ENHANCE_EQUIP_SUCCESS = 0,
        [ProtoEnum(Name = "EnhanceEquip_Succ", Value = 0)]
        EnhanceEquip_Succ = 0,
    }

    /// <summary>
    /// SUCC and EnchantEquip_Success are both 0 and compare equal.
    /// </summary>
    [ProtoContract(Name = "EnchantEquip")]
    public enum EnchantEquip
    {
        [ProtoEnum(Name = "EnchantEquip_Success", Value = 0)]
        EnchantEquip_Success = 0,
        [ProtoEnum(Name = "SUCC", Value = 0)]
        SUCC = 0,
    }

    /// <summary>
    /// 1 is the one named outcome other than success.
    /// </summary>
    [ProtoContract(Name = "QualityUpResult")]
    public enum QualityUpResult
    {
        [ProtoEnum(Name = "QUALITY_UP_SUCCESS", Value = 0)]
        QUALITY_UP_SUCCESS = 0,
        [ProtoEnum(Name = "QUALITY_UP_FULL_QUALITY", Value = 1)]
        QUALITY_UP_FULL_QUALITY = 1,
    }

    [ProtoContract(Name = "StarLevelUpResult")]
    public enum StarLevelUpResult
    {
        [ProtoEnum(Name = "STAR_LEVEL_UP_SUCCESS", Value = 0)]
        STAR_LEVEL_UP_SUCCESS = 0,
    }

    /// <summary>
    /// Success and GuildJoin_Success are both 0; 1 and 2 are the named refusals.
    /// </summary>
    [ProtoContract(Name = "GuildJoinResult")]
    public enum GuildJoinResult
    {
        [ProtoEnum(Name = "Success", Value = 0)]
        Success = 0,
        [ProtoEnum(Name = "GuildJoin_Success", Value = 0)]
        GuildJoin_Success = 0,
        [ProtoEnum(Name = "GuildJoin_AlreadyJoin", Value = 1)]
        GuildJoin_AlreadyJoin = 1,
        [ProtoEnum(Name = "GuildJoin_JoinOther", Value = 2)]
        GuildJoin_JoinOther = 2,
    }

    /// <summary>
    /// Starts at 3, so 0 to 2 have no name here.
    /// </summary>
    [ProtoContract(Name = "SettingType")]
    public enum SettingType
    {
        [ProtoEnum(Name = "OWNLIMIT_CARD", Value = 3)]
        OWNLIMIT_CARD = 3,
        [ProtoEnum(Name = "OWNLIMIT_EQUIP", Value = 4)]
        OWNLIMIT_EQUIP = 4,
    }

    [ProtoContract(Name = "ItemCompositeType")]
    public enum ItemCompositeType
    {
        [ProtoEnum(Name = "COMPOSITE_TYPE_RUNE", Value = 0)]
        COMPOSITE_TYPE_RUNE = 0,
        // The merge of gear (RecyleSuccessWindow shows its result as gear, any type but the rune).
        [ProtoEnum(Name = "COMPOSITE_TYPE_EQUIP", Value = 1)]
        COMPOSITE_TYPE_EQUIP = 1,
    }

    [ProtoContract(Name = "RankUpResult")]
    public enum RankUpResult
    {
        [ProtoEnum(Name = "RANK_UP_SUCCESS", Value = 0)]
        RANK_UP_SUCCESS = 0,
    }

    /// <summary>
    /// 0 is success; DitalMissing, at 1, is the one named failure.
    /// </summary>
    [ProtoContract(Name = "StoreBuyResult")]
    public enum StoreBuyResult
    {
        [ProtoEnum(Name = "SSB_SUCCESS", Value = 0)]
        SSB_SUCCESS = 0,
        [ProtoEnum(Name = "DitalMissing", Value = 1)]
        DitalMissing = 1,
    }

    [ProtoContract(Name = "ItemCompositeResult")]
    public enum ItemCompositeResult
    {
        [ProtoEnum(Name = "ITEM_COMPOSITE_SUCCESS", Value = 0)]
        ITEM_COMPOSITE_SUCCESS = 0,
    }

    [ProtoContract(Name = "MercenaryType")]
    public enum MercenaryType
    {
    }

    [ProtoContract(Name = "GuildUpgradeResult")]
    public enum GuildUpgradeResult
    {
        [ProtoEnum(Name = "SUCCEED", Value = 0)]
        SUCCEED = 0,
    }

    [ProtoContract(Name = "GuildWorshipResult")]
    public enum GuildWorshipResult
    {
        [ProtoEnum(Name = "WORSHIP_SUCCESS", Value = 0)]
        WORSHIP_SUCCESS = 0,
    }

    [ProtoContract(Name = "ItemType")]
    public enum ItemType
    {
    }

    [ProtoContract(Name = "RestartGuildDungeon")]
    public enum RestartGuildDungeon
    {
        [ProtoEnum(Name = "RESTART_GUILD_DUNGEON_SUCCESS", Value = 0)]
        RESTART_GUILD_DUNGEON_SUCCESS = 0,
    }

    /// <summary>
    /// ERR_NAME_EXIST (1) is the only named failure.
    /// </summary>
    [ProtoContract(Name = "SettingResult")]
    public enum SettingResult
    {
        [ProtoEnum(Name = "SUCCESS", Value = 0)]
        SUCCESS = 0,
        [ProtoEnum(Name = "ERR_NAME_EXIST", Value = 1)]
        ERR_NAME_EXIST = 1,
    }

    /// <summary>
    /// Mail change kind: 0 none, 1 update, 2 delete.
    /// </summary>
    [ProtoContract(Name = "UpdateMailType")]
    public enum UpdateMailType
    {
        [ProtoEnum(Name = "UPDATEMAIL_NONE", Value = 0)]
        UPDATEMAIL_NONE = 0,
        [ProtoEnum(Name = "UPDATEMAIL_UPDATE", Value = 1)]
        UPDATEMAIL_UPDATE = 1,
        [ProtoEnum(Name = "UPDATEMAIL_DELETE", Value = 2)]
        UPDATEMAIL_DELETE = 2,
    }

    /// <summary>
    /// Unlike GeneralErrorResult, 0 here is WBI_NONE and success is 1; codes 2 to 6 are the named
    /// failures.
    /// </summary>
    [ProtoContract(Name = "WorldBossInspiringResult")]
    public enum WorldBossInspiringResult
    {
        [ProtoEnum(Name = "WBI_NONE", Value = 0)]
        WBI_NONE = 0,
        [ProtoEnum(Name = "WBI_SUCCESS", Value = 1)]
        WBI_SUCCESS = 1,
        [ProtoEnum(Name = "WBI_FAILED", Value = 2)]
        WBI_FAILED = 2,
        [ProtoEnum(Name = "WBI_FIGHT_NOT_START", Value = 3)]
        WBI_FIGHT_NOT_START = 3,
        [ProtoEnum(Name = "WBI_NO_ALIVE_BOSS", Value = 4)]
        WBI_NO_ALIVE_BOSS = 4,
        [ProtoEnum(Name = "WBI_NOT_ENOUGH_CRYSTAL", Value = 5)]
        WBI_NOT_ENOUGH_CRYSTAL = 5,
        [ProtoEnum(Name = "WBI_NOT_LOGIN", Value = 6)]
        WBI_NOT_LOGIN = 6,
    }

    /// <summary>
    /// 0 is ACCOUNT_BANNED, so a zeroed value reads as a ban rather than as no reason.
    /// </summary>
    [ProtoContract(Name = "KickOutType")]
    public enum KickOutType
    {
        [ProtoEnum(Name = "ACCOUNT_BANNED", Value = 0)]
        ACCOUNT_BANNED = 0,
        [ProtoEnum(Name = "OTHER_PLACE_LOGIN", Value = 1)]
        OTHER_PLACE_LOGIN = 1,
        [ProtoEnum(Name = "PUNISHMENT", Value = 2)]
        PUNISHMENT = 2,
        [ProtoEnum(Name = "SERVER_CLOSE", Value = 3)]
        SERVER_CLOSE = 3,
    }

    /// <summary>
    /// Only the zero success code is named.
    /// </summary>
    [ProtoContract(Name = "RegUserResult")]
    public enum RegUserResult
    {
        [ProtoEnum(Name = "REGUSER_SUCCESS", Value = 0)]
        REGUSER_SUCCESS = 0,
    }

    /// <summary>
    /// 0 is success and 1 is Failed_AlreadyJoin.
    /// </summary>
    [ProtoContract(Name = "GuildCreateResult")]
    public enum GuildCreateResult
    {
        [ProtoEnum(Name = "Success", Value = 0)]
        Success = 0,
        [ProtoEnum(Name = "Failed_AlreadyJoin", Value = 1)]
        Failed_AlreadyJoin = 1,
    }
}
