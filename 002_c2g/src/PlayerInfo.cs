/// <summary>
/// Holds a player's role data: currencies, levels, counters and flags, copied field by field from a
/// server RoleInfo record by SetData.
/// </summary>
public class PlayerInfo
{
    /// <summary>
    /// 体力
    /// </summary>
    public int activity;

    /// <summary>
    /// 角色创建时间
    /// </summary>
    public long createTime;

    /// <summary>
    /// 钻石
    /// </summary>
    public int crystal;

        /// <summary>
        /// 经验
        /// </summary>
        public int exp;

        /// <summary>
        /// 玩家ID
        /// </summary>
        public uint id;

        /// <summary>
        /// 金币
        /// </summary>
        public int money;

        /// <summary>
        /// 名字
        /// </summary>
        public string name = string.Empty;

        /// <summary>
        /// 头像ID
        /// </summary>
        public int iconId;

        /// <summary>
        /// 玩家等级
        /// </summary>
        public int teamLevel;

        public int token;

        //vip
        public RefVIP vipLevel = new RefVIP();

        //好友点
        public int friendPoint;

        //竞技值
        public int skillPoint;

        //梦币
        public int dreamCoins;

        //魂石
        public int soulStone;

        //进化石
        public int evolveStone;

        //名望
        public int fame;

        // 初始宝给的卡
        public int initCardSid;

        //经验尘
        public int expDust;

        // 扫荡次数
        public int buySweepAttempts;

        //火精炼
        public int flameGold;

        // 世界首领自动战斗
        public bool worldBossAutoFight;

        // 天道会档次
        public int tdActivity;

        /// <summary>
        /// Every field is overwritten on each call, and nothing is merged with earlier values.
        /// </summary>
        public void SetData(core.RoleInfo.data temp)
        {
            activity = temp.activity;
            createTime = temp.createTime;
            crystal = temp.crystal;
            exp = temp.exp;
            id = temp.id;
            money = temp.money;
            name = temp.name;
            teamLevel = temp.teamLevel;
            token = temp.token;
            // The server sends only the VIP level number. Here it is replaced by the RefVIP row
            // from GetRefVIPInfo, which takes the place of the default instance.
            vipLevel = RefVIP.GetRefVIPInfo(temp.vipLevel);
            // Server and local names differ here and below: friendship fills friendPoint, sp fills
            // skillPoint and icon fills iconId.
            friendPoint = temp.friendship;
            skillPoint = temp.sp;
            dreamCoins = temp.dreamCoins;
            soulStone = temp.soulStone;
            evolveStone = temp.evolveStone;
            fame = temp.fame;
            initCardSid = temp.initCardSid;
            expDust = temp.expDust;
            iconId = temp.icon;
            buySweepAttempts = temp.buySweepAttempts;
            flameGold = temp.flameGold;
            worldBossAutoFight = temp.worldBossAutoFight;
            tdActivity = temp.tdActivity;
        }
    }
