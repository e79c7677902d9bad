/// <summary>
/// TD is 0. The values follow declaration order, so new rules go at the end. The trailing comma is
/// allowed.
/// </summary>
public enum RuleType
{
    TD,
    HERO,
    CARDDETAIL,
    SKILL,
    GuildWar,
    Championship,
    CardRebreak,    //元灵重铸
    TreasureKing,   //宝藏之王房间
    SignetSet,      //印记镶嵌
    ActivityRechargeGift,   //充值奖励
    ActivityFlameGold,      //点燃元气
    ActivityCollectGift,    //集卡奖励
    ActivityVipGift,        //VIP礼包
    ActivityRechargeDraw,   //充值彩钻
    ActivityInvestment,     //传说投资
    ActivityFate,           //命运之手
    ActivitySevenLogin,     //七日登陆
    ActivityLevelReward,    //等级奖励
    ActivityCrystalDraw,    //水晶活动
    ActivityLimitTuan,      //限时拼团活动
    ActivityDivination,     //占星術
    ActivityConsumeGift,    // 消费礼包
    ActivitySearch,         // 大搜索
    HonorArena,             //荣耀竞技场
    HonorArenaInvest,       //荣耀竞技场-主公投资
    LadderArena,            //天梯赛
    Recyle_Melt,            //分解
    Recyle_Recast,          //重铸
    Recyle_Sell,            //出售
    Recyle_Merge,           //合成
    Recyle_Break,             //碎片兑换
    Guardian,             //守护精灵，作用是解锁一些东西
}
