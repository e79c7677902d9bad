using ProtoBuf;

namespace core.ProtoEnum
{
    /// <summary>
    /// Both the Name and Value in each ProtoEnum must match the server's schema or the values
    /// decode as the wrong member.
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
    /// Starts at 1; 0 is not a defined result here, unlike AccountBind.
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
    /// Values are single bits so the server can report several refund kinds at once, for example 1
    /// | 4 = 5 for rune and evolve stone.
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
        [ProtoEnum(Name = "CardRebirthType_GotSkillCostGold", Value = 16)]
        CardRebirthType_GotSkillCostGold = 16,
    }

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
    /// No 0 value, so a message that never set this field holds a number outside the enum.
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
}
