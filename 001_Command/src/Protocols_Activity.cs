/// <summary>
/// Activity kinds numbered 0 to 31, with eAT_Cnt = 32 placed after the last, so it equals the
/// number of kinds before it.
/// </summary>
public enum eActivityType
{
    eAT_DailySign = 0,
    eAT_LevelReward = 1,
    eAT_SprintLevel = 2,
    eAT_Investment = 3,
    eAT_ConsumeReward = 4,
    eAT_CallFriend = 5,
    eAT_AccumRecharge = 6,
    eAT_OnceRecharge = 7,
    eAT_RebateStore = 8,
    eAT_TimeDivination = 9,
    eAT_VersionUpdate = 10,
    eAT_RechargeLottery = 11,
    eAT_ConsumeLottery = 12,
    eAT_AccumRechargeGetCard = 13,
    eAT_NewServerSevenDay = 14,
    eAT_LevelCompetition = 15,
    eAT_PowerCompetition = 16,
    eAT_PlayerReturn = 17,
    eAT_FestivalCollect = 18,
    eAT_FlameGoldRank = 19,
    eAT_SignPrize = 20,
    eAT_VipAward = 21,
    eAT_ExchangeGift = 22,
    eAT_CrystalDraw = 23,
    eAT_CollectReward = 24,
    eAT_TreasureHunt = 25,
    eAT_TreasureKing = 26,
    eAT_FateDraw = 27,
    eAT_GroupBuy = 28,
    eAT_HappySevenDay = 29,
    eAT_DivinationChest = 30,
    eAT_Unfixed = 31,
    /// <summary>
    /// A new kind has to go above this member and raise it by one, or it no longer equals the
    /// count.
    /// </summary>
    eAT_Cnt = 32,
}

/// <summary>
/// Login reward button states 0 to 4; eLBT_Cnt = 5 is again the count of the states before it.
/// </summary>
public enum eLoginBtnType
{
    eLBT_GetRwd = 0,
    eLBT_TomorrowDay = 1,
    eLBT_ConniueRwd = 2,
    eLBT_HadGetRwd = 3,
    eLBT_NoGetRwd = 4,
    eLBT_Cnt = 5,
}
