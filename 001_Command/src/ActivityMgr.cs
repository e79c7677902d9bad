/*
 * Keeps the client's activity state as plain public fields that panels read directly, and sends
 * requests through the make_ packet builders. Init registers the sign-in, sacrifice and
 * login-prize replies on opcode 2 and every ActivityHandlers entry on opcode 12. Clear passes the
 * same method pairs to UnregisterHandler and resets only the icon table, the marks, the sign-in
 * state and the purchase count. Most panel handlers replace or rebuild their state whole. The
 * claim replies instead patch one entry's status to Fetched on success. Icon and mark changes go
 * out through the two static events and WinMsg messages.
 */
using System;
using System.Collections.Generic;
using core.ProtoEnum;
using RenreVio;

/// <summary>
/// The activities: daily sign-in, gold buying (sacrifice), login prizes, which activity icons
/// show, the pending-activity marks behind the red tags, and the state of each activity panel
/// (exchange, crystal draw, treasure hunt, fate draw, group buying, collect gifts, VIP gifts,
/// agate buy, armoury, version-update reward, event bonuses ...). Panels read their state here;
/// the handlers below fill it from the server's replies before the panels' own handlers run.
/// </summary>
public class ActivityMgr : Singleton<ActivityMgr>
{
    /// <summary>
    /// Raised when an activity's icon turns to flashing or back (its red tag).
    /// </summary>
    public static event Action<ActivityType, bool> onActivityRedTagEvent;
    /// <summary>
    /// Raised when the version-update reward button is to be shown or hidden.
    /// </summary>
    public static event Action<bool> onVUActivityIconEvent;

    /// <summary>
    /// Holds the last icon state per activity, as reported by S0c11 replies. An activity never
    /// reported reads as HIDE through GetIconShowType.
    /// </summary>
    private Dictionary<ActivityType, IconShowType> iconShowTypes = new Dictionary<ActivityType, IconShowType>();
    /// <summary>
    /// Holds activity numbers (eActivityType values) that have something to do. Because it is a
    /// set, marking an activity twice changes nothing and sends no second count update.
    /// </summary>
    private HashSet<int> activityRecords = new HashSet<int>();

    #region 签到
    /// <summary>
    /// Filled by OnLoadSignInInfo and OnSignIn. signedToday also feeds CheckActivityRedTagShow, so
    /// the red tag shows until a reply sets it to true.
    /// </summary>
    public int signInCount;
    public bool signedToday;
    public bool hasGetSignInCard;
    public bool isVipRewardPickedUp;
    #endregion

    #region 点金
    /// <summary>
    /// Gold purchases made: set from the length of the sacrifice list and raised by one on each
    /// successful OnSacrifice. SurplusBuyGoldTimes subtracts it from the VIP limit.
    /// </summary>
    public int BuyGoldTimes;
    #endregion

    #region 登录奖励
    /// <summary>
    /// The seven-day login prizes (login prize id 1).
    /// </summary>
    public core.LoginPrizeInfo.data sevenLoginData = new core.LoginPrizeInfo.data();
    /// <summary>
    /// The festival login prizes, null while no festival runs.
    /// </summary>
    public core.LoginPrizeInfo.data loginPrizes;
    #endregion

    #region 活动面板
    /// <summary>
    /// These panel states are replaced when their reply arrives. Until then they hold the empty
    /// objects created here, so panels can read them without a null check.
    /// </summary>
    public core.QLUActivityInfo.data sprintLvInfo = new core.QLUActivityInfo.data();
    public ActivityTimeInfo investmentInfo = new ActivityTimeInfo();
    public ConsumeRewardInfo consumeRwdInfo = new ConsumeRewardInfo();
    public ActivityTimeInfo accumRechargeInfo = new ActivityTimeInfo();
    public ActivityTimeInfo arGetCardInfo = new ActivityTimeInfo();
    public core.ORActivityInfo.data onceRechargeInfo = new core.ORActivityInfo.data();
    public List<OnceRechargeRwdInfo> onceRechargeAwards = new List<OnceRechargeRwdInfo>();
    public core.RSActivityInfo.data rebateStoreInfo = new core.RSActivityInfo.data();
    public core.TDrawActivityInfo.data timeDivineInfo = new core.TDrawActivityInfo.data();
    public ActivityTimeInfo rechargeDrawInfo = new ActivityTimeInfo();
    public ActivityTimeInfo consumeDrawInfo = new ActivityTimeInfo();
    public core.NS7ActivityInfo.data serverSevenDayInfo = new core.NS7ActivityInfo.data();
    public List<NewServerTaskInfo> serverSevenDayAwards = new List<NewServerTaskInfo>();
    public string playerReturnName = string.Empty;
    public core.FestivalCollectPannelInfo.data fcPannelInfo = new core.FestivalCollectPannelInfo.data();
    public core.FGActivityInfo.data flameGoldInfo = new core.FGActivityInfo.data();
    public LimitGetInfo limitGetInfo = new LimitGetInfo();
    public OpenServer7DayInfo sevenDayInfo = new OpenServer7DayInfo();
    public c2g.S_YYBDrawCardPanel.data divinationRebate = new c2g.S_YYBDrawCardPanel.data();
    public core.DDActivityInfo.data doubleDropData = new core.DDActivityInfo.data();
    /// <summary>
    /// True when the last double-challenge reply carried an info object.
    /// </summary>
    public bool isDoubleChallenge;

    public core.VipActivityInfo.data vaInfo = new core.VipActivityInfo.data();
    /// <summary>
    /// Both dictionaries are keyed by each gift's rewardID and are rebuilt whole by every VIP panel
    /// reply.
    /// </summary>
    public Dictionary<int, VipGiftInfo> welfareAwards = new Dictionary<int, VipGiftInfo>();
    public Dictionary<int, VipGiftInfo> honorAwards = new Dictionary<int, VipGiftInfo>();

    public core.CUActivityInfo.data versionUpdateActInfo = new core.CUActivityInfo.data();
    public VersionUpdateRwdInfo versionUpdateRwdInfo = new VersionUpdateRwdInfo();

    public CrystalDrawInfo crystalDrawInfo = new CrystalDrawInfo();

    public TreasureInfo treasurePanelInfo = new TreasureInfo();
    public List<ArenaOpponentInfo> treasureRankList = new List<ArenaOpponentInfo>();

    /// <summary>
    /// Holds one entry per group id; an update for a group replaces that group's entry.
    /// </summary>
    public Dictionary<int, ExchangeInfo> exchangeInfoTable = new Dictionary<int, ExchangeInfo>();
    public ActivityInfo exchangeActivityInfo = new ActivityInfo();
    /// <summary>
    /// Set both by the exchange panel reply and by the refresh-time reply.
    /// </summary>
    public int exchangeRefreshRemain;

    public core.CollectPannelInfo.data collectPanelInfo = new core.CollectPannelInfo.data();
    public List<CollectGiftInfo> collectGiftInfo = new List<CollectGiftInfo>();
    public List<CollectAchieveInfo> collectAchieveInfo = new List<CollectAchieveInfo>();
    /// <summary>
    /// Manual entries of the cards the collect rows ask for, browsed from the card detail.
    /// </summary>
    public List<CardManualData> cardManual = new List<CardManualData>();

    public LimitGroupInfo limitGroupBuyInfo = new LimitGroupInfo();
    /// <summary>
    /// The bonus tier being claimed, set by the panel before the request.
    /// </summary>
    public BonusItem limitGroupBuyBonus;

    /// <summary>
    /// Fate draw state: the current card, draws made and left, refreshes made, and the last drawn
    /// slot. The handlers set an entry of fateAwardStatus to 1 when its slot is drawn and fill it
    /// with zeros when a new award list arrives.
    /// </summary>
    public int currDrawCardSid;
    public int drawNum;
    public int remainDrawNum;
    public int currentRefreshNum;
    public int awardIndex;
    public List<RewardStruct> fateAwards = new List<RewardStruct>();
    public List<core.UniformItem.data> fateUniformItems = new List<core.UniformItem.data>();
    public List<int> fateAwardStatus = new List<int>();

    public c2g.S_AgateActivityPanel.data agatePanel = new c2g.S_AgateActivityPanel.data();
    public List<core.AgateActivityAward.data> agateAwardList = new List<core.AgateActivityAward.data>();

    public core.SEActivityInfo.data saltEquipInfo = new core.SEActivityInfo.data();
    public List<core.SEActivityAward.data> saltEquipReward = new List<core.SEActivityAward.data>();

    /// <summary>
    /// Rebuilt from rebateStoreInfo on every rebate store reply; only its IsDiscountTime is read
    /// here.
    /// </summary>
    private RebateStoreInfo rebateStore = new RebateStoreInfo();
    /// <summary>
    /// The day's spending levels, copied from the consume activity reply. The spending itself lives
    /// in consumeRwdInfo.consumeValues.
    /// </summary>
    public List<core.ConsumeActivityInfo.data> consumeRewards = new List<core.ConsumeActivityInfo.data>();
    #endregion

    /// <summary>
    /// Must run before these replies arrive. Subcode 120 of opcode 2 is registered for
    /// OnPickUpLoginPrize even though no builder here sends on it.
    /// </summary>
    public void Init()
    {
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 112, OnLoadSignInInfo, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 113, OnSignIn, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 114, OnSacrifice, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 116, OnLoadSacrificeList, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 119, OnLoginPrize, true);
        Singleton<ProtolHandler>.Instance.RegisterHandler(2, 120, OnPickUpLoginPrize, true);
        // The table is built fresh here and again in Clear, and both walk the same
        // subcode-to-method pairs.
        foreach (KeyValuePair<int, ProtolHandler.NetMessageHandler> pair in ActivityHandlers())
            Singleton<ProtolHandler>.Instance.RegisterHandler(12, pair.Key, pair.Value, true);
    }

    public void Clear()
    {
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 112, OnLoadSignInInfo);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 113, OnSignIn);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 114, OnSacrifice);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 116, OnLoadSacrificeList);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 119, OnLoginPrize);
        Singleton<ProtolHandler>.Instance.UnregisterHandler(2, 120, OnPickUpLoginPrize);
        foreach (KeyValuePair<int, ProtolHandler.NetMessageHandler> pair in ActivityHandlers())
            Singleton<ProtolHandler>.Instance.UnregisterHandler(12, pair.Key, pair.Value);
        // Only these fields are reset; the panel fields keep their last values until the next
        // reply replaces them.
        iconShowTypes.Clear();
        activityRecords.Clear();
        signedToday = false;
        signInCount = 0;
        BuyGoldTimes = 0;
    }

    /// <summary>
    /// The activity replies (opcode 12) by subcode.
    /// </summary>
    private Dictionary<int, ProtolHandler.NetMessageHandler> ActivityHandlers()
    {
        // Keys are subcodes written in hex, matching the hex in each handler's name; for example,
        // 0x41 = 65 is the once-recharge panel. An entry added here is both registered and
        // unregistered.
        return new Dictionary<int, ProtolHandler.NetMessageHandler>
        {
            { 0x11, S0c11_UpdateActivityIcon },
            { 0x2c, S0c2c_RebateStorePanel },
            { 0x30, S0c30_ClientUpdatePanel },
            { 0x31, S0c31_FetchClientUpdateAward },
            { 0x32, S0c32_UpdateClientUpdateAward },
            { 0x40, S0c40_QuickenLevelUpGiftPanel },
            { 0x41, S0c41_OnceRechargePanel },
            { 0x42, S0c42_NewServer7DayPanel },
            { 0x43, S0c43_QueryConsumeActivity },
            { 0x44, S0c44_NotifyConsumeValue },
            { 0x45, S0c45_DoubleDropPanel },
            { 0x46, S0c46_DoubleChallengePanel },
            { 0x47, S0c47_OpenServer7DaysInfo },
            { 0x48, S0c48_SignPrizePannel },
            { 0x49, S0c49_TimeDrawActivityPanel },
            { 0x4a, S0c4a_YYBDrawCardPanel },
            { 0x4b, S0c4b_FlameGoldPanel },
            { 0x70, S0c70_FetchVipAwardPanel },
            { 0x72, S0c72_FetchVipWelAward },
            { 0x73, S0c73_FetchVipHorAward },
            { 0x75, S0c75_CollectRewardPanel },
            { 0x76, S0c76_FetchCollectAward },
            { 0x80, S0c80_ExchangePanel },
            { 0x83, S0c83_ExchangeRefreshTime },
            { 0x84, S0c84_UpdateExchangeRewardInfo },
            { 0x95, S0c95_TreasureHuntPanel },
            { 0x96, S0c96_QueryTreasureHuntRank },
            { 0x97, S0c97_TreasureHuntSubmit },
            { 0x98, S0c98_FetchHuntNumAward },
            { 0x9a, S0c9a_UpdateHuntNumAwardStatus },
            { 0xa0, S0ca0_GroupBuyingPanel },
            { 0xa2, S0ca2_GroupBuyingReceiveBonus },
            { 0xa3, S0ca3_GroupBuyingCurrentSold },
            { 0xaa, S0caa_CrystalDrawLotteryInfo },
            { 0xab, S0cab_CrystalDraw },
            { 0xac, S0cac_CrystalDrawPartInfo },
            { 0xad, S0cad_RequestFateAwardList },
            { 0xae, S0cae_FateDrawCard },
            { 0xb0, S0cb0_FateDrawInfo },
            { 0xe1, S0ce1_EN_SaltEquipPanel },
            { 0xe2, S0ce2_EN_SaltEquipBuy },
            { 0xf7, S0cf7_AgateActivityPanel },
        };
    }

    #region 活动图标与红点
    /// <summary>
    /// An activity with no reported state reads as HIDE, so ActNoticeWindow skips it.
    /// </summary>
    public IconShowType GetIconShowType(ActivityType _type)
    {
        IconShowType type;
        return iconShowTypes.TryGetValue(_type, out type) ? type : IconShowType.HIDE;
    }

    /// <summary>
    /// Marks an activity as having something to do (it shows a red tag); the main window's
    /// activity count follows the marks.
    /// </summary>
    public void AddActivityRecord(int _activity)
    {
        // HashSet.Add returns false for an activity already marked, so the count message goes out
        // only on a real change. DelActivityRecord works the same way with Remove.
        if (activityRecords.Add(_activity))
            WinMsg.SendMsg(WinMsgType.UpdateActivityCount);
    }

    public void DelActivityRecord(int _activity)
    {
        if (activityRecords.Remove(_activity))
            WinMsg.SendMsg(WinMsgType.UpdateActivityCount);
    }

    /// <summary>
    /// True marks eAT_GroupBuy and false clears it, each by way of the methods above.
    /// </summary>
    public void SetLimitGroupBuyActivityRecord(bool _has)
    {
        if (_has)
            AddActivityRecord((int)eActivityType.eAT_GroupBuy);
        else
            DelActivityRecord((int)eActivityType.eAT_GroupBuy);
    }

    /// <summary>
    /// Looks up the mark by the enum's int value, the same key AddActivityRecord uses.
    /// </summary>
    public bool CheckHasActivityTODO(eActivityType _type)
    {
        return activityRecords.Contains((int)_type);
    }

    /// <summary>
    /// True while any activity is marked, or the sign-in of today is not done.
    /// </summary>
    public bool CheckActivityRedTagShow()
    {
        // Example: with no marks and today's sign-in done, the result is false; a single mark
        // makes it true.
        return activityRecords.Count > 0 || !signedToday;
    }

    /// <summary>
    /// Stores the state, then notifies. The red-tag event gets true only for FALSH. For the
    /// version-update activity, the button shows only while the icon is not hidden and the reward
    /// is not fetched.
    /// </summary>
    private void SetIconShowType(ActivityType _type, IconShowType _show)
    {
        iconShowTypes[_type] = _show;
        if (onActivityRedTagEvent != null)
            onActivityRedTagEvent(_type, _show == IconShowType.FALSH);
        if (_type == ActivityType.ClientVersionUpdate && onVUActivityIconEvent != null)
            onVUActivityIconEvent(_show != IconShowType.HIDE && versionUpdateRwdInfo.status != FetchStatus.Fetched);
        // The main window's seven-day button follows the icon, also when it comes after the city opened.
        if (_type == ActivityType.OpenServer7Days)
            WinMsg.SendMsg(WinMsgType.UpdateHappySeven);
    }

    void S0c11_UpdateActivityIcon(NetworkPacket _msg)
    {
        c2g.S_UpdateActivityIcon.data data = _msg.GetPacketData<c2g.S_UpdateActivityIcon.data>();
        // A reply for an activity number that RefActivity does not know is dropped without
        // changing any icon.
        RefActivity refActivity = RefActivity.GetRef(data.activity);
        if (refActivity != null)
            SetIconShowType(refActivity.Type, data.ist);
    }

    public void Send_OpenActivityPanel(int _activity)
    {
        Launch.session.Send(make_C0c10_OpenActivityPanel.Make(_activity));
    }
    #endregion

    #region 签到
    public void Send_LoadSignInInfo()
    {
        Launch.session.Send(make_C0270_LoadSignInInfo.Make());
    }

    public void Send_SignIn()
    {
        Launch.session.Send(make_C0271_SignIn.Make());
    }

    void OnLoadSignInInfo(NetworkPacket _msg)
    {
        c2g.S_LoadSignInInfo.data data = _msg.GetPacketData<c2g.S_LoadSignInInfo.data>();
        signInCount = data.signInCount;
        // The server sends these flags as ints, and any non-zero value counts as true.
        signedToday = data.isSignIned != 0;
        hasGetSignInCard = data.isCardPickedUp != 0;
        isVipRewardPickedUp = data.isVipRewardPickedUp != 0;
        WinMsg.SendMsg(WinMsgType.UpdateActivityCount);
    }

    void OnSignIn(NetworkPacket _msg)
    {
        c2g.S_SignIn.data data = _msg.GetPacketData<c2g.S_SignIn.data>();
        // On failure, the error code's name is shown and no state changes.
        if (data.ret != GeneralErrorResult.GENERAL_SUCCESS)
        {
            GameMessage.ShowMessage(data.ret.ToString());
            return;
        }
        // Success means today's sign-in is done, so signedToday is set directly instead of being
        // read from the reply.
        signedToday = true;
        signInCount = data.signInCount;
        hasGetSignInCard = data.isCardPickedUp != 0;
        isVipRewardPickedUp = data.isVipRewardPickedUp != 0;
        WinMsg.SendMsg(WinMsgType.UpdateActivityCount);
    }
    #endregion

    #region 点金
    /// <summary>
    /// Purchases left today under the VIP level's limit.
    /// </summary>
    public int SurplusBuyGoldTimes
    {
        // Example: with a VIP limit of 5 and 3 purchases made, 2 are left. Math.Max keeps the
        // result at 0 if purchases ever exceed the limit.
        get { return Math.Max(0, Singleton<PlayerInforMgr>.Instance.GetVipInfo().MaxSacrificeCount - BuyGoldTimes); }
    }

    public void Send_LoadSacrificeList()
    {
        Launch.session.Send(make_C0274_LoadSacrificeList.Make());
    }

    /// <summary>
    /// Buys gold with crystal: refused when no purchase is left today or the crystal is short.
    /// </summary>
    public void DoSacrifice()
    {
        // Checked before the cost, so when no purchase is left the crystal check never runs.
        if (SurplusBuyGoldTimes <= 0)
        {
            // The message key depends on whether the VIP view is open.
            GameMessage.ShowMessage(Singleton<VersionMgr>.Instance.openVipView ? "BuyGoldChanceLimit" : "BuyGoldChanceLimit1");
            return;
        }
        // Cost of the next single purchase: with 2 already made, this is the cost of purchase
        // number 3.
        int cost = RefSacrificeInfo.GetSacrificeTotalCost(BuyGoldTimes + 1, 1);
        // When the crystal check fails, nothing is sent.
        if (!Singleton<PlayerInforMgr>.Instance.CheckConsumeCrystal(cost, true))
            return;
        Launch.session.Send(make_C0272_Sacrifice.Make());
    }

    void OnLoadSacrificeList(NetworkPacket _msg)
    {
        c2g.S_LoadSacrificeList.data data = _msg.GetPacketData<c2g.S_LoadSacrificeList.data>();
        // The number of entries in the returned list is taken as the purchases made.
        BuyGoldTimes = data.res.Count;
    }

    void OnSacrifice(NetworkPacket _msg)
    {
        c2g.S_Sacrifice.data data = _msg.GetPacketData<c2g.S_Sacrifice.data>();
        // On failure, the error code's name is shown and the count is left unchanged.
        if (data.res == GeneralErrorResult.GENERAL_SUCCESS)
            BuyGoldTimes++;
        else
            GameMessage.ShowMessage(data.res.ToString());
    }
    #endregion

    #region 登录奖励, 等级奖励, 激活码
    public void RequestLoginPrizeInfo()
    {
        Launch.session.Send(make_C0277_LoginPrize.Make());
    }

    public void Send_RequireLevelReward()
    {
        Launch.session.Send(make_C0279_RequireLevelReward.Make());
    }

    public void Send_LoadActivityCode()
    {
        Launch.session.Send(make_C027a_LoadActiveCode.Make());
    }

    void OnLoginPrize(NetworkPacket _msg)
    {
        c2g.S_LoginPrize.data data = _msg.GetPacketData<c2g.S_LoginPrize.data>();
        // Reset first, so a reply with no entry other than id 1 leaves loginPrizes null. If id 1
        // is absent, sevenLoginData keeps its old value, and among several other entries the last
        // one wins.
        loginPrizes = null;
        foreach (core.LoginPrizeInfo.data info in data.loginPrizes)
        {
            if (info.id == 1)
                sevenLoginData = info;
            else
                loginPrizes = info;
        }
    }

    void OnPickUpLoginPrize(NetworkPacket _msg)
    {
        c2g.S_PickUpLoginPrize.data data = _msg.GetPacketData<c2g.S_PickUpLoginPrize.data>();
        if (!data.success)
            return;
        // Picks the prize set by id, the same way OnLoginPrize does. A festival pick-up while
        // loginPrizes is null is ignored, and a prize already listed is not added twice.
        core.LoginPrizeInfo.data info = data.id == 1 ? sevenLoginData : loginPrizes;
        if (info != null && !info.pickedUp.Contains(data.prizeId))
            info.pickedUp.Add(data.prizeId);
    }
    #endregion

    #region 冲级/战力比拼
    public void Send_LvCompetitionClose()
    {
        Launch.session.Send(make_C1064_LevelCompeteClose.Make());
    }

    public void Send_PowerCompetitionClose()
    {
        Launch.session.Send(make_C1074_FightPowerCompeteClose.Make());
    }
    #endregion

    #region 活动面板
    public bool isDiscountTime
    {
        // False while no rebate store activity is set (aid 0), whatever the store's own times say.
        get { return rebateStoreInfo.aid != 0 && rebateStore.IsDiscountTime; }
    }

    public int HasFreeTry
    {
        get { return timeDivineInfo.hasFreeTry; }
    }

    void S0c2c_RebateStorePanel(NetworkPacket _msg)
    {
        c2g.S_RebateStorePanel.data data = _msg.GetPacketData<c2g.S_RebateStorePanel.data>();
        // The raw info is kept for panels, and rebateStore derives its discount state from the
        // same object.
        rebateStoreInfo = data.info;
        rebateStore.SetData(data.info);
    }

    void S0c40_QuickenLevelUpGiftPanel(NetworkPacket _msg)
    {
        sprintLvInfo = _msg.GetPacketData<c2g.S_QuickenLevelUpGiftPanel.data>().info;
    }

    void S0c41_OnceRechargePanel(NetworkPacket _msg)
    {
        c2g.S_OnceRechargePanel.data data = _msg.GetPacketData<c2g.S_OnceRechargePanel.data>();
        onceRechargeInfo = data.info;
        // Rebuilt from scratch in the server's order, one OnceRechargeRwdInfo per award.
        onceRechargeAwards.Clear();
        foreach (core.ORActivityAward.data award in data.awards)
        {
            OnceRechargeRwdInfo info = new OnceRechargeRwdInfo();
            info.SetData(award);
            onceRechargeAwards.Add(info);
        }
    }

    void S0c42_NewServer7DayPanel(NetworkPacket _msg)
    {
        c2g.S_NewServer7DayPanel.data data = _msg.GetPacketData<c2g.S_NewServer7DayPanel.data>();
        serverSevenDayInfo = data.info;
        serverSevenDayAwards.Clear();
        foreach (core.NS7ActivityAward.data award in data.awards)
        {
            NewServerTaskInfo info = new NewServerTaskInfo();
            info.SetData(award);
            serverSevenDayAwards.Add(info);
        }
        // Sorted with NewServerTaskInfo.Sort only after every task is built.
        serverSevenDayAwards.Sort(NewServerTaskInfo.Sort);
    }

    void S0c43_QueryConsumeActivity(NetworkPacket _msg)
    {
        c2g.S_QueryConsumeActivity.data data = _msg.GetPacketData<c2g.S_QueryConsumeActivity.data>();
        consumeRwdInfo.isOpen = data.isOpen != 0;
        consumeRwdInfo.title = data.activityTitle;
        consumeRwdInfo.name = data.activityName;
        consumeRwdInfo.explain = data.explain;
        consumeRwdInfo.beginMonth = data.beginMonth;
        consumeRwdInfo.beginDay = data.beginDay;
        consumeRwdInfo.endMonth = data.endMonth;
        consumeRwdInfo.endDay = data.endDay;
        consumeRwdInfo.leftSeconds = data.lefetSeconds;
        // Copied into a new list. consumeValues is not part of this reply and keeps the last value
        // set by S0c44.
        consumeRewards = new List<core.ConsumeActivityInfo.data>(data.infos);
    }

    void S0c44_NotifyConsumeValue(NetworkPacket _msg)
    {
        // This reply updates only the spending, which Refresh and GetConsuemeCanGetRwdNum compare
        // against each level.
        consumeRwdInfo.consumeValues = _msg.GetPacketData<c2g.S_NotifyConsumeValue.data>().consumeValue;
    }

    /// <summary>
    /// Consume rewards reached by today's spending and not yet taken.
    /// </summary>
    public int GetConsuemeCanGetRwdNum()
    {
        int count = 0;
        foreach (core.ConsumeActivityInfo.data info in consumeRewards)
        {
            // Example: with 300 spent and levels 100 (already taken), 200 and 500, only the 200
            // level counts, so the result is 1.
            if (info.achieved == 0 && consumeRwdInfo.consumeValues >= info.consumeLimit)
                count++;
        }
        return count;
    }

    void S0c45_DoubleDropPanel(NetworkPacket _msg)
    {
        doubleDropData = _msg.GetPacketData<c2g.S_DoubleDropPanel.data>().info;
    }

    void S0c46_DoubleChallengePanel(NetworkPacket _msg)
    {
        // Only the presence of info matters; its contents are not kept.
        isDoubleChallenge = _msg.GetPacketData<c2g.S_DoubleChallengePanel.data>().info != null;
    }

    void S0c47_OpenServer7DaysInfo(NetworkPacket _msg)
    {
        sevenDayInfo.SetData(_msg.GetPacketData<c2g.S_OpenServer7DaysInfo.data>());
    }

    void S0c48_SignPrizePannel(NetworkPacket _msg)
    {
        limitGetInfo.SetData(_msg.GetPacketData<c2g.S_SignPrizePannel.data>());
    }

    void S0c49_TimeDrawActivityPanel(NetworkPacket _msg)
    {
        timeDivineInfo = _msg.GetPacketData<c2g.S_TimeDrawActivityPanel.data>().info;
    }

    void S0c4a_YYBDrawCardPanel(NetworkPacket _msg)
    {
        divinationRebate = _msg.GetPacketData<c2g.S_YYBDrawCardPanel.data>();
    }

    void S0c4b_FlameGoldPanel(NetworkPacket _msg)
    {
        flameGoldInfo = _msg.GetPacketData<c2g.S_FlameGoldPanel.data>().info;
    }
    #endregion

    #region 版本更新奖励
    public void Send_C0c31_FetchClientUpdateAward(int _rewardID)
    {
        Launch.session.Send(make_C0c31_FetchClientUpdateAward.Make(_rewardID));
    }

    void S0c30_ClientUpdatePanel(NetworkPacket _msg)
    {
        c2g.S_ClientUpdatePanel.data data = _msg.GetPacketData<c2g.S_ClientUpdatePanel.data>();
        // The activity info is replaced, while the award object is kept and refilled through
        // SetData.
        versionUpdateActInfo = data.info;
        versionUpdateRwdInfo.SetData(data.award);
    }

    void S0c31_FetchClientUpdateAward(NetworkPacket _msg)
    {
        c2g.S_FetchClientUpdateAward.data data = _msg.GetPacketData<c2g.S_FetchClientUpdateAward.data>();
        if (data.ret != GeneralErrorResult.GENERAL_SUCCESS)
        {
            GameMessage.ShowMessage(data.ret.ToString());
            return;
        }
        // Marked fetched locally, then the reward window opens with the award's items, the update
        // window closes and the button is hidden.
        versionUpdateRwdInfo.status = FetchStatus.Fetched;
        BaseWindowWrapper<GetRewardWindow>.Open();
        BaseWindowWrapper<GetRewardWindow>.instance.SetData(versionUpdateRwdInfo.rwdItemList);
        BaseWindowWrapper<UpdateRewardWindow>.Close();
        if (onVUActivityIconEvent != null)
            onVUActivityIconEvent(false);
    }

    void S0c32_UpdateClientUpdateAward(NetworkPacket _msg)
    {
        versionUpdateRwdInfo.SetData(_msg.GetPacketData<c2g.S_UpdateClientUpdateAward.data>().award);
        // Uses the same show rule that SetIconShowType applies to this activity.
        if (onVUActivityIconEvent != null)
            onVUActivityIconEvent(GetIconShowType(ActivityType.ClientVersionUpdate) != IconShowType.HIDE && versionUpdateRwdInfo.status != FetchStatus.Fetched);
    }
    #endregion

    #region VIP礼包
    /// <summary>
    /// Gifts are keyed by VIP level (their award id).
    /// </summary>
    public VipGiftInfo GetWelfareGift(int _vipLevel)
    {
        VipGiftInfo info;
        return welfareAwards.TryGetValue(_vipLevel, out info) ? info : null;
    }

    public VipGiftInfo GetHonorGift(int _vipLevel)
    {
        VipGiftInfo info;
        return honorAwards.TryGetValue(_vipLevel, out info) ? info : null;
    }

    public void Send_C0c72_FetchVipWelAward()
    {
        Launch.session.Send(make_C0c72_FetchVipWelAward.Make());
    }

    public void Sned_C0c73_FetchVipHorAward()
    {
        Launch.session.Send(make_C0c73_FetchVipHorAward.Make());
    }

    void S0c70_FetchVipAwardPanel(NetworkPacket _msg)
    {
        c2g.S_FetchVipAwardPanel.data data = _msg.GetPacketData<c2g.S_FetchVipAwardPanel.data>();
        vaInfo = data.info;
        // Both dictionaries are replaced, not merged.
        welfareAwards = ToVipGifts(data.welAwards);
        honorAwards = ToVipGifts(data.honorAwards);
    }

    private static Dictionary<int, VipGiftInfo> ToVipGifts(List<core.VipActivityAward.data> _awards)
    {
        Dictionary<int, VipGiftInfo> gifts = new Dictionary<int, VipGiftInfo>();
        foreach (core.VipActivityAward.data award in _awards)
        {
            VipGiftInfo info = new VipGiftInfo();
            info.SetData(award);
            // A later award with the same rewardID overwrites the earlier one.
            gifts[info.rewardID] = info;
        }
        return gifts;
    }

    void S0c72_FetchVipWelAward(NetworkPacket _msg)
    {
        // Only the status changes. On failure nothing happens and no message is shown, and the
        // honour reply below works the same way.
        if (_msg.GetPacketData<c2g.S_FetchVipWelAward.data>().ret == GeneralErrorResult.GENERAL_SUCCESS)
            vaInfo.welStatus = (int)FetchStatus.Fetched;
    }

    void S0c73_FetchVipHorAward(NetworkPacket _msg)
    {
        if (_msg.GetPacketData<c2g.S_FetchVipHorAward.data>().ret == GeneralErrorResult.GENERAL_SUCCESS)
            vaInfo.honorStatus = (int)FetchStatus.Fetched;
    }
    #endregion

    #region 集字
    public void Send_C0c76_FetchCollectAward(int _aid)
    {
        Launch.session.Send(make_C0c76_FetchCollectAward.Make(_aid));
    }

    /// <summary>
    /// True when the player holds every item the collect row asks for.
    /// </summary>
    public bool CheckCollectGiftCount(CollectGiftInfo _info)
    {
        // An empty condition list gives true. Example: needing 3 of an item while holding 2 gives
        // false at that condition.
        foreach (RewardStruct condition in _info.condition)
        {
            if (ItemMgr.GetItemCount(condition.ItemType, condition.ItemID) < condition.count)
                return false;
        }
        return true;
    }

    void S0c75_CollectRewardPanel(NetworkPacket _msg)
    {
        c2g.S_CollectRewardPanel.data data = _msg.GetPacketData<c2g.S_CollectRewardPanel.data>();
        collectPanelInfo = data.panel;
        collectGiftInfo.Clear();
        // Both lists are rebuilt together, so cardManual always follows the current collect rows.
        cardManual.Clear();
        foreach (core.CollectRewardInfo.data info in data.collects)
        {
            CollectGiftInfo gift = new CollectGiftInfo(info);
            collectGiftInfo.Add(gift);
            // Only card conditions feed cardManual, and the Contains check keeps each manual entry
            // once even when several rows ask for the same card.
            foreach (RewardStruct condition in gift.condition)
            {
                if (condition.ItemType != PrizeType.Card)
                    continue;
                CardManualData manual = Singleton<CardManualMgr>.Instance.GetCardManualData(condition.ItemID);
                if (manual != null && !cardManual.Contains(manual))
                    cardManual.Add(manual);
            }
        }
        collectAchieveInfo.Clear();
        foreach (core.CollectAchieveInfo.data info in data.achieves)
            collectAchieveInfo.Add(new CollectAchieveInfo(info));
    }

    void S0c76_FetchCollectAward(NetworkPacket _msg)
    {
        c2g.S_FetchCollectAward.data data = _msg.GetPacketData<c2g.S_FetchCollectAward.data>();
        if (data.ret != GeneralErrorResult.GENERAL_SUCCESS)
            return;
        // The aid may match a gift row, an achievement row or both, and every match is marked.
        foreach (CollectGiftInfo info in collectGiftInfo)
        {
            if (info.aId == data.aid)
                info.status = FetchStatus.Fetched;
        }
        foreach (CollectAchieveInfo info in collectAchieveInfo)
        {
            if (info.aId == data.aid)
                info.status = FetchStatus.Fetched;
        }
    }
    #endregion

    #region 兑换
    public void Send_C0c80_ExchangePanel()
    {
        Launch.session.Send(make_C0c80_ExchangePanel.Make());
    }

    /// <summary>
    /// The exchange reward's id identifies the exchange; the group is the panel's category.
    /// </summary>
    public void Send_C0c81_ExchangeAward(int _groupId, int _exchangeId)
    {
        Launch.session.Send(make_C0c81_ExchangeAward.Make(_exchangeId));
    }

    public void Send_C0c82_ExchangeRefresh(int _groupId)
    {
        Launch.session.Send(make_C0c82_ExchangeRefresh.Make(_groupId));
    }

    void S0c80_ExchangePanel(NetworkPacket _msg)
    {
        c2g.S_ExchangePanel.data data = _msg.GetPacketData<c2g.S_ExchangePanel.data>();
        // Times arrive in seconds and are scaled to milliseconds for FromUTC. The 1000L makes the
        // multiply long, so a large value does not overflow int; for example, 100 s becomes 100000
        // ms.
        exchangeActivityInfo.beginTime = TimeUtil.FromUTC(data.beginTime * 1000L);
        exchangeActivityInfo.endTime = TimeUtil.FromUTC(data.endTime * 1000L);
        exchangeRefreshRemain = data.refreshRemain;
        // Cleared before refilling, so a group missing from the reply disappears from the table.
        exchangeInfoTable.Clear();
        foreach (core.ExchangeRewardInfo.data info in data.infos)
            UpdateExchange(info);
    }

    private void UpdateExchange(core.ExchangeRewardInfo.data _info)
    {
        ExchangeInfo exchange = new ExchangeInfo();
        exchange.SetData(_info);
        // Keyed by groupId, so of two infos with the same group only the later one stays.
        exchangeInfoTable[exchange.groupId] = exchange;
    }

    void S0c83_ExchangeRefreshTime(NetworkPacket _msg)
    {
        exchangeRefreshRemain = _msg.GetPacketData<c2g.S_ExchangeRefreshTime.data>().remain;
    }

    void S0c84_UpdateExchangeRewardInfo(NetworkPacket _msg)
    {
        UpdateExchange(_msg.GetPacketData<c2g.S_UpdateExchangeRewardInfo.data>().info);
    }
    #endregion

    #region 寻宝
    public void Send_C0c96_QueryTreasureHuntRank()
    {
        Launch.session.Send(make_C0c96_QueryTreasureHuntRank.Make());
    }

    /// <summary>
    /// _opType is the number of hunts: 1 or 10.
    /// </summary>
    public void Send_C0c97_SubmitTreasureHunt(int _opType)
    {
        Launch.session.Send(make_C0c97_TreasureHuntSubmit.Make(_opType));
    }

    public void Send_C0c98_FetchHuntNumAward(int _num)
    {
        Launch.session.Send(make_C0c98_FetchHuntNumAward.Make(_num));
    }

    void S0c95_TreasureHuntPanel(NetworkPacket _msg)
    {
        c2g.S_TreasureHuntPanel.data data = _msg.GetPacketData<c2g.S_TreasureHuntPanel.data>();
        // The panel info and the other prizes are handed together to TreasureInfo.SetData.
        treasurePanelInfo.SetData(data.info, data.otherPrize);
    }

    void S0c96_QueryTreasureHuntRank(NetworkPacket _msg)
    {
        c2g.S_QueryTreasureHuntRank.data data = _msg.GetPacketData<c2g.S_QueryTreasureHuntRank.data>();
        // On failure the old ranking list stays as it was.
        if (data.ret != GeneralErrorResult.GENERAL_SUCCESS)
            return;
        treasureRankList.Clear();
        foreach (core.TreasureHuntActivity.huntRankPlayer player in data.ranks)
        {
            ArenaOpponentInfo info = new ArenaOpponentInfo();
            info.SetData(player);
            treasureRankList.Add(info);
        }
    }

    /// <summary>
    /// Free hunts are used before paid ones.
    /// </summary>
    void S0c97_TreasureHuntSubmit(NetworkPacket _msg)
    {
        c2g.S_TreasureHuntSubmit.data data = _msg.GetPacketData<c2g.S_TreasureHuntSubmit.data>();
        if (data.ret != GeneralErrorResult.GENERAL_SUCCESS)
            return;
        // Example: with 3 free hunts, a ten-hunt adds 10 to huntedNum and leaves 0 free, not -7.
        treasurePanelInfo.huntedNum += data.opType;
        if (treasurePanelInfo.freeNum > 0)
            treasurePanelInfo.freeNum = Math.Max(0, treasurePanelInfo.freeNum - data.opType);
    }

    void S0c98_FetchHuntNumAward(NetworkPacket _msg)
    {
        c2g.S_FetchHuntNumAward.data data = _msg.GetPacketData<c2g.S_FetchHuntNumAward.data>();
        if (data.ret != GeneralErrorResult.GENERAL_SUCCESS)
            return;
        foreach (StageRewardInfo stage in treasurePanelInfo.numAwards)
        {
            // Every stage equal to the reply's num is marked.
            if (stage.stage == data.num)
                stage.status = FetchStatus.Fetched;
        }
    }

    void S0c9a_UpdateHuntNumAwardStatus(NetworkPacket _msg)
    {
        c2g.S_UpdateHuntNumAwardStatus.data data = _msg.GetPacketData<c2g.S_UpdateHuntNumAwardStatus.data>();
        foreach (core.TreasureHuntActivity.huntNumAward award in data.awards)
        {
            foreach (StageRewardInfo stage in treasurePanelInfo.numAwards)
            {
                if (stage.stage == award.num)
                    stage.status = (FetchStatus)award.fetchStatus;
            }
        }
    }
    #endregion

    #region 团购
    public void Send_C0ca2_GroupBuyingReceiveBonus(int _gid, int _count)
    {
        Launch.session.Send(make_C0ca2_GroupBuyingReceiveBonus.Make(_gid, _count));
    }

    public void Send_C0ca3_GroupBuyingCurrentSold()
    {
        Launch.session.Send(make_C0ca3_GroupBuyingCurrentSold.Make());
    }

    void S0ca0_GroupBuyingPanel(NetworkPacket _msg)
    {
        c2g.S_GroupBuyingPanel.data data = _msg.GetPacketData<c2g.S_GroupBuyingPanel.data>();
        // The end time and the list of packs are handed to LimitGroupInfo.SetData together.
        limitGroupBuyInfo.SetData(data.endTime, data.activities);
    }

    void S0ca2_GroupBuyingReceiveBonus(NetworkPacket _msg)
    {
        c2g.S_GroupBuyingReceiveBonus.data data = _msg.GetPacketData<c2g.S_GroupBuyingReceiveBonus.data>();
        if (data.ret != GeneralErrorResult.GENERAL_SUCCESS)
        {
            GameMessage.ShowMessage(data.ret.ToString());
            return;
        }
        // limitGroupBuyBonus is the tier the panel stored before sending. If none was stored, a
        // success changes nothing and no window opens.
        if (limitGroupBuyBonus != null)
        {
            limitGroupBuyBonus.hasGot = 1;
            limitGroupBuyBonus.canGet = false;
            BaseWindowWrapper<GetRewardWindow>.Open();
            BaseWindowWrapper<GetRewardWindow>.instance.SetData(limitGroupBuyBonus.bonuslist);
        }
    }

    /// <summary>
    /// Only the sales counts change; each pack keeps what the player bought.
    /// </summary>
    void S0ca3_GroupBuyingCurrentSold(NetworkPacket _msg)
    {
        c2g.S_GroupBuyingCurrentSold.data data = _msg.GetPacketData<c2g.S_GroupBuyingCurrentSold.data>();
        // gids and solds are parallel lists, and the loop stops at the shorter one. An id that
        // matches no pack is skipped.
        for (int i = 0; i < data.gids.Count && i < data.solds.Count; i++)
        {
            foreach (GiftPackageItem item in limitGroupBuyInfo.giftPackageItemList)
            {
                if (item.gid == data.gids[i])
                    item.sold = data.solds[i];
            }
        }
    }
    #endregion

    #region 钻石抽抽乐
    public void Send_C0cab_CrystalDraw(bool _isTen)
    {
        Launch.session.Send(make_C0cab_CrystalDraw.Make(_isTen));
    }

    public void Send_C0aac_CrystalDrawPartInfo()
    {
        Launch.session.Send(make_C0cac_CrystalDrawPartInfo.Make());
    }

    void S0caa_CrystalDrawLotteryInfo(NetworkPacket _msg)
    {
        crystalDrawInfo.SetData(_msg.GetPacketData<c2g.S_CrystalDrawLotteryInfo.data>().panelInfo);
    }

    void S0cab_CrystalDraw(NetworkPacket _msg)
    {
        c2g.S_CrystalDraw.data data = _msg.GetPacketData<c2g.S_CrystalDraw.data>();
        if (data.ret != GeneralErrorResult.GENERAL_SUCCESS)
            return;
        // A failed draw leaves the draw state as it was.
        crystalDrawInfo.freeDrawNum = data.freeNum;
        crystalDrawInfo.pond = data.pond;
        crystalDrawInfo.lastWinner = data.lastPrizeWinner;
    }

    void S0cac_CrystalDrawPartInfo(NetworkPacket _msg)
    {
        c2g.S_CrystalDrawPartInfo.data data = _msg.GetPacketData<c2g.S_CrystalDrawPartInfo.data>();
        crystalDrawInfo.pond = data.pond;
        crystalDrawInfo.lastWinner = data.lastPrizeWinner;
        crystalDrawInfo.awardedList = data.awardedList;
        // Sent after the fields are set, so a listener reads the new history.
        WinMsg.SendMsg(WinMsgType.CrystalDrawHistory);
    }
    #endregion

    #region 命运抽卡
    public void Send_C0cb0_FateDrawInfo()
    {
        Launch.session.Send(make_C0cb0_FateDrawInfo.Make());
    }

    /// <summary>
    /// Asks for the eight rewards of a card's fate draw; _isRefresh asks for new rewards for the
    /// same card, _isChange picks another card.
    /// </summary>
    public void Send_C0cad_RequestFateAwardList(int _cardSid, bool _isRefresh, bool _isChange)
    {
        Launch.session.Send(make_C0cad_RequestFateAwardList.Make(_cardSid, _isRefresh, _isChange));
    }

    /// <summary>
    /// _index is the clicked slot, from 1.
    /// </summary>
    public void Send_C0cae_FateDrawCard(int _index)
    {
        Launch.session.Send(make_C0cae_FateDrawCard.Make(_index));
    }

    public void Send_C0caf_EndFateDrawCard()
    {
        Launch.session.Send(make_C0caf_EndFateDrawCard.Make());
    }

    void S0cb0_FateDrawInfo(NetworkPacket _msg)
    {
        c2g.S_FateDrawInfo.data data = _msg.GetPacketData<c2g.S_FateDrawInfo.data>();
        remainDrawNum = data.remainDrawNum;
        currDrawCardSid = data.cardSid;
        drawNum = data.drawNum;
        currentRefreshNum = data.refreshNum;
        SetFateAwards(data.awards);
        // The slot states are copied straight from the server here; a new award list instead
        // resets them to zeros.
        fateAwardStatus = new List<int>(data.awardStatus);
    }

    private void SetFateAwards(List<core.UniformItem.data> _awards)
    {
        // Keeps a copy of the raw items together with the reward list built from that copy, and
        // both are replaced on every new award list.
        fateUniformItems = new List<core.UniformItem.data>(_awards);
        fateAwards = RefReward.GetNoStackRewardList(fateUniformItems);
    }

    void S0cad_RequestFateAwardList(NetworkPacket _msg)
    {
        c2g.S_RequestFateAwardList.data data = _msg.GetPacketData<c2g.S_RequestFateAwardList.data>();
        if (data.ret != GeneralErrorResult.GENERAL_SUCCESS)
        {
            GameMessage.ShowMessage(data.ret.ToString());
            return;
        }
        currDrawCardSid = data.cardSid;
        currentRefreshNum = data.refreshNum;
        remainDrawNum = data.remainDrawNum;
        // A new award list starts a fresh round: no draws made and every slot's status 0, one
        // entry per element of fateAwards.
        drawNum = 0;
        SetFateAwards(data.awards);
        fateAwardStatus = new List<int>(new int[fateAwards.Count]);
    }

    void S0cae_FateDrawCard(NetworkPacket _msg)
    {
        c2g.S_FateDrawCard.data data = _msg.GetPacketData<c2g.S_FateDrawCard.data>();
        if (data.ret != GeneralErrorResult.GENERAL_SUCCESS)
        {
            GameMessage.ShowMessage(data.ret.ToString());
            return;
        }
        awardIndex = data.awardIndex;
        // drawNum counts every successful draw. An awardIndex outside the status list still counts
        // but marks no slot.
        drawNum++;
        if (awardIndex >= 0 && awardIndex < fateAwardStatus.Count)
            fateAwardStatus[awardIndex] = 1;
    }
    #endregion

    #region 玛瑙城
    public void Send_C0cf8_AgateActivityBuy(int _aid)
    {
        Launch.session.Send(make_C0cf8_AgateActivityBuy.Make(_aid));
    }

    void S0cf7_AgateActivityPanel(NetworkPacket _msg)
    {
        agatePanel = _msg.GetPacketData<c2g.S_AgateActivityPanel.data>();
        // The award list is copied out of the panel reply, and the reply itself is kept whole in
        // agatePanel.
        agateAwardList = new List<core.AgateActivityAward.data>(agatePanel.awards);
    }
    #endregion

    #region 军械库
    public void Send_EN_SaltEquipBuy(int _awardID)
    {
        Launch.session.Send(make_C0ce2_EN_SaltEquipBuy.Make(_awardID));
    }

    void S0ce1_EN_SaltEquipPanel(NetworkPacket _msg)
    {
        c2g.S_EN_SaltEquipPanel.data data = _msg.GetPacketData<c2g.S_EN_SaltEquipPanel.data>();
        saltEquipInfo = data.info;
        // The awards are copied into a new list, then SALT_EQUIPMENT is sent once the state is
        // set.
        saltEquipReward = new List<core.SEActivityAward.data>(data.awards);
        WinMsg.SendMsg(WinMsgType.SALT_EQUIPMENT);
    }

    void S0ce2_EN_SaltEquipBuy(NetworkPacket _msg)
    {
        c2g.S_EN_SaltEquipBuy.data data = _msg.GetPacketData<c2g.S_EN_SaltEquipBuy.data>();
        if (data.ret != GeneralErrorResult.GENERAL_SUCCESS)
        {
            GameMessage.ShowMessage(data.ret.ToString());
            return;
        }
        // Every award whose awardID equals the reply's aid is marked fetched, and SALT_EQUIPMENT
        // is sent again after the change.
        foreach (core.SEActivityAward.data award in saltEquipReward)
        {
            if (award.awardID == data.aid)
                award.status = (int)FetchStatus.Fetched;
        }
        WinMsg.SendMsg(WinMsgType.SALT_EQUIPMENT);
    }
    #endregion

    #region 排行
    /// <summary>
    /// The player ranked _rank, or null.
    /// </summary>
    public static ArenaOpponentInfo GetRankPlayer(int _rank, List<ArenaOpponentInfo> _rankDatas)
    {
        foreach (ArenaOpponentInfo info in _rankDatas)
        {
            if (info.ranking == _rank)
                return info;
        }
        return null;
    }

    /// <summary>
    /// The reward for rank _rank: the entry of that rank or of the bracket holding it; an entry
    /// of rank -1 is the reward for any other rank. Unranked (0) gets none.
    /// </summary>
    public static RankRewardInfo GetRankReward(int _rank, List<RankRewardInfo> _rewards)
    {
        // Example: with entries for rank 1, ranks 2–10 (rankOver 10) and rank -1, rank 5 gets the
        // 2–10 entry and rank 50 gets the -1 entry.
        if (_rank <= 0)
            return null;
        RankRewardInfo other = null;
        foreach (RankRewardInfo info in _rewards)
        {
            // An entry with rankOver 0 matches its own rank only. The first match in list order
            // wins, even when a -1 entry comes before it.
            if (info.rank == _rank || (info.rankOver > 0 && info.rank <= _rank && _rank <= info.rankOver))
                return info;
            if (info.rank == -1)
                other = info;
        }
        return other;
    }
    #endregion
}

/// <summary>
/// Title and times (seconds) of an activity whose panel only names it in the activity list.
/// </summary>
public class ActivityTimeInfo
{
    public int aid;
    /// <summary>
    /// Starts empty, so a panel shown before any data has an empty title.
    /// </summary>
    public string title = string.Empty;
    public int beginTime;
    public int endTime;
}

/// <summary>
/// The reward for updating the client to the new version.
/// </summary>
public class VersionUpdateRwdInfo : StageRewardInfo
{
}
