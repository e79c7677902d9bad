using System;

public enum AbPriority
{
    None = 0,
    Basic = 1,
    EnterGame = 2,
}
public enum AchieveType
{
    Serial = 0, // 连续成就
    Single = 1, // 单次成就
}
public enum Achievement
{
    None = 0, // 无成就
    CompleteNormalLevel = 1, // 通关普通关卡
    CompleteRune = 2, // 完成神符挑战
    CompleteEliteLevel = 3, // 通关精英关卡
    CompleteEndlessLevel = 4, // 完成无尽挑战
    CompleteTestLevel = 5, // 完成试炼挑战
    TryArena = 6, // 挑战竞技场
    UpgradeTeamLevel = 7, // 提升团队等级
    ReinforceEquipment = 8, // 强化装备
    QualityUpHero = 9, // 提升英雄品质
    HeroAwaken = 10, // 英雄觉醒
    UpgradeHero = 11, // 英雄升级
    GainLevelStar = 12, // 获得星级评价
    GainHero = 13, // 获得英雄
    TryAugury = 14, // 占卜
    HelpToKillBoss = 15, // 协助击杀世界BOSS
    MakeFriends = 16, // 交朋友
    FirstBlood = 17, // BOSS战击杀对手
    BossExecutor = 18, // BOSS战掌控战局
    TenExciting = 19, // BOSS战华丽还击对手
    HugeLeg = 20, // BOSS一滴血不剩
    NineDeadOneLive = 21, // 九死一生
    MoreThanHP = 22, // 限时挑战生命值达100%
    NotGainStarHero = 23, // 本关无英雄阵亡且本关至少有一名英雄未上场
    RecoverHP = 24, // 英雄回春5次
    HurtWorldBoss = 25, // 世界Boss打击数大于100万
    LoginDays = 26, // 累计登录
    TryBossLevel = 27, // 挑战跨服Boss
    PickUpEquip = 28, // 扮靓出街
    PickUpEvoStone = 29, // 镶宝石
    PickUpSameCard = 30, // 借调见助
    FriendShare = 31, // 好友分享
    CompleteHero = 32, // 集英集才
    StrongestKing = 33, // 最强王者
    UndefeatedGeneral = 34, // 无敌将军
    TriumphDoor = 35, // 凯旋之门
    ThreeKingdoms = 36, // 三国华雄烈
    OrientalLegend = 37, // 东方之姿
    WesternGods = 38, // 西方众神
    StormWorld = 39, // 激战世界
    RidingDragon = 40, // 凌风御龙
    NaturalTour = 41, // 天下游历
    HoneSkills = 42, // 磨练技巧
    NaturalLegend = 43, // 天下传说
    Uncrownedking = 44, // 无冕之王
    EdgeYou = 45, // 小小极限
    ArmedTeeth = 46, // 全副武装
    NationalChampionships = 47, // 冠绝天下
    NationalSocietyWar = 48, // 当今吕布
    ActivityBarrier = 49, // 仙境奇遇
    ActivityArena = 50, // 竞武三国
    ActivityLeader = 51, // 好友点赞
    ActivityEquip = 52, // 知晓装备分解途径
    ActivityDreamland = 53, // 知晓神骨相传送门获取途径
    ActivityTreasureBox = 54, // 知晓宝箱活动
    ActivityWorldBoss = 55, // 环游世界
    ActivityElement = 56, // 元素挑战
    ActivityTerminator = 57, // 堕落的终结者
    ActivityFriend = 58, // 结识伙伴
    ActivityApprentice = 59, // 新手答谢
    ActivityAthletic = 60, // 竞技
    ActivityPhysical = 61, // 体能训练
    ActivityGuard = 62, // 先锋营地
    ActivityBoss = 63, // BOSS决战
    ActivityDivination = 64, // 占卜之旅
    ActivityForging = 65, // 熔炉
    ActivityTrial = 66, // 梦回试炼
    ActivitySpending = 67, // 每日消费
    ActivityGold = 68, // 金币
    ActivityDream = 69, // 仙境之旅
    ActivityCall = 70, // 召集令
    ActivityUpgrade = 71, // 升级礼包
    ActivityElements = 72, // 元素活动
    ActivityHonor = 73, // 充值盛典
    ActivityWrestling = 74, // 角逐
    ActivitySeal = 75, // 封印
    ActivityPersonal = 76, // 个人售卖
    ActivityPurple = 77, // 紫将姬
    FacebookBinding = 78, // 绑定Facebook
    FBBinding = 79, // FB绑定(相较于真正的Facebook绑定,这是一个FB分享功能导致的绑定FB)
    GTABinding = 80, // GTA绑定(相较于真正的Google账号绑定,这是一个GA点击图标绑定Google账号)
    FacebookFriends = 81, // Facebook平台上的好友
    BindingAccount = 82, // 社交平台绑定账号
    WordBossKills = 83, // 世界Boss击杀数大于等于100万
}
public enum AchievementResetType
{
    None = 0,
    DailyReset = 1,
    WeeklyReset = 2,
}
public enum ActionType
{
    None = 0,
    CreateRole = 1,
    Login = 2,
    RegisterUser = 3,
    SelectRole = 4,
    DeleteRole = 5,
    Logout = 6,
    EnterGame = 7,
    Disconnect = 8,
    Kick = 9,
}
public enum ActivityType
{
    None = 0,
    QuickenLevelUp = 1, // 冲级大比拼
    InvestmentPlan = 2, // 投资计划
    PerdayConsume = 3, // 每日消费
    MagicDrawCard = 4,
    FirstRecharge = 5, // 首次充值
    AccumRecharge = 6, // 累计充值
    TimeLimitDrawCard = 7, // 限时抽卡
    DoubleChallenge = 8, // 1段活动
    DoubleDrop = 9, // 2段活动
    OnceRecharge = 10, // 1段累计单充
    PlayerReturn = 11, // 玩家回流
    RebateStore = 12, // 特惠商城
    ClientVersionUpdate = 13, // ios客户端随机更新[没有用到]
    RechargeLottery = 14, // 充值乐透[海外充值乐透]
    ConsumeLottery = 15, // 消费乐透[海外消费乐透]
    AccumRechargeCard = 16, // 累充卡
    TeamLevelCompete = 17, // 等级PK
    FightPowerCompete = 18, // 战力PK
    NewServer7Day = 19, // 大型活动[7日狂欢]
    FestivalCollect = 20, // 集字福的活动
    FlameGoldRank = 21, // 烽火大作战
    LevelReward = 22, // 等级礼包
    CallFriend = 23, // 召回好友
    FestivalLogin = 24, // 新春登陆[节日登陆]节日第一个登录活动
    BossAppearProb = 25, // 魔神临世
    ElementActivity = 26, // 元素活动(魂器活动)
    MultipleCard = 27, // 多重积卡
    DailySign = 28, // 签到送好礼/金币,钻石送不停[与SignPrize不同]
    SignPrize = 29, // 累计签到领奖
    VipAward = 30, // VIP奖励活动
    Exchange = 31, // 兑换活动
    YYBDrawCard = 32, // limitDrawCardYYB
    DropActivity = 33, // 掉落活动
    SignInActivity = 34, // 签到狂欢
    CollectReward = 35, // 集字
    TreasureHunt = 36, // 寻宝活动
    OpenServer7Days = 37, // 开服7日礼活动
    CrystalDrawLottery = 38, // 钻石抽抽乐
    TreasureKing = 39, // 宝藏之王
    GroupBuyingActivity = 40, // 精英团购活动
    TimeLimitStoreActivity = 41, // 限时商店活动
    ElementDrawCard = 42, // 魂器将姬抽卡（元素抽卡）
    KRTimeLimitDrawCardActivity = 43, // (韩国)限时抽卡活动
    TreasureDrawCard = 44, // 探宝神将姬抽卡
    JpDobleExp = 45, // 日服双倍经验
    ScoreTDMine = 46, // 积分挖矿活动
    AgateActivity = 47, // 玛瑙城挑战活动
    SaltEquipActivity = 48, // 腌制装备活动
    KrGuildWarTimeActivity = 49, // 韩服军团战时间调整
    StepUpDrawCardActivity = 50, // 阶梯式抽卡活动
    LevelTowerActivity = 51, // 登天梯(命魂塔活动)
}
public enum AdventureType
{
    None = 0,
    Normal = 1,
    Elite = 2,
}
public enum AlertEffectPos
{
    Self = 0,
    PrePos = 1,
}
public enum AtkCheckType
{
    BuffType = 0,
    HpSelfPer = 1,
    HpTargetPer = 2,
    HpCompare = 3,
}
public enum AttackResult
{
    /// <summary>
    /// Fail is zero, so a default or never-assigned AttackResult reads as Fail.
    /// </summary>
    Fail = 0,
    Normal = 1,
    Critical = 2,
    Miss = 3,
    Immune = 4,
    Parry = 5,
    ParryBack = 6,
    Heal = 7,
    NotShow = 8,
}
public enum AttackType
{
    /// <summary>
    /// Values start at 1 and there is no zero member, so default(AttackType) holds 0, which is not
    /// a named value.
    /// </summary>
    Attack = 1,
    SpecAttack = 2,
    AttackThree = 3,
    Skill = 4,
    SkillOne = 5,
    SkillTwo = 6,
    PassiveSkill = 7,
    Crit = 8,
}
public enum AttributeType
{
    /// <summary>
    /// MaxHp is zero, so an unset AttributeType reads as MaxHp.
    /// </summary>
    MaxHp = 0,
    CurHp = 1,
    CurHpPer = 2,
    Energy = 3,
    Attack = 4,
    Defend = 5,
}
public enum BattleType
{
    /// <summary>
    /// Curse..Combination (3..7) mirror EndlessType (1..5) with an offset of 2. Keep both enums
    /// aligned if either changes.
    /// </summary>
    Kill = 0,
    Exp = 1,
    Gold = 2,
    Curse = 3,
    Hunt = 4,
    Gender = 5,
    Protect = 6,
    Combination = 7,
    GuildBoss = 8,
    DefenseTD = 9,
    AttackTD = 10,
    GuildLevel = 11,
    GuildLevelTryAgain = 12,
}
public enum BloodType
{
    Small = 0,
    Medium = 1,
    Large = 2,
}
public enum BreakType
{
    None = 0,
    AddBuff = 1,
    NewSkill = 2,
    /// <summary>
    /// AddPassiveN has the value N + 2. For example, AddPassive1 is 3 and AddPassive4 is 6.
    /// </summary>
    AddPassive1 = 3,
    AddPassive2 = 4,
    AddPassive3 = 5,
    AddPassive4 = 6,
}
public enum BroadCastFields
{
    None = 0,
    FightScene_Arena = 1, // (战斗情况下) 竞技场
    FightScene_EndlessLevel = 2, // (战斗情况下) 炼狱
    FightScene_TrialLevel = 3, // (战斗情况下) 试炼
    ItemType_Equip = 4,
    ItemType_Card = 5,
    ItemType_Rune = 6,
    CardType_Legend = 7,
    /// <summary>
    /// White..Orange (8..12) equal CardQuality_Type + 7. For example, Quality_Purple 4 maps to 11.
    /// Quality_Red has no field here, so that mapping has no entry for red.
    /// </summary>
    ItemQuality_Type_White = 8,
    ItemQuality_Type_Green = 9,
    ItemQuality_Type_Blue = 10,
    ItemQuality_Type_Purple = 11,
    ItemQuality_Type_Orange = 12,
}
/// <summary>
/// With params, the callback may be called with no arguments and receive an empty array. Passing a
/// single null literal instead hands over a null array, so handlers that index _objs must check
/// both cases.
/// </summary>
public delegate void BroadcastCallBack(params object[] _objs);
public enum BuffType
{
    None = 0, // 无
    Damage = 1, // 伤害
    Heal = 2, // 治疗
    Energy = 3, // 行动力
    MaxHp = 4, // 上限HP
    MaxEnergy = 5, // 上限行动力
    Attack = 6, // 攻击
    Defend = 7, // 防御
    Speed = 8, // 移速
    AtkSpeed = 9, // 攻速
    AtkSpeedDown = 10, // 攻速降低
    AbsorptionShield = 11, // 吸收盾
    Shield = 12, // 护盾
    PayShield = 13, // 血量盾
    Dedication = 14, // 奉献
    CritRate = 15, // 暴击率
    CritDamage = 16, // 暴击伤害
    CritResistRate = 17, // 暴击抵抗率
    CritDamageDefense = 18, // 暴击伤害抵抗
    Dodge = 19, // 闪避
    Percision = 20, // 命中
    Parry = 21, // 格挡
    BreakParry = 22, // 格挡穿透
    FinalDamage = 23, // 最终伤害加成
    FinalDefense = 24, // 最终伤害减免
    DamagePer = 25, // 伤害提高(百分比)
    DefensePer = 26, // 减伤(百分比)
    MaxHpDamagePer = 27, // 上限HP伤害提高（百分比）
    CurHpDamagePer = 28, // 当前HP伤害（百分比）
    HealAddition = 29, // 治疗加成(百分比)
    HealedAddition = 30, // 被治疗加成(百分比)
    Sunder = 31, // 破甲
    HpLeech = 32, // 吸血
    CritLevel = 33, // 暴击等级
    CritResistLevel = 34, // 暴击抵抗等级
    DodgeLevel = 35, // 闪避等级
    PercisionLevel = 36, // 命中等级
    ParryLevel = 37, // 格挡等级
    BreakParryLevel = 38, // 格挡穿透等级
    DamageImmunity = 39, // 伤害无敌  ok
    ElementImmuity = 40, // 元素免疫  ok
    HolyShield = 41, // 神圣护盾 吸收一定量伤害 并且不会被吸收  ok
    Vertigo = 42, // 眩晕 ok
    Petrified = 43, // 石化
    Frozen = 44, // 冰封
    KnockDown = 45, // #击倒
    KnockBack = 46, // #击退
    KnockFly = 47, // #击飞
    Pull = 48, // 拉取
    Imprisonment = 49, // 禁锢
    Silence = 50, // 沉默 ok
    Charm = 51, // 魅惑
    Taunt = 52, // 嘲讽
    Fear = 53, // 恐惧
    Blinding = 54, // 致盲
    Hypnosis = 55, // 催眠
    NoReplyEnergy = 56, // 不再回复能量
    Lock = 57, // 定住
    DamageLink = 58, // #损失转嫁
    Scale = 59, // 体型变化
    Immune = 60, // 免疫debuff
    Purify = 61, // 净化
    Mark = 62, // 标记
    LongDmgPer = 63, // 3远程攻击力提高(百分比)
    LongDefPer = 64, // 3远程防御力提高(百分比)
    ShortDmgPer = 65, // 4近战攻击力提高(百分比)
    ShortDefPer = 66, // 4近战防御力提高(百分比)
    MaleDmgPer = 67, // 5男性攻击力提高(百分比)
    MaleDefPer = 68, // 5男性防御力提高(百分比)
    FemaleDmgPer = 69, // 6女性攻击力提高(百分比)
    FemaleDefPer = 70, // 6女性防御力提高(百分比)
    SupportDmgPer = 71, // 7辅助攻击力提高(百分比)
    SupportDefPer = 72, // 7辅助防御力提高(百分比)
    AtkDmgPer = 73, // 8攻击类攻击力提高(百分比)
    AtkDefPer = 74, // 8攻击类防御力提高(百分比)
    DefDmgPer = 75, // 9防御类攻击力提高(百分比)
    DefDefPer = 76, // 9防御类防御力提高(百分比)
    ActiveSkillDmgPer = 77, // 搜主动技攻击力提高(百分比)
    ActiveSkillDefPer = 78, // 搜主动技防御力提高(百分比)
    NormalSkillDmgPer = 79, // 搜普通技攻击力提高(百分比)
    NormalSkillDefPer = 80, // 搜普通技防御力提高(百分比)
    EasternDmgPer = 81, // 搜东方国家攻击力提高(百分比)
    EasternDefPer = 82, // 搜东方国家防御力提高(百分比)
    WesternDmgPer = 83, // 搜西洋国家攻击力提高(百分比)
    WesternDefPer = 84, // 搜西洋国家防御力提高(百分比)
    KingdomsDmgPer = 85, // 搜三国攻击力提高(百分比)
    KingdomsDefPer = 86, // 搜三国防御力提高(百分比)
    BlizzardDmgPer = 87, // 神弓盟攻击力提高(百分比)
    BlizzardDefPer = 88, // 神弓盟防御力提高(百分比)
    Sword = 89, // 搜剑类攻击力提高
    ReturnDamage = 90, // 反弹指定伤害
    ImmuneAndRemove = 91, // 免疫Buff并移除
}
public enum CampType
{
    None = 0,
    ThreeKingdoms = 1, // 三国
    Eastern = 2, // 东方
    Western = 3, // 西洋
    Blizzard = 4, // 神弓盟
}
public enum CardQuality_NewType
{
    None = 0,
    CardQuality_White = 1, // 白卡
    CardQuality_Green = 2, // 绿卡
    CardQuality_Green1 = 3, // 绿卡1
    CardQuality_Blue = 4, // 蓝卡
    CardQuality_Blue1 = 5, // 蓝卡1
    CardQuality_Blue2 = 6, // 蓝卡2
    CardQuality_Purple = 7, // 紫卡
    CardQuality_Purple1 = 8, // 紫卡1
    CardQuality_Purple2 = 9, // 紫卡2
    CardQuality_Purple3 = 10, // 紫卡3
    CardQuality_Orange = 11, // 橙卡
    CardQuality_Orange1 = 12, // 橙卡1
    CardQuality_Orange2 = 13, // 橙卡2
    CardQuality_Orange3 = 14, // 橙卡3
    CardQuality_Orange4 = 15, // 橙卡4
    CardQuality_Orange5 = 16, // 橙卡5
    /// <summary>
    /// Max is one past the last grade (16). Grades rise with the value: White 1, Green 2-3, Blue
    /// 4-6, Purple 7-10, Orange 11-16. Comparing values compares quality only while this order is
    /// kept.
    /// </summary>
    CardQuality_Max = 17,
}
public enum CardQuality_Type
{
    None = 0,
    Quality_White = 1, // 白
    Quality_Green = 2, // 绿
    Quality_Blue = 3, // 蓝
    Quality_Purple = 4, // 紫
    Quality_Orange = 5, // 橙
    Quality_Red = 6, // 红
    /// <summary>
    /// Max is one past the last real grade (Red = 6), so it works as an exclusive upper bound or an
    /// array length. New grades go before Max.
    /// </summary>
    Quality_Max = 7,
}
public enum CardRebreakType
{
    NONE = 0, // 无状态(无状态说明没有突破天赋,比如专属武器还没有收集上)
    Normal = 1, // 普通
    Advance = 2, // 进阶
    Extreme = 3, // 极限
}
public enum CardStatus
{
    Normal = 0,
    Garrison = 1,
}
public enum CardType
{
    None = 0,
    Gold = 1, // 金币突破
    Experience = 2, // 经验突破
}
public enum CastConditions
{
    Auto = 0, // 自动
    Halo = 1, // 持续光环
    Cast = 2, // 释放技能时
    ContinuedCast = 3, // 持续施法
    NormalAttack = 4, // 普通攻击时
    Hit = 5, // 命中
    Injury = 6, // 受伤
    Parry = 7, // 被格挡
    Dodge = 8, // 被闪避
    Crit = 9, // 暴击
    BeCrit = 10, // 被暴击
    AnyDead = 11, // 任意角色死亡
    SelfDead = 12, // 自己死亡
    SelfWillDead = 13, // 自己即将死亡
    EnemyDead = 14, // 敌方角色死亡
    Birth = 15, // 角色出生
    HpBelowCast = 16, // 生命较低时(触发施法)
    HpBelow = 17, // 生命较低时(仅限该技能)
    EveryHpReduce = 18, // 每损失X%生命值
    FixHpReduce = 19, // 受到伤害大于X点
    PerHpReduce = 20, // 受到伤害大于X%生命值
    AttackSuccess = 21, // 攻击成功
    Dead = 22, // 死亡时触发
    CauseDamage = 23, // 造成伤害
    DamageMore = 24, // 受到伤害大于
    SummonCreat = 25, // 召唤生物
    ActiveSkillCast = 26, // 主动技释放
    AddBuff = 27, // 本家族成员获得指定Buff
    FriendAddBuff = 28, // 有家族成员获得指定Buff
    EnemyAddBuff = 29, // 当有敌方角色获得指定Buff
    HasBuff = 30, // 当拥有指定Buff
    CastWithBuff = 31, // 当释放有Buff的技能时
    BeParry = 32, // 当被格挡时
    BeDodge = 33, // 当被闪避时
}
public enum CastTarget
{
    None = 0,
    Enemy = 1, // 敌方活着的随机一个
    Friend = 2, // 我方活着的随机一个
    FriendNotSelf = 3, // 排除自己的我方随机一个
    Owner = 4, // 自己
    All = 5, // 全场
}
public enum ChallengeType
{
    EndlessLevel = 0,
    Trial = 1,
    WorldBoss = 2,
}
public enum ChannelType
{
    None = 0,
    CNYYB = 1, // 国内应用宝
    CN360 = 2, // 国内360
}
public enum CombatType
{
    None = 0,
    Attack = 1,
    Defense = 2,
    Treater = 3,
    Support = 4,
}
public enum CommmandType
{
    /// <summary>
    /// Values start at 1 and there is no zero member, so an unset command is not a named value.
    /// </summary>
    Stop = 1,
    Attack = 2,
    PreAttack = 3,
    KillPlayer = 4,
}
public enum DBConstCenterType
{
    None = 0,
}
public enum DBConstGameType
{
    None = 0,
    ForbiddenProcessList = 1,
    ForbiddenRechargePlatformList = 2,
    MaxHeroLevel = 3,
    MaxOnlinePlayer = 4,
    FightCheatBanOpen = 5,
    OnlineAwardOpen = 6,
    IosPushCerDisOpen = 7,
}
public enum DailyRefresh_Event
{
    None = 0,
    ClearValue = 1,
    GivePower = 2,
    GiveToken = 3,
    GiveExp = 4,
    ArenaRankReward = 5,
    ArenaScoreReward = 6,
    EndlessRankReward = 7,
    ResetTaskInfo = 8,
    GivePowerAt12 = 9,
    GivePowerAt18 = 10,
    ResetSacrificeCount = 11,
    ResetSignInInfo = 12,
    ResetEndlessChallengeCount = 13,
    ResetHideAndSeekCount = 14,
    ResetNightmareComingCount = 15,
    CalcRank = 16, // 全服计算排行
    ResetBossGrade = 17, // 每周日刷新bossgrade
    WorldChatTimes = 18, // 世界聊天次数
    WorldChatRecords = 19, // 世界聊天
    GuildChatRecords = 20, // 军团聊天
    EndlessRank = 21, // 炼狱排行持久化
    StoreRefresh = 22, // 商城商品刷新
    WorldBossReviveBoss = 23, // 世界BOSS复活
    WorldBossRefreshHp = 24, // 世界BOSS血量重置
    RecoverArenaFightCount = 25, // 恢复竞技场挑战次数
    GivePowerAt14 = 26, // 体力14点发放
    GivePowerAt20 = 27, // 体力20点发放
    ResetLevelSweepCount = 28, // 重置关卡扫荡次数
    RefreshLoginPrize = 29, // 刷新累计签到奖励
    Recharge_Daily_Rebate = 30, // 单笔充值返利
    ResetTrialPrizeStatus = 31, // 重置试炼领奖状态
    GiveSkillPoint = 32, // 发放技能点
    ElementLevel = 33, // 元素挑战重置自己报名信息
    ConsumeActivity = 34, // 消费活动
    ActivityDailyRefresh = 35, // 活动每日刷新
    ReturnPlayerOnlineRefresh = 36, // 玩家未登录
    EveryHourRefresh = 37, // 每小时刷新时间
    GuildWorshipRefresh = 38, // 膜拜次数重置
    GlobalActivityRefresh = 39, // 全局活动刷新(跨服)
    RandomCard_TimeLimitDrawCard_Times = 40, // 限时抽卡
    WorldBossAutoFight = 41, // 世界BOSS自动战斗(次数没满) 每30分钟播报
    DayAm0_00 = 42, // 跨天凌晨0点10分
    WeekAm0_00 = 43, // 跨周凌晨0点10分
    GuildBuild_Reset = 44, // 每日重置军团建筑状态
    GiveTdActivity = 45, // 积分挖矿,不同于GiveActivity(自动)
    LastArenaRankRefresh = 46, // 上周竞技场排名刷新
    GuildWarStart = 47, // 军团战开始
    GuildWarEnd = 48, // 军团结束
    GuildWar_Plunder = 49, // 全服军团战劫掠期
    GuildWar_Layout = 50, // 全服军团战布局期
    RefreshEquipeDropLevel = 51, // 重置每日装备副本内的挑战次数
    TreasureDailyRefreshFlag = 52, // 藏宝阁寻宝当天重置flag
    KaKaoInviteInfo = 53, // 卡卡邀请信息刷新（kakao）
    GiveStdActivity = 54, // 自动增加活动积分
    ExchangeActivity = 55, // 兑换活动刷新
}
public enum DailyRefresh_StartRefer
{
    None = 0,
    /// <summary>
    /// NowWeek counts Monday as 0 (range 0..6). System.DayOfWeek counts Sunday as 0, so a DayOfWeek
    /// value must be shifted before it is compared with this. For example, DayOfWeek.Monday (1)
    /// becomes 0.
    /// </summary>
    NowWeek = 1, // 当前星期[0,6] 注:周一0
    NowDay = 2, // 当前天[1,...]
    NowHour = 3, // 当前时[0,...]
    NowSec = 4, // 当前sec多少
    StartServerDay = 5, // 开服后多少天
    /// <summary>
    /// NowMonth is 1..12, the same range as DateTime.Month and EURMonth.
    /// </summary>
    NowMonth = 6, // 当前月[1,12]
}
public enum DailyRefresh_ValueType
{
    None = 0,
    Buy_Power_Times = 1, // 购买体力次数
    Buy_Token_Times = 2, // 购买荣誉次数
    Buy_Gold_Times = 3, // 购买金币次数
    RandomCard_Gold_Times = 4, // 金币抽卡次数
    RandomCard_Crystal_Times = 5, // 水晶抽卡次数
    World_Chat_Times = 6,
    ResetEndlessChallengeCount = 7,
    ResetHideAndSeekCount = 8,
    ResetNightmareComingCount = 9,
    BuyEndlessChallengeCount = 10,
    PowerSourceGivePower = 11,
    LimitDailyItemCount = 12,
    Buy_SkillPoint_Times = 13, // 购买技能点次数
    ElementLevelCount_Wind = 14, // 元素关卡(风)挑战次数
    ElementLevelCount_Earth = 15, // 元素关卡(土)挑战次数
    ElementLevelCount_Water = 16, // 元素关卡(水)挑战次数
    ElementLevelCount_Fire = 17, // 元素关卡(火)挑战次数
    GuildBuy = 18, // 军团购买次数
    LimitDailyCardChipCount = 19,
    GuildBuildingWelfare_Times = 20, // 福利礼物翻牌次数
    GuildBuildingItemDonate = 21, // 军团建筑物捐赠次数
    Buy_TdActivity_Times = 22, // 购买挖矿活动次数
    BossLevelJX = 23,
    GuildWarChallenge = 24, // 军团战挑战次数
    RecommendFriendMaxSize = 25, // 推荐好友个数
    EquipeDropLevelCount = 26, // 当前每日限制装备副本掉落挑战次数
    BossLevelPkg = 27, // 测掉物品包
    FriendFightNum = 28, // 切磋次数
    EquipeDropLevelRefreshTimes = 29, // 装备副本最大搜索次数
    CrystalDrawFreeNum = 30, // 免费钻石抽抽乐
    FateDrawCardNum = 31, // 命定抽卡次数
    TreasureSelectNum = 32, // 藏宝阁当前选择次数
    TreasureRefreshNum = 33, // 藏宝阁刷新次数
    RandomCard_Element_Times = 34, // 元素抽卡次数
    GWChallengeBuyTimes = 35, // 军团战购买次数（攻守）
    RandomCard_Chests_Times = 36, // 宝箱次数
    Buy_StdActivity_Times = 37, // 购买积分活动次数
    Kr_AutoBottingCount = 38, // 韩服壁龙产鱼已免费领取次数
    JinBiaoSaiApplyCount = 39, // 锦标赛报名次数
    /// <summary>
    /// Max is one past the last counter (39), so per-counter arrays sized by Max hold every value.
    /// New counters must be inserted before Max, and Max must grow by one. Renumbering would also
    /// shift stored counters, since both sides share these numbers.
    /// </summary>
    Max = 40,
}
public enum DialogueType
{
    None = 0,
    Leader = 1,
    Self = 2,
    Other = 3,
    Reserve = 4,
    PrimaryRole = 5,
}
public enum DiscountType
{
    None = 0,
    Item = 1,
    ItemBox = 2,
    Cardchip = 3,
    Card = 4,
    Equip = 5,
    Equipchip = 6,
    Rune = 7,
}
public enum DrawCardType
{
    None = 0,
    DrawWithGold = 1, // 金币
    DrawWithCrystal = 2, // 钻石
    Others = 3, // 其他
}
public enum DungeonConditionState
{
    /// <summary>
    /// Fail is zero, so a default condition state reads as failed, not in progress.
    /// </summary>
    Fail = 0,
    Complete = 1,
    Doing = 2,
}
public enum DungeonType
{
    None = 0,
    Normal = 1,
    Boss = 2,
    FriendArena = 3,
    Arena = 4,
    Championship = 5,
    ManualArena = 6,
    Trail = 7,
    Endless = 8,
    Element = 9,
    Teach = 10,
    WorldBoss = 11,
    GuildDungeon = 12,
    GuildBattlePVE = 13,
    GuildBattlePVP = 14,
    TDDefense = 15,
    TDAttack = 16,
    Shop = 17,
    GuildShop = 18,
    Divination = 19, // 占卜
    ShopMagicBox = 20,
    ShopSecret = 21, // 神秘商店
    FirstBuy = 22, // 9折商店
}
public enum EGiftBondleLogResultType
{
    None = 0,
    SUCCEED = 1,
    RETFAILED = 2,
    NOGIFTID = 3,
    CANTREPEAT = 4,
    SQLFAILED = 5,
    SENDTOPLATFORM = 6, // errortype
}
public enum ENUM_LANGUAGE
{
    CN = 0,
    JP = 1,
    KR = 2,
    EN = 3,
    TW = 4,
    /// <summary>
    /// COUNT equals the number of languages above it (5), so it can size per-language arrays. A new
    /// language must be inserted before COUNT, and COUNT raised, or indexes run past the end.
    /// </summary>
    COUNT = 5,
}
public enum EOneoffGiftType
{
    NONE = 0,
    MICRO_LAUNCH = 1,
    FIRST_CHARGE = 2,
    CONSUME_REWARD_0 = 3, // 消费时限礼包
    CONSUME_REWARD_1 = 4,
    CONSUME_REWARD_2 = 5,
    CONSUME_REWARD_3 = 6,
    CONSUME_REWARD_4 = 7,
    CONSUME_REWARD_5 = 8,
    CONSUME_REWARD_6 = 9,
    CONSUME_REWARD_7 = 10,
    CONSUME_REWARD_8 = 11,
    CONSUME_REWARD_9 = 12,
    /// <summary>
    /// CHARGE_REWARD_0..20 are contiguous (13..33), so tier n is 13 + n. For example, tier 5 is 18.
    /// </summary>
    CHARGE_REWARD_0 = 13, // 充值时限礼包
    CHARGE_REWARD_1 = 14,
    CHARGE_REWARD_2 = 15,
    CHARGE_REWARD_3 = 16,
    CHARGE_REWARD_4 = 17,
    CHARGE_REWARD_5 = 18,
    CHARGE_REWARD_6 = 19,
    CHARGE_REWARD_7 = 20,
    CHARGE_REWARD_8 = 21,
    CHARGE_REWARD_9 = 22,
    CHARGE_REWARD_10 = 23,
    CHARGE_REWARD_11 = 24,
    CHARGE_REWARD_12 = 25,
    CHARGE_REWARD_13 = 26,
    CHARGE_REWARD_14 = 27,
    CHARGE_REWARD_15 = 28,
    CHARGE_REWARD_16 = 29,
    CHARGE_REWARD_17 = 30,
    CHARGE_REWARD_18 = 31,
    CHARGE_REWARD_19 = 32,
    CHARGE_REWARD_20 = 33,
    /// <summary>
    /// CONSUME_REWARD_10..20 were numbered after the CHARGE range, so the consume tiers are not
    /// contiguous. CONSUME_REWARD_0 + n only gives tier n for n = 0..9. Tier 10 is 34, not 13,
    /// which is CHARGE_REWARD_0.
    /// </summary>
    CONSUME_REWARD_10 = 34,
    CONSUME_REWARD_11 = 35,
    CONSUME_REWARD_12 = 36,
    CONSUME_REWARD_13 = 37,
    CONSUME_REWARD_14 = 38,
    CONSUME_REWARD_15 = 39,
    CONSUME_REWARD_16 = 40,
    CONSUME_REWARD_17 = 41,
    CONSUME_REWARD_18 = 42,
    CONSUME_REWARD_19 = 43,
    CONSUME_REWARD_20 = 44,
}
public enum ERechargeActivities
{
    NORMAL = 0, // 正常计数
    REBATE = 1, // 返利
    COST_FREE = 2, // 购买x送x
    DOUBLE = 3, // 双倍
    DISCOUNT = 4, // 折扣
    KR_POPUPGIFT = 5, // 韩国弹窗
    ANY_AMOUNT = 6, // 不限充值金额
}
public enum EResult
{
    /// <summary>
    /// Unknown is the only negative member, and Success sits at zero, so a default or
    /// never-assigned EResult reads as Success rather than Unknown. Code that must tell "no result
    /// yet" from success has to set Unknown explicitly.
    /// </summary>
    Unknown = -1, // 未知
    Success = 0, // 成功
    Failed = 1, // 失败
    TimeOut = 2, // 超时
    Error404 = 3, // 404无返回
    Cancelled = 4, // 下载未完成
    NotFound = 5, // 服务器返回
}
public enum EURMonth
{
    Jan = 1,
    Feb = 2,
    Mar = 3,
    Apr = 4,
    May = 5,
    Jun = 6,
    Jul = 7,
    Aug = 8,
    Sept = 9,
    Oct = 10,
    Nov = 11,
    Dec = 12,
}
public enum EchoET
{
    SCROLL_ECHOUV = 0,
    SCROLL_SECTION_ECHOUV = 1,
    CELLANIM_ECHOUV = 2,
    CELLANIM_UVSET = 3,
    CELLANIM_BLEND = 4,
    RANDOM_ECHOUV = 5,
    ANIMATE_TILING = 6,
    SHIELD_ON = 7,
    SHIELD_OFF = 8,
    SHIELD_DOWN = 9,
    SHIELD_HIT = 10,
    FUSION = 11,
    ECHORGBA = 12,
    ECHOALPHA = 13,
    ECHOSCALE = 14,
    DISSOLVE = 15,
    RANDOM_MIX = 16,
    BLINK_ECHOUV = 17,
    BLINK_UVSET = 18,
    SHAKE_OBJECT = 19,
    CUSTOM = 20,
}
public enum EchoFilter
{
    LINEAR = 0,
    SINE = 1,
    SQUARED = 2,
    CUBED = 3,
    SQRT = 4,
}
public enum EffectPlayType
{
    WaitAnimEvent = 0,
    Buff = 1,
    Immediately = 2,
}
public enum EffectPos
{
    None = 0,
    Head = 1,
    Body = 2,
    Foot = 3,
}
public enum EffectType
{
    Buff = 0,
    DeBuff = 1,
    Mix = 2,
}
public enum ElementResult
{
    None = 0,
    Restraint = 1,
    BeRestraint = 2,
}
public enum ElementType
{
    None = 0,
    Wind = 1,
    Earth = 2,
    Water = 3,
    Fire = 4,
    /// <summary>
    /// Each Super element is its base element + 4. For example, Wind 1 maps to SuperWind 5, and
    /// Fire 4 maps to SuperFire 8.
    /// </summary>
    SuperWind = 5, // 超级风
    SuperEarth = 6, // 超级土
    SuperWater = 7, // 超级水
    SuperFire = 8, // 超级火
}
public enum EndType
{
    None = 0,
    Click = 1,
    CastStart = 2,
    CastSuccess = 3,
    MoveEnd = 4,
}
public enum EndlessType
{
    Curse = 1, // 覆灭之城
    Hunt = 2, // 天狗猎食
    Gender = 3, // 阴阳之惑
    Protect = 4, // 风云之危
    Combination = 5, // 连携之机
}
public enum EnergyType
{
    Small = 0,
    Medium = 1,
    Large = 2,
}
public enum EnterPoint
{
    NONE = 0,
    FromShop = 1,
    FromMainWnd = 2,
}
public enum EquipType
{
    None = 0,
    Weapon = 1,
    Armor = 2,
    Helmet = 3,
    Trousers = 4,
    Special = 5,
}
public enum EquipWashType
{
    NONE = 0,
    WashTypeNormal = 1, // 洗练初级
    WashTypeAdvance = 2, // 洗练中级
    WashTypeExtreme = 3, // 洗练高级
}
public enum FateType
{
    None = 0,
    Hero = 1, // 英雄
    Equip = 2, // 装备
}
public enum FetchStatus
{
    /// <summary>
    /// None is zero, so a default FetchStatus means the entry is open but cannot be claimed.
    /// </summary>
    None = 0, // 开启不能领取
    Cannot = 1, // 满足条件不能领取
    Can = 2, // 满足条件可以领取
    Fetched = 3, // 已领取
    /// <summary>
    /// NeverFetched (4) is numbered after Fetched (3). Value order is not the order in which these
    /// states occur.
    /// </summary>
    NeverFetched = 4, // 超时未领取
}
public enum FightCheatReason
{
    Unknown = 0, // 未知
    DataEmpty = 1, // 客户端未记录战斗数据
    CardNotFound = 2, // 卡牌在用户身上不存在
    NotInBattle = 3, // 玩家没有在战斗中
    LevelCheat = 4, // 玩家等级异常（后台验证）
    AttackCheat = 5, // 攻击力异常
    DefenceCheat = 6, // 防御异常
    MaxHPCheat = 7, // 血量异常
    DodgeLvCheat = 8, // 闪避异常
    HitLvCheat = 9, // 命中异常
    CritLv = 10, // 暴击异常
    TenaLv = 11, // 坚韧异常
    ParryLv = 12, // 格挡异常
    PeneLv = 13, // 破甲异常
    CritDmg = 14, // 暴伤异常
    SkillLv1 = 15, // 技能1等级异常
    SkillLv2 = 16, // 技能2等级异常
    SkillLv3 = 17, // 技能3等级异常
    SkillLv4 = 18, // 技能4等级异常
    FinalDmg = 19, // 最终伤害异常
    FinalDef = 20, // 最终伤害减免异常
    attackInGame = 21, // 攻击力和后台结果不相等 （只比战斗中的）
    castActivitySkill = 22, // 客户端战斗中释放不存在的技能
    monsterCurHp = 23, // 怪物当前血量异常
    monsterMaxHp = 24, // 怪物最大血量异常
    monsterAI = 25, // 怪物AI异常
    monsterInstanceKill = 26, // 怪物秒杀
}
public enum FightGroupType
{
    Unknow = 0,
    Attacker = 1,
    Defender = 2,
}
public enum FightLevelType
{
    None = 0, // 什么都不是
    AdventureLevel = 1, // 冒险关
    TrialLevel = 2, // 试炼关
    EndlessLevel = 3, // 无尽关
    BossLevel = 4, // 精英关
    WorldBoss = 5, // 世界boss关
    Arena = 6, // 竞技场
    TJArena = 7,
    ElementLevel = 8, // 元素关卡
    GuileDungeon = 9, // 军团关卡
    TDAttack = 10, // 跨服军团战，怪物关卡
    LevelTower = 11, // 登天梯(命魂塔活动)关卡
}
public enum FirstBtnInfo
{
    NONE = 0,
    FirstBuyWnd = 1,
    RechargeWnd = 2,
}
public enum GameStage
{
    /// <summary>
    /// Stages start at 1. A default GameStage holds 0, which is not a named stage.
    /// </summary>
    Launch = 1,
    Login = 2,
    CharacterCreation = 3,
    City = 4,
    Guild = 5,
    Dungeon = 6,
    Test = 7,
}
public enum GenderType
{
    Neutral = 0, // 中性
    Male = 1, // 男性
    Female = 2, // 女性
}
public enum GuessChestReason
{
    Unknown = 0,
    ArenaOnce = 1, // 竞技场单个
    TJArenaOnce = 2, // 天界竞技场单个
    JinBiaoSaiOnce = 3, // 锦标赛单个
}
public enum GuideGroupType
{
    None = 0,
    Newbie = 1,
    Trigger = 2,
}
public enum GuideType
{
    Click = 0,
    Focus = 1,
    Widget = 2,
    Dialogue = 3,
    GuideWindow = 4,
}
public enum GuildBuildingType
{
    GBType_None = 0, // 错误数据
    GBType_CopySchool = 1, // 副本部落
    GBType_ArenaSchool = 2, // 竞技部落
    GBType_WelfareHouse = 3, // 福利部落
    GBType_Shop = 4, // 军团商店
}
public enum GuildDungeonState
{
    NotOpen = 0,
    Open = 1,
}
public enum GuildJob
{
    /// <summary>
    /// President has the value zero, so a default or never-assigned GuildJob reads as the highest
    /// rank. Set the job explicitly wherever a record is created.
    /// </summary>
    President = 0, // 军团长
    Elder = 1, // 精英
    Member = 2, // 军团成员
    /// <summary>
    /// Count equals the number of real jobs (3), so it can size arrays indexed by job. A new job
    /// must go before Count, and Count must grow by one.
    /// </summary>
    Count = 3,
}
public enum GuildLevelState
{
    Locked = 0,
    Free = 1,
    Prepare = 2,
    Fighting = 3,
}
public enum GuildWarState
{
    /// <summary>
    /// Close is zero, so a default GuildWarState reads as closed. NotOpen (4) is a separate state
    /// numbered after Pause.
    /// </summary>
    Close = 0, // 关闭
    Plunder = 1, // 劫掠
    Garrison = 2, // 布局
    Pause = 3, // 钓鱼
    /// <summary>
    /// NotOpen was added after Pause, so values are not ordered by the war's progression.
    /// </summary>
    NotOpen = 4,
}
public enum ItemUseType
{
    None = 0,
    Normal = 1, // 普通
    GoldCard = 2, // 兑换金币的卡
    Chests = 3, // 普通宝箱(多道具)
    OpenDivination = 4, // 开启占卜面板
    SpecialChests = 5, // 特殊宝箱(多道具)
    Box_Gold = 6, // 金币宝箱(独立概率)
    Box_Silver = 7, // 银币宝箱(独立概率)
    RefreshShop = 8, // 自动刷新商城
    Box_Crystal = 9, // 钻石宝箱(独立概率)
    Box_Crystal2 = 10, // 钻石宝箱(独立概率)
    Box_Crystal3 = 11, // 钻石宝箱(独立概率)
    FriendFight = 12, // 好友切磋(仅为奖励,实际逻辑与白道具相同)
}
public enum JBSGroupEvent
{
    None = 0,
    JBSEvent_Join = 1, // 报名 （对于军团长，也是报名阶段）
    JBSEvent_Advance = 2, // 晋级，有军团晋级并不表明该分组已经结束
}
public enum JBSGroupNo
{
    None = 0,
    /// <summary>
    /// Groups 1..4 play the 8-to-4 round, 5..6 the 4-to-2 round, and 7 the final. A group's round
    /// follows from its value range, matching JBSRoomRound 1..3.
    /// </summary>
    Group_8to4_A = 1, // 八进四，A组
    Group_8to4_B = 2, // 八进四，B组
    Group_8to4_C = 3, // 八进四，C组
    Group_8to4_D = 4, // 八进四，D组
    Group_4to2_E = 5, // 四进二，E组
    Group_4to2_F = 6, // 四进二，F组
    Group_Final_G = 7, // 决赛，G组
}
public enum JBSGroupStatus
{
    /// <summary>
    /// States advance in value order: not started, sign-up, preparation, fighting, ended.
    /// </summary>
    None = 0, // 未开始
    Group_Ready = 1, // 报名期间
    Group_Forestall = 2, // 准备期间
    Group_Fighting = 3, // 战斗中
    Group_End = 4, // 战斗结束
}
public enum JBSRewardType
{
    None = 0,
    RankReward_1 = 1, // 排名1奖励
    RankReward_2 = 2, // 排名2奖励
    RankReward_3_4 = 3, // 排名3和4奖励
    RankReward_5_8 = 4, // 排名5-8奖励
    JoinReward_1 = 5, // 仅报名奖一种，它和排名3-4报名奖相同，不算做参与奖
    JoinReward_2 = 6, // 排名2
    JoinReward_3_4 = 7, // 排名3-4，实际获取该奖励只会是3和4(战败和放弃总和)，但是服务器存储从2场便开始负记录上，因为需要看其是否战败
    JoinReward_5_8 = 8, // 排名5-8，实际获取该奖励只会是8(战败和放弃总和)
}
public enum JBSRoomRound
{
    None = 0,
    Round_8to4 = 1, // 八进四
    Round_4to2 = 2, // 四进二
    Round_Final = 3, // 决赛
    Round_Over = 4, // 结束
}
public enum LabelType
{
    Type_DropBlood = 0,
    Type_AddBlood = 1,
    Type_Crit = 2,
    Type_Skill = 3,
    Type_EnemyDropBlood = 4,
    Type_Dodge = 5,
    Type_ParrySelf = 6,
    Type_ParryEnemy = 7,
    Type_Immune = 8,
    Type_RestraintSelf = 9,
    Type_RefrainedSelf = 10,
    Type_RestraintEnemy = 11,
    Type_RefrainedEnemy = 12,
    Type_NormalNumber = 13,
    Type_DivineNumber = 14,
    Type_ArenaRank = 15, // 竞技场排名
}
public enum Language
{
    enUS = 1, // 英语
    zhCN = 2, // 简体
    jaJP = 3, // 日语
}
public enum LevelCondition
{
    Alive = 0,
    Kill = 1,
    KillAll = 2,
    ProtectHpMore = 3,
    LimitTime = 4,
    Gender = 5,
}
public enum LevelType
{
    None = 0, // 无效类型
    NORMAL = 1, // 普通关卡
    BOSS = 2, // 精英关卡
}
public enum LoginStyle
{
    NONE = 0,
    ReloginSDK = 1, // 在lobby通过sdk重新登陆（如果玩家点击切换账号，则进行重新登陆，并且在serverlist界面显示该按钮）
}
public enum MailAction
{
    None = 0, // 无动作
    AddMail = 1, // 增加邮件
    DelMail = 2, // 删除邮件
    PickUpMail = 3, // 收取
}
public enum MailType
{
    None = 0, // 无效
    Message = 1, // 系统消息
    Prize = 2, // 系统奖励
    Custom = 3, // 自定义
    CustomReward = 4, // 自定义奖励
}
public enum MarkType
{
    None = 0, // 无标记
    Injured = 1, // 受伤
    SunderArmor = 2, // 破甲
    Poisoning = 3, // 中毒
    Frost = 4, // 冰冻
    Burn = 5, // 占位 测试
    Small = 6, // 幼年
}
public enum MarketTab
{
    None = 0,
    Gold = 1, // 金币
    MagicBox = 2, // 魔匣
    Secret = 3, // 神秘
    Limited = 4, // 限定
    SecretEquipment = 5, // 压制装备
    Recyle = 6, // 自动刷新商店
}
public enum MessageWindowType
{
    /// <summary>
    /// Values start at 1, so default(MessageWindowType) holds 0 and is unnamed.
    /// </summary>
    Log = 1,
    Warning = 2,
    SystemPrompt = 3,
    FlyUp = 4, // 浮空字
    Wallpaper = 5,
    NpcPrompt = 6,
    Achievement = 7,
}
public enum MinePointStatus
{
    /// <summary>
    /// Empty is zero, so a default mine point reads as empty.
    /// </summary>
    Empty = 0, // 空
    Stationed = 1, // 玩家驻守中
    Invite = 2, // 玩家邀请中
}
public enum MineType
{
    /// <summary>
    /// Gold is zero, so an unset MineType reads as a gold mine. MineType_Empty is 3 and is not the
    /// default.
    /// </summary>
    MineType_Gold = 0, // 金矿
    MineType_Dust = 1, // 魔岩
    MineType_EvolveStone = 2, // 觉醒石
    MineType_Empty = 3, // 空
    MineType_Score = 4, // 积分
}
public enum MonsterAIType
{
    None = 0,
    Patrol = 1,
    Argo = 2,
}
public enum MonsterType
{
    None = 0,
    Hard = 1, // 困难怪物
    Boss = 2, // Boss怪
    Elite = 3, // 精英怪
}
public enum MonthCardType
{
    NONE = 0,
    GeneralCard = 1, // 成长月卡
    SuperCard = 2, // 至尊月卡
}
public enum MsgFromTo
{
    NONE = 0,
    SystemAnounce = 1, // 系统公告
    CommonAnounce = 2, // 普通公告
    WorldTalk = 3, // 世界喊话
}
public enum MutilLanZone
{
    None = 0,
    CN = 1,
    KR = 2,
    JP = 3,
    US = 4,
}
