/// <summary>
/// Rule pages, numbered implicitly with TD at 0. There is no None entry, so default(RuleType) is
/// TD. The Recyle_ entries take 26 to 30, and ActivityTower comes last, at 32.
/// </summary>
public enum RuleType
{
    TD,
    HERO,
    CARDDETAIL,
    SKILL,
    GuildWar,
    Championship,
    CardRebreak,
    TreasureKing,
    SignetSet,
    ActivityRechargeGift,
    ActivityFlameGold,
    ActivityCollectGift,
    ActivityVipGift,
    ActivityRechargeDraw,
    ActivityInvestment,
    ActivityFate,
    ActivitySevenLogin,
    ActivityLevelReward,
    ActivityCrystalDraw,
    ActivityLimitTuan,
    ActivityDivination,
    ActivityConsumeGift,
    ActivitySearch,
    HonorArena,
    HonorArenaInvest,
    LadderArena,
    Recyle_Melt,
    Recyle_Recast,
    Recyle_Sell,
    Recyle_Merge,
    Recyle_Break,
    Guardian,
    ActivityTower
}
