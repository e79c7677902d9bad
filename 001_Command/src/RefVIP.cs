/*
 * Holds one row of the VIP table, keyed by VIP level, with the purchase limits, daily counts and
 * feature switches that the level grants. Static helpers look rows up in the vip table of
 * RefDataMgr by level or by privilege gift good ID, or scan for the first level that has a sweep
 * flag set. GetVipIntroduce builds a level's localized description lines by comparing the level
 * with the one below it, so only what the level adds or changes is listed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Levels need to run from 0 upward with no gaps, because IsMaxLv treats Count - 1 as the top level
/// and GetVipIntroduce reads VIPLevel - 1 as the previous level.
/// </summary>
public class RefVIP : RefBase
{
    //VIP等级
    public int VIPLevel;
    //累计充值金额
    public int Amount;
    //每日可购买体力次数
    public int DailyFrequencyBuyEnergy;
    //每日可购买金币次数
    public int DailyFrequencyBuyMoney;
    //每日可领取次数限制
    public int DailyReceiveActivityLimit;
    //每日赠送好友体力可赠送次数
    public int DailyGiveGiftTimesLimit;
    //无尽副本刷新赠送的次数
    public int EndlessRefreshCount;
    //能否进行扫荡操作
    public bool CanEndlessCleanSweep;
    //是否能够立即完成扫荡
    public bool ImmediateEndlessCleanSweep;
    //元素副本可访问的级别数
    public int ElementLevelCount;
    //每日试炼副本重复挑战上限
    public int DailyTrialLevelRepeatLimit;
    //祭坛最大祭祀次数
    public int MaxSacrificeCount;
    //每日可刷新最大秘密商店次数
    public int DailySecretStoreMaxRefresh;
    //每日魔石商店最大购买次数
    public int DailyMagicBoxStoreMaxBuyTimes;
    //每日可挑战精英关卡次数
    public int DailyEliteLevelRepeatLimit;
    //每日可重置精英关卡的次数
    public int DailyEliteLevelResetRepeatLimit;
    //能否进行扫荡操作
    public bool CanCleanSweep;
    //每日免费扫荡次数
    public int DailyFreeLevelSweep;
    //每日手谈免费次数
    public int DailyArenaFightCount;
    //每日手谈可购买次数
    public int DailyArenaFightCanBuy;
    //可强制攻击坚固防御的暴击等级
    public List<int> CritUpLevelList;
    //每日免费世界喊话次数
    public int DailyFreeWorldChatCount;
    //世界boss可自动复活
    public bool WorldBossEnableAutoRevive;
    //世界boss自动战斗
    public bool WorldBossEnableAutoFight;
    //私享礼包ID
    public int PrivateGiftID;
    //私享礼包价格
    public int PrivateGiftPrice;
    //每日金币商店刷新次数
    public int DailyGoldStoreMaxRefresh;
    //每日出战战队优质战灵数量
    public int PrivilegePhysicalDan;
    //领取白银宝箱次数
    public int PrivilegeSliverChests;
    //领取黄金宝箱次数
    public int PrivilegeGoldChests;
    //购买一分钱次数
    public int PrivilegeGiftGood;
    //每日技能点购买次数
    public int DailyFrequencyBuySkillPoint;
    //天空竞技场免费次数
    public int DailyTJArenaChallengeCount;
    //天空竞技场金币奖励系数
    public int TJArenaGoldRewardRate;
    //祝拜次数
    public int WorshipTimes;
    //空城计卡数量(原箭塔)
    public int GarrisonCardNum;
    //塔防能够开矿的总次数上限(原采矿次数上限)
    public int OpenMine_LimitNum;
    //塔防界面(原挖矿)能够操作的购买次数上限
    public int TDActivityBuyTimes;

    public RefVIP()
    {
    }

    public override string GetFirstKeyName()
    {
        return "VIPLevel";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        // Each field reads the column with the same name. The five flags go through GetBool,
        // CritUpLevelList goes through GetList, and every other field goes through GetInt.
        VIPLevel = GetInt("VIPLevel");

        Amount = GetInt("Amount");

        DailyFrequencyBuyEnergy = GetInt("DailyFrequencyBuyEnergy");

        DailyFrequencyBuyMoney = GetInt("DailyFrequencyBuyMoney");

        DailyReceiveActivityLimit = GetInt("DailyReceiveActivityLimit");

        DailyGiveGiftTimesLimit = GetInt("DailyGiveGiftTimesLimit");

        EndlessRefreshCount = GetInt("EndlessRefreshCount");

        CanEndlessCleanSweep = GetBool("CanEndlessCleanSweep");

        ImmediateEndlessCleanSweep = GetBool("ImmediateEndlessCleanSweep");

        ElementLevelCount = GetInt("ElementLevelCount");

        DailyTrialLevelRepeatLimit = GetInt("DailyTrialLevelRepeatLimit");

        MaxSacrificeCount = GetInt("MaxSacrificeCount");

        DailySecretStoreMaxRefresh = GetInt("DailySecretStoreMaxRefresh");

        DailyMagicBoxStoreMaxBuyTimes = GetInt("DailyMagicBoxStoreMaxBuyTimes");

        DailyEliteLevelRepeatLimit = GetInt("DailyEliteLevelRepeatLimit");

        DailyEliteLevelResetRepeatLimit = GetInt("DailyEliteLevelResetRepeatLimit");

        CanCleanSweep = GetBool("CanCleanSweep");

        DailyFreeLevelSweep = GetInt("DailyFreeLevelSweep");

        DailyArenaFightCount = GetInt("DailyArenaFightCount");

        DailyArenaFightCanBuy = GetInt("DailyArenaFightCanBuy");

        CritUpLevelList = GetList<int>("CritUpLevelList", typeof (int));

        DailyFreeWorldChatCount = GetInt("DailyFreeWorldChatCount");

        WorldBossEnableAutoRevive = GetBool("WorldBossEnableAutoRevive");

        WorldBossEnableAutoFight = GetBool("WorldBossEnableAutoFight");

        PrivateGiftID = GetInt("PrivateGiftID");

        PrivateGiftPrice = GetInt("PrivateGiftPrice");

        DailyGoldStoreMaxRefresh = GetInt("DailyGoldStoreMaxRefresh");

        PrivilegePhysicalDan = GetInt("PrivilegePhysicalDan");

        PrivilegeSliverChests = GetInt("PrivilegeSliverChests");

        PrivilegeGoldChests = GetInt("PrivilegeGoldChests");

        PrivilegeGiftGood = GetInt("PrivilegeGiftGood");

        DailyFrequencyBuySkillPoint = GetInt("DailyFrequencyBuySkillPoint");

        DailyTJArenaChallengeCount = GetInt("DailyTJArenaChallengeCount");

        TJArenaGoldRewardRate = GetInt("TJArenaGoldRewardRate");

        WorshipTimes = GetInt("WorshipTimes");

        GarrisonCardNum = GetInt("GarrisonCardNum");

        OpenMine_LimitNum = GetInt("OpenMine_LimitNum");

        TDActivityBuyTimes = GetInt("TDActivityBuyTimes");
    }

    public bool IsMaxLv
    {
        get
        {
            // True only when this level equals the row count minus one. For example, a table with
            // levels 0 to 15 has 16 rows, so level 15 is the top.
            return VIPLevel == Singleton<RefDataMgr>.Instance.vip.Count - 1;
        }
    }

    public static RefVIP GetRefVIPInfo(int _vipLevel)
    {
        RefVIP refVIP = null;
        Singleton<RefDataMgr>.Instance.vip.TryGetValue(_vipLevel, out refVIP);
        // A missing level from 0 up is logged and gives null. A missing negative level gives null
        // without a log.
        if (_vipLevel >= 0 && refVIP == null)
        {
            UnityEngine.Debug.LogError("vip error key:" + _vipLevel);
            return null;
        }
        return refVIP;
    }

    public static RefVIP GetRefFromPrivilegeGiftGood(int _goodId)
    {
        // Returns the first row, in vip.Values order, whose PrivilegeGiftGood equals the ID, or
        // null if none does. An ID of 0 matches the first row whose field is 0.
        foreach (RefVIP vip in Singleton<RefDataMgr>.Instance.vip.Values)
        {
            if (vip.PrivilegeGiftGood == _goodId)
                return vip;

        }

        return null;
    }

    /// <summary>
    /// Each feature line is added only when this level's value differs from the previous level's
    /// and is also nonzero or true. Level 0, or a level whose previous row is missing, has nothing
    /// to compare with, so all of its nonzero features are listed. Fields not checked below, such
    /// as DailyFrequencyBuyMoney or PrivateGiftPrice, never appear in the introduction.
    /// </summary>
    public List<string> GetVipIntroduce()
    {
        List<string> list = new List<string>();
        RefVIP pRefVip = null;
        if (VIPLevel >= 1)
        {
            pRefVip = GetRefVIPInfo(VIPLevel - 1);
        }
        list.Add(GameMessage.GetLang("VipRechargeAmount", Amount));
        // The VipOpenFunction line carries the previous level's number, for example 2 on the VIP 3
        // row. It is skipped when there is no previous row.
        if (pRefVip != null)
            list.Add(GameMessage.GetLang("VipOpenFunction", pRefVip.VIPLevel));
        // If levels 2 and 3 both allow 5 energy purchases, level 3 lists nothing for it. If level
        // 3 allows 6, it lists 6. A change down to 0 is left out as well.
        if (pRefVip == null || !pRefVip.DailyFrequencyBuyEnergy.Equals(DailyFrequencyBuyEnergy))
        {
            if (DailyFrequencyBuyEnergy != 0)
                list.Add(GameMessage.GetLang("DailyFrequencyBuyEnergy", DailyFrequencyBuyEnergy));
        }
        if (pRefVip == null || !pRefVip.DailyReceiveActivityLimit.Equals(DailyReceiveActivityLimit))
        {
            if (DailyReceiveActivityLimit != 0)
                list.Add(GameMessage.GetLang("DailyReceiveActivityLimit", DailyReceiveActivityLimit));
        }
        if (pRefVip == null || !pRefVip.DailyGiveGiftTimesLimit.Equals(DailyGiveGiftTimesLimit))
        {
        	if (DailyGiveGiftTimesLimit != 0)
            	list.Add(GameMessage.GetLang("DailyGiveGiftTimesLimit", DailyGiveGiftTimesLimit));
        }
        if (pRefVip == null || !pRefVip.EndlessRefreshCount.Equals(EndlessRefreshCount))
        {
        	if (EndlessRefreshCount != 0)
            	list.Add(GameMessage.GetLang("EndlessRefreshCount", EndlessRefreshCount));
        }
        if (pRefVip == null || !pRefVip.ElementLevelCount.Equals(ElementLevelCount))
        {
        	if (ElementLevelCount != 0)
            	list.Add(GameMessage.GetLang("ElementLevelCount", ElementLevelCount));
        }
        // Flags follow the same pattern but are listed only when true. A flag that switches on at
        // this level is shown here and not on later levels that keep it.
        if (pRefVip == null || !pRefVip.CanEndlessCleanSweep.Equals(CanEndlessCleanSweep))
        {
        	if (CanEndlessCleanSweep)
            	list.Add(GameMessage.GetLang("CanEndlessCleanSweep", CanEndlessCleanSweep));
        }
        if (pRefVip == null || !pRefVip.ImmediateEndlessCleanSweep.Equals(ImmediateEndlessCleanSweep))
        {
        	if (ImmediateEndlessCleanSweep)
            	list.Add(GameMessage.GetLang("ImmediateEndlessCleanSweep", ImmediateEndlessCleanSweep));
        }
        if (pRefVip == null || !pRefVip.DailyTrialLevelRepeatLimit.Equals(DailyTrialLevelRepeatLimit))
        {
        	if (DailyTrialLevelRepeatLimit != 0)
            	list.Add(GameMessage.GetLang("DailyTrialLevelRepeatLimit", DailyTrialLevelRepeatLimit));
        }
        if (pRefVip == null || !pRefVip.MaxSacrificeCount.Equals(MaxSacrificeCount))
        {
        	if (MaxSacrificeCount != 0)
            	list.Add(GameMessage.GetLang("MaxSacrificeCount", MaxSacrificeCount));
        }
        if (pRefVip == null || !pRefVip.DailySecretStoreMaxRefresh.Equals(DailySecretStoreMaxRefresh))
        {
        	if (DailySecretStoreMaxRefresh != 0)
            	list.Add(GameMessage.GetLang("DailySecretStoreMaxRefresh", DailySecretStoreMaxRefresh));
        }
        if (pRefVip == null || !pRefVip.DailyMagicBoxStoreMaxBuyTimes.Equals(DailyMagicBoxStoreMaxBuyTimes))
        {
        	if (DailyMagicBoxStoreMaxBuyTimes != 0)
            	list.Add(GameMessage.GetLang("DailyMagicBoxStoreMaxBuyTimes", DailyMagicBoxStoreMaxBuyTimes));
        }
        if (pRefVip == null || !pRefVip.DailyEliteLevelRepeatLimit.Equals(DailyEliteLevelRepeatLimit))
        {
        	if (DailyEliteLevelRepeatLimit != 0)
            	list.Add(GameMessage.GetLang("DailyEliteLevelRepeatLimit", DailyEliteLevelRepeatLimit));
        }
        if (pRefVip == null || !pRefVip.DailyEliteLevelResetRepeatLimit.Equals(DailyEliteLevelResetRepeatLimit))
        {
        	if (DailyEliteLevelResetRepeatLimit != 0)
            	list.Add(GameMessage.GetLang("DailyEliteLevelResetRepeatLimit", DailyEliteLevelResetRepeatLimit));
        }
        if (pRefVip == null || !pRefVip.CanCleanSweep.Equals(CanCleanSweep))
        {
        	if (CanCleanSweep)
            	list.Add(GameMessage.GetLang("CanCleanSweep", CanCleanSweep));
        }
        if (pRefVip == null || !pRefVip.DailyArenaFightCount.Equals(DailyArenaFightCount))
        {
        	if (DailyArenaFightCount != 0)
            	list.Add(GameMessage.GetLang("DailyArenaFightCount", DailyArenaFightCount));
        }
        if (pRefVip == null || !pRefVip.DailyFreeWorldChatCount.Equals(DailyFreeWorldChatCount))
        {
        	if (DailyFreeWorldChatCount != 0)
            	list.Add(GameMessage.GetLang("DailyFreeWorldChatCount", DailyFreeWorldChatCount));
        }
        if (pRefVip == null || !pRefVip.WorldBossEnableAutoRevive.Equals(WorldBossEnableAutoRevive))
        {
        	if (WorldBossEnableAutoRevive)
            	list.Add(GameMessage.GetLang("WorldBossEnableAutoRevive", WorldBossEnableAutoRevive));
        }
        if (pRefVip == null || !pRefVip.WorldBossEnableAutoFight.Equals(WorldBossEnableAutoFight))
        {
        	if (WorldBossEnableAutoFight)
            	list.Add(GameMessage.GetLang("WorldBossEnableAutoFight", WorldBossEnableAutoFight));
        }
        // The lines come out in the fixed order of the checks above, after the amount line and the
        // previous-level line.
        return list;
    }

    /// <summary>
    /// 获取无尽副本的扫荡解锁vip等级
    /// </summary>
    /// <returns></returns>
    public static int GetEndlessSweepUnlockLevel()
    {
        // Returns the first level in enumeration order with CanEndlessCleanSweep, or 0 when none has it.
        foreach (RefVIP _info in Singleton<RefDataMgr>.Instance.vip.Values)
        {
            if (_info.CanEndlessCleanSweep)
            {
                return _info.VIPLevel;
            }
        }

        // Level 0 matching gives the same result of 0 as no level matching, so callers cannot tell
        // the two apart.
        return 0;
    }

    /// <summary>
    /// 获取无尽副本的瞬扫解锁vip等级
    /// </summary>
    /// <returns></returns>
    public static int GetImmediateCleanEndlessSweep()
    {
        // Runs the same scan as GetEndlessSweepUnlockLevel on ImmediateEndlessCleanSweep,
        // returning the first matching level in vip.Values order, or 0 when none matches.
        foreach (RefVIP _info in Singleton<RefDataMgr>.Instance.vip.Values)
        {
            if (_info.ImmediateEndlessCleanSweep)
            {
                return _info.VIPLevel;
            }
        }
        return 0;
    }
}
