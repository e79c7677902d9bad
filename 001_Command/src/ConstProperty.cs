using UnityEngine;


public class ConstProperty
{
    //新手数据ID一定要大于这个值
    //服务器生成UserID时，保证生成的ID大于等于100000
    public const int MinUserID = 100000;

    /// <summary>
    /// 名字长度
    /// </summary>
    public const int MinNameLength = 2;
    public const int MaxNameLength = 32;

    //非法字符列表
    public const string InvalidRegex = @"[~`!@#$%\^&\*()-+_=<>?\\\.:'""{}\[\]]";

    /// <summary>
    /// 体力和能量最大值
    /// </summary>
    public const int Hero_Max_Power = 999;
    public const int Hero_Max_Tokens = 999;

    /// <summary>
    /// 代币最大数额
    /// </summary>
    public const int Hero_Max_Crystal = 999999999;
    public const int Hero_Max_Gold = 999999999;
    public const int Hero_Max_DreamCoin = 999999999;
    public const int Hero_Max_SoulCrystal = 999999999;
    /// <summary>
    /// SP is capped far lower than the other currencies, which all share the 999999999 limit.
    /// </summary>
    public const int Hero_Max_SP = 20;
    public const int Hero_Max_SoulStone = 999999999;
    public const int Hero_Max_EvolveStone = 999999999;
    public const int Hero_Max_Fame = 999999999;
    public const int Hero_Max_ExpDust = 999999999;

    /// <summary>
    /// 玩家VIP最大等级
    /// </summary>
    public const int Hero_Max_VIP = 16;

    /// <summary>
    /// 访客前缀
    /// </summary>
    public const string Guest_Username_Prefix = "!G$_";

    /// <summary>
    /// 玩家掌握的最大
    /// </summary>
    public const int Hero_EquipCell_Max_Special_WearedEquip = 2;

    /// <summary>
    /// Used only for mystery store rewards.
    /// </summary>
    public const int EvolutionStone_ID = 100;    // only for mysterystore reward

    /// <summary>
    /// 卡牌最大等级
    /// </summary>
    public const int Card_Max_Level = 255;
    /// <summary>
    /// Card levels run from 1 to 255 inclusive.
    /// </summary>
    public const int Card_Min_Level = 1;

    /// <summary>
    /// 卡牌的星星等级上限
    /// </summary>
    public const int Card_Max_StarLevel = 7;

    /// <summary>
    /// 卡牌属性强化上限
    /// </summary>
    public const int Card_Max_EnhanceLevel = 10;

    /// <summary>
    /// 卡牌稀有度上限
    /// </summary>
    public const int Card_Max_Quality = 5;

    public const int Card_Max_Rune = 5;

    /// <summary>
    /// 卡牌背包最大数量（5000也许太多了，玩家的体验可能会比较差）
    /// </summary>
    public const int Card_Max_Num = 1000;

    //编队的最大数量
    public const int MaxCardTeams = 3;

    //上场队员的最大数量
    public const int MaxBattleTeamMembers = 4;

    //替补队员的最大数量
    public const int MaxReserveTeamMembers = 3;

    //战队经验系数
    public const double Level_Exp_Factor = 1;

    /// <summary>
    /// 商店消耗增长次数
    /// </summary>
    public const int ShopCystalCost_Max_Tmes = 5;
    /// <summary>
    /// Crystal cost for challenges stops rising after 5 purchases, the same as the shop.
    /// </summary>
    public const int ChallengeCystalCost_Max_Times = 5;

    //竞技场的战队积分
    public const int Arena_Init_Score = 1500;

    //最大积分
    public const int Arena_Max_Score = 40000;

    //每次随机选取的最大对手数量
    public const int Arena_Selected_Cnt = 3;

    //最大许可的刷新量
    public const int Arena_Selected_MaxRefresh = 3;

    //竞技场参与排序部分的玩家数量
    public const int Arena_Sort_Cnt = 5000;

    //竞技场排行榜的长度（国内）
    public const int Arena_RankingList_Length = 10;
    /// <summary>
    /// The _Jp variants keep 50 entries where the other region keeps 10.
    /// </summary>
    public const int Arena_RankingList_Length_Jp = 50;

    //竞技场排行榜备份长度(国内）
    public const int Arena_Backup_RankingList_Length = 10;
    public const int Arena_Backup_RankingList_Length_Jp = 50;

    //无尽模式排行榜的长度(国内）
    public const int Endless_RankingList_Length = 50;

    //挑战无尽模式时，队伍卡牌最低等级
    public const int Endless_CardTeam_Min_Level = 15;

    //-------------- 参与竞技的限制--------------
    //竞技场的挑战消耗体力
    public const int Arena_Fight_Cost_Tokens = 10;

    //竞技场可以被挑战的队伍的眼前最小等级
    public const int Arena_Fight_MinTeamLevel = 1;

    //再次参与竞技场的时间冷却
    public const int Arena_Fight_CooldownMinute = 10;

    // 参与竞技获得战队积分
    public const int Arena_Fight_AddScore = 10;

    // 参与竞技获得水晶
    public const int Arena_Fight_AddGold = 100;

    // 参与竞技获得队伍经验
    public const int Arena_Fight_AddTeamExp = 0;

    //arena fight level_ID
    public const int Arena_Fight_Level_ID = 10000;

    //arena fight max time
    public const int Arena_Fight_MaxTime = 3600;

    //world boss fight max time
    public const int WorldBoss_Fight_MaxTime = 3600;
    /// <summary>
    /// World boss waits and fight lengths are in seconds, while the arena cooldown is in minutes.
    /// </summary>
    public const int WorldBoss_OneFight_WaitTime = 60;
    public const int WorldBoss_InstFight_WaitTime = 5;
    public const int WorldBoss_OneFight_Time = 30;

    //friendship max friend number
    public const int Friendship_Max_Friends = 50;

    //recommend max friend number
    public const int Friendship_Max_Recommend = 10;

    //Daily invite friend
    public const int Friendship_Daily_Max_Count = 1;

    public const int Friendship_Daily_Once_FriendshipAmount = 10;

    public const int Friendship_Daily_Once_ActivityAmount = 10;

    //post share limit when user is instealled app today
    public const int Friendship_Daily_Default_Add_Limit = 10000;

    //black list size
    public const int Friendship_Max_BlackList = 50;

    //secret 商店中最大能保留物品的个数
    public const int SecretStore_Max_Item_Socket = 999;

    // 宝箱类型
    public const int SilverChest = 109;
    /// <summary>
    /// Item ids for the two chest types.
    /// </summary>
    public const int GoldChest = 110;

    // 分析后台对接
    // 游戏ID
    public const int Action_AppId = 3;

    // 游戏行为类型
    public const int Action_Login_Id = 200000;
    /// <summary>
    /// Analytics action ids; login and logout are next to each other, and income and consume are
    /// paired.
    /// </summary>
    public const int Action_Logout_Id = 200001;
    public const int Action_Register_Id = 100000;
    public const int Action_Income_Id = 500001;
    public const int Action_Consume_Id = 500002;

    /// <summary>
    /// Base offsets for the reward reason and item flow code ranges, 10000 apart.
    /// </summary>
    public const int RewardReasonOrdinal = 10000;
    public const int ItemFlowOrdinal = 20000;

    // 货币ID
    public const int CrystalUniformId = 4;
    public const int PondUniformId = 15;
    public const int PercentPondUniformId = 16;
}
