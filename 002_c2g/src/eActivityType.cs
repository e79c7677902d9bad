/// <summary>
/// Activity kinds, numbered from 0 in declaration order. eAT_Cnt comes last, so its value, 35,
/// equals the number of kinds declared before it. Adding an entry before it raises that count, and
/// inserting one anywhere earlier shifts every later value.
/// </summary>
public enum eActivityType
{
    eAT_DailySign,
    eAT_LevelReward,
    eAT_SprintLevel,
    eAT_Investment,
    eAT_ConsumeReward,
    eAT_CallFriend,
    eAT_AccumRecharge,
    eAT_OnceRecharge,
    eAT_RebateStore,
    eAT_TimeDivination,
    eAT_VersionUpdate,
    eAT_RechargeLottery,
    eAT_ConsumeLottery,
    eAT_AccumRechargeGetCard,
    eAT_NewServerSevenDay,
    eAT_LevelCompetition,
    eAT_PowerCompetition,
    eAT_PlayerReturn,
    eAT_FestivalCollect,
    eAT_FlameGoldRank,
    eAT_SignPrize,
    eAT_VipAward,
    eAT_ExchangeGift,
    eAT_CrystalDraw,
    eAT_CollectReward,
    eAT_TreasureHunt,
    eAT_TreasureKing,
    eAT_FateDraw,
    eAT_GroupBuy,
    eAT_HappySevenDay,
    eAT_DivinationChest,
    eAT_AgateActivity,
    eAT_SaltEquip,
    eAT_ActivityTower,
    eAT_Unfixed,
    eAT_Cnt
}
