/*
 * Describes one VIP tier read from a table row. Each field is a per-level limit or unlock flag,
 * and LoadByLine reads them through the RefBase getters. The static vip dictionary holds every
 * tier by level; GetRefVIPInfo and the other static helpers only read it, so it has to be filled
 * before they are called. GetVipIntroduce builds the localized description lines for a tier by
 * comparing it with the tier one level below, and it lists only values that changed and are
 * nonzero or true. IsMaxLv assumes the levels run from 0 upward with no gaps.
 */
using UnityEngine;
using System.Collections.Generic;

public class RefVIP : RefBase
{
	/// <summary>
	/// Keys are VIP levels. Nothing in this class adds entries, and the scanning helpers below
	/// depend on the dictionary's contents and its enumeration order.
	/// </summary>
	public static Dictionary<int, RefVIP> vip = new Dictionary<int, RefVIP>();
	public int VIPLevel;
	public int Amount;
	public int DailyFrequencyBuyEnergy;
	public int DailyFrequencyBuyMoney;
	public int DailyReceiveActivityLimit;
	public int DailyGiveGiftTimesLimit;
	public int EndlessRefreshCount;
	public bool CanEndlessCleanSweep;
	public bool ImmediateEndlessCleanSweep;
	public int ElementLevelCount;
	public int DailyTrialLevelRepeatLimit;
	public int MaxSacrificeCount;
	public int DailySecretStoreMaxRefresh;
	public int DailyMagicBoxStoreMaxBuyTimes;
	public int DailyEliteLevelRepeatLimit;
	public int DailyEliteLevelResetRepeatLimit;
	public bool CanCleanSweep;
	public int DailyFreeLevelSweep;
	public int DailyArenaFightCount;
	public int DailyArenaFightCanBuy;
	public List<int> CritUpLevelList;
	public int DailyFreeWorldChatCount;
	public bool WorldBossEnableAutoRevive;
	public bool WorldBossEnableAutoFight;
	public int PrivateGiftID;
	public int PrivateGiftPrice;
	public int DailyGoldStoreMaxRefresh;
	public int PrivilegePhysicalDan;
	public int PrivilegeSliverChests;
	public int PrivilegeGoldChests;
	public int PrivilegeGiftGood;
	public int DailyFrequencyBuySkillPoint;
	//=======天界竞技场=======
	public int DailyTJArenaChallengeCount;
	public int TJArenaGoldRewardRate;
	public bool DailyTJArenaAddSweep;
	//=======魔界深渊膜拜=======
	public int WorshipTimes;
	//=======狩魔天启副本扫荡次数=============
	public int GarrisonCardNum;
	//=======天界矿脉开启次数
	public int OpenMine_LimitNum;
	//========天使活动购买次数
	public int TDActivityBuyTimes;
	//========命运抽卡次数
	public int FateDrawCardNumAdd;

	/// <summary>
	/// Names VIPLevel as the key column, the same column LoadByLine stores as this row's level.
	/// </summary>
	public override string GetFirstKeyName()
	{
		return "VIPLevel";
	}

	public override void LoadByLine(Dictionary<string, string> _value, int _line)
	{
		// The typed getters below take only a column name, so the base call, which receives this
		// row, has to run before them.
		base.LoadByLine(_value, _line);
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
		// CritUpLevelList is parsed from a single cell into a list of ints.
		CritUpLevelList = GetList<int>("CritUpLevelList",typeof(int));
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
		DailyTJArenaAddSweep = GetBool("DailyTJArenaAddSweep");
		WorshipTimes = GetInt("WorshipTimes");
		GarrisonCardNum = GetInt("GarrisonCardNum");
		OpenMine_LimitNum = GetInt("OpenMine_LimitNum");
		TDActivityBuyTimes = GetInt("TDActivityBuyTimes");
		FateDrawCardNumAdd = GetInt("FateDrawCardNumAdd");
	}

	public bool IsMaxLv
	{
		get
		{
			// This is true only when levels are numbered 0 to Count-1. For example, with 16 tiers
			// loaded, only level 15 counts as the maximum.
			return VIPLevel == vip.Count - 1;
		}
	}

	public static RefVIP GetRefVIPInfo(int _vipLevel) { 
		RefVIP _instance = null;
		vip.TryGetValue(_vipLevel, out _instance);
		// A missing nonnegative level logs an error and returns null. A negative level that is not
		// in the table returns null with no log.
		if (_vipLevel >= 0 && _instance == null) {
			Debug.LogError("vip error key:" + _vipLevel);
			return null;
		}
		return _instance;
	}

	public static RefVIP GetRefFromPrivilegeGiftGood(int _goodId) {
		// Returns the first tier, in dictionary order, whose privilege gift good matches, or null
		// if none matches.
		foreach (RefVIP refVIP in vip.Values) {
			if (refVIP.PrivilegeGiftGood == _goodId) {
				return refVIP;
			}
		}
		return null;
	}

	public List<string> GetVipIntroduce() {
		List<string> szList = new List<string>();
		RefVIP lastLevelVip = null;
		// Tier 0 has no lower tier, so every nonzero or true value it has produces a line.
		if (VIPLevel >= 1) {
			lastLevelVip = RefVIP.GetRefVIPInfo(VIPLevel - 1);
		}
		// The recharge amount line always comes first, followed by one line that carries the lower
		// tier's level.
		szList.Add(RefLanguage.GetLang("VipRechargeAmount" , Amount));
		if (lastLevelVip != null) {
			szList.Add(RefLanguage.GetLang("VipOpenFunction" , lastLevelVip.VIPLevel));
		}
		// A value is listed only when it differs from the tier below and is nonzero. For example,
		// if tiers 2 and 3 both allow 5 energy buys, tier 3 gets no line; a tier 4 with 6 does.
		// Fields not checked here, such as DailyFrequencyBuyMoney, never produce a line.
		if ((lastLevelVip == null || !lastLevelVip.DailyFrequencyBuyEnergy.Equals(DailyFrequencyBuyEnergy)) && DailyFrequencyBuyEnergy != 0) {
			szList.Add(RefLanguage.GetLang("DailyFrequencyBuyEnergy" , DailyFrequencyBuyEnergy));
		}
		if ((lastLevelVip == null || !lastLevelVip.DailyReceiveActivityLimit.Equals(DailyReceiveActivityLimit)) && DailyReceiveActivityLimit != 0) {
			szList.Add(RefLanguage.GetLang("DailyReceiveActivityLimit" , DailyReceiveActivityLimit));
		}
		if ((lastLevelVip == null || !lastLevelVip.DailyGiveGiftTimesLimit.Equals(DailyGiveGiftTimesLimit)) && DailyGiveGiftTimesLimit != 0) {
			szList.Add(RefLanguage.GetLang("DailyGiveGiftTimesLimit" , DailyGiveGiftTimesLimit));
		}
		if ((lastLevelVip == null || !lastLevelVip.EndlessRefreshCount.Equals(EndlessRefreshCount)) && EndlessRefreshCount != 0) {
			szList.Add(RefLanguage.GetLang("EndlessRefreshCount" , EndlessRefreshCount));
		}
		if ((lastLevelVip == null || !lastLevelVip.ElementLevelCount.Equals(ElementLevelCount)) && ElementLevelCount != 0) {
			szList.Add(RefLanguage.GetLang("ElementLevelCount" , ElementLevelCount));
		}
		// Flags follow the same rule: a line appears only at the tier where the flag turns on. A
		// tier that turns a flag off adds nothing.
		if ((lastLevelVip == null || !lastLevelVip.CanEndlessCleanSweep.Equals(CanEndlessCleanSweep)) && CanEndlessCleanSweep) {
			szList.Add(RefLanguage.GetLang("CanEndlessCleanSweep" , CanEndlessCleanSweep));
		}
		if ((lastLevelVip == null || !lastLevelVip.ImmediateEndlessCleanSweep.Equals(ImmediateEndlessCleanSweep)) && ImmediateEndlessCleanSweep) {
			szList.Add(RefLanguage.GetLang("ImmediateEndlessCleanSweep" , ImmediateEndlessCleanSweep));
		}
		if ((lastLevelVip == null || !lastLevelVip.DailyTrialLevelRepeatLimit.Equals(DailyTrialLevelRepeatLimit)) && DailyTrialLevelRepeatLimit != 0) {
			szList.Add(RefLanguage.GetLang("DailyTrialLevelRepeatLimit" , DailyTrialLevelRepeatLimit));
		}
		if ((lastLevelVip == null || !lastLevelVip.MaxSacrificeCount.Equals(MaxSacrificeCount)) && MaxSacrificeCount != 0) {
			szList.Add(RefLanguage.GetLang("MaxSacrificeCount" , MaxSacrificeCount));
		}
		if ((lastLevelVip == null || !lastLevelVip.DailySecretStoreMaxRefresh.Equals(DailySecretStoreMaxRefresh)) && DailySecretStoreMaxRefresh != 0) {
			szList.Add(RefLanguage.GetLang("DailySecretStoreMaxRefresh" , DailySecretStoreMaxRefresh));
		}
		if ((lastLevelVip == null || !lastLevelVip.DailyMagicBoxStoreMaxBuyTimes.Equals(DailyMagicBoxStoreMaxBuyTimes)) && DailyMagicBoxStoreMaxBuyTimes != 0) {
			szList.Add(RefLanguage.GetLang("DailyMagicBoxStoreMaxBuyTimes" , DailyMagicBoxStoreMaxBuyTimes));
		}
		if ((lastLevelVip == null || !lastLevelVip.DailyEliteLevelRepeatLimit.Equals(DailyEliteLevelRepeatLimit)) && DailyEliteLevelRepeatLimit != 0) {
			szList.Add(RefLanguage.GetLang("DailyEliteLevelRepeatLimit" , DailyEliteLevelRepeatLimit));
		}
		if ((lastLevelVip == null || !lastLevelVip.DailyEliteLevelResetRepeatLimit.Equals(DailyEliteLevelResetRepeatLimit)) && DailyEliteLevelResetRepeatLimit != 0) {
			szList.Add(RefLanguage.GetLang("DailyEliteLevelResetRepeatLimit" , DailyEliteLevelResetRepeatLimit));
		}
		// The language key here differs from the field name, so renaming either side does not keep
		// the two in step.
		if ((lastLevelVip == null || !lastLevelVip.FateDrawCardNumAdd.Equals(FateDrawCardNumAdd)) && FateDrawCardNumAdd != 0) {
			szList.Add(RefLanguage.GetLang("DailyFateDrawMaxTime" , FateDrawCardNumAdd));
		}
		if ((lastLevelVip == null || !lastLevelVip.CanCleanSweep.Equals(CanCleanSweep)) && CanCleanSweep) {
			szList.Add(RefLanguage.GetLang("CanCleanSweep" , CanCleanSweep));
		}
		if ((lastLevelVip == null || !lastLevelVip.DailyArenaFightCount.Equals(DailyArenaFightCount)) && DailyArenaFightCount != 0) {
			szList.Add(RefLanguage.GetLang("DailyArenaFightCount" , DailyArenaFightCount));
		}
		if ((lastLevelVip == null || !lastLevelVip.DailyFreeWorldChatCount.Equals(DailyFreeWorldChatCount)) && DailyFreeWorldChatCount != 0) {
			szList.Add(RefLanguage.GetLang("DailyFreeWorldChatCount" , DailyFreeWorldChatCount));
		}
		if ((lastLevelVip == null || !lastLevelVip.WorldBossEnableAutoRevive.Equals(WorldBossEnableAutoRevive)) && WorldBossEnableAutoRevive) {
			szList.Add(RefLanguage.GetLang("WorldBossEnableAutoRevive" , WorldBossEnableAutoRevive));
		}
		if ((lastLevelVip == null || !lastLevelVip.WorldBossEnableAutoFight.Equals(WorldBossEnableAutoFight)) && WorldBossEnableAutoFight) {
			szList.Add(RefLanguage.GetLang("WorldBossEnableAutoFight" , WorldBossEnableAutoFight));
		}
		if ((lastLevelVip == null || !lastLevelVip.DailyTJArenaAddSweep.Equals(DailyTJArenaAddSweep)) && DailyTJArenaAddSweep) {
			szList.Add(RefLanguage.GetLang("DailyTJArenaAddSweep" , DailyTJArenaAddSweep));
		}
		return szList;
	}

	/// <summary>
	/// Scans dictionary order and returns the first tier with CanEndlessCleanSweep set, which is the
	/// lowest such tier only if tiers were added in ascending order; returns 0 when no tier has it.
	/// </summary>
	public static int GetEndlessSweepUnlockLevel() {
		foreach (RefVIP refVip in vip.Values) {
			if (refVip.CanEndlessCleanSweep) {
				return refVip.VIPLevel;
			}
		}
		return 0;
	}

	/// <summary>
	/// Works like GetEndlessSweepUnlockLevel for ImmediateEndlessCleanSweep. A result of 0 means
	/// either that tier 0 has the flag or that no tier does, and callers cannot tell these apart.
	/// </summary>
	public static int GetImmediateCleanEndlessSweep() {
		foreach (RefVIP refVip in vip.Values) {
			if (refVip.ImmediateEndlessCleanSweep) {
				return refVip.VIPLevel;
			}
		}
		return 0;
	}
}
