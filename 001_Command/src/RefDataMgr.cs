/*
 * Each public field is one table, typed as a dictionary from key to row class. Load reads the
 * field's generic arguments, builds the matching LoadGeneric from the base class through
 * reflection, and hands it the field's dictionary to fill. InitBasic does this in one call for a
 * fixed list of names. Init walks every public field and must be run as a coroutine. A table named
 * in basicTables is loaded twice: first from the local copy, then again by Init.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// Holds every reference table. A table that its row class keeps in a static dictionary is that
/// same dictionary here. InitBasic loads, from the local copy of the tables, those the launch
/// screens need before the game data is downloaded (texts, music, loading tips); Init loads every
/// table, a table a frame.
/// </summary>
public class RefDataMgr : BaseRefDataMgr<RefDataMgr>
{
    /// <summary>
    /// A field set from a row class's static dictionary points to the same object. Rows loaded here
    /// are therefore also seen through RefAchievement.achivement and its peers, as long as neither
    /// side replaces the dictionary.
    /// </summary>
    public Dictionary<int, RefAchievement> achivement = RefAchievement.achivement;
    /// <summary>
    /// Fields built with new, such as actNotice, assetbundle, cardFate, clientaddress, icon, rune
    /// and teamexp, belong to this manager alone. Their rows can be reached only through these
    /// fields.
    /// </summary>
    public Dictionary<string, RefActNotice> actNotice = new Dictionary<string, RefActNotice>();
    public Dictionary<int, RefActivity> activity = RefActivity.activity;
    public Dictionary<int, RefAnimationEventStats> animationeventstats = new Dictionary<int, RefAnimationEventStats>();
    public Dictionary<int, RefAppStoreId> appStoreId = RefAppStoreId.appStoreId;
    public Dictionary<int, RefArenaRankingPrize> arenaRankingPrize = RefArenaRankingPrize.arenaRankingPrize;
    public Dictionary<int, RefArenaScoreGrade> arenascoregrade = RefArenaScoreGrade.arenascoregrade;
    public Dictionary<string, RefAssetbundle> assetbundle = new Dictionary<string, RefAssetbundle>();
    public Dictionary<int, RefBossAI> bossAI = RefBossAI.bossAI;
    public Dictionary<int, RefBossLevel> bossLevel = RefBossLevel.bossLevel;
    public Dictionary<int, RefBuffInfo> buffInfo = RefBuffInfo.buffInfo;
    public Dictionary<int, RefCampSkill> campskills = RefCampSkill.campskills;
    public Dictionary<int, RefCard> card = RefCard.card;
    public Dictionary<int, RefCardChip> cardChip = RefCardChip.cardChip;
    public Dictionary<int, RefCardExp> cardexp = RefCardExp.cardexp;
    public Dictionary<int, RefCardFate> cardFate = new Dictionary<int, RefCardFate>();
    public Dictionary<string, RefCardrebirthfactor> cardRebirthFactor = RefCardrebirthfactor.cardRebirthFactor;
    public Dictionary<int, RefCardRune> cardrune = RefCardRune.cardrune;
    public Dictionary<int, RefCheerCondition> cheerCondition = RefCheerCondition.cheerCondition;
    public Dictionary<int, RefCheerStarBuff> cheerStarBuff = RefCheerStarBuff.cheerStarBuff;
    public Dictionary<string, RefClientaddress> clientaddress = new Dictionary<string, RefClientaddress>();
    public Dictionary<int, RefCompositeitem> compositeitems = RefCompositeitem.compositeitems;
    public Dictionary<int, RefCrystalPrice> crystalPrice = RefCrystalPrice.crystalPrice;
    public Dictionary<int, RefDialogue> dialogue = RefDialogue.dialogue;
    public Dictionary<string, RefDownloadTip> downloadtip = RefDownloadTip.downloadtip;
    public Dictionary<int, RefElementDiff> elementDiffs = RefElementDiff.elementDiffs;
    public Dictionary<int, RefElementLevel> elementLevels = RefElementLevel.elementLevels;
    /// <summary>
    /// The key type can be an enum, as here and for the wash, enchant cost, stronghold quality and
    /// unlock tables. Load passes that enum type to LoadGeneric as the first generic argument, so
    /// each enum value can hold at most one row.
    /// </summary>
    public Dictionary<ElementType, RefElementRestrain> elementrestrain = RefElementRestrain.elementrestrain;
    public Dictionary<int, RefEndlessLevel> endlessLevels = RefEndlessLevel.endlessLevels;
    public Dictionary<int, RefEndlessPrize> endlessPrizes = RefEndlessPrize.endlessPrizes;
    public Dictionary<int, RefEndlessStarSkill> endlessstarskill = RefEndlessStarSkill.endlessstarskill;
    public Dictionary<int, RefEntertainCodePrize> entertaincodeprize = RefEntertainCodePrize.entertaincodeprize;
    public Dictionary<int, RefEntertainCodeURL> entertainCodeURL = RefEntertainCodeURL.entertainCodeURL;
    public Dictionary<int, RefEquipChip> equipChip = RefEquipChip.equipChip;
    public Dictionary<int, RefEquipInfo> equipInfo = RefEquipInfo.equipInfo;
    public Dictionary<int, RefEquipSuit> equipsuits = RefEquipSuit.equipsuits;
    public Dictionary<int, RefEquipUp> equipUp = RefEquipUp.equipUp;
    /// <summary>
    /// Both wash tables are keyed by EquipWashType, so the conditions and the cost for a given wash
    /// type are looked up with the same key.
    /// </summary>
    public Dictionary<EquipWashType, RefEquipWashConditions> eqwashconditions = RefEquipWashConditions.eqwashconditions;
    public Dictionary<EquipWashType, RefEquipWashCost> eqwashcost = RefEquipWashCost.eqwashcost;
    public Dictionary<int, RefEquipWashUpLimit> eqwashuplimits = RefEquipWashUpLimit.eqwashuplimits;
    public Dictionary<int, RefFaceBookReward> facebookreward = new Dictionary<int, RefFaceBookReward>();
    public Dictionary<string, RefFactor> factor = RefFactor.factor;
    public Dictionary<int, RefGoodsInfo> goods = RefGoodsInfo.goods;
    public Dictionary<int, RefGuide> guide = RefGuide.guide;
    public Dictionary<int, RefGuildBuildingLevel> guildBuildingLevel = RefGuildBuildingLevel.guildBuildingLevel;
    public Dictionary<int, RefGuildDungeon> guildDungeon = RefGuildDungeon.guildDungeon;
    public Dictionary<int, RefGuildDungeonLevel> guildDungeonLevel = RefGuildDungeonLevel.guildDungeonLevel;
    public Dictionary<int, RefGuildJobInfo> guildJobInfo = RefGuildJobInfo.guildJobInfo;
    public Dictionary<int, RefGuildLevel> guildLevel = RefGuildLevel.guildLevel;
    public Dictionary<string, RefIcon> icon = new Dictionary<string, RefIcon>();
    public Dictionary<int, RefInvest> invest = RefInvest.invest;
    public Dictionary<int, RefItem> item = RefItem.item;
    public Dictionary<string, RefKeywords> keywords = RefKeywords.keywords;
    public Dictionary<string, RefLanguage> language = RefLanguage.language;
    public Dictionary<int, RefLevel> level = RefLevel.level;
    public Dictionary<int, RefLevelCondition> levelcondition = RefLevelCondition.levelcondition;
    public Dictionary<string, RefLoadingTips> loadingTips = RefLoadingTips.loadingTips;
    public Dictionary<int, RefMail> mail = RefMail.mail;
    public Dictionary<int, RefModel> model = RefModel.model;
    public Dictionary<int, RefMonsterDrop> monsterdrop = RefMonsterDrop.monsterdrop;
    public Dictionary<string, RefMusic> music = RefMusic.music;
    public Dictionary<int, RefNotification> notification = RefNotification.notification;
    public Dictionary<string, RefNpcGuide> npcGuide = RefNpcGuide.npcGuide;
    public Dictionary<int, RefOnlineAward> onlineaward = RefOnlineAward.onlineaward;
    public Dictionary<int, RefPlayerHeaderIcon> playerheadericon = RefPlayerHeaderIcon.playerheadericon;
    public Dictionary<int, RefPowerSource> powerSource = RefPowerSource.powerSource;
    public Dictionary<int, RefProduce> produce = RefProduce.produce;
    public Dictionary<int, RefQualityUpInfo> qualityUpInfo = RefQualityUpInfo.qualityUpInfo;
    public Dictionary<int, RefRandomCard> randomCard = RefRandomCard.randomCard;
    public Dictionary<string, RefRandomLoadingTips> randomLoadingTips = RefRandomLoadingTips.randomLoadingTips;
    public Dictionary<int, RefRefreshMob> refreshMob = RefRefreshMob.refreshMob;
    public Dictionary<int, RefReward> reward = RefReward.reward;
    public Dictionary<int, RefRoleName> roleName = RefRoleName.roleName;
    public Dictionary<int, RefRune> rune = new Dictionary<int, RefRune>();
    public Dictionary<int, RefSacrificeInfo> sacrificeInfo = RefSacrificeInfo.sacrificeInfo;
    public Dictionary<int, RefScene> scene = RefScene.scene;
    public Dictionary<int, RefSignInInfo> signInInfo = RefSignInInfo.signInInfo;
    public Dictionary<int, RefSkillEffect> skillEffect = RefSkillEffect.skillEffect;
    public Dictionary<int, RefSkillInfo> skillInfo = RefSkillInfo.skillInfo;
    public Dictionary<string, RefStageInfo> stageInfo = RefStageInfo.stageInfo;
    public Dictionary<int, RefStarLvlUpInfo> starLvUpInfo = RefStarLvlUpInfo.starLvUpInfo;
    public Dictionary<int, RefStorylineData> storyline = RefStorylineData.storyline;
    public Dictionary<int, RefSuitAttribute> suitAttribute = RefSuitAttribute.suitAttribute;
    public Dictionary<int, RefTaskInfo> taskInfo = RefTaskInfo.taskInfo;
    public Dictionary<int, RefTDMine> tdMines = RefTDMine.tdMines;
    public Dictionary<int, RefTeach> teach = RefTeach.teach;
    public Dictionary<int, RefTeamexp> teamexp = new Dictionary<int, RefTeamexp>();
    public Dictionary<int, RefTJArenaGift> tjarenagift = RefTJArenaGift.tjarenagift;
    public Dictionary<int, RefTJArenaGrade> tjarenaGrade = RefTJArenaGrade.tjarenaGrade;
    public Dictionary<int, RefTrialLevel> traillevel = RefTrialLevel.traillevel;
    public Dictionary<int, RefTrialScoreRankPrize> trialScoreRankPrize = RefTrialScoreRankPrize.trialScoreRankPrize;
    public Dictionary<int, RefTrialStarAddition> trialStarAddtion = RefTrialStarAddition.trialStarAddtion;
    public Dictionary<int, RefUniformItem> uniformItem = RefUniformItem.uniformItem;
    public Dictionary<string, RefVersionFeatures> versionFeatures = RefVersionFeatures.versionFeatures;
    public Dictionary<int, RefVIP> vip = RefVIP.vip;
    /// <summary>
    /// The field is named vipaward but shares RefVipAward.vipAwards. Reflection uses the field's
    /// name, which matters only if it is listed in basicTables.
    /// </summary>
    public Dictionary<int, RefVipAward> vipaward = RefVipAward.vipAwards;
    public Dictionary<int, RefWorldBoss> worldBoss = RefWorldBoss.worldBoss;
    public Dictionary<int, RefWorshipCost> worshipCost = RefWorshipCost.worshipCost;
    public Dictionary<string, RefWriteCommentUrlList> writeCommentUrlList = RefWriteCommentUrlList.writeCommentUrlList;
    public Dictionary<int, RefBreakSkill> breakSkill = RefBreakSkill.breakSkill;
    public Dictionary<int, RefCardBreak> cardBreaks = RefCardBreak.cardBreaks;
    public Dictionary<int, RefCardBreakCondition> cardBreakConditions = RefCardBreakCondition.cardBreakConditions;
    /// <summary>
    /// Keyed by CardQuality_Type, so one cost row is stored for each card quality.
    /// </summary>
    public Dictionary<CardQuality_Type, RefEnchantCost> enchantCost = RefEnchantCost.enchantCost;
    public Dictionary<int, RefEnchantInfo> chantInfo = RefEnchantInfo.chantInfo;
    public Dictionary<int, RefEnchantValue> chantValue = RefEnchantValue.chantValue;
    public Dictionary<string, RefGeneral> general = RefGeneral.general;
    public Dictionary<int, RefGuildSingleRankPrize> guildSingleRankPrize = RefGuildSingleRankPrize.guildSingleRankPrize;
    public Dictionary<int, RefGuildStrongHold> strongHold = RefGuildStrongHold.strongHold;
    public Dictionary<StrongHoldQuality, RefGuildStrongHoldQuality> strongHoldQuality = RefGuildStrongHoldQuality.strongHoldQuality;
    public Dictionary<int, RefGuildWarRankPrize> guildWarRankPrize = RefGuildWarRankPrize.guildWarRankPrize;
    public Dictionary<int, RefHelpSystem> helpsystem = RefHelpSystem.helpsystem;
    public Dictionary<int, RefLevelTower> towerLevels = RefLevelTower.towerLevels;
    public Dictionary<int, RefSevenDayLimitedPack> sevenDayLimitedPack = RefSevenDayLimitedPack.sevenDayLimitedPack;
    public Dictionary<int, RefTreasureCount> treasurecount = RefTreasureCount.treasurecount;
    public Dictionary<int, RefTreasureHunt> treasurehunt = RefTreasureHunt.treasurehunt;
    public Dictionary<UnlockType, RefUnlockFunction> unlockFunction = RefUnlockFunction.unlockFunction;

    /// <summary>
    /// Each name must match a public field exactly, including case. Otherwise GetField returns null
    /// and Load throws when it reads _field.FieldType, so renaming one of these fields means
    /// changing this list too.
    /// </summary>
    private static readonly string[] basicTables = { "language", "music", "downloadtip", "loadingTips", "randomLoadingTips" };

    /// <summary>
    /// Loads the listed tables one after another within this single call, reading them from the
    /// local copy because the downloaded data is not there yet.
    /// </summary>
    public void InitBasic()
    {
        foreach (string name in basicTables)
            Load(GetType().GetField(name), true);
    }

    /// <summary>
    /// The caller has to run this with StartCoroutine. Each table is loaded with _fromLocal false,
    /// so the basic tables are read again into the same dictionaries.
    /// </summary>
    public IEnumerator Init()
    {
        // These are the public fields reflection reports for RefDataMgr; the private static
        // basicTables is not among them. Each public field must have a generic type whose
        // arguments suit LoadGeneric, so adding a public field of any other type breaks Init.
        foreach (FieldInfo field in GetType().GetFields())
        {
            Load(field, false);
            yield return null;
        }
    }

    private void Load(FieldInfo _field, bool _fromLocal)
    {
        // For example, Dictionary<int, RefCard> gives the types int and RefCard, which make
        // LoadGeneric<int, RefCard>.
        Type[] types = _field.FieldType.GetGenericArguments();
        // The method is looked up by name on the base class, and the null target passed to Invoke
        // on the next line requires it to be static.
        MethodInfo load = typeof(BaseRefDataMgr<RefDataMgr>).GetMethod("LoadGeneric").MakeGenericMethod(types);
        // The field's own dictionary object is passed in, so LoadGeneric fills it in place; for
        // shared fields this also fills the row class's static dictionary.
        load.Invoke(null, new object[] { _field.GetValue(this), _fromLocal });
    }
}
