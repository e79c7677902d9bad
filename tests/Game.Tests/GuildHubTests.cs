// Guild buildings: donate, welfare (GulidDonate, Donate; GuildDonateMgr; C1200-C1203).
// Guild dungeon: GuildDungeon, GuildLevel, GuildLevelPrepare, GuildLevelResult; GuildDungeonMgr;
// C10a0-C10b6: the server's go (10,b5) loads the fight, its result (C10b6) opens the level's result.
// Guild mercenaries: GuildMercenary, GuildSelectMercenary; GuildMercenaryMgr; C1130-C1133.
// Guild mines (TD): TDInfo, TDTeam, TDCombat, TDWin, TDRecord, TDDefence, TDMapView, TDSteal;
// GuildTDMgr; C1210, C1217, C1227, C1226, C1223, C1224, C1215, C1218, C1212, C1221, C1222: a mine
// searched, its occupation's defence fought (the server's go (12,27) starts it) and claimed, the
// mines' records, a mine's defence set and its prize claimed, a fight bought and a mine plundered.
using System.Linq;
using UnityEngine;
using Xunit;
using GeneralErrorResult = core.ProtoEnum.GeneralErrorResult;

public class GuildHubTests
{
	const int Arena = (int)GuildBuildingType.GBType_ArenaSchool;

	// Logs in as a member of guild 7 and enters the guild hub from the city's guild button; the hub
	// asks for the buildings (the arena school at level 1 with 40 donated, gold donated goldToday
	// times today).
	static void EnterGuild(int uid, int goldToday = 0, System.Action script = null)
	{
		// GeneralDefine reads the tables when it is first used; a test that used it before the
		// launch loaded them leaves it empty, so it is made again from the loaded tables.
		if (Singleton<GeneralDefine>.Instance.DailyGoldDonateTimes == 0)
			typeof(Singleton<GeneralDefine>).GetField("_instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
		Job.Script(uid);
		Job.Game.On(0x10, 0x13, (0x10, 0x13, new c2g.S_QueryGuildInfo.data { guildInfo = new core.GuildInfo.data { sid = 7, lv = 1, name = "Seven" } }))
			.On(0x12, 0x00, (0x12, 0x00, Buildings(40)))
			.On(0x12, 0x02, (0x12, 0x02, new c2g.S_GuildBuilding_DonateTimes.data { times = { new core.GuildBuildingDonateTimes.data { buildingType = Arena, donateGoldCount = goldToday } } }));
		ScriptCards();
		if (script != null) script();
		Job.EnterCity();
		Assert.True(Job.Until(() => Singleton<GuildMgr>.Instance.guildInfo.sid == 7), "the guild info was not asked for");
		Assert.True(Job.Until(() => !Singleton<StageMgr>.Instance.isLoading), "the city is still loading");
		Job.Click("MainWindow/Tge_Function/PanelHorizontal/Function/Btn_Guild");
		Assert.True(Job.Until(() => Singleton<StageMgr>.Instance.GameScene == GameStage.Guild && !Singleton<StageMgr>.Instance.isLoading && Job.Open<GuildStageWindow>()), "the guild hub did not open");
		Assert.True(Job.Until(() => Singleton<GuildDonateMgr>.Instance.GetDonateTimes(GuildBuildingType.GBType_ArenaSchool)?.donateGoldCount == goldToday), "the buildings were not asked for");
	}

	// The player's card 3911 (card 70001, level 5) in the login's card list.
	static void ScriptCards()
	{
		c2g.S_CardList.data cards = new c2g.S_CardList.data { success = true };
		cards.cards.Add(new core.CardInfo.data { sId = 3911, cid = 5, refId = 70001, level = 5, starLevel = 1, quality = 1 });
		Job.Game.On(0x03, 0x01, (0x03, 0x01, cards));
	}

	static c2g.S_GuildBuildingInfo.data Buildings(int donate)
	{
		return new c2g.S_GuildBuildingInfo.data { result = GeneralErrorResult.GENERAL_SUCCESS, infos = { new core.GuildBuildingInfo.data { buildingType = Arena, buildingLevel = 1, donate = donate } } };
	}

	// A touch on a building of the guild scene; the view turns to it, then enters it.
	static void Touch(string building)
	{
		Assert.True(UICamera.Click(GameObject.Find("GuildStage/" + building)));
	}

	const string Donate = "GuildDonateWindow/Container_Donate/";

	[Fact]
	public void GoldDonatedToTheArenaSchoolIsSentAndItsTotalShown()
	{
		EnterGuild(401);
		// The welfare chest over the welfare house (in view as the hub opens), not yet taken today.
		Job.Click("GuildStageWindow/BD_03/Btn_Get");
		Assert.True(Job.Until(() => Job.Game.Asked(0x12, 0x03)), "the welfare was not asked for");

		Touch("BD_06");
		Assert.True(Job.Until(() => Job.Open<GuildDonateWindow>()), "the donate window did not open");
		Assert.Equal("[FFFFFF]2[-]/2", Job.Text(Donate + "Container_Gold/Btn_Donate/Lbl_T"));
		Assert.Equal("[FFFFFF]40[-]/1000", Job.Text(Donate + "UIPrg_Level/Lbl_Content"));

		Job.Game.On(0x12, 0x01, (0x12, 0x00, Buildings(140)),
			(0x12, 0x02, new c2g.S_GuildBuilding_DonateTimes.data { times = { new core.GuildBuildingDonateTimes.data { buildingType = Arena, donateGoldCount = 1 } } }),
			(0x12, 0x01, new c2g.S_GuildBuilding_Donate.data { result = GeneralErrorResult.GENERAL_SUCCESS, donate = 100 }));
		Job.Click(Donate + "Container_Gold/Btn_Donate");
		Assert.True(Job.Until(() => Job.Text(Donate + "UIPrg_Level/Lbl_Content") == "[FFFFFF]140[-]/1000"), "the new total is not shown");
		c2g.C_GuildBuilding_Donate.data sent = Job.Game.Got<c2g.C_GuildBuilding_Donate.data>(0x12, 0x01);
		Assert.Equal(Arena, sent.buildingType);
		Assert.Equal((int)PrizeType.Gold, sent.itemType);
		Assert.Equal("[FFFFFF]1[-]/2", Job.Text(Donate + "Container_Gold/Btn_Donate/Lbl_T"));
		// The donation's guild points show as its prize.
		Assert.True(Job.Until(() => Job.Open<GetRewardWindow>()), "the donation's points were not shown");
		Assert.Equal("100", Job.Widget("GetRewardWindow/AttachmentExample/CurrencyGrid").transform.GetChild(0).GetChildControl<UILabel>("Lbl_Num").text);
		Job.Click("GetRewardWindow/Btn_OK");
	}

	// Gold is donated at most DailyGoldDonateTimes (2) a day, and crystal only when the player holds
	// DonateCrystalNum (100; the player has 78): the prompt offers crystals, which the player
	// declines.
	[Fact]
	public void DonationsStopAtTheDailyCountAndWhenThePlayerCannotPay()
	{
		EnterGuild(402, 2);
		Touch("BD_06");
		Assert.True(Job.Until(() => Job.Open<GuildDonateWindow>()), "the donate window did not open");
		Assert.Equal("[FF0000]0[-]/2", Job.Text(Donate + "Container_Gold/Btn_Donate/Lbl_T"));
		Assert.False(UICamera.Click(Job.Widget(Donate + "Container_Gold/Btn_Donate")));
		Job.Click(Donate + "Container_Crystal/Btn_Donate");
		Assert.True(Job.Until(() => Job.Open<SystemPromptWindow>()), "the refusal is not shown");
		Assert.Equal("[38210c]Not enough crystals. Buy more?[-]", Job.Text("SystemPromptWindow/Lbl_Content"));
		Job.Click("SystemPromptWindow/Grid_Btn/1Button_Cancel");
		Assert.False(Job.Game.Asked(0x12, 0x01));
	}

	// The guild's dungeon 1 is open, its level 9011 free with its monster (card 70002) unhurt; the
	// boss level 9012 is locked (or in the state given, for the seconds given).
	static void ScriptDungeon() { ScriptDungeon(0); }

	static void ScriptDungeon(int attempts, GuildLevelState boss = GuildLevelState.Locked, int bossSeconds = 3600)
	{
		c2g.S_QueryGuildDungeonList.data dungeons = new c2g.S_QueryGuildDungeonList.data();
		dungeons.dungeonList.Add(new core.GuildDungeon.data { refId = 1, state = (int)GuildDungeonState.Open, remainTime = 3600, progress = 2500, attempts = attempts });
		c2g.S_QueryGuildLevelList.data levels = new c2g.S_QueryGuildLevelList.data { levelList = { Level(9011, GuildLevelState.Free, 3600), Level(9012, boss, bossSeconds) } };
		Job.Game.On(0x10, 0xa0, (0x10, 0xa0, dungeons)).On(0x10, 0xa5, (0x10, 0xa5, levels));
	}

	static core.GuildLevelInfo.data Level(int id, GuildLevelState state, int seconds)
	{
		return new core.GuildLevelInfo.data { refId = id, state = (int)state, progress = 2500, leftSec = seconds, challenger = new core.PlayerRankInfo.data(),
			mobList = { new core.GuildLevelInfo.mobInfo { refreshId = 901101, curHp = 1500, maxHp = 1500 } } };
	}

	// The dungeon rests each day from GuildDungeon_BeginHour to GuildDungeon_EndHour (its window
	// shows "04:00-05:00"); a level touched then is refused.
	static bool Resting()
	{
		double now = System.DateTime.Now.TimeOfDay.TotalSeconds;
		return now >= Singleton<GeneralDefine>.Instance.GuildDungeonCloseTime && now <= Singleton<GeneralDefine>.Instance.GuildDungeonOpenTime;
	}

	static string Closed => GameMessage.GetLang("GuildDungeonClosed");

	[Fact]
	public void GuildDungeonLevelIsFoughtWithTheChosenCardToItsResult()
	{
		EnterGuild(411, 0, ScriptDungeon);
		Touch("BD_00");
		Assert.True(Job.Until(() => Job.Open<GuildDungeonWindow>()), "the dungeon list did not open");
		Job.Click("GuildDungeonWindow/UISv_Level/Panel/UIGrid/0001/Btn_Go");
		Assert.True(Job.Until(() => Job.Open<GuildLevelWindow>()), "the dungeon did not open");
		Assert.True(Job.Until(() => Job.Text("GuildLevelWindow/Lbl_ResidueTime") == "[FFFFFF]3[-]/3"), "the attempts left are not shown");
		Assert.Equal("04:00-05:00", Job.Text("GuildLevelWindow/Lbl_OpenTime"));
		if (Resting())
		{
			Job.Click("GuildLevelWindow/LevelPoint/Level1");
			Assert.True(Job.Tip(Closed), "the rest is not told");
			return;
		}

		Job.Game.On(0x10, 0xb1, (0x10, 0xb1, new c2g.S_EnterGuildLevel.data { result = GeneralErrorResult.GENERAL_SUCCESS, levelId = 9011 }))
			.On(0x10, 0xb5, (0x10, 0xb5, new c2g.S_BeginFightGuildLevel.data { result = GeneralErrorResult.GENERAL_SUCCESS, levelId = 9011 }))
			.On(0x10, 0xb6, (0x10, 0xb6, new c2g.S_CommitFightResult.data { result = GeneralErrorResult.GENERAL_SUCCESS, donate = 10, oldProgress = 2500, curProgress = 5000 }));
		Job.Click("GuildLevelWindow/LevelPoint/Level1");
		Assert.True(Job.Until(() => Job.Open<GuildLevelPrepareWindow>()), "the level's preparation did not open");
		Assert.Equal(9011, Job.Game.Got<c2g.C_EnterGuildLevel.data>(0x10, 0xb1).levelId);
		Job.Click("GuildLevelPrepareWindow/UISv_CardList/PanelSelf/UIWrap/Card0");
		Assert.Same(Singleton<CardListMgr>.Instance.GetPlayerCardInfo(3911), Singleton<CardTeamMgr>.Instance.guildTeam.recordBattle[0]);
		Job.Click("GuildLevelPrepareWindow/Btn_Fight");
		Job.Click("SystemPromptWindow/Grid_Btn/2Button_Accept");
		Assert.True(Job.Until(() => Job.Game.Asked(0x10, 0xb5)), "the fight was not asked for");
		Assert.Equal(9011, Job.Game.Got<c2g.C_BeginFightGuildLevel.data>(0x10, 0xb5).levelId);

		// The fight runs on its own to the monster's death; the result carries the team and the
		// monsters' hp, and the reply opens the result, whose next button leads back to the dungeon.
		Assert.True(Job.Until(() => Job.Game.Asked(0x10, 0xb6), 120), "the fight's result was not committed");
		c2g.C_CommitFightResult.data commit = Job.Game.Got<c2g.C_CommitFightResult.data>(0x10, 0xb6);
		Assert.Equal(9011, commit.levelId);
		Assert.Equal(3911, commit.teamMembers[0]);
		Assert.Equal(0, commit.mobHpList.Single(m => m.refreshId == 901101).curHp);
		Assert.True(Job.Until(() => Job.Open<GuildLevelResultWindow>()), "the result window did not open");
		Assert.Equal("+25.00%", Job.Text("GuildLevelResultWindow/UIPrg_Progress/Lbl_ThisTime"));
		Assert.True(Job.Until(() => Job.Text("GuildLevelResultWindow/Lbl_Reward") == "10" && Job.Text("GuildLevelResultWindow/UIPrg_Progress/Lbl_Content") == "50.00%"),
			"the guild gold won and the dungeon's progress are not shown");
		Job.Click("GuildLevelResultWindow/Container_Btn/Btn_NextLevel");
		Assert.True(Job.Until(() => Singleton<StageMgr>.Instance.GameScene == GameStage.Guild && !Singleton<StageMgr>.Instance.isLoading && Job.Open<GuildLevelWindow>()), "the guild's dungeon did not open again");
	}

	// A level is entered only while the dungeon has attempts left today (DayRepeat 3), and not while
	// it is locked (the boss level).
	[Fact]
	public void GuildLevelsAreNotEnteredLockedOrWithNoAttemptsLeft()
	{
		EnterGuild(412, 0, () => ScriptDungeon(3));
		Touch("BD_00");
		Job.Click("GuildDungeonWindow/UISv_Level/Panel/UIGrid/0001/Btn_Go");
		Assert.True(Job.Until(() => Job.Text("GuildLevelWindow/Lbl_ResidueTime") == "[FF0000]0[-]/3"), "no attempts left is not shown");
		bool resting = Resting();
		Job.Click("GuildLevelWindow/LevelPoint/Level1");
		Assert.True(Job.Tip(resting ? Closed : "No fights left."), "the refusal is not shown");
		Job.Click("GuildLevelWindow/LevelPoint/Boss");
		Job.Until(() => false, 1);
		Assert.False(Job.Game.Asked(0x10, 0xb1));
	}

	// The dungeon has one normal level (9011): its point shows, the three other points do not.
	[Fact]
	public void DungeonShowsOnlyItsOwnLevelPoints()
	{
		EnterGuild(415, 0, ScriptDungeon);
		Touch("BD_00");
		Job.Click("GuildDungeonWindow/UISv_Level/Panel/UIGrid/0001/Btn_Go");
		Assert.True(Job.Until(() => Job.Open<GuildLevelWindow>() && Job.Text("GuildLevelWindow/LevelPoint/Level1/Lbl_Level") == RefLevel.GetRefLevel(9011).GetName()), "the dungeon's level is not shown");
		foreach (string point in new[] { "Level2", "Level3", "Level4" })
			Assert.Null(GameObject.Find("UI Root/GuildLevelWindow/LevelPoint/" + point));
	}

	// The boss level, fought by another member for a second more, is asked for again when that
	// second is up (C10a6) and shows free; a level's preparation closed leaves it (C10b3); the
	// president restarts the dungeon (C10b0) for 100 of the guild's 150 funds.
	[Fact]
	public void GuildLevelIsAskedForLeftAndTheDungeonRestarted()
	{
		EnterGuild(414, 0, () =>
		{
			ScriptDungeon(0, GuildLevelState.Fighting, 1);
			// The guild's info, with the player's membership: its president (job 1).
			Job.Game.On(0x10, 0x13, (0x10, 0x15, new c2g.S_RefreshMemberInfo.data { member = new core.GuildMemberInfo.data { cid = 5, lv = 5, job = 1, name = "Hero" } }),
					(0x10, 0x13, new c2g.S_QueryGuildInfo.data { guildInfo = new core.GuildInfo.data { sid = 7, lv = 1, name = "Seven", donate = 150 } }))
				.On(0x10, 0xa6, (0x10, 0xa6, new c2g.S_UpdateGuildLevel.data { level = Level(9012, GuildLevelState.Free, 3600) }))
				.On(0x10, 0xb1, (0x10, 0xb1, new c2g.S_EnterGuildLevel.data { result = GeneralErrorResult.GENERAL_SUCCESS, levelId = 9011 }))
				.On(0x10, 0xb3, (0x10, 0xb3, null));
		});
		Touch("BD_00");
		Job.Click("GuildDungeonWindow/UISv_Level/Panel/UIGrid/0001/Btn_Go");
		Assert.True(Job.Until(() => Job.Game.Asked(0x10, 0xa6) && GameObject.Find("UI Root/GuildLevelWindow/LevelPoint/Boss/Container_Player") == null), "the boss level is not shown free");
		Assert.Equal(9012, Job.Game.Got<c2g.C_UpdateGuildLevel.data>(0x10, 0xa6).levelID);

		bool resting = Resting();
		Job.Click("GuildLevelWindow/LevelPoint/Level1");
		if (resting)
		{
			Assert.True(Job.Tip(Closed), "the rest is not told");
			return;
		}
		Job.Click("GuildLevelPrepareWindow/Btn_Close");
		Assert.True(Job.Until(() => Job.Game.Asked(0x10, 0xb3) && Job.Open<GuildLevelWindow>()), "the level was not left");
		Assert.Equal(9011, Job.Game.Got<c2g.C_ExitGuildLevel.data>(0x10, 0xb3).levelId);

		// The restart asks for the levels again: the boss level is no longer fought.
		ScriptDungeon();
		Job.Game.On(0x10, 0xb0, (0x10, 0xa1, new c2g.S_UpdateGuildDungeon.data { guildDungeon = new core.GuildDungeon.data { refId = 1, state = (int)GuildDungeonState.Open, remainTime = 3600, todayRefreshTimes = 1 } }),
			(0x10, 0xb0, new c2g.S_RestartGuildDungeon.data { dungeonId = 1 }));
		Job.Click("GuildLevelWindow/Btn_Start");
		Job.Click("OpenFunctionWindow/Btn_Sure");
		Job.Click("SystemPromptWindow/Grid_Btn/2Button_Accept");
		Assert.True(Job.Until(() => Job.Text("GuildLevelWindow/UIPrg_Progress/Lbl_Content") == "0.00 %"), "the restarted dungeon is not shown");
		Assert.Equal(1, Job.Game.Got<c2g.C_RestartGuildDungeon.data>(0x10, 0xb0).dungeonId);
		Assert.EndsWith("1[-]/2)", Job.Text("GuildLevelWindow/Btn_Start/Label"));
		Job.Settle();
	}

	const string Back = "PlayerResourceBarWindow/Container_Level/Btn_Back";

	// The resource bar's back on the dungeon list, come back to from a dungeon, returns to the
	// guild's grounds as the list's close does.
	[Fact]
	public void BarBackOnTheDungeonListReturnsToTheGrounds()
	{
		EnterGuild(413, 0, ScriptDungeon);
		Touch("BD_00");
		Job.Click("GuildDungeonWindow/UISv_Level/Panel/UIGrid/0001/Btn_Go");
		Assert.True(Job.Until(() => Job.Open<GuildLevelWindow>()), "the dungeon did not open");
		Job.Click(Back);
		Assert.True(Job.Until(() => Job.Open<GuildDungeonWindow>()), "the dungeon list did not open again");
		Job.Click(Back);
		Assert.True(Job.Until(() => Job.Open<GuildStageWindow>() && !Job.Open<GuildDungeonWindow>()), "the guild's grounds did not open");
	}

	// Enters the guild's home (the guild hall, BD_04) and its mercenaries.
	static void OpenMercenaries()
	{
		Touch("BD_04");
		Job.Click("GuildInfoWindow/GuildNotice/Panel/UIGrid/Btn_Friend");
		Assert.True(Job.Until(() => Job.Open<GuildMercenaryWindow>() && Job.Game.Asked(0x11, 0x30)), "the mercenaries did not open");
	}

	static core.MercenaryCardInfo.data Mercenary(int pastSeconds)
	{
		return new core.MercenaryCardInfo.data { cardSid = 3911, cid = 5, refId = 3901, level = 5, income = 120, garrPastTime = pastSeconds };
	}

	[Fact]
	public void CardSentToTheGuildAsMercenaryFillsAPlace()
	{
		EnterGuild(421);
		OpenMercenaries();
		Assert.True(Job.Until(() => Job.Text("GuildMercenaryWindow/Container_My/Lbl_Num") == "[FFFFFF]0[-]/3"), "the free places are not shown");

		Job.Game.On(0x11, 0x31, (0x11, 0x33, new c2g.S_GuildMercenaryCardAddOrUpdate.data { card = Mercenary(0) }),
			(0x11, 0x31, new c2g.S_GuildMercenaryGarrison.data { result = GeneralErrorResult.GENERAL_SUCCESS }));
		Job.Click("GuildMercenaryWindow/Container_My/Btn_Send");
		Job.Click("GuildSelectMercenaryWindow/UISv_CardList/Panel/UIWrap/Card0");
		Job.Click("SystemPromptWindow/Grid_Btn/2Button_Accept");
		Assert.True(Job.Until(() => Job.Text("GuildMercenaryWindow/Container_My/Lbl_Num") == "[FFFFFF]1[-]/3"), "the sent card does not fill a place");
		Assert.Equal(3911, Job.Game.Got<c2g.C_GuildMercenaryGarrison.data>(0x11, 0x31).sid);
		Assert.Equal("120", Job.Text("GuildMercenaryWindow/Container_My/UISv_Friend/Panel/UIGrid/Prefab_Temp/Working/Lbl_Gold"));
	}

	// A mercenary comes back only after GarrisonMinReturnTime (1800 s) in the guild.
	[Fact]
	public void MercenaryDoesNotComeBackBeforeItsTime()
	{
		EnterGuild(422, 0, () =>
		{
			c2g.S_GuildMercenaryList.data list = new c2g.S_GuildMercenaryList.data();
			list.cards.Add(Mercenary(60));
			Job.Game.On(0x11, 0x30, (0x11, 0x30, list));
		});
		OpenMercenaries();
		Job.Click("GuildMercenaryWindow/Container_My/UISv_Friend/Panel/UIGrid/Prefab_Temp/Working/Btn_Back");
		Assert.True(Job.Tip("This hero can not come back yet."), "the refusal is not shown");
		Assert.False(Job.Game.Asked(0x11, 0x32));
	}

	// Opens the guild mines from the city's challenge hub; the player has searched times mines today
	// and holds none: the manager's searches on its first mine info (reload, once in the program's
	// life, as the city opens) find none, unless the script given answers otherwise.
	static void OpenMines(int uid, int times, System.Action script = null)
	{
		Job.Script(uid);
		ScriptCards();
		Job.Game.On(0x12, 0x10, (0x12, 0x10, new c2g.S_GuildTDInfo.data { result = GeneralErrorResult.GENERAL_SUCCESS, info = new core.TDPageInfo.data { times = times } }))
			.On(0x12, 0x16, (0x12, 0x16, new c2g.S_GuildTD_SearchAtkMine.data { result = GeneralErrorResult.GENERAL_SUCCESS, info = new core.TDMineInfo.data() }))
			.On(0x12, 0x17, (0x12, 0x17, new c2g.S_GuildTD_SearchOpenMine.data { result = GeneralErrorResult.GENERAL_SUCCESS, info = new core.TDMineInfo.data() }));
		if (script != null) script();
		Job.EnterCity();
		// The city's own requests (the mine info among them) and those searches are answered first.
		Job.Settle();
		Job.Click("MainWindow/Tge_Function/PanelHorizontal/Function/Btn_Challenge");
		Job.Click("ChallengeWindow/UISv_Select/Panel/Container_TD");
		Assert.True(Job.Until(() => Job.Open<TDInfoWindow>()), "the mines did not open");
	}

	[Fact]
	public void MineFoundIsOccupiedAndItsDefenceFoughtToTheWin()
	{
		OpenMines(441, 0);
		Assert.True(Job.Until(() => Job.Text("TDInfoWindow/Find/Lbl_Cost") == "1000"), "the search's price is not shown");
		Job.Game.On(0x12, 0x17, (0x12, 0x17, new c2g.S_GuildTD_SearchOpenMine.data { result = GeneralErrorResult.GENERAL_SUCCESS, info = new core.TDMineInfo.data { mineID = 61, refid = 1, timeleft = 3600 } }));
		Job.Click("TDInfoWindow/Find/Btn_Find");
		Assert.True(Job.Until(() => Job.Text("TDInfoWindow/Find/Lbl_LevelName") == RefLevel.GetRefLevel(70010).GetName()), "the mine found is not shown");
		Assert.False(Job.Game.Got<c2g.C_GuildTD_SearchOpenMine.data>(0x12, 0x17).reload);
		Assert.Equal("500", Job.Text("TDInfoWindow/Find/Lbl_Resource"));

		Job.Game.On(0x12, 0x27, (0x12, 0x27, new c2g.S_GuildTD_BeginObtainMine.data { result = GeneralErrorResult.GENERAL_SUCCESS }))
			.On(0x12, 0x26, (0x12, 0x26, new c2g.S_GuildTD_ObtainMine.data { result = GeneralErrorResult.GENERAL_SUCCESS, mineId = 61, prizeList = { new core.UniformItem.data { itemID = 19002, count = 500 } } }));
		Job.Click("TDInfoWindow/MineInfo/Btn_Fight");
		Assert.True(Job.Until(() => Job.Open<TDTeamWindow>()), "the team for the mine did not open");
		Job.Click("TDTeamWindow/Btn_EnterFight");
		Job.Until(() => false, 1);
		Assert.False(Job.Game.Asked(0x12, 0x27));
		Job.Click("TDTeamWindow/UISv_CardList/Panel/UIWrap/Card0");
		Job.Click("TDTeamWindow/Btn_EnterFight");
		Assert.True(Job.Until(() => Job.Game.Asked(0x12, 0x27)), "the occupation's fight was not asked for");
		Assert.Equal(61, Job.Game.Got<c2g.C_GuildTD_BeginObtainMine.data>(0x12, 0x27).mineId);
		Assert.Same(Singleton<CardListMgr>.Instance.GetPlayerCardInfo(3911), Singleton<GuildTDMgr>.Instance.teamDatas_Temp[0].recordBattle[0]);

		// The defence runs on its own until its one monster (card 70002) falls; the mine is claimed
		// (C1226) and the reply opens the win window with the mine and its prize, whose return leads
		// back to the mines.
		Assert.True(Job.Until(() => Job.Game.Asked(0x12, 0x26), 120), "the mine was not claimed");
		Assert.Equal(61, Job.Game.Got<c2g.C_GuildTD_ObtainMine.data>(0x12, 0x26).mineId);
		Assert.True(Job.Until(() => Job.Open<TDWinWindow>()), "the win window did not open");
		Assert.Contains(RefLevel.GetRefLevel(70010).GetName(), Job.Text("TDWinWindow/Lbl_Reward"));
		Assert.True(Job.Until(() => Job.Text("TDWinWindow/Lbl_Reward2") == "500"), "the prize is not shown");
		Job.Click("TDWinWindow/Container_Btn/Btn_OneMoreTime");
		Assert.True(Job.Until(() => Singleton<StageMgr>.Instance.GameScene == GameStage.City && !Singleton<StageMgr>.Instance.isLoading && Job.Open<TDInfoWindow>()), "the mines did not open again");

		// The mines' records (C1223) list the fights on the player's mines.
		c2g.S_GuildTD_QueryDefenceRecordList.data records = new c2g.S_GuildTD_QueryDefenceRecordList.data();
		records.summaryList.Add(new core.FightReviewInfo.summary { fightId = 91, fightType = 1, result = 1, saveTime = 1000, sideInfo = new core.FightReviewInfo.summarySideInfo { cid = 72, name = "Rival", teamLevel = 12 } });
		Job.Game.On(0x12, 0x23, (0x12, 0x23, records));
		Job.Click("TDInfoWindow/MineInfo/Btn_Record");
		Assert.True(Job.Until(() => Job.Open<TDRecordWindow>() && Job.Widget("TDRecordWindow/UISv_RecordList/Panel/UIGrid").transform.childCount == 1), "the records are not listed");
		Assert.Equal("Rival", Job.Widget("TDRecordWindow/UISv_RecordList/Panel/UIGrid").transform.GetChild(0).GetChildControl<UILabelEx>("Lbl_OppoName").text);

		// A record's details (C1224) show the fight's damage.
		Job.Game.On(0x12, 0x24, (0x12, 0x24, new c2g.S_GuildTD_QueryDefenceRecordDetail.data { fightDetail = new core.FightReviewInfo.data { result = 1 } }));
		Job.Click("TDRecordWindow/UISv_RecordList/Panel/UIGrid/999999999999000/Btn_Damage");
		Assert.True(Job.Until(() => Job.Open<ArenaDamageStatisticsWindow>()), "the record's details did not open");
		Assert.Equal(91, Job.Game.Got<c2g.C_GuildTD_QueryDefenceRecordDetail.data>(0x12, 0x24).fightID);
	}

	// The player's mine 61 (gold, refid 1) in the state given, for the seconds given, with the
	// player's card at its first point or with no team.
	static core.TDMineInfo.data Mine(TDMineStatus status, int seconds, bool team)
	{
		core.TDMineInfo.data mine = new core.TDMineInfo.data { mineID = 61, refid = 1, status = (int)status, timeleft = seconds, ownerCid = 5, ownerName = "Hero" };
		mine.teams.Add(team ? new core.TDDefenceTeam.data { ownerCid = 5, cards = { new core.CardInfo.data { sId = 3911, refId = 70001, level = 5, quality = 1, starLevel = 1 } } } : new core.TDDefenceTeam.data());
		mine.teams.Add(new core.TDDefenceTeam.data());
		mine.teams.Add(new core.TDDefenceTeam.data());
		return mine;
	}

	// A mine taken, its points empty, gets the player's card as its first point's defence (C1215);
	// once mined, its prize is claimed (C1218) and the mine is gone.
	[Fact]
	public void MineGetsItsDefenceAndItsPrizeIsClaimed()
	{
		OpenMines(443, 0, () => Job.Game.On(0x12, 0x10, (0x12, 0x10, new c2g.S_GuildTDInfo.data { info = new core.TDPageInfo.data { mines = { Mine(TDMineStatus.Collectable, 3600, false) } } })));
		Job.Settle();
		Job.Game.On(0x12, 0x15, (0x12, 0x1a, new c2g.S_GuildTD_AddOrUpdateMine.data { info = Mine(TDMineStatus.Collecting, 5, true) }), (0x12, 0x15, new c2g.S_GuildTD_MineGarrsion.data()));
		Job.Click("TDInfoWindow/Container_State/Point1/Btn_Send");
		// A window opened by a touch draws its team at the frame's end.
		Job.Until(() => false, 0.2f);
		Job.Click("TDDefenceWindow/UISv_CardList/Panel/UIWrap/Card0");
		Job.Click("TDDefenceWindow/Btn_SaveTeam");
		Job.Widget("TDInfoWindow/Container_State/Point1/Btn_Mine");
		c2g.C_GuildTD_MineGarrsion.data sent = Job.Game.Got<c2g.C_GuildTD_MineGarrsion.data>(0x12, 0x15);
		Assert.Equal(new[] { 61, 1, 3911, 0, 0, 0 }, new[] { sent.mineId, sent.position }.Concat(sent.cards));

		Job.Game.On(0x12, 0x18, (0x12, 0x1b, new c2g.S_GuildTD_RemoveMine.data { mineID = 61 }),
			(0x12, 0x18, new c2g.S_GuildTD_AcceptMinePrize.data { prize = { new core.UniformItem.data { itemID = 19002, count = 500 } } }));
		Job.Click("TDInfoWindow/OutPut/Btn_Get");
		Assert.True(Job.Until(() => Job.Open<GetRewardWindow>()), "the prize is not shown");
		Assert.Equal(61, Job.Game.Got<c2g.C_GuildTD_AcceptMinePrize.data>(0x12, 0x18).mineId);
		Assert.True(Job.Until(() => Job.Text("TDInfoWindow/Find/Lbl_Cost") == "1000"), "the search is not offered again");
	}

	// With no fights left the player buys one (C1212) for 20 crystals, then plunders a
	// rival's mine (C1221) with the card; the fight's result (C1222) shows the gold won.
	[Fact]
	public void FightIsBoughtAndAMinePlunderedToItsResult()
	{
		core.TDMineInfo.data rival = new core.TDMineInfo.data { mineID = 71, refid = 1, ownerCid = 72, ownerName = "Rival", attackTimeRemain = 1800, totalIncome = 5000 };
		rival.teams.Add(new core.TDDefenceTeam.data { ownerCid = 72, cards = { new core.CardInfo.data { sId = 81, refId = 101, level = 12, quality = 1, starLevel = 3 } } });
		OpenMines(444, 0, () => Job.Game.On(0x12, 0x16, (0x12, 0x16, new c2g.S_GuildTD_SearchAtkMine.data { info = rival })));
		Job.Click("TDInfoWindow/MineInfo/Btn_Steal");
		Job.Game.On(0x12, 0x12, (0x12, 0x11, new c2g.S_GuildTD_UpdateFightTimes.data { times = 1 }), (0x12, 0x12, new c2g.S_GuildTD_BuyFightTimes.data()));
		Job.Click("TDMapViewWindow/Btn_Fight");
		Job.Click("SystemPromptWindow/Grid_Btn/2Button_Accept");
		Assert.True(Job.Until(() => Job.Text("TDMapViewWindow/Group_TDActivity/Lbl_Value") == "[FFFFFF]1[-]/10"), "the fight bought is not shown");
		Assert.Equal(1, Job.Game.Got<c2g.C_GuildTD_BuyFightTimes.data>(0x12, 0x12).times);

		Job.Game.On(0x12, 0x21, (0x12, 0x21, new c2g.S_GuildTD_BeginFight.data { fightID = 95, cardHpList = { new core.TDMineInfo.tdCardInfo { sid = 81, curHp = 100, maxHp = 1000 } } }))
			.On(0x12, 0x22, (0x12, 0x22, new c2g.S_GuildTD_CommitFightResult.data { prize = { new core.UniformItem.data { itemID = 19002, count = 1000 } } }));
		Job.Click("TDMapViewWindow/Btn_Fight");
		Job.Until(() => false, 0.2f);
		Job.Click("TDStealWindow/UISv_CardList/PanelSelf/UIWrap/Card0");
		Job.Click("TDStealWindow/Btn_Fight");
		Job.Click("SystemPromptWindow/Grid_Btn/2Button_Accept");
		Assert.True(Job.Until(() => Job.Game.Asked(0x12, 0x21)), "the plunder was not asked for");
		Assert.Equal(71, Job.Game.Got<c2g.C_GuildTD_BeginFight.data>(0x12, 0x21).mineId);
		Assert.True(Job.Until(() => Job.Open<ArenaResultWindow>(), 120), "the fight's result did not open");
		c2g.C_GuildTD_CommitFightResult.data commit = Job.Game.Got<c2g.C_GuildTD_CommitFightResult.data>(0x12, 0x22);
		Assert.Equal(95L, commit.fightID);
		Assert.Equal(core.ProtoEnum.FightResult.Success, commit.fightResult);
		Assert.Equal("1000", Job.Text("ArenaResultWindow/TD_Win/3500000/Lbl_Num"));
	}

	// The first rival's mine found has three defence teams, the one found by searching again has
	// one: the plunder fights that one team (card 81) only.
	[Fact]
	public void PlunderAfterASecondSearchFightsOnlyTheNewMinesDefence()
	{
		core.TDMineInfo.data first = new core.TDMineInfo.data { mineID = 73, refid = 1, ownerCid = 74, ownerName = "Other", attackTimeRemain = 1800, totalIncome = 10000 };
		for (int i = 0; i < 3; i++)
			first.teams.Add(new core.TDDefenceTeam.data { ownerCid = 74, cards = { new core.CardInfo.data { sId = 91 + i, refId = 101, level = 12, quality = 1, starLevel = 3 } } });
		core.TDMineInfo.data rival = new core.TDMineInfo.data { mineID = 71, refid = 1, ownerCid = 72, ownerName = "Rival", attackTimeRemain = 1800, totalIncome = 5000 };
		rival.teams.Add(new core.TDDefenceTeam.data { ownerCid = 72, cards = { new core.CardInfo.data { sId = 81, refId = 101, level = 12, quality = 1, starLevel = 3 } } });
		OpenMines(445, 0, () => Job.Game.On(0x12, 0x16, (0x12, 0x16, new c2g.S_GuildTD_SearchAtkMine.data { info = first })));
		Job.Click("TDInfoWindow/MineInfo/Btn_Steal");
		string found = Job.Text("TDMapViewWindow/Lbl_Resource");
		Job.Game.On(0x12, 0x16, (0x12, 0x16, new c2g.S_GuildTD_SearchAtkMine.data { info = rival }));
		Job.Click("TDMapViewWindow/Btn_Search");
		Assert.True(Job.Until(() => Job.Text("TDMapViewWindow/Lbl_Resource") != found), "the mine found again is not shown");

		Job.Game.On(0x12, 0x12, (0x12, 0x11, new c2g.S_GuildTD_UpdateFightTimes.data { times = 1 }), (0x12, 0x12, new c2g.S_GuildTD_BuyFightTimes.data()));
		Job.Click("TDMapViewWindow/Btn_Fight");
		Job.Click("SystemPromptWindow/Grid_Btn/2Button_Accept");
		Assert.True(Job.Until(() => Job.Text("TDMapViewWindow/Group_TDActivity/Lbl_Value") == "[FFFFFF]1[-]/10"), "the fight bought is not shown");
		Job.Game.On(0x12, 0x21, (0x12, 0x21, new c2g.S_GuildTD_BeginFight.data { fightID = 95, cardHpList = { new core.TDMineInfo.tdCardInfo { sid = 81, curHp = 100, maxHp = 1000 } } }))
			.On(0x12, 0x22, (0x12, 0x22, new c2g.S_GuildTD_CommitFightResult.data()));
		Job.Click("TDMapViewWindow/Btn_Fight");
		Job.Until(() => false, 0.2f);
		Job.Click("TDStealWindow/UISv_CardList/PanelSelf/UIWrap/Card0");
		Job.Click("TDStealWindow/Btn_Fight");
		Job.Click("SystemPromptWindow/Grid_Btn/2Button_Accept");
		Assert.True(Job.Until(() => Job.Game.Asked(0x12, 0x22), 120), "the fight's result was not committed");
		c2g.C_GuildTD_CommitFightResult.data commit = Job.Game.Got<c2g.C_GuildTD_CommitFightResult.data>(0x12, 0x22);
		Assert.Equal(71, commit.mineId);
		Assert.Equal(new[] { 81 }, commit.cardHpList.cardHp.Select(card => card.sid));
	}

	// With no rival's mine found yet, the steal button searches for one (C1216) and takes no second
	// touch until that search's reply, which opens the mine found.
	[Fact]
	public void StealSearchesOnceUntilTheReply()
	{
		core.TDMineInfo.data rival = new core.TDMineInfo.data { mineID = 71, refid = 1, ownerCid = 72, ownerName = "Rival", attackTimeRemain = 1800, totalIncome = 5000 };
		rival.teams.Add(new core.TDDefenceTeam.data { ownerCid = 72, cards = { new core.CardInfo.data { sId = 81, refId = 101, level = 12, quality = 1, starLevel = 3 } } });
		OpenMines(446, 0);
		Job.Game.On(0x12, 0x16, (0x12, 0x16, new c2g.S_GuildTD_SearchAtkMine.data { info = rival }));
		Job.Game.Forget();
		GameObject steal = Job.Widget("TDInfoWindow/MineInfo/Btn_Steal");
		Job.Click("TDInfoWindow/MineInfo/Btn_Steal");
		Assert.False(UICamera.Click(steal));
		Assert.True(Job.Until(() => Job.Open<TDMapViewWindow>()), "the mine found did not open");
		Assert.False(Job.Game.Got<c2g.C_GuildTD_SearchAtkMine.data>(0x12, 0x16).reload);
		// The map view closes this window; its button waits enabled for the return.
		Assert.True(steal.GetComponent<UIButton>().isEnabled);
	}

	// A search costs TD_SearchMineCost_Base (1000) gold and TD_SearchMineCost_Adv (1000) more for
	// each search made today; after three searches the 4000 asked is more than the player's 3456.
	[Fact]
	public void SearchIsNotSentWhenThePlayerCannotPay()
	{
		OpenMines(442, 3);
		Assert.True(Job.Until(() => Job.Text("TDInfoWindow/Find/Lbl_Cost") == "4000"), "the search's price is not shown");
		Job.Click("TDInfoWindow/Find/Btn_Find");
		Assert.True(Job.Until(() => Job.Open<SystemPromptWindow>()), "the refusal is not shown");
		Assert.Equal("[38210c]Not enough gold. Buy more?[-]", Job.Text("SystemPromptWindow/Lbl_Content"));
		Job.Click("SystemPromptWindow/Grid_Btn/1Button_Cancel");
		// Only the manager's own search on its first mine info (reload) may have been sent.
		c2g.C_GuildTD_SearchOpenMine.data sent = Job.Game.Got<c2g.C_GuildTD_SearchOpenMine.data>(0x12, 0x17);
		Assert.True(sent == null || sent.reload);
	}
}
