/*
 * Holds the game's tuning values and display lookups in one singleton object. The constructor
 * copies camera, combat, energy, guild, tower-defence and UI settings out of the RefGeneral and
 * RefFactor tables into public fields, divides many factor-table integers by 10000 and some
 * distances by 100, and fills fixed arrays and lists in code. Init must then run once to multiply
 * several distance fields by ModelScale. Instance methods map card quality, element, camp, combat
 * type, VIP level and prize type codes to icon names, colour tags, Unity colours or language
 * strings, and most of their switches end in a fallback value. The static helpers reach the same
 * state through PluginSingleton<GeneralDefine>.Instance and build label strings one character at a
 * time.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Derives from PluginSingleton, so other code reads it as
/// PluginSingleton&lt;GeneralDefine&gt;.Instance, as the static helpers at the end do. Every
/// setting is a plain public field, so any caller can overwrite a value after construction.
/// </summary>
public class GeneralDefine : PluginSingleton<GeneralDefine>
{
	/// <summary>
	/// Set from Shader.Find, which returns null when Unity cannot find a shader by that name, so
	/// anything reading this field has to cope with null.
	/// </summary>
	public Shader alphaShader;
	public float SkillDistance;
	public float SkillRotUp;
	public float SkillOffsetY;
	public float KillBossDistance;
	public float MediumCameraDistance;
	public float MaxCameraDistance;
	public float CameraOffsetRate;
	public float ArenaRandomSide;
	public float ArenaRandomUp;
	public float ArenaCameraSpeed;
	public float MoveDampingDuration;
	public float SkillMoveDampingDuration;
	public float RotDampingDuration;
	public float ZoomDampingDuration;
	public int BloodSize;
	public int EnemyBloodSize;
	public int CritSize;
	public int AddBloodSize;
	public int BloodOffset;
	public int BloodFadeHeight;
	public float BloodDuration;
	public float BloodMaxScale;
	public float NoticeScale;
	public float NoticeTime;
	public float GuideHeight;
	public int SkillPublicCD;
	public float BloodInterval;
	public float CameraRotUp;
	public float FieldOfView;
	/// <summary>
	/// Multiplier that Init applies to StandRadius, FixCastDisFactor and FixWarningFactor, and,
	/// through the scaled FixCastDisFactor, to the three archer distances.
	/// </summary>
	public float ModelScale;
	/// <summary>
	/// Holds the configured value until Init and the value times ModelScale after it. For example,
	/// 0.8 × 1.5 = 1.2 with the constructor's literals.
	/// </summary>
	public float FixCastDisFactor;
	/// <summary>
	/// Scaled by ModelScale in Init like FixCastDisFactor. Unlike FixCastDisFactor, it is not used
	/// here to scale any other field.
	/// </summary>
	public float FixWarningFactor;
	public float AutoBattleSpeedUp;
	public float NoticeSpeedUp;
	public float DefendNoticeTime;
	public float NormalNoticeTime;
	public float RingDefaultRadius;
	public float GuildWarScaleSpeed;
	public float EnergyRecoverySecond;
	public float EnergyRecoveryAttack;
	public float EnergyRecoveryHpProportion;
	public float EnergyRecoveryInjury;
	public float EnergyArenaExtra;
	public float EnergyRecoveryBeAttack;
	public float EnergyRecoveryCrit;
	public float EnergyRecoveryParry;
	public float EnergyRecoveryDodge;
	public float DecorationOcclusionAlpha;
	public float DecorationOcclusionAlphaSpeed;
	public float ArenaStartCameraDistance;
	public float ArenaStartCameraUp;
	public float ArenaStartCameraSide;
	public float ArenaBattleCameraDistance;
	public float ArenaBattleCameraUp;
	public float TDAllCameraSide;
	public float TDAllCameraUp;
	public float TDAllCameraDistance;
	public float TDFocusCameraSideOne;
	public float TDFocusCameraSideTwo;
	public float TDFocusCameraSideThree;
	public float TDFocusCameraUp;
	public float TDFocusCameraDistance;
	public float TDCameraLimitRange;
	public float TDHeroRange;
	public float TDTowerRange;
	public float TDMouseMoveDis;
	public float TDWaveTime;
	public float TDUIStandardDis;
	public float TDUIChangeRate;
	public bool AdjustNavmeshBaseOffset;
	public float AdjustNavmeshInterval;
	public float MinMoveStopDistance;
	public string NormalElementWind;
	public string NormalElementFire;
	public string NormalElementWater;
	public string NormalElementEarth;
	public string SuperElementWind;
	public string SuperElementFire;
	public string SuperElementWater;
	public string SuperElementEarth;
	public string QualityWhite;
	public string QualityGreen;
	public string QualityBlue;
	public string QualityPurple;
	public string QualityOrange;
	public string DetailQualityWhite;
	public string DetailQualityGreen;
	public string DetailQualityBlue;
	public string DetailQualityPurple;
	public string DetailQualityOrange;
	public float DamageRangeFactor;
	public float MinAttackDamageFactor;
	public string AutoBattleOpenIcon;
	public string AutoBattleCloseIcon;
	public string FollowModeOpenIcon;
	public string FollowModeCloseIcon;
	public string AttackTypeIcon;
	public string DefenceTypeIcon;
	public string AuxiliaryTypeIcon;
	public string SupportTypeIcon;
	public string NormalLevelPassIcon;
	public string NormalLevelOpenIcon;
	public string NormalLevelNotOpenIcon;
	public string BossLevelPassIcon;
	public string BossLevelOpenIcon;
	public string BossLevelNotOpenIcon;
	public bool ArenaSkillCameraChange;
	public bool NormalSkillCameraChange;
	public bool SkillCameraToCast;
	public float BossCameraDistance;
	public float BossCameraUp;
	public float BossCameraSide;
	public float BossShowTime;
	public float TrailWaitTime;
	public float TrailRefreshTime;
	public int TrailExpLimitTime;
	public int TrailGoldLimitTime;
	public int EndlessSweepTime;
	public int JpDivLevel;
	public float EndlessSecondCameraSide;
	public float TeachCameraSide;
	/// <summary>
	/// These three box fields keep their semicolon-separated form, and nothing here splits them.
	/// Callers split them, unlike GuildIconList, which is split in the constructor.
	/// </summary>
	public string BoxNotOpen;
	public string BoxReach;
	public string BoxOpen;
	public float ReserveAddition1;
	public float ReserveAddition2;
	public float ReserveAddition3;
	public float HpPowerFactor;
	public float AtkPowerFactor;
	public float DefPowerFactor;
	public float DodgePowerFactor;
	public float HitPowerFactor;
	public float CritPowerFactor;
	public float TenacityPowerFactor;
	public float ParryPowerFactor;
	public float BreakParryPowerFactor;
	public int AttackSpeedFactor;
	public int HealthLeechPercentFactor;
	public float EatCardExpFactor;
	public float GoldExpendFactor;
	public float ParryFactor;
	public float HealRangeFactor;
	public float ProbabilitySumFactor;
	public float MinCriticalDamageFactor;
	public float MaxHealthDamageFactor;
	public float CurrentHealthDamageFactor;
	public float MaxHealthHealFactor;
	public float CurrentHealthHealFactor;
	public int MultiSacrificeTimes;
	public float EquipMeltGoldFactor;
	public float EquipRecycleGoldFactor;
	public int UpgradeSkillSPCost;
	public int CreateGuildCost;
	public string[] GuildIconList;
	/// <summary>
	/// Seventeen names that GetVIPIcon indexes directly by VIP level 0–16.
	/// </summary>
	public string[] VipIcon;
	/// <summary>
	/// GetCampIcon indexes this array by the integer value of CampType. It has five entries, with
	/// string.Empty at index 0, so only values 0–4 are valid.
	/// </summary>
	public string[] CampIcon;
	public string FateOpenColor;
	public string FateCloseColor;
	public string DollarIcon;
	public string GoldIcon;
	public string Friendshipcon;
	public string CrystalIcon;
	public string ActivityIcon;
	public string TeamExpIcon;
	public string SoulStoneIcon;
	public string ExpDustIcon;
	public string FameIcon;
	public string DreamCoin;
	public string GuildDonate;
	public string FlameGold;
	public string VipExp;
	public float hideLifeBarTime;
	public float hideLifeBarLastTime;
	public string X;
	public int HpLeechLimit;
	public int LimitBossEvolveStone;
	public int MaxCardStarLevel;
	public int CardEquipLvLimit;
	public int MaxCheerCount;
	public int MinReturnTime;
	public int CheerOpenLevel;
	public int EquipWashRefrenceLevel;
	public int ActivityMaxReward;
	public int MaxStrongholdAmount;
	public float Gold2DonateRate;
	public float Crystal2DonateRate;
	public int DonateGoldNum;
	public int DonateCrystalNum;
	public int DailyGoldDonateTimes;
	public int DailyCrystalDonateTimes;
	public int WelfarePrizeRecieveTimes;
	public int GuildDungeonCloseTime;
	public int GuildDungeonOpenTime;
	public int LimitGainDonate;
	public int GuildWarDailyChallengeCount;
	public int GuildWarPrepareTime;
	public int GuildWarPVEFightTime;
	public int GuildSignupLimitCount;
	public int GuildWarMaxFightRound;
	public float GuildWarReviveRate;
	public int GuildWarPVPFightTime;
	public float WorldBossDistance;
	public float WorldBossRotUp;
	public float WorldBossRotSide;
	public float WorldBossUpdateTime;
	public float KillBossTimeScale;
	public float ShowKillBossTime;
	public float ShowResultWindowTime;
	public float KillBossBackTime;
	public float GuideArrowDistance;
	public string ActivityItemID;
	/// <summary>
	/// Fixed 16-entry table written in code. It is not read from any table.
	/// </summary>
	public int[] PassiveSkillNum;
	public int MaxQuality;
	public int HeroMaxLevel;
	public float TrialScoreDamageFactor;
	public float ProtectRefreshWaveDelay;
	public float LineUpInitialEnergy;
	public float FastestRotateSpeed;
	public float SlowestRotateSpeed;
	public float BeginRotateSpeed;
	public int RotateCount;
	public float SlowCount;
	public float SpeedUpSpeed;
	public float SlowDownSpeed;
	public float MinDefensePer;
	public int DailyTDActivity;
	public int TD_MineGarrison_CardLv;
	public int TD_MineGarrison_CardMinNum;
	public int TD_MineGarrison_CardMaxNum;
	public int TD_MAX_Buy_TDActivity;
	public float fBRecvEnergyMax;
	public float fBSendEnergy;
	public float TeamExpSpriteWidth;
	public float TeamExpSpriteHeight;
	public float VipExpSpriteWidth;
	public float VipExpSpriteHeight;
	public int TD_Garrison_Factor;
	public int TD_RobGetRate;
	public int TreasyreOnceCost;
	public int TreasyreTenCost;
	public int TreasureRefreshItem;
	public List<PrizeType> currencyList;
	public float AdjustTeamMaxSpeedUp;
	public float DoubleClickMoveDistance;
	public float DoubleClickSpeedRate;
	public float AlwaysShowHpPer;
	public float MinFingerCameraDest;
	public float MaxFingerCameraDest;
	public float TotalSceenDis;
	/// <summary>
	/// Goes through two scalings: division by 100 in the constructor, then multiplication by
	/// FixCastDisFactor, which already includes ModelScale, in Init.
	/// </summary>
	public float ArcherNeedDis;
	public float ArcherMinDis;
	public int ArcherMoveNeedNum;
	public float ArcherMoveChange;
	public float ArcherMoveMaxDis;
	public int NormalMonsterFactor;
	public int HardMonsterFactor;
	public int EliteMonsterFactor;
	public int BossMonsterFactor;
	public int DropGoldRandomMin;
	public int DropGoldRandomMax;
	public float MaxRange;
	/// <summary>
	/// Holds 2 after construction and 2 × ModelScale after Init, for example 3.0 when ModelScale is
	/// 1.5.
	/// </summary>
	public float StandRadius;
	public float RunAdjustRate;
	public float RunAdjustTime;
	public int ArenaLimitTime;
	public int OnceBuySweep;
	public float HpDangerShowPer;
	public string ArenaShopTitleIcon;
	public string ChallengeShopTitleIcon;
	public float MinAtkSpeedFactor;
	public float MaxAtkSpeedFactor;
	public float CardHpBase;
	public float CardAtkBase;
	public float CardDefBase;
	public int Recyle_Melt_Chip_Limit;
	public int TrailMaxMonsterNum;
	public int BossChipLimit;
	public int WorldBossOverLimit;
	public int WorldBossTotalTime;
	/// <summary>
	/// Ten entries for indices 0–9, with string.Empty at index 0.
	/// </summary>
	public string[] TrailWaveNum;
	public string RedColor;
	public string YellowColor;
	public string WhiteColor;
	public string GreenColor;
	public int DungeonProtectTime;
	public int DungeonProtectSecondTime;
	public string QualityNone;
	public int TrailDropGoldFactor;
	public float TrailGoldFactor;
	public float BreakCastShowTime;
	public float BreakCastHideTime;
	public int CurseMobLimitNum;
	public int NoticeHatred;
	public int ProtectHatred;
	public int ElementLimitTime;
	public int ElementLimitMob;
	public float ElementExtraPer;
	public float HatredKeepTime;
	public float HatredReduceInterval;
	public float HatredReducePer;
	public int HatredReduceFix;
	public float ClickAddPer;
	public float ClickAddFix;
	public int CheckAssetTime;
	public int GuessChestReqScore;
	public int GuessChestWinScore;
	public int GuessChestLoseScore;
	public int StartDownLoadGuildId;
	public int VipOpenAutoBattleLevel;
	public int loadingPicNum;
	public int GuildDungeonLimitTime;
	public int AutoFightWorldBossVipLimit;
	public int AutoFightWorldBossCost;
	public float TDDefenseSpeed;
	public int TreasureSelectTimes;
	public int TreasureRefreshCost;
	public float enElementBossEasyFactor;
	public float enElementBossNomalFactor;
	public float enElementBossHardFactor;
	public float enElementBossExpertFactor;
	/// <summary>
	/// Thirty-one distinct BuffType values added at the end of the constructor. IsPercentBuff tests
	/// membership with a linear List.Contains, so edits to this list at run time change its
	/// answers.
	/// </summary>
	public List<BuffType> percentBuffList;

	/// <summary>
	/// The friend-leader switch: VersionMgr holds it as CanOpenFriendLeader.
	/// </summary>
	public bool OpenFriendLeader { get { return PluginSingleton<VersionMgr>.Instance.CanOpenFriendLeader; } }

	/// <summary>
	/// Copies every value out of the tables at the moment it runs. The fields are plain copies, so
	/// later edits to the tables go unseen until a new instance is built. RefGeneral getters
	/// receive a key and a literal second argument, while RefFactor lookups take only a key and
	/// read .Value. No field is multiplied by ModelScale here; that is left to Init.
	/// </summary>
	public GeneralDefine()
	{
		alphaShader = Shader.Find("Custom/21-Color-ZWrite");
		SkillDistance = RefGeneral.GetFloatValue("SkillDistance",0);

		SkillRotUp = RefGeneral.GetFloatValue("SkillRotUp",36);
		SkillOffsetY = RefGeneral.GetFloatValue("SkillOffsetY",3);
		KillBossDistance = RefGeneral.GetFloatValue("KillBossDistance",0);
		MediumCameraDistance = RefGeneral.GetFloatValue("MediumCameraDistance",0);
		MaxCameraDistance = RefGeneral.GetFloatValue("MaxCameraDistance",0);
		CameraOffsetRate = RefGeneral.GetFloatValue("CameraOffsetRate",0);
		ArenaRandomSide = RefGeneral.GetFloatValue("ArenaRandomSide",0);

		ArenaRandomUp = RefGeneral.GetFloatValue("ArenaRandomUp",0);
		ArenaCameraSpeed = RefGeneral.GetFloatValue("ArenaCameraSpeed",0);

		MoveDampingDuration = RefGeneral.GetFloatValue("MoveDampingDuration",0);
		SkillMoveDampingDuration = RefGeneral.GetFloatValue("SkillMoveDampingDuration",0);
		RotDampingDuration = RefGeneral.GetFloatValue("RotDampingDuration",0);
		ZoomDampingDuration = RefGeneral.GetFloatValue("ZoomDampingDuration",0);

		BloodSize = RefGeneral.GetIntValue("BloodSize",20);
		EnemyBloodSize = RefGeneral.GetIntValue("EnemyBloodSize",20);
		CritSize = RefGeneral.GetIntValue("CritSize",20);
		AddBloodSize = RefGeneral.GetIntValue("AddBloodSize",20);
		BloodOffset = RefGeneral.GetIntValue("BloodOffset",20);
		BloodFadeHeight = RefGeneral.GetIntValue("BloodFadeHeight",20);

		BloodDuration = RefGeneral.GetFloatValue("BloodDuration",1.0f);
		BloodMaxScale = RefGeneral.GetFloatValue("BloodMaxScale",1.0f);
		NoticeScale = RefGeneral.GetFloatValue("NoticeScale",1.0f);
		NoticeTime = RefGeneral.GetFloatValue("NoticeTime",1.0f);

		GuideHeight = RefGeneral.GetFloatValue("GuideHeight",1.2f);

		SkillPublicCD = RefGeneral.GetIntValue("SkillPublicCD",2000);

		BloodInterval = RefGeneral.GetFloatValue("BloodInterval",0.1f);
		CameraRotUp = RefGeneral.GetFloatValue("CameraRotUp",45.0f);
		FieldOfView = RefGeneral.GetFloatValue("FieldOfView",60);
		ModelScale = RefGeneral.GetFloatValue("ModelScale",1.5f);
		FixCastDisFactor = RefGeneral.GetFloatValue("FixCastDisFactor",0.8f);	
		FixWarningFactor = RefGeneral.GetFloatValue("FixWarningFactor",0.8f);

		AutoBattleSpeedUp = RefGeneral.GetFloatValue("AutoBattleSpeedUp",2);
		NoticeSpeedUp = RefGeneral.GetFloatValue("NoticeSpeedUp", 1.5f);
		DefendNoticeTime = RefGeneral.GetFloatValue("DefendNoticeTime",0.2f);
		NormalNoticeTime = RefGeneral.GetFloatValue("NormalNoticeTime",1.0f);
		// RingDefaultRadius and MinMoveStopDistance are assigned literals rather than table reads,
		// so they can only be changed here in code.
		RingDefaultRadius = 0.6f;
		GuildWarScaleSpeed = RefGeneral.GetFloatValue("GuildWarScaleSpeed",0.01f);

		EnergyRecoverySecond = RefGeneral.GetFloatValue("EnergyRecoverySecond", 2.0f);
		EnergyRecoveryAttack = RefGeneral.GetFloatValue("EnergyRecoveryAttack", 0.01f);
		EnergyRecoveryHpProportion = RefGeneral.GetFloatValue("EnergyRecoveryHpProportion", 2f);
		EnergyRecoveryInjury = RefGeneral.GetFloatValue("EnergyRecoveryInjury", 2f);
		EnergyArenaExtra = RefGeneral.GetFloatValue("EnergyArenaExtra", 30);
		EnergyRecoveryBeAttack = RefGeneral.GetFloatValue("EnergyRecoveryBeAttack", 1f);
		EnergyRecoveryCrit = RefGeneral.GetFloatValue("EnergyRecoveryCrit", 1f);
		EnergyRecoveryParry = RefGeneral.GetFloatValue("EnergyRecoveryParry", 1f);
		EnergyRecoveryDodge = RefGeneral.GetFloatValue("EnergyRecoveryDodge", 1f);
		DecorationOcclusionAlpha = RefGeneral.GetFloatValue("DecorationOcclusionAlpha", 0.1f);
		DecorationOcclusionAlphaSpeed = RefGeneral.GetFloatValue("DecorationOcclusionAlphaSpeed", 0.5f);
		ArenaStartCameraDistance = RefGeneral.GetFloatValue("ArenaStartCameraDistance", 20f);
		ArenaStartCameraUp = RefGeneral.GetFloatValue("ArenaStartCameraUp", 40f);
		ArenaStartCameraSide = RefGeneral.GetFloatValue("ArenaStartCameraSide", 0);
		ArenaBattleCameraDistance = RefGeneral.GetFloatValue("ArenaBattleCameraDistance", 10f);
		ArenaBattleCameraUp = RefGeneral.GetFloatValue("ArenaBattleCameraUp", 40f);

		TDAllCameraSide = RefGeneral.GetFloatValue("TDAllCameraSide", 0);
		TDAllCameraUp = RefGeneral.GetFloatValue("TDAllCameraUp", 40f);
		TDAllCameraDistance = RefGeneral.GetFloatValue("TDAllCameraDistance", 20f);
		TDFocusCameraSideOne = RefGeneral.GetFloatValue("TDFocusCameraSideOne", 0);
		TDFocusCameraSideTwo = RefGeneral.GetFloatValue("TDFocusCameraSideTwo", 0);
		TDFocusCameraSideThree = RefGeneral.GetFloatValue("TDFocusCameraSideThree", 0);
		TDFocusCameraUp = RefGeneral.GetFloatValue("TDFocusCameraUp", 40f);
		TDFocusCameraDistance = RefGeneral.GetFloatValue("TDFocusCameraDistance", 20f);
		TDCameraLimitRange = RefGeneral.GetFloatValue("TDCameraLimitRange", 70f);
		TDHeroRange = RefGeneral.GetFloatValue("TDHeroRange", 7);
		TDTowerRange = RefGeneral.GetFloatValue("TDTowerRange", 15);
		TDMouseMoveDis = RefGeneral.GetFloatValue("TDMouseMoveDis", 0.2f);
		TDWaveTime = RefGeneral.GetFloatValue("TDWaveTime", 15);
		TDUIStandardDis = RefGeneral.GetFloatValue("TDUIStandardDis", 24);
		TDUIChangeRate = RefGeneral.GetFloatValue("TDUIChangeRate", 40);
		AdjustNavmeshBaseOffset = RefGeneral.GetBoolValue("AdjustNavmeshBaseOffset", false);
		AdjustNavmeshInterval = RefGeneral.GetFloatValue("AdjustNavmeshInterval", 0f);

		MinMoveStopDistance = 0.1f;

		// These eight element fields are what GetElementIcon returns, one per ElementType case.
		NormalElementWind = RefGeneral.GetStringValue("NormalElementWind","ElementWind");
		NormalElementFire = RefGeneral.GetStringValue("NormalElementFire", "ElementFire");
		NormalElementWater = RefGeneral.GetStringValue("NormalElementWater", "ElementWater");
		NormalElementEarth = RefGeneral.GetStringValue("NormalElementEarth", "ElementEarth");
		SuperElementWind = RefGeneral.GetStringValue("SuperElementWind", "ElementSuperWind");
		SuperElementFire = RefGeneral.GetStringValue("SuperElementFire", "ElementSuperFire");
		SuperElementWater = RefGeneral.GetStringValue("SuperElementWater", "ElementSuperWater");
		SuperElementEarth = RefGeneral.GetStringValue("SuperElementEarth", "ElementSuperEarth");
		
		// The five defaults match the base-grade names that GetCardQualityIcon hard-codes. A table
		// entry can still make the configured field and the hard-coded name differ.
		QualityWhite = RefGeneral.GetStringValue("QualityWhite", "quality_1");
		QualityGreen = RefGeneral.GetStringValue("QualityGreen", "quality_2");
		QualityBlue = RefGeneral.GetStringValue("QualityBlue", "quality_3");
		QualityPurple = RefGeneral.GetStringValue("QualityPurple", "quality_4");
		QualityOrange = RefGeneral.GetStringValue("QualityOrange", "quality_5");
		
		// GetDetailQualityIcon maps every sub-grade onto one of these five fields.
		DetailQualityWhite = RefGeneral.GetStringValue("DetailQualityWhite", "quality_1");
		DetailQualityGreen = RefGeneral.GetStringValue("DetailQualityGreen", "quality_2");
		DetailQualityBlue = RefGeneral.GetStringValue("DetailQualityBlue", "quality_3");
		DetailQualityPurple = RefGeneral.GetStringValue("DetailQualityPurple", "quality_4");
		DetailQualityOrange = RefGeneral.GetStringValue("DetailQualityOrange", "quality_5");

		// RefFactor stores these factors as integers scaled by 10000. Dividing by 10000.0f turns a
		// stored 1500 into 0.15. The float literal keeps the division out of integer arithmetic,
		// which would otherwise truncate 1500/10000 to 0.
		DamageRangeFactor = RefFactor.GetRefFactor("DamageRangeFactor").Value/10000.0f;
		MinAttackDamageFactor = RefFactor.GetRefFactor("MinAttackDamageFactor").Value/10000.0f;

		AutoBattleOpenIcon = RefGeneral.GetStringValue("AutoBattleOpenIcon", "AutoBattleOpen");
		AutoBattleCloseIcon = RefGeneral.GetStringValue("AutoBattleCloseIcon", "AutoBattleClose");
		FollowModeOpenIcon = RefGeneral.GetStringValue("FollowModeOpenIcon", "FollowModeOpenIcon");
		FollowModeCloseIcon = RefGeneral.GetStringValue("FollowModeCloseIcon", "FollowModeCloseIcon");

		AttackTypeIcon = RefGeneral.GetStringValue("AttackTypeIcon", "AttackType");
		DefenceTypeIcon = RefGeneral.GetStringValue("DefenceTypeIcon", "DefenceType");
		AuxiliaryTypeIcon = RefGeneral.GetStringValue("AuxiliaryTypeIcon", "AuxiliaryType");
		SupportTypeIcon = RefGeneral.GetStringValue("SupportTypeIcon", "AuxiliaryType");

		NormalLevelPassIcon=RefGeneral.GetStringValue("NormalLevelPassIcon", "NormalPass");
		NormalLevelOpenIcon=RefGeneral.GetStringValue("NormalLevelOpenIcon", "NormalOpen");
		NormalLevelNotOpenIcon=RefGeneral.GetStringValue("NormalLevelNotOpenIcon", "NormalNotOpen");
		BossLevelPassIcon=RefGeneral.GetStringValue("BossLevelPassIcon", "BossPass");
		BossLevelOpenIcon=RefGeneral.GetStringValue("BossLevelOpenIcon", "BossOpen");
		BossLevelNotOpenIcon=RefGeneral.GetStringValue("BossLevelNotOpenIcon", "BossNotOpen");

		ArenaSkillCameraChange = RefGeneral.GetBoolValue("ArenaSkillCameraChange", false);
		NormalSkillCameraChange = RefGeneral.GetBoolValue("NormalSkillCameraChange", false);
		SkillCameraToCast = RefGeneral.GetBoolValue("SkillCameraToCast", false);
		BossCameraDistance = RefGeneral.GetFloatValue("BossCameraDistance",22f);
		BossCameraUp = RefGeneral.GetFloatValue("BossCameraUp", 40.0f);
		BossCameraSide = RefGeneral.GetFloatValue("BossCameraSide", 180f);
		BossShowTime = RefGeneral.GetFloatValue("BossShowTime",3f);
		TrailWaitTime = RefGeneral.GetFloatValue("TrailWaitTime",1.5f);
		TrailRefreshTime = RefGeneral.GetFloatValue("TrailRefreshTime",15);
		TrailExpLimitTime = RefGeneral.GetIntValue("TrailExpLimitTime", 60);
		TrailGoldLimitTime = RefGeneral.GetIntValue("TrailGoldLimitTime", 60);
		// EndlessSweepTime keeps the raw table integer, unlike the scaled factors around it.
		EndlessSweepTime = RefFactor.GetRefFactor("EndlessSweepTime").Value;
		JpDivLevel = RefGeneral.GetIntValue("JpDivLevel", 6);
		EndlessSecondCameraSide = RefGeneral.GetFloatValue("EndlessSecondCameraSide", -45f);
		TeachCameraSide = RefGeneral.GetFloatValue("TeachCameraSide", -120f);
		BoxNotOpen = RefGeneral.GetStringValue("BoxNotOpen", "20080;20090;20100");
		BoxReach = RefGeneral.GetStringValue("BoxReach", "20081;20091;20101");
		BoxOpen = RefGeneral.GetStringValue("BoxOpen", "20082;20092;20102");

		// The three reserve additions get the same 1/10000 scaling as the power factors that
		// follow.
		ReserveAddition1 = RefFactor.GetRefFactor("ReserveAddition1").Value/10000.0f;
		ReserveAddition2 = RefFactor.GetRefFactor("ReserveAddition2").Value/10000.0f;
		ReserveAddition3 = RefFactor.GetRefFactor("ReserveAddition3").Value/10000.0f;

		// Several keys differ from the field names: MaxHpFactor fills HpPowerFactor,
		// PercisionLevelFactor fills HitPowerFactor, and CritResistLevelFactor fills
		// TenacityPowerFactor. To trace a table row, search by key rather than by field name.
		HpPowerFactor = RefFactor.GetRefFactor("MaxHpFactor").Value/10000.0f;
		AtkPowerFactor = RefFactor.GetRefFactor("AttackFactor").Value/10000.0f;
		DefPowerFactor = RefFactor.GetRefFactor("DefendFactor").Value/10000.0f;
		DodgePowerFactor = RefFactor.GetRefFactor("DodgeLevelFactor").Value/10000.0f;
		HitPowerFactor = RefFactor.GetRefFactor("PercisionLevelFactor").Value/10000.0f;
		CritPowerFactor = RefFactor.GetRefFactor("CritLevelFactor").Value/10000.0f;
		TenacityPowerFactor = RefFactor.GetRefFactor("CritResistLevelFactor").Value/10000.0f;
		ParryPowerFactor = RefFactor.GetRefFactor("ParryLevelFactor").Value/10000.0f;
		BreakParryPowerFactor = RefFactor.GetRefFactor("BreakParryLevelFactor").Value/10000.0f;
		// AttackSpeedFactor and HealthLeechPercentFactor are int fields and take the raw value
		// with no 1/10000 scaling.
		AttackSpeedFactor = RefFactor.GetRefFactor("AttackSpeedFactor").Value;
		HealthLeechPercentFactor = RefFactor.GetRefFactor("HealthLeechPercentFactor").Value;
		EatCardExpFactor = RefFactor.GetRefFactor("EatCardExpFactor").Value/10000.0f;
		GoldExpendFactor = RefFactor.GetRefFactor("GoldExpendFactor").Value/10000.0f;
		ParryFactor = RefFactor.GetRefFactor("ParryFactor").Value/10000.0f;
		HealRangeFactor = RefFactor.GetRefFactor("HealRangeFactor").Value/10000.0f;
		ProbabilitySumFactor = RefFactor.GetRefFactor("ProbabilitySumFactor").Value/10000.0f;
		MinCriticalDamageFactor = RefFactor.GetRefFactor("MinCriticalDamageFactor").Value/10000.0f;
		// These four float fields take the raw integer without dividing by 10000, so a stored 5000
		// stays 5000.0 rather than becoming 0.5 like EatCardExpFactor above.
		MaxHealthDamageFactor = RefFactor.GetRefFactor("MaxHealthDamageFactor").Value;
		CurrentHealthDamageFactor = RefFactor.GetRefFactor("CurrentHealthDamageFactor").Value;
		MaxHealthHealFactor = RefFactor.GetRefFactor("MaxHealthHealFactor").Value;
		CurrentHealthHealFactor = RefFactor.GetRefFactor("CurrentHealthHealFactor").Value;
		// Key PersistSacrificeCount fills MultiSacrificeTimes, and key EquipSolveGoldFactor below
		// fills EquipMeltGoldFactor.
		MultiSacrificeTimes = RefFactor.GetRefFactor("PersistSacrificeCount").Value;
		EquipMeltGoldFactor = RefFactor.GetRefFactor("EquipSolveGoldFactor").Value/10000.0f;
		EquipRecycleGoldFactor = RefFactor.GetRefFactor("EquipRecycleGoldFactor").Value/10000.0f;
		UpgradeSkillSPCost = RefFactor.GetRefFactor("UpgradeSkillSPCost").Value;
		CreateGuildCost = RefFactor.GetRefFactor("CreateGuildCost").Value;

		// Split on ';' as .NET String.Split does. An empty string gives a one-element array
		// holding string.Empty, never a zero-length array, and a trailing ';' leaves an empty last
		// element.
		GuildIconList = RefGeneral.GetStringValue("GuildIconList", string.Empty).Split(';');
		VipIcon = new string[] {"vip0","vip1","vip2","vip3","vip4","vip5","vip6","vip7","vip8","vip9","vipx","vipa","vipb","vipc","vipd","vipe","vipf"};
		CampIcon = new string[] { string.Empty, "Team_Sgws", "Team_Dfcs", "Team_Xfzs", "Team_Fbsj"};

		FateOpenColor = RefGeneral.GetStringValue("FateOpenColor","[00FF00]");
		FateCloseColor = RefGeneral.GetStringValue("FateCloseColor","[CCCCCC]");

		// The currency keys drop the Icon suffix that the field names carry; for example, key
		// "Dollar" fills DollarIcon. GetCurrencyIcon later picks among these fields by PrizeType.
		DollarIcon = RefGeneral.GetStringValue("Dollar", "Dollar");
		GoldIcon = RefGeneral.GetStringValue("Gold", "Gold");
		Friendshipcon = RefGeneral.GetStringValue("Friendship", "Friendship");
		CrystalIcon = RefGeneral.GetStringValue("Crystal", "Crystal");
		ActivityIcon = RefGeneral.GetStringValue("Activity", "Activity");
		TeamExpIcon = RefGeneral.GetStringValue("TeamExp", "TeamExp");
		SoulStoneIcon = RefGeneral.GetStringValue("SoulStone", "SoulStone");
		ExpDustIcon = RefGeneral.GetStringValue("ExpDust", "ExpDust");
		FameIcon = RefGeneral.GetStringValue("Fame", "Fame");
		DreamCoin = RefGeneral.GetStringValue("DreamCoin", "DreamCoin");
		GuildDonate = RefGeneral.GetStringValue("GuildDonate", "GuildDonate");
		FlameGold = RefGeneral.GetStringValue("FlameGold", "FlameGold");
		VipExp = RefGeneral.GetStringValue("VipExp", "VipExp");
		// The keys begin with a capital H while the fields begin lower-case, so search by the key
		// text when tracing the table.
		hideLifeBarTime = RefGeneral.GetFloatValue("HideLifeBarTime", 2f);
		hideLifeBarLastTime = RefGeneral.GetFloatValue("HideLifeBarLastTime", 1f);
		X = "X";
		HpLeechLimit = 2;

		// Key LimitDailyItemMaxNum fills LimitBossEvolveStone.
		LimitBossEvolveStone = RefFactor.GetRefFactor("LimitDailyItemMaxNum").Value;

		MaxCardStarLevel = RefFactor.GetRefFactor("MaxCardStarLevel").Value;

		CardEquipLvLimit = RefFactor.GetRefFactor("CardEquipLvLimit").Value;

		// Counted once, when the constructor runs. Later changes to
		// RefCheerCondition.cheerCondition do not update MaxCheerCount.
		MaxCheerCount = RefCheerCondition.cheerCondition.Count;
		MinReturnTime = RefGeneral.GetIntValue("GarrisonMinReturnTime", 1800);
		CheerOpenLevel = RefGeneral.GetIntValue("CheerOpenLevel", 50);
		EquipWashRefrenceLevel = RefFactor.GetRefFactor("EquipWashRefrenceLevel").Value;
		ActivityMaxReward = RefGeneral.GetIntValue("ActivityMaxReward", 50);

		MaxStrongholdAmount = RefFactor.GetRefFactor("GuildWar_MaxStronghold").Value;

		Gold2DonateRate = RefFactor.GetRefFactor("GuildBuilding_Gold2DonateRate").Value/10000.0f;
		Crystal2DonateRate = RefFactor.GetRefFactor("GuildBuilding_Crystal2DonateRate").Value/10000.0f;
		DonateGoldNum = RefFactor.GetRefFactor("GuildBuilding_DonateGoldNum").Value;
		DonateCrystalNum = RefFactor.GetRefFactor("GuildBuilding_DonateCrystalNum").Value;
		DailyGoldDonateTimes = RefFactor.GetRefFactor("GuildBuilding_DailyGoldDonateTimes").Value;
		DailyCrystalDonateTimes = RefFactor.GetRefFactor("GuildBuilding_DailyCrystalDonateTimes").Value;
		WelfarePrizeRecieveTimes = RefFactor.GetRefFactor("GuildBuilding_WelfarePrizeRecieveTimes").Value;
		// The table values are multiplied by 3600, so a stored 20 becomes 72000. The result stays
		// an int, so values above 596523 would overflow the int range.
		GuildDungeonCloseTime = RefFactor.GetRefFactor("GuildDungeon_BeginHour").Value*3600;
		GuildDungeonOpenTime = RefFactor.GetRefFactor("GuildDungeon_EndHour").Value*3600;
		LimitGainDonate = RefFactor.GetRefFactor("GuildBuildingDonateMax").Value;
		GuildWarDailyChallengeCount = RefFactor.GetRefFactor("GuildWar_FightTimes").Value;
		GuildWarPrepareTime = RefFactor.GetRefFactor("GuildWar_PrepareTime").Value;
		GuildWarPVEFightTime = RefFactor.GetRefFactor("GuildWar_FightTime").Value;
		GuildSignupLimitCount = RefFactor.GetRefFactor("GuildWar_GuildMaxResign").Value;
		GuildWarMaxFightRound = RefFactor.GetRefFactor("GuildWar_MaxFightRound").Value;
		GuildWarReviveRate = RefFactor.GetRefFactor("GuildWar_TeamReviveRate").Value/10000.0f;
		GuildWarPVPFightTime = RefFactor.GetRefFactor("GuildWar_PVPFightTime").Value;

		// The three world boss camera values are literals that ignore the tables. Only
		// WorldBossUpdateTime below is read from RefGeneral.
		WorldBossDistance = 35.0f;
		WorldBossRotUp = 27f;
		WorldBossRotSide = 235f;
		WorldBossUpdateTime = RefGeneral.GetFloatValue("WorldBossUpdateTime", 10f);

		KillBossTimeScale = RefGeneral.GetFloatValue("KillBossTimeScale",0.3f);
		ShowKillBossTime = RefGeneral.GetFloatValue("ShowKillBossTime",3f);
		ShowResultWindowTime = RefGeneral.GetFloatValue("ShowResultWindowTime",3f);
		KillBossBackTime = RefGeneral.GetFloatValue("KillBossBackTime",2f);

		GuideArrowDistance = RefGeneral.GetFloatValue("GuideArrowDistance",7);

		// Kept as one semicolon-separated string, like the box fields.
		ActivityItemID = RefGeneral.GetStringValue("ActivityItemID", "98;103");

		PassiveSkillNum = new int[]{0,0,1,1,2,2,2,3,3,3,3,4,4,4,4,4};

		MaxQuality = RefFactor.GetRefFactor("MaxCardQuality").Value;
		HeroMaxLevel = RefFactor.GetRefFactor("HeroMaxLevel").Value;
		// Key TrialGoldFactorB fills TrialScoreDamageFactor.
		TrialScoreDamageFactor = RefFactor.GetRefFactor("TrialGoldFactorB").Value/10000.0f;
		ProtectRefreshWaveDelay = RefGeneral.GetFloatValue("ProtectRefreshWaveDelay", 30f);
		
		LineUpInitialEnergy = RefGeneral.GetFloatValue("LineUpInitialEnergy", 50f);

		FastestRotateSpeed = RefGeneral.GetFloatValue("FastestRotateSpeed", 1f);
		SlowestRotateSpeed = RefGeneral.GetFloatValue("SlowestRotateSpeed", 20f);
		BeginRotateSpeed = RefGeneral.GetFloatValue("BeginRotateSpeed", 12f);
		RotateCount = RefGeneral.GetIntValue("RotateCount",7);
		SlowCount = RefGeneral.GetFloatValue("SlowCount",5.5f);
		SpeedUpSpeed = RefGeneral.GetFloatValue("SpeedUpSpeed",1.5f);
		SlowDownSpeed = RefGeneral.GetFloatValue("SlowDownSpeed",2);
		MinDefensePer = RefFactor.GetRefFactor("MinDefensePer").Value/10000.0f;
		
		DailyTDActivity = RefFactor.GetRefFactor("TD_PlayerDailyTDActivity").Value;
		TD_MineGarrison_CardLv = RefFactor.GetRefFactor("TD_MineGarrison_CardLv").Value;
		TD_MineGarrison_CardMinNum = RefFactor.GetRefFactor("TD_MineGarrison_CardMinNum").Value;
		TD_MineGarrison_CardMaxNum = RefFactor.GetRefFactor("TD_MineGarrison_CardMaxNum").Value;
		TD_MAX_Buy_TDActivity = RefFactor.GetRefFactor("TD_MAX_Buy_TDActivity").Value;
		
		// GetIntValue results are widened to float for these two fields.
		fBRecvEnergyMax = RefGeneral.GetIntValue("FBRecvEnergyMax", 50);
		fBSendEnergy = RefGeneral.GetIntValue("FBSendEnergy",2);
		TeamExpSpriteWidth = RefGeneral.GetFloatValue("TeamExpSpriteWidth",0);
		TeamExpSpriteHeight = RefGeneral.GetFloatValue("TeamExpSpriteHeight",0);
		VipExpSpriteWidth = RefGeneral.GetFloatValue("VipExpSpriteWidth",0);
		VipExpSpriteHeight = RefGeneral.GetFloatValue("VipExpSpriteHeight",0);
		TD_Garrison_Factor = RefFactor.GetRefFactor("TD_Garrison_Factor").Value;
		TD_RobGetRate = RefFactor.GetRefFactor("TD_RobGetRate").Value;
		
		// Keys TreasureHuntCrystalOne and TreasureHuntCrystalTen fill the fields spelled
		// TreasyreOnceCost and TreasyreTenCost.
		TreasyreOnceCost = RefGeneral.GetIntValue("TreasureHuntCrystalOne",100);
		TreasyreTenCost = RefGeneral.GetIntValue("TreasureHuntCrystalTen",1000);
		TreasureRefreshItem = RefGeneral.GetIntValue("TreasureRefreshItem",60089);
		
		// Built from an array literal, so the list holds exactly these sixteen values. IsCurrency
		// needs only membership, so their order does not matter there.
		currencyList = new List<PrizeType>(new PrizeType[]
		{
			PrizeType.Dollar,
			PrizeType.Gold,
			PrizeType.Friendship,
			PrizeType.Crystal,
			PrizeType.Activity,
			PrizeType.TeamExp,
			PrizeType.CardTeamExp,
			PrizeType.SkillPoint,
			PrizeType.Fame,
			PrizeType.EvolveStone,
			PrizeType.SoulStone,
			PrizeType.DreamCoin,
			PrizeType.ExpDust,
			PrizeType.GuildDonate,
			PrizeType.VipExp,
			PrizeType.FlameGold,
		});
		
		AdjustTeamMaxSpeedUp = RefGeneral.GetFloatValue("AdjustTeamMaxSpeedUp",3);
		DoubleClickMoveDistance = RefGeneral.GetFloatValue("DoubleClickMoveDistance",10);
		DoubleClickSpeedRate = RefGeneral.GetFloatValue("DoubleClickSpeedRate",2);
		
		// AlwaysShowHpPer, and the monster factors, gold-drop bounds, MaxRange, StandRadius and
		// run-adjust values below, are literals set in code rather than table reads.
		AlwaysShowHpPer = 0.2f;
		
		MinFingerCameraDest = RefGeneral.GetFloatValue("MinFingerCameraDest",15);
		MaxFingerCameraDest = RefGeneral.GetFloatValue("MaxFingerCameraDest",25);
		TotalSceenDis = RefGeneral.GetFloatValue("TotalSceenDis",1);
		// The archer distances are read in hundredths and divided by 100, so the literal 500 gives
		// 5.0 and 100 gives 1.0. Init later multiplies all three by FixCastDisFactor.
		ArcherNeedDis = RefGeneral.GetFloatValue("ArcherNeedDis",500) / 100f;
		ArcherMinDis = RefGeneral.GetFloatValue("ArcherMinDis",100)/100f;
		ArcherMoveNeedNum  = RefGeneral.GetIntValue("ArcherMoveNeedNum",1);
		ArcherMoveChange = RefGeneral.GetFloatValue("ArcherMoveChange",0.5f);
		ArcherMoveMaxDis = RefGeneral.GetFloatValue("ArcherMoveMaxDis",500)/100f;
		
		NormalMonsterFactor = 1;
		HardMonsterFactor = 2;
		EliteMonsterFactor =4;
		BossMonsterFactor = 8;
		
		DropGoldRandomMin = 2;
		DropGoldRandomMax = 4;

		MaxRange = 1000;
		StandRadius = 2f; 
		RunAdjustRate = 0.8f;
		RunAdjustTime = 0.1f;
		
		ArenaLimitTime = RefGeneral.GetIntValue("ArenaLimitTime", 180);
		OnceBuySweep = RefFactor.GetRefFactor("OnceBuySweep").Value;
		
		HpDangerShowPer = 0.3f;
		ArenaShopTitleIcon = RefGeneral.GetStringValue("ArenaShopTitle", "ArenaShopTitle");
		ChallengeShopTitleIcon = RefGeneral.GetStringValue("ChallengeShopTitle", "ChallengeShopTitle");
		
		MinAtkSpeedFactor = RefFactor.GetRefFactor("MinAtkSpeedFactor").Value/10000.0f;
		MaxAtkSpeedFactor = RefFactor.GetRefFactor("MaxAtkSpeedFactor").Value/10000.0f;

		// Key CardHpBasa fills CardHpBase. All three card bases take raw integers without scaling.
		CardHpBase = RefFactor.GetRefFactor("CardHpBasa").Value;
		CardAtkBase = RefFactor.GetRefFactor("CardAtkBase").Value;
		CardDefBase = RefFactor.GetRefFactor("CardDefBase").Value;

		Recyle_Melt_Chip_Limit = RefFactor.GetRefFactor("Melt_Chip_Limit").Value;
		TrailMaxMonsterNum = RefGeneral.GetIntValue("TrailMaxMonsterNum", 15);
		BossChipLimit = RefFactor.GetRefFactor("BossChipLimit").Value;
		// WorldBossOverLimit and WorldBossTotalTime are fixed literals, unlike the table-driven
		// world boss values above.
		WorldBossOverLimit = 5;
		WorldBossTotalTime = 25;

		TrailWaveNum = new string[]{string.Empty,"TrailWaveOne","TrailWaveTwo","TrailWaveThree","TrailWaveFour","TrailWaveFive","TrailWaveSix","TrailWaveSeven","TrailWaveAight","TrailWaveNine"};
		// Fixed colour tag strings in bracketed hex form, not table reads.
		RedColor = "[FF0000]";
		YellowColor = "[FFFF00]";
		WhiteColor = "[FFFFFF]";
		GreenColor = "[00FF00]";
		DungeonProtectTime = 300;
		DungeonProtectSecondTime = 120;
		QualityNone = "QualityNone";
		TrailDropGoldFactor = RefGeneral.GetIntValue("TrailDropGoldFactor", 500);
		TrailGoldFactor = RefGeneral.GetFloatValue("TrailGoldFactor", 0.2f);

		BreakCastShowTime = RefGeneral.GetFloatValue("BreakCastShowTime", 0.5f);
		BreakCastHideTime = RefGeneral.GetFloatValue("BreakCastHideTime", 0.5f);
		
		CurseMobLimitNum = RefGeneral.GetIntValue("CurseMobLimitNum", 15);
		
		NoticeHatred = RefGeneral.GetIntValue("NoticeHatred", 10);
		ProtectHatred = RefGeneral.GetIntValue("ProtectHatred", 50);
		ElementLimitTime = RefGeneral.GetIntValue("ElementLimitTime", 120);
		ElementLimitMob =  RefGeneral.GetIntValue("ElementLimitMob", 1);
		ElementExtraPer = RefGeneral.GetFloatValue("ElementExtraPer", 1f);
		HatredKeepTime = RefGeneral.GetFloatValue("HatredKeepTime", 5f);
		HatredReduceInterval = RefGeneral.GetFloatValue("HatredReduceInterval", 2f);
		// Read as a whole percentage and divided by 100, so 10 becomes 0.1. HatredReduceFix below
		// stays a raw int.
		HatredReducePer = RefGeneral.GetFloatValue("HatredReducePer", 10) / 100f;
		HatredReduceFix = RefGeneral.GetIntValue("HatredReduceFix", 10);
		ClickAddPer = RefGeneral.GetFloatValue("ClickAddPer", 0.5f);
		ClickAddFix = RefGeneral.GetFloatValue("ClickAddFix", 1f);
	
		CheckAssetTime = RefGeneral.GetIntValue("CheckAssetTime", 600);
		GuessChestReqScore = RefFactor.GetRefFactor("GuessChestReqScore").Value;
		GuessChestWinScore = RefFactor.GetRefFactor("GuessChestWinScore").Value;
		GuessChestLoseScore = RefFactor.GetRefFactor("GuessChestLoseScore").Value;
		StartDownLoadGuildId = RefGeneral.GetIntValue("StartDownLoadGuildId", 303);
		VipOpenAutoBattleLevel = RefGeneral.GetIntValue("VipOpenAutoBattleLevel", 7);
		loadingPicNum = RefGeneral.GetIntValue("LoadingPicNum", 3);
		GuildDungeonLimitTime = RefGeneral.GetIntValue("GuildDungeonLimitTime", 120);
		
		// Keys WorldBossAutoFightVIPLimit and WorldBossAutoFightCrystal fill the two
		// AutoFightWorldBoss fields.
		AutoFightWorldBossVipLimit = RefFactor.GetRefFactor("WorldBossAutoFightVIPLimit").Value;
		AutoFightWorldBossCost = RefFactor.GetRefFactor("WorldBossAutoFightCrystal").Value;
		
		TDDefenseSpeed = RefGeneral.GetFloatValue("TDDefenseSpeed",1);
		TreasureSelectTimes = RefGeneral.GetIntValue("TreasureSelectTimes",16);
		TreasureRefreshCost = RefGeneral.GetIntValue("TreasureRefreshCost",20);
		enElementBossEasyFactor = RefGeneral.GetFloatValue("enElementBossEasyFactor", 0.25f);
		enElementBossNomalFactor = RefGeneral.GetFloatValue("enElementBossNomalFactor", 0.5f);
		enElementBossHardFactor = RefGeneral.GetFloatValue("enElementBossHardFactor", 0.75f);
		enElementBossExpertFactor = RefGeneral.GetFloatValue("enElementBossExpertFactor", 1f);
		
		// A fresh list is built on each construction. Entries are added one at a time and nothing
		// removes duplicates, though none of the 31 repeat.
		percentBuffList = new List<BuffType>();
		percentBuffList.Add(BuffType.HpLeech);
		percentBuffList.Add(BuffType.HealAddition);
		percentBuffList.Add(BuffType.HealedAddition);
		percentBuffList.Add(BuffType.CritDamage);
		percentBuffList.Add(BuffType.CritDamageDefense);
		percentBuffList.Add(BuffType.NormalSkillDefPer);
		percentBuffList.Add(BuffType.ActiveSkillDefPer);
		percentBuffList.Add(BuffType.LongDefPer);
		percentBuffList.Add(BuffType.ShortDefPer);
		percentBuffList.Add(BuffType.AtkDefPer);
		percentBuffList.Add(BuffType.DefDefPer);
		percentBuffList.Add(BuffType.SupportDefPer);
		percentBuffList.Add(BuffType.FemaleDefPer);
		percentBuffList.Add(BuffType.MaleDefPer);
		percentBuffList.Add(BuffType.NormalSkillDmgPer);
		percentBuffList.Add(BuffType.ActiveSkillDmgPer);
		percentBuffList.Add(BuffType.ShortDmgPer);
		percentBuffList.Add(BuffType.LongDmgPer);
		percentBuffList.Add(BuffType.AtkDmgPer);
		percentBuffList.Add(BuffType.DefDmgPer);
		percentBuffList.Add(BuffType.SupportDmgPer);
		percentBuffList.Add(BuffType.FemaleDmgPer);
		percentBuffList.Add(BuffType.MaleDmgPer);
		percentBuffList.Add(BuffType.BlizzardDmgPer);
		percentBuffList.Add(BuffType.EasternDmgPer);
		percentBuffList.Add(BuffType.WesternDmgPer);
		percentBuffList.Add(BuffType.KingdomsDmgPer);
		percentBuffList.Add(BuffType.BlizzardDefPer);
		percentBuffList.Add(BuffType.EasternDefPer);
		percentBuffList.Add(BuffType.WesternDefPer);
		percentBuffList.Add(BuffType.KingdomsDefPer);
		
	}

	/// <summary>
	/// Linear List.Contains over the sixteen currencyList entries, so any other PrizeType gives
	/// false.
	/// </summary>
	public bool IsCurrency(PrizeType _type){
		return currencyList.Contains(_type);
	}

	/// <summary>
	/// Multiplies the distances the constructor left unscaled by ModelScale. Order matters here:
	/// FixCastDisFactor is scaled first and then multiplies the archer distances, so they pick up
	/// ModelScale as well. With the literals, FixCastDisFactor becomes 1.2 and ArcherNeedDis goes
	/// from 5.0 to 6.0. Nothing guards against repeat calls, so a second call multiplies every
	/// value again, for example StandRadius from 3.0 to 4.5.
	/// </summary>
	public void Init(){

		StandRadius*=ModelScale;

		FixCastDisFactor*=ModelScale;
		FixWarningFactor*=ModelScale;


		// Reads the already-scaled FixCastDisFactor. Moving these three lines above the previous
		// block would leave ModelScale out of the archer distances.
		ArcherNeedDis *= FixCastDisFactor;
		ArcherMinDis *= FixCastDisFactor;
		ArcherMoveMaxDis *= FixCastDisFactor;
	}

	/// <summary>
	/// Looks up the upgrade row for the pair of star levels and returns its StarAdditionFactor
	/// divided by 10000, so a stored 2500 gives 0.25. The 10000f literal makes this a float
	/// division, so values below 10000 keep their fraction.
	/// </summary>
	public float GetStarAddition(int _initStarLevel,int _starLevel)
	{
		RefStarLvlUpInfo info = RefStarLvlUpInfo.GetUpgradeInfo(_initStarLevel,_starLevel);

		return info.StarAdditionFactor/10000f;
	}

	/// <summary>
	/// Casts the int to CardQuality_Type and returns the matching configured icon field; called
	/// with no argument, it returns QualityWhite. Any other value, Quality_Red included, falls
	/// through to QualityNone.
	/// </summary>
	public string GetQualityIcon(int _quality = (int)CardQuality_Type.Quality_White)
	{
		CardQuality_Type type = (CardQuality_Type)_quality;

		switch(type)
		{
		case CardQuality_Type.Quality_White:
			return QualityWhite;
		case CardQuality_Type.Quality_Green:
			return QualityGreen;
		case CardQuality_Type.Quality_Blue:
			return QualityBlue;
		case CardQuality_Type.Quality_Purple:
			return QualityPurple;
		case CardQuality_Type.Quality_Orange:
			return QualityOrange;

		}

		return QualityNone;
	}
	
	
	
	/// <summary>
	/// Same mapping as GetQualityIcon but with fixed names rather than configured fields. Unmatched
	/// values, Quality_Red among them, fall back to the white chip name rather than a none icon.
	/// </summary>
	public string GetChipQualityIcon(int _quality = (int)CardQuality_Type.Quality_White)
	{
		CardQuality_Type type = (CardQuality_Type)_quality;
		
		switch(type)
		{
		case CardQuality_Type.Quality_White:
			return "ChipQualityWhite";
		case CardQuality_Type.Quality_Green:
			return "ChipQualityGreen";
		case CardQuality_Type.Quality_Blue:
			return "ChipQualityBlue";
		case CardQuality_Type.Quality_Purple:
			return "ChipQualityPurple";
		case CardQuality_Type.Quality_Orange:
			return "ChipQualityOrange";
			
		}
		
		return "ChipQualityWhite";
	}
	
	/// <summary>
	/// Maps each of the fifteen CardQuality_NewType grades to its own fixed name, with sub-grades
	/// adding a suffix, for example "quality_3_2" for CardQuality_Blue2. Base grades always get the
	/// literal, even when the QualityWhite…QualityOrange fields were configured differently.
	/// Unlisted values return QualityNone.
	/// </summary>
	public string GetCardQualityIcon(int _quality = (int)CardQuality_NewType.CardQuality_White)
	{

		CardQuality_NewType type = (CardQuality_NewType)_quality;
		switch(type)
		{
		case CardQuality_NewType.CardQuality_White:
			return "quality_1";
		case CardQuality_NewType.CardQuality_Green:
			return "quality_2";
		case CardQuality_NewType.CardQuality_Green1:
			return "quality_2_1";
		case CardQuality_NewType.CardQuality_Blue:
			return "quality_3";
		case CardQuality_NewType.CardQuality_Blue1:
			return "quality_3_1";
		case CardQuality_NewType.CardQuality_Blue2:
			return "quality_3_2";
		case CardQuality_NewType.CardQuality_Purple:
			return "quality_4";
		case CardQuality_NewType.CardQuality_Purple1:
			return "quality_4_1";
		case CardQuality_NewType.CardQuality_Purple2:
			return "quality_4_2";
		case CardQuality_NewType.CardQuality_Purple3:
			return "quality_4_3";
		case CardQuality_NewType.CardQuality_Orange:
			return "quality_5";
		case CardQuality_NewType.CardQuality_Orange1:
			return "quality_5_1";
		case CardQuality_NewType.CardQuality_Orange2:
			return "quality_5_2";
		case CardQuality_NewType.CardQuality_Orange3:
			return "quality_5_3";
		case CardQuality_NewType.CardQuality_Orange4:
			return "quality_5_4";
			
		}
		
		return QualityNone;
	}
	
	/// <summary>
	/// Collapses each sub-grade onto its base colour's configured field; CardQuality_Purple2, for
	/// example, returns DetailQualityPurple. Unlisted values give DetailQualityWhite rather than
	/// QualityNone.
	/// </summary>
	public string GetDetailQualityIcon(int _quality)
	{

		CardQuality_NewType type = (CardQuality_NewType)_quality;
		switch(type)
		{
		case CardQuality_NewType.CardQuality_White:
			return DetailQualityWhite;
		case CardQuality_NewType.CardQuality_Green:
		case CardQuality_NewType.CardQuality_Green1:
			return DetailQualityGreen;
		case CardQuality_NewType.CardQuality_Blue:
		case CardQuality_NewType.CardQuality_Blue1:
		case CardQuality_NewType.CardQuality_Blue2:
			return DetailQualityBlue;
		case CardQuality_NewType.CardQuality_Purple:
		case CardQuality_NewType.CardQuality_Purple1:
		case CardQuality_NewType.CardQuality_Purple2:
		case CardQuality_NewType.CardQuality_Purple3:
			return DetailQualityPurple;
		case CardQuality_NewType.CardQuality_Orange:
		case CardQuality_NewType.CardQuality_Orange1:
		case CardQuality_NewType.CardQuality_Orange2:
		case CardQuality_NewType.CardQuality_Orange3:
		case CardQuality_NewType.CardQuality_Orange4:
			return DetailQualityOrange;
			
		}
		
		return DetailQualityWhite;
	}
	
	/// <summary>
	/// Picks a RefFactor key by quality and scales its value by 1/10000. The key starts as the
	/// white one, so Quality_Red or any unlisted value reads the white factor. Unlike the
	/// constructor's copies, this lookup runs on every call and so sees current table contents.
	/// </summary>
	public float GetEquipUpgradeFactor(CardQuality_Type _quality)
	{
		string str = "EquipReinforceGoldWhiteFactor";
		
		switch(_quality)
		{
		case CardQuality_Type.Quality_White:
			str = "EquipReinforceGoldWhiteFactor";
			break;
		case CardQuality_Type.Quality_Green:
			str = "EquipReinforceGoldGreenFactor";
			break;
		case CardQuality_Type.Quality_Blue:
			str = "EquipReinforceGoldBlueFactor";
			break;
		case CardQuality_Type.Quality_Purple:
			str = "EquipReinforceGoldPurpleFactor";
			break;
		case CardQuality_Type.Quality_Orange:
			str = "EquipReinforceGoldOrangeFactor";
			break;
		}
		
		return RefFactor.GetRefFactor(str).Value / 10000.0f;
	}
	
	/// <summary>
	/// Returns the configured icon-name field for each of the eight element types. Unlisted values
	/// give NormalElementEarth.
	/// </summary>
	public string GetElementIcon(ElementType _element)
	{
		switch(_element)
		{
			case ElementType.Earth:
				return NormalElementEarth;
			case ElementType.Fire:
				return NormalElementFire;
			case ElementType.Water:
				return NormalElementWater;
			case ElementType.Wind:
				return NormalElementWind;
			case ElementType.SuperEarth:
				return SuperElementEarth;
			case ElementType.SuperFire:
				return SuperElementFire;
			case ElementType.SuperWater:
				return SuperElementWater;
			case ElementType.SuperWind:
				return SuperElementWind;
		}
		
		return NormalElementEarth;
	}
	
	/// <summary>
	/// Indexes CampIcon by the enum's integer value with no range check. Values outside 0–4 throw
	/// IndexOutOfRangeException, and value 0 returns string.Empty.
	/// </summary>
	public string GetCampIcon(CampType _camp)
	{
		return CampIcon[(int)_camp];
	}
	
	/// <summary>
	/// Looks up a language string on every call. The key is the element name plus "Desc", with
	/// "Super" in front for the four super elements.
	/// </summary>
	public string GetElementDesc(ElementType _element)
	{
		switch(_element)
		{
			case ElementType.Earth:
				return RefLanguage.GetLang("EarthDesc");
			case ElementType.Fire:
				return RefLanguage.GetLang("FireDesc");
			case ElementType.Water:
				return RefLanguage.GetLang("WaterDesc");
			case ElementType.Wind:
				return RefLanguage.GetLang("WindDesc");
			case ElementType.SuperEarth:
				return RefLanguage.GetLang("SuperEarthDesc");
			case ElementType.SuperFire:
				return RefLanguage.GetLang("SuperFireDesc");
			case ElementType.SuperWater:
				return RefLanguage.GetLang("SuperWaterDesc");
			case ElementType.SuperWind:
				return RefLanguage.GetLang("SuperWindDesc");
		}
		
		return NormalElementEarth;
	}

	/// <summary>
	/// Returns a bracketed hex colour tag for each CardQuality_Type, including Quality_Red, which
	/// GetQualityIcon and GetQualityColor do not list. Anything else yields the white tag. The
	/// purple and orange tags differ from those in GetCardQualityColor, so the two methods are not
	/// interchangeable.
	/// </summary>
	public string GetQualityColorString(int _quality)
	{
		CardQuality_Type type = (CardQuality_Type)_quality;
		
		switch(type)
		{
		case CardQuality_Type.Quality_White:
			return "[FFFFFF]";
		case CardQuality_Type.Quality_Green:
			return "[00FF00]";
		case CardQuality_Type.Quality_Blue:
			return "[1C86EE]";
		case CardQuality_Type.Quality_Purple:
			return "[6600FF]";
		case CardQuality_Type.Quality_Orange:
			return "[FF8C00]";
		case CardQuality_Type.Quality_Red:
			return "[FF0000]";
		}
		
		return "[FFFFFF]";
	}
	
	/// <summary>
	/// Builds a Unity Color from byte values divided by 255; green, for example, is 0x30/255 ≈
	/// 0.188 red, 1 green and 0 blue. The three-argument constructor sets alpha to 1. Quality_Red
	/// and unlisted values return white.
	/// </summary>
	public Color GetQualityColor(int _quality)
	{
		CardQuality_Type type = (CardQuality_Type)_quality;
		
		switch(type)
		{
		case CardQuality_Type.Quality_White:
			return new Color(1, 1, 1);
		case CardQuality_Type.Quality_Green:
			return new Color(0x30/255.0f, 1, 0);
		case CardQuality_Type.Quality_Blue:
			return new Color(0x42/255.0f,0xd9/255.0f,1);
		case CardQuality_Type.Quality_Purple:
			return new Color(0xf6/255.0f,0,1);
		case CardQuality_Type.Quality_Orange:
			return new Color(1,102.0f/255.0f,0);
		}
		
		return new Color(1,1,1);
	}
	
	/// <summary>
	/// A third set of colour tags for the same five qualities, in lower-case hex. Unlisted values,
	/// Quality_Red included, give the white tag.
	/// </summary>
	public string GetRuneQualityColor(int _quality)
	{
		CardQuality_Type type = (CardQuality_Type)_quality;
		
		switch(type)
		{
		case CardQuality_Type.Quality_White:
			return "[FFFFFF]";
		case CardQuality_Type.Quality_Green:
			return "[adfe00]";
		case CardQuality_Type.Quality_Blue:
			return "[00cbfe]";
		case CardQuality_Type.Quality_Purple:
			return "[b52ff1]";
		case CardQuality_Type.Quality_Orange:
			return "[fe7e00]";
		}
		
		return "[FFFFFF]";
	}

	/// <summary>
	/// The sub-grade shown after a card's name: "+2" for CardQuality_Blue2, nothing for a base
	/// grade such as CardQuality_Blue.
	/// </summary>
	public string GetCardQualityName(int _quality)
	{
		// If _quality is not a defined CardQuality_NewType member, ToString yields the number
		// itself: 37 gives "37", so the method returns "+7". Only the last character is read, so a
		// name ending in two digits would show only the final one.
		string name = ((CardQuality_NewType)_quality).ToString();
		char last = name[name.Length - 1];
		return char.IsDigit(last) ? "+" + last : string.Empty;
	}

	/// <summary>
	/// Gives every sub-grade the same tag as its base colour, and GetQualityString uses it to
	/// colour quality names. Unlisted values give the white tag.
	/// </summary>
	public string GetCardQualityColor(int _quality)
	{
		CardQuality_NewType type = (CardQuality_NewType)_quality;
		
		switch(type)
		{
		case CardQuality_NewType.CardQuality_White:
			return "[FFFFFF]";
		case CardQuality_NewType.CardQuality_Green:
		case CardQuality_NewType.CardQuality_Green1:
			return "[00FF00]";
		case CardQuality_NewType.CardQuality_Blue:
		case CardQuality_NewType.CardQuality_Blue1:
		case CardQuality_NewType.CardQuality_Blue2:
			return "[1C86EE]";
		case CardQuality_NewType.CardQuality_Purple:
		case CardQuality_NewType.CardQuality_Purple1:
		case CardQuality_NewType.CardQuality_Purple2:
		case CardQuality_NewType.CardQuality_Purple3:
			return "[A52DF9]";
		case CardQuality_NewType.CardQuality_Orange:
		case CardQuality_NewType.CardQuality_Orange1:
		case CardQuality_NewType.CardQuality_Orange2:
		case CardQuality_NewType.CardQuality_Orange3:
		case CardQuality_NewType.CardQuality_Orange4:
			return "[FF9024]";
		}
		
		return "[FFFFFF]";
	}
	
	/// <summary>
	/// Converts the fifteen-grade CardQuality_NewType scale to the five-grade CardQuality_Type
	/// scale by dropping the sub-grade; CardQuality_Orange3, for example, becomes Quality_Orange.
	/// Unlisted values map to Quality_White, so this never returns Quality_Red.
	/// </summary>
	public CardQuality_Type GetCardQualityToQuality(int _quality)
	{
		CardQuality_NewType type = (CardQuality_NewType)_quality;
		
		switch(type)
		{
		case CardQuality_NewType.CardQuality_White:
			return CardQuality_Type.Quality_White;
		case CardQuality_NewType.CardQuality_Green:
		case CardQuality_NewType.CardQuality_Green1:
			return CardQuality_Type.Quality_Green;
		case CardQuality_NewType.CardQuality_Blue:
		case CardQuality_NewType.CardQuality_Blue1:
		case CardQuality_NewType.CardQuality_Blue2:
			return CardQuality_Type.Quality_Blue;
		case CardQuality_NewType.CardQuality_Purple:
		case CardQuality_NewType.CardQuality_Purple1:
		case CardQuality_NewType.CardQuality_Purple2:
		case CardQuality_NewType.CardQuality_Purple3:
			return CardQuality_Type.Quality_Purple;
		case CardQuality_NewType.CardQuality_Orange:
		case CardQuality_NewType.CardQuality_Orange1:
		case CardQuality_NewType.CardQuality_Orange2:
		case CardQuality_NewType.CardQuality_Orange3:
		case CardQuality_NewType.CardQuality_Orange4:
			return CardQuality_Type.Quality_Orange;
		}
		
		return CardQuality_Type.Quality_White;
	}
	
	/// <summary>
	/// Treater maps to AuxiliaryTypeIcon. Any combat type without a case gets AttackTypeIcon.
	/// </summary>
	public string GetCombatIcon(CombatType combatType)
	{
		switch(combatType)
		{
		case CombatType.Attack:
			return AttackTypeIcon;
		case CombatType.Defense:
			return DefenceTypeIcon;
		case CombatType.Treater:
			return AuxiliaryTypeIcon;
		case CombatType.Support:
			return SupportTypeIcon;
		}
		
		return AttackTypeIcon;
	}
	
	/// <summary>
	/// Levels 0–16 index VipIcon directly, and levels of 17 and above get VipIcon[0]. Only the
	/// upper bound is tested, so a negative level reaches the indexer and throws
	/// IndexOutOfRangeException.
	/// </summary>
	public string GetVIPIcon(int _vipLevel)
	{
		if(_vipLevel < VipIcon.Length)
		{
			return VipIcon[_vipLevel];
		}
		
		return VipIcon[0];
	}
	
	/// <summary>
	/// Three bands: below 9, negatives included, gives VipBg1; 9–13 gives VipBg2; 14 and above
	/// gives VipBg3.
	/// </summary>
	public string GetVIPBgIcon(int _vipLevel)
	{
		if(_vipLevel<9)
		{
			return "VipBg1";
		}
		else if(_vipLevel<14)
		{
			return "VipBg2";
		}
		else
		{
			return "VipBg3";
		}
	}
	
	/// <summary>
	/// Reads the icon fields through PluginSingleton&lt;GeneralDefine&gt;.Instance rather than
	/// through this, so the result always comes from the singleton's fields. Eleven PrizeType
	/// values have a case. CardTeamExp, SkillPoint, EvolveStone, ExpDust and VipExp pass IsCurrency
	/// but reach the default and return string.Empty, as does every non-currency type.
	/// </summary>
	public string GetCurrencyIcon(PrizeType _type)
	{
		string str = string.Empty;
		switch(_type)
		{
		case PrizeType.Dollar:
			str = PluginSingleton<GeneralDefine>.Instance.DollarIcon;
			break;
		case PrizeType.Gold:
			str = PluginSingleton<GeneralDefine>.Instance.GoldIcon;
			break;
		case PrizeType.Friendship:
			str = PluginSingleton<GeneralDefine>.Instance.Friendshipcon;
			break;
		case PrizeType.Crystal:
			str = PluginSingleton<GeneralDefine>.Instance.CrystalIcon;
			break;
		case PrizeType.Activity:
			str = PluginSingleton<GeneralDefine>.Instance.ActivityIcon;
			break;
		case PrizeType.SoulStone:
			str = PluginSingleton<GeneralDefine>.Instance.SoulStoneIcon;
			break;
		case PrizeType.TeamExp:
			str = PluginSingleton<GeneralDefine>.Instance.TeamExpIcon;	
			break;
		case PrizeType.Fame:
			str = PluginSingleton<GeneralDefine>.Instance.FameIcon;
			break;
		case PrizeType.DreamCoin:
			str = PluginSingleton<GeneralDefine>.Instance.DreamCoin;
			break;
		case PrizeType.GuildDonate:
			str = PluginSingleton<GeneralDefine>.Instance.GuildDonate;
			break;
		case PrizeType.FlameGold:
			str = PluginSingleton<GeneralDefine>.Instance.FlameGold;
			break;
		default:
			break;
		}
		
		return str;
	}
	
	/// <summary>
	/// Looks up a language string keyed by the enum member's name, then passes it to the
	/// FormatColorString extension together with the tag from GetCardQualityColor. An undefined
	/// quality value makes the key the number's text, for example "37".
	/// </summary>
	public static string GetQualityString(int _quality)
	{
		string str1 = RefLanguage.GetLang(((CardQuality_NewType)_quality).ToString());
		string str2 = PluginSingleton<GeneralDefine>.Instance.GetCardQualityColor(_quality);
		return str1.FormatColorString(str2);
	}
	
	/// <summary>
	/// Maps an index to an icon name by range: 1–4 gives TeamMemberIcon, 5–7 PartnerIcon, 8–14
	/// ArenaIcon, 15–21 DreamIcon and 22–29 FightingIcon. Zero, negatives and anything above 29
	/// return string.Empty. The first two branches return the same name, so 1 behaves like 2–4.
	/// </summary>
	public static string GetTeamIcon(int _index)
	{
		int s1 = 1;
		int s2 = 4;
		int s3 = 7;
		int s4 = 14;
		int s5 = 21;
		int g1 = 29;
		if(_index==s1)
		{
			return "TeamMemberIcon";
		}
		else if(_index>s1&&_index<=s2)
		{
			return "TeamMemberIcon";
		}
		else if(_index>s2&&_index<=s3)
		{
			return "PartnerIcon";
		}
		else if(_index>s3&&_index<=s4)
		{
			return "ArenaIcon";
		}
		else if(_index>s4&&_index<=s5)
		{
			return "DreamIcon";
		}
		else if(_index>s5&&_index<=g1)
		{
			return "FightingIcon";
		}
		return string.Empty;
	}

	/// <summary>
	/// Returns a Unity Color by VIP band: 0 gives white, 1–2 Color.green, 3–5 Color.blue, 6–8 (0.5,
	/// 0, 0.5), 9–12 (1, 0.645, 0) and 13–16 (1, 0.745, 5/255 ≈ 0.02). Levels outside 0–16 get
	/// white.
	/// </summary>
	public static Color GetVIPColor(int _vipLevel)
	{
		switch(_vipLevel)
		{
		case 0:
			return Color.white;
		case 1:
		case 2:
			return Color.green;
		case 3:
		case 4:
		case 5:
			return Color.blue;
		case 6:
		case 7:
		case 8:
			return new Color(0.5f,0,0.5f);
		case 9:
		case 10:
		case 11:
		case 12:
			return new Color(1,0.645f,0);
		case 13:
		case 14:
		case 15:
		case 16:
			return new Color(1,0.745f,5.0f/255.0f);
		}
		
		return Color.white;
	}
	
	/// <summary>
	/// Builds the key from "EqSlot_" plus the enum member's name and returns the RefLanguage text
	/// for that key.
	/// </summary>
	public static string GetEqSlotName(EquipType _equipType)
	{
		string _lang=string.Format("EqSlot_{0}",_equipType.ToString());
		
		return RefLanguage.GetLang(_lang);
	}
	
	public static string GetPropName(BuffType _type)
	{
		string _lang=string.Format("Prop_{0}",_type.ToString());
		
		return RefLanguage.GetLang(_lang);
	}
	
	/// <summary>
	/// Builds the same "EqSlot_" key as GetEqSlotName but reads it from RefGeneral, with
	/// string.Empty as the second argument. One key name therefore serves both a language entry and
	/// an icon-name entry.
	/// </summary>
	public static string GetEqTypeIconName(EquipType _equipType)
	{
		string _lang=string.Format("EqSlot_{0}",_equipType.ToString());
		
		return RefGeneral.GetStringValue(_lang,string.Empty);
	}
	
	/// <summary>
	/// Puts "ArenaRank" in front of every character of the number's decimal text, so 305 gives
	/// "ArenaRank3ArenaRank0ArenaRank5". A negative value also gets the prefix on its minus sign,
	/// and 0 gives "ArenaRank0".
	/// </summary>
	public static string GetRankString(int _value)
	{
		string str = string.Empty;
		string iconPre = "ArenaRank";
		string iconAfter = _value.ToString();
		int iconAfterLen = iconAfter.Length;
		for(int i = 0; i != iconAfterLen; i++)
		{
			string icon = iconPre+iconAfter[i];
			str += icon;
		}
		
		return str;
	}
	
	/// <summary>
	/// Returns 6, or 7 when VersionMgr's cardrarelegendadd1level flag is set. The flag is read on
	/// every call.
	/// </summary>
	public static int GetRareLegendCardViewLevel()
	{
		int _level=6;
		
		if(PluginSingleton<VersionMgr>.Instance.cardrarelegendadd1level)
		{
			_level=7;
		}
		
		return _level;
	}
	
	/// <summary>
	/// Reads the icon name for each of the three mine types from RefGeneral on every call. Any
	/// other MineType returns string.Empty.
	/// </summary>
	public static string GetTDRewardIcon(MineType _type)
	{
		string icon = string.Empty;
		
		switch(_type)
		{
		case MineType.MineType_Gold:
			icon = RefGeneral.GetStringValue("TDRewardGold", "TDRewardGold");
			break;
		case MineType.MineType_Dust:
			icon = RefGeneral.GetStringValue("TDRewardDust", "TDRewardDust");
			break;
		case MineType.MineType_EvolveStone:
			icon = RefGeneral.GetStringValue("TDRewardEvolveStone", "TDRewardEvolveStone");
			break;
		}
		
		return icon;
	}
	
	/// <summary>
	/// Static shortcut that tests membership in the singleton's percentBuffList rather than in any
	/// other instance's list.
	/// </summary>
	public static bool IsPercentBuff(BuffType buffType)
	{
		return PluginSingleton<GeneralDefine>.Instance.percentBuffList.Contains(buffType);
	}
	
	/// <summary>
	/// Builds a label from an optional leading marker followed by each character of _damage with a
	/// per-type prefix. For "123" and Type_DropBlood the result is "-m2p_1m2p_2m2p_3", and the
	/// marker itself gets no prefix. Type_Skill, Type_Dodge, Type_Immune and types without a case
	/// keep the initial "p2m_" prefix.
	/// </summary>
	public static string Damage2String(string _damage,LabelType _type)
	{
		string s = string.Empty;
		string skillPre = "p2m_";
		switch(_type)
		{
			case LabelType.Type_DropBlood:
				s = s + "-";
				skillPre = "m2p_";
				break;
			case LabelType.Type_AddBlood:
				s = s + "+";
				skillPre = "add_";
				break;
			case LabelType.Type_Crit:
				// The crit marker carries three trailing spaces before the first prefixed digit.
				s = s + "crit_s   ";
				skillPre = "crit_";
				break;
			case LabelType.Type_Skill:
				break;
			case LabelType.Type_EnemyDropBlood:
				skillPre = "p2m_";
				break;
			case LabelType.Type_Dodge:
				s = s + "dodge";
				break;
			case LabelType.Type_ParrySelf:
				s = s + "parry";
				skillPre = "m2p_";
				break;
			case LabelType.Type_ParryEnemy:
				s = s + "parry";
				skillPre = "p2m_";
				break;
			case LabelType.Type_Immune:
				s = s + "immune";
				break;
			case LabelType.Type_RestraintSelf:
				s = s + "restraint";
				skillPre = "m2p_";
				break;
			case LabelType.Type_RefrainedSelf:
				s = s + "refrained";
				skillPre = "m2p_";
				break;
			case LabelType.Type_RestraintEnemy:
				s = s + "restraint";
				skillPre = "p2m_";
				break;
			case LabelType.Type_RefrainedEnemy:
				s = s + "refrained";
				skillPre = "p2m_";
				break;
			// An empty prefix copies _damage through unchanged, so "42" stays "42".
			case LabelType.Type_NormalNumber:
				skillPre = string.Empty;
				break;
			case LabelType.Type_DivineNumber:
				skillPre = "Divine";
				break;
			// With this prefix, the result matches GetRankString for the same digits.
			case LabelType.Type_ArenaRank:
				skillPre = "ArenaRank";
				break;
		}
		
		// An empty _damage skips the loop and leaves only the marker, for example "dodge" for
		// Type_Dodge. A null _damage throws NullReferenceException at .Length.
		int skillLen = _damage.Length;
		for(int i = 0; i != skillLen; i++)
		{
			string icon = skillPre+_damage[i];
			s += icon;
		}
		
		return s;
	}
}
