// Ranked arena: the arena button opens ArenaPrepare, whose requests (C0601, C0621) fill the
// player's grade and rank and the opponents sorted by score; the ranking (C0605) lists the best;
// a challenge sends C0630 with the opponent's id, the reply starts the fight once the opponent's
// team (C0634) is known; the fight runs on its own to its end, its result goes out (C0633) and the
// reply opens the result window with the score and gold won, whose return leads back to the arena.
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Sky arena: the challenge window's sky arena opens SkyArena with the run the server pushed;
// its fight button opens the opponents (C0671), and a challenge (C0672) starts the manual arena
// fight against the opponent's team (C0634) with the combat window; its result (C0673) opens the
// result window with the gold won, whose return leads back to the sky arena.
public class ArenaTests
{
	// After Job.Script: once no stage is loading, the city entered with an empty card list and team (another test's cards
	// left in the team would be drawn), the server's push of the player's grid settings (room for
	// 50 unworn equips) and any more pushes after the bag (C0801); runs frames until the city's
	// load has ended.
	public static void EnterCity(params (int op, int sub, object body)[] pushes)
	{
		EnterCity(0, pushes);
	}

	// The same, with a card of that refId (sId 11, level 10) alone in the normal and arena teams.
	public static void EnterCity(int card, params (int op, int sub, object body)[] pushes)
	{
		c2g.S_CardList.data cards = new c2g.S_CardList.data { success = true };
		List<(int, int, object)> teams = new List<(int, int, object)>();
		foreach (TeamType type in card == 0 ? new[] { TeamType.Normal } : new[] { TeamType.Normal, TeamType.Arena })
		{
			c2g.S_GetCardTeam.data team = new c2g.S_GetCardTeam.data { ret = core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS, teamType = (int)type };
			team.battleCards.AddRange(new[] { card == 0 ? 0 : 11, 0, 0, 0 });
			teams.Add((3, 8, team));
		}
		if (card != 0)
			cards.cards.Add(new core.CardInfo.data { sId = 11, refId = card, level = 10, starLevel = 1, quality = 1 });
		c2g.S_SettingList.data settings = new c2g.S_SettingList.data();
		settings.lst.Add(new core.SettingInfo.data { type = 4, extend = 50 });
		List<(int, int, object)> afterBag = new List<(int, int, object)> { (8, 1, null), (11, 15, settings) };
		afterBag.AddRange(pushes);
		Job.Game.On(3, 1, (3, 1, cards)).On(3, 8, teams.ToArray()).On(8, 1, afterBag.ToArray());
		// A stage load that an earlier test left running would refuse the logout to the login.
		Job.Until(() => !Singleton<StageMgr>.Instance.isLoading);
		Job.EnterCity();
		Assert.True(Job.Until(() => !Singleton<StageMgr>.Instance.isLoading), "the city's load did not end");
	}

	[Fact]
	public void ArenaShowsOpponentsAndAChallengeIsFoughtToItsResult()
	{
		Job.Script(301);
		EnterCity(70001);
		c2g.S_RefreshArenaDefenders.data defenders = new c2g.S_RefreshArenaDefenders.data { refreshCount = 1 };
		defenders.defenders.Add(new core.PlayerRankInfo.data { cid = 71, name = "Rival", teamLevel = 9, score = 1200, rank = 4 });
		defenders.defenders.Add(new core.PlayerRankInfo.data { cid = 72, name = "Weak", teamLevel = 3, score = 100, rank = 40 });
		Job.Game.On(6, 1, (6, 1, new c2g.S_QueryPlayerArenaInfo.data { cId = 5, score = 500, ranking = 17, rowWin = 2, totalWin = 11, todayFightCount = 4 }))
			.On(6, 0x21, (6, 0x21, defenders));
		Job.Click("MainWindow/Tge_Function/PanelHorizontal/Function/Btn_Pvp");
		Assert.True(Job.Until(() => Job.Open<ArenaPrepareWindow>()));
		Assert.True(Job.Until(() => Job.Text("ArenaPrepareWindow/Lbl_Ranking") == "17"));
		Assert.Equal("Weak", Job.Text("ArenaPrepareWindow/Spt_Opponent1/Lbl_Name"));
		Assert.Equal("Rival", Job.Text("ArenaPrepareWindow/Spt_Opponent2/Lbl_Name"));
		Assert.Equal("III", Job.Text("ArenaPrepareWindow/Lbl_Grade"));

		// The ranking (C0605): this season's first ten, with the player's own row marked.
		c2g.S_QueryArenaRankingList.data ranks = new c2g.S_QueryArenaRankingList.data();
		ranks.current.Add(new core.PlayerRankInfo.data { cid = 71, name = "Rival", score = 1200 });
		ranks.current.Add(new core.PlayerRankInfo.data { cid = 5, name = "Hero", score = 500 });
		Job.Game.On(6, 5, (6, 5, ranks));
		Job.Click("ArenaPrepareWindow/Btn_Rank");
		Assert.True(Job.Until(() => Job.Open<ArenaRankWindow>() && Job.Widget("ArenaRankWindow/UISv_RankList/Panel/UIGrid").transform.childCount == 2), "the ranking is not shown");
		Transform rows = Job.Widget("ArenaRankWindow/UISv_RankList/Panel/UIGrid").transform;
		Assert.Equal("Hero", rows.GetChild(1).GetChildControl<UILabelEx>("Lbl_PlayerName").text);
		Assert.True(rows.GetChild(1).Find("Spt_SignMe").gameObject.activeSelf);
		Assert.False(rows.GetChild(0).Find("Spt_SignMe").gameObject.activeSelf);
		Job.Click("ArenaRankWindow/Btn_Out");

		c2g.S_QueryArenaTeamInfo.data team = new c2g.S_QueryArenaTeamInfo.data { success = true, cId = 72, teamIndex = (int)TeamType.Arena };
		team.arenaInfo.Add(defenders.defenders[1]);
		team.guildPVPLv = -1;
		team.cards.Add(new core.CardInfo.data { sId = 7201, cid = 72, refId = 70002, level = 10, starLevel = 1, quality = 1 });
		Job.Game.On(6, 0x34, (6, 0x34, team));
		Job.Game.On(6, 0x30, (6, 0x30, new c2g.S_BeginArenaFight.data { fightId = 900, defenderCid = 72 }));
		Job.Game.On(6, 0x33, (6, 0x33, new c2g.S_CommitArenaFight.data { score = 530, addScore = 30, addGold = 200 }));
		Job.Click("ArenaPrepareWindow/Spt_Opponent1/Btn_Challenge");
		Assert.True(Job.Until(() => Job.Game.Got<c2g.C_BeginArenaFight.data>(6, 0x30) != null));
		Assert.Equal(72, Job.Game.Got<c2g.C_BeginArenaFight.data>(6, 0x30).defenderCid);
		Assert.True(Job.Until(() => Job.Game.Asked(6, 0x33), 120), "the fight's result was not committed");
		c2g.C_CommitArenaFight.data commit = Job.Game.Got<c2g.C_CommitArenaFight.data>(6, 0x33);
		Assert.Equal(900, commit.fightId);
		Assert.Equal(core.ProtoEnum.FightResult.Success, commit.result);
		Assert.True(Job.Until(() => Job.Open<ArenaResultWindow>()), "the result window did not open");
		Assert.Equal("Hero", Job.Text("ArenaResultWindow/VSInfo/Lbl_NameLeft"));
		Assert.Equal("Weak", Job.Text("ArenaResultWindow/VSInfo/Lbl_NameRight"));
		Assert.Equal("500", Job.Text("ArenaResultWindow/Container_Score/Lbl_Now"));
		Assert.True(Job.Until(() => Job.Text("ArenaResultWindow/Lbl_Gold") == "200" && Job.Text("ArenaResultWindow/Container_Score/Lbl_Add") == "30"), "the gold and score won are not shown");
		// Its return (one more time) goes back to the arena.
		Job.Click("ArenaResultWindow/Container_Btn/Btn_OneMoreTime");
		Assert.True(Job.Until(() => Singleton<StageMgr>.Instance.GameScene == GameStage.City && !Singleton<StageMgr>.Instance.isLoading && Job.Open<ArenaPrepareWindow>()), "the arena did not open again");
		Job.Settle();
	}

	// An opponent with no arena team: its portrait asks for the arena team (C0634), the empty
	// answer asks for the normal team once, and that one's empty answer asks for nothing more.
	[Fact]
	public void OpponentWithNoTeamIsAskedForItsNormalTeamOnce()
	{
		Job.Script(306);
		EnterCity(70001);
		c2g.S_RefreshArenaDefenders.data defenders = new c2g.S_RefreshArenaDefenders.data { refreshCount = 1 };
		defenders.defenders.Add(new core.PlayerRankInfo.data { cid = 72, name = "Weak", teamLevel = 3, score = 100, rank = 40 });
		Job.Game.On(6, 1, (6, 1, new c2g.S_QueryPlayerArenaInfo.data { cId = 5, score = 500, ranking = 17 })).On(6, 0x21, (6, 0x21, defenders))
			.Load(Newtonsoft.Json.Linq.JArray.Parse(@"[
				{""request"": ""06 34"", ""replies"": [{""reply"": ""06 34"", ""type"": ""c2g.S_QueryArenaTeamInfo.data"", ""body"": {""success"": true, ""cId"": 72, ""teamIndex"": 1}}]},
				{""request"": ""06 34"", ""replies"": [{""reply"": ""06 34"", ""type"": ""c2g.S_QueryArenaTeamInfo.data"", ""body"": {""success"": true, ""cId"": 72, ""teamIndex"": 0}}]}]"));
		Job.Click("MainWindow/Tge_Function/PanelHorizontal/Function/Btn_Pvp");
		Assert.True(Job.Until(() => Job.Open<ArenaPrepareWindow>() && Job.Text("ArenaPrepareWindow/Spt_Opponent1/Lbl_Name") == "Weak"), "the opponent is not shown");
		Job.Click("ArenaPrepareWindow/Spt_Opponent1/Spt_Portrait");
		Assert.True(Job.Until(() => Job.Game.Got<c2g.C_QueryArenaTeamInfo.data>(6, 0x34)?.teamType == (int)TeamType.Normal), "the normal team was not asked for");
		Job.Until(() => false, 1);
		Job.Game.Forget();
		Job.Until(() => false, 2);
		Assert.False(Job.Game.Asked(6, 0x34), "the team is asked for again and again");
		Job.Settle();
	}

	// A refresh (C0621 again) that brings fewer opponents hides the rows past them.
	[Fact]
	public void RefreshWithFewerOpponentsHidesTheRowsPastThem()
	{
		Job.Script(306);
		EnterCity();
		c2g.S_RefreshArenaDefenders.data defenders = new c2g.S_RefreshArenaDefenders.data { refreshCount = 2 };
		defenders.defenders.Add(new core.PlayerRankInfo.data { cid = 71, name = "Rival", teamLevel = 9, score = 1200, rank = 4 });
		defenders.defenders.Add(new core.PlayerRankInfo.data { cid = 72, name = "Weak", teamLevel = 3, score = 100, rank = 40 });
		c2g.S_RefreshArenaDefenders.data refreshed = new c2g.S_RefreshArenaDefenders.data { refreshCount = 1 };
		refreshed.defenders.Add(new core.PlayerRankInfo.data { cid = 73, name = "New", teamLevel = 5, score = 400, rank = 20 });
		Job.Game.On(6, 1, (6, 1, new c2g.S_QueryPlayerArenaInfo.data { cId = 5, todayFightCount = 4 })).On(6, 0x21, (6, 0x21, defenders));
		Job.Click("MainWindow/Tge_Function/PanelHorizontal/Function/Btn_Pvp");
		Assert.True(Job.Until(() => Job.Open<ArenaPrepareWindow>() && GameObject.Find("UI Root/ArenaPrepareWindow/Spt_Opponent2") != null));
		Job.Game.On(6, 0x21, (6, 0x21, refreshed));
		Job.Click("ArenaPrepareWindow/Btn_Refresh");
		Assert.True(Job.Until(() => Job.Text("ArenaPrepareWindow/Spt_Opponent1/Lbl_Name") == "New"), "the refreshed opponent is not shown");
		Assert.Null(GameObject.Find("UI Root/ArenaPrepareWindow/Spt_Opponent2"));
		Job.Settle();
	}

	// The cooldown reset costs the price of today's reset tier and is sent only when the player's
	// crystals (78) cover it.
	[Fact]
	public void CooldownResetIsSentOnlyWhenTheCrystalsCoverItsPrice()
	{
		Job.Script(302);
		EnterCity();
		Job.Game.On(6, 1, (6, 1, new c2g.S_QueryPlayerArenaInfo.data { cId = 5, todayFightCount = 2, cdtime = 60000, resetCDTimes = 1 }))
			.On(6, 0x31, (6, 0x31, new c2g.S_ResetArenaFightCooldown.data()), (6, 1, new c2g.S_QueryPlayerArenaInfo.data { cId = 5, todayFightCount = 2, cdtime = 60000, resetCDTimes = 2 }));
		Job.Click("MainWindow/Tge_Function/PanelHorizontal/Function/Btn_Pvp");
		Assert.True(Job.Until(() => Singleton<ArenaMgr>.Instance.playerArenaInfo.todayResetCDCounts == 1));
		Job.Click("ArenaPrepareWindow/Btn_Reset");
		Job.Click("SystemPromptWindow/Grid_Btn/2Button_Accept");
		Assert.True(Job.Until(() => Singleton<ArenaMgr>.Instance.playerArenaInfo.todayResetCDCounts == 2), "the reset at 50 crystals was not sent");

		Job.Game.Forget();
		Job.Click("ArenaPrepareWindow/Btn_Reset");
		Job.Click("SystemPromptWindow/Grid_Btn/2Button_Accept");
		Job.Until(() => false, 1);
		Assert.False(Job.Game.Asked(6, 0x31), "a reset at 100 crystals was sent with 78");
		Job.Settle();
	}

	// The records button is flagged for a defence the player lost (result 1 of a defence, type 1)
	// newer than the last one flagged, whose time is kept with the player's settings: at the next
	// login that defence and a newer one the player won leave it unflagged.
	[Fact]
	public void RecordsAreFlaggedOnlyForANewLostDefence()
	{
		long now = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds;
		c2g.S_QueryArenaFightReviewList.data records = new c2g.S_QueryArenaFightReviewList.data { cId = 5 };
		records.reviews.Add(new core.FightReviewInfo.summary { fightId = 2, fightType = 1, result = 1, saveTime = now,
			sideInfo = new core.FightReviewInfo.summarySideInfo { cid = 72, name = "Weak" }, ourInfo = new core.FightReviewInfo.summarySideInfo { cid = 5, name = "Hero" } });
		// The next login's records add a newer defence that the player won.
		foreach (bool flagged in new[] { true, false })
		{
			Job.Script(304);
			EnterCity();
			Job.Game.On(6, 0x11, (6, 0x11, records));
			Job.Click("MainWindow/Tge_Function/PanelHorizontal/Function/Btn_Pvp");
			Assert.True(Job.Until(() => Job.Open<ArenaPrepareWindow>() && Job.Game.Asked(6, 0x11) && Singleton<ReConnectTimer>.Instance.WaitListExist() == null));
			Engine.Step(0.05f);
			Assert.Equal(flagged, GameObject.Find("UI Root/ArenaPrepareWindow/Btn_Record/Spt_Flag") != null);
			// The records (C0611 again) list the fights, the newest first.
			Job.Click("ArenaPrepareWindow/Btn_Record");
			Transform rows = Job.Widget("ArenaRecordWindow/UISv_RecordList/Panel/UIGrid").transform;
			Assert.True(Job.Until(() => rows.childCount == records.reviews.Count), "the records are not shown");
			Assert.Equal(records.reviews[records.reviews.Count - 1].sideInfo.name, rows.GetChild(0).GetChildControl<UILabelEx>("Lbl_OppoName").text);
			records.reviews.Add(new core.FightReviewInfo.summary { fightId = 1, fightType = 1, result = 0, saveTime = now + 1000,
				sideInfo = new core.FightReviewInfo.summarySideInfo { cid = 71, name = "Rival" }, ourInfo = new core.FightReviewInfo.summarySideInfo { cid = 5, name = "Hero" } });
			Job.Settle();
		}
	}

	// With no fights left the count button shows; VIP 0 may buy none a day: the tip says so and
	// nothing is sent.
	[Fact]
	public void FightsAreNotSoldPastTheVipLimit()
	{
		Job.Script(303);
		EnterCity();
		Job.Game.On(6, 1, (6, 1, new c2g.S_QueryPlayerArenaInfo.data { cId = 5 }));
		Job.Click("MainWindow/Tge_Function/PanelHorizontal/Function/Btn_Pvp");
		Job.Click("ArenaPrepareWindow/Btn_ResetCount");
		Assert.True(Job.Tip(GameMessage.GetLang("BuyArenaFightTimet")), "the refusal is not shown");
		Assert.False(Job.Open<SystemPromptWindow>());
		Assert.False(Job.Game.Asked(6, 0x32));
		Job.Settle();
	}

	// VIP 3 may buy fights once a day: with none left, the fights are bought at the first tier's
	// price (C0632) and the count the server gives back is shown.
	[Fact]
	public void FightsAreBoughtWithinTheVipLimit()
	{
		Job.Script(305);
		EnterCity((2, 7, new c2g.S_PlayerVipChange.data { vipLvl = 3 }));
		Job.Game.On(6, 1, (6, 1, new c2g.S_QueryPlayerArenaInfo.data { cId = 5 }))
			.On(6, 0x32, (6, 0x32, new c2g.S_ResetArenaDailyFightCount.data()), (6, 1, new c2g.S_QueryPlayerArenaInfo.data { cId = 5, todayFightCount = 5, todayResetFightCountTimes = 1 }));
		Job.Click("MainWindow/Tge_Function/PanelHorizontal/Function/Btn_Pvp");
		Assert.True(Job.Until(() => Job.Text("ArenaPrepareWindow/Lbl_FightTime") == "0/5"));
		Job.Click("ArenaPrepareWindow/Btn_ResetCount");
		Assert.True(Job.Until(() => Job.Text("SystemPromptWindow/Lbl_Content").Contains("Spend 50 crystals")), "the price is not shown");
		Job.Click("SystemPromptWindow/Grid_Btn/2Button_Accept");
		Assert.True(Job.Until(() => Job.Text("ArenaPrepareWindow/Lbl_FightTime") == "5/5"), "the fights bought are not shown");
		Assert.True(Job.Game.Asked(6, 0x32));
		Job.Settle();
	}

	// The city, with the server's push of the sky arena's run after the bag (C0801). The runs of
	// these tests have the same wins, as a change of wins plays its animation over the next frames.
	static void EnterWithSkyRun(int uid, core.TJArenaInfo.data run)
	{
		Job.Script(uid);
		EnterCity(70001, (6, 0x70, new c2g.S_RefreshTJArenaPanel.data { arena = run }));
		Assert.True(Job.Until(() => Singleton<SkyArenaMgr>.Instance.skyArenaData.winTotal == run.winTotal && !Singleton<StageMgr>.Instance.isLoading), "the sky arena's run was not pushed");
		Job.Click("MainWindow/Tge_Function/PanelHorizontal/Function/Btn_Challenge");
		Assert.True(Job.Until(() => Job.Open<ChallengeWindow>()));
		Job.Click("ChallengeWindow/UISv_Select/Panel/Container_SkyArena");
		Assert.True(Job.Until(() => Job.Open<SkyArenaWindow>()), "the sky arena did not open");
	}

	[Fact]
	public void SkyArenaChallengeIsFoughtToItsResult()
	{
		EnterWithSkyRun(351, new core.TJArenaInfo.data { remain = 3, winTotal = 12, win = 2, grade = 1 });
		Assert.Equal("12", Job.Text("SkyArenaWindow/Panel_Win/Lbl_AllWinNum"));
		Assert.Equal("3", Job.Text("SkyArenaWindow/Lbl_FightTime"));
		Assert.Equal("500", Job.Text("SkyArenaWindow/Panel_Win/Lbl_Money"));

		c2g.S_GetTJArenaDefenders.data defenders = new c2g.S_GetTJArenaDefenders.data();
		defenders.defenders.Add(new core.TJArenaDefender.data { cid = 81, name = "Sky", grade = 2, score = 300 });
		c2g.S_QueryArenaTeamInfo.data team = new c2g.S_QueryArenaTeamInfo.data { success = true, cId = 81, teamIndex = (int)TeamType.Arena, guildPVPLv = -1 };
		team.arenaInfo.Add(new core.PlayerRankInfo.data { cid = 81, name = "Sky" });
		team.cards.Add(new core.CardInfo.data { sId = 8101, cid = 81, refId = 70002, level = 10, starLevel = 1, quality = 1 });
		Job.Game.On(6, 0x71, (6, 0x71, defenders)).On(6, 0x34, (6, 0x34, team))
			.On(6, 0x72, (6, 0x72, new c2g.S_BeginTJArenaFight.data { fightId = 77, defenderCid = 81 }));
		Job.Click("SkyArenaWindow/Btn_Fight");
		Assert.True(Job.Until(() => Job.Open<SkyArenaSelectWindow>()));
		Assert.True(Job.Until(() => Job.Text("SkyArenaSelectWindow/Spt_Opponent1/Lbl_Name") == "Sky"), "the opponents are not shown");
		Job.Game.On(6, 0x73, (6, 0x73, new c2g.S_CommitTJArenaFightResult.data { gold = 150 }));
		Job.Click("SkyArenaSelectWindow/Spt_Opponent1/Btn_Challenge");
		Assert.True(Job.Until(() => Job.Game.Asked(6, 0x73), 120), "the fight's result was not committed");
		Assert.Equal(81, Job.Game.Got<c2g.C_BeginTJArenaFight.data>(6, 0x72).defenderCid);
		c2g.C_CommitTJArenaFightResult.data commit = Job.Game.Got<c2g.C_CommitTJArenaFightResult.data>(6, 0x73);
		Assert.Equal(77, commit.curFightId);
		Assert.Equal(core.ProtoEnum.TJArenaFightResult.TJARENA_FIGHT_WIN, commit.result);
		Assert.True(Job.Until(() => Job.Open<ArenaResultWindow>()), "the result window did not open");
		Assert.Equal("Hero", Job.Text("ArenaResultWindow/VSInfo/Lbl_NameLeft"));
		Assert.Equal("Sky", Job.Text("ArenaResultWindow/VSInfo/Lbl_NameRight"));
		Assert.True(Job.Until(() => Job.Text("ArenaResultWindow/Lbl_SkyGold") == "150"), "the gold won is not shown");
		Job.Click("ArenaResultWindow/Container_Btn/Btn_OneMoreTime");
		Assert.True(Job.Until(() => Singleton<StageMgr>.Instance.GameScene == GameStage.City && !Singleton<StageMgr>.Instance.isLoading && Job.Open<SkyArenaWindow>()), "the sky arena did not open again");
		Job.Settle();
	}

	// With no run under way and no fight left today, the fight button opens no opponents: the tip
	// says so.
	[Fact]
	public void SkyArenaRefusesAFightWhenNoneIsLeft()
	{
		EnterWithSkyRun(352, new core.TJArenaInfo.data { remain = 0, winTotal = 4, win = 2, grade = 1 });
		Job.Click("SkyArenaWindow/Btn_Fight");
		Assert.True(Job.Tip("No sky arena fights left today."), "the refusal is not shown");
		Assert.False(Job.Open<SkyArenaSelectWindow>());
		Assert.False(Job.Game.Asked(6, 0x71));
		Job.Settle();
	}

	// A run under way is given up (C0678): the answer marks its three losses.
	[Fact]
	public void SkyArenaRunIsGivenUp()
	{
		EnterWithSkyRun(353, new core.TJArenaInfo.data { status = 1, remain = 2, winTotal = 12, win = 2, grade = 1 });
		Job.Game.On(6, 0x78, (6, 0x78, new c2g.S_GiveUpTJArenaFight.data { ret = core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS }));
		Job.Click("SkyArenaWindow/Btn_GiveUp");
		Job.Click("SystemPromptWindow/Grid_Btn/2Button_Accept");
		Assert.True(Job.Until(() => Job.Widget("SkyArenaWindow/Container_Lose/Tge_Lose3").GetComponent<UIToggle>().value, 5), "the run's losses are not marked");
		Assert.True(Job.Game.Asked(6, 0x78));
		Job.Settle();
	}
}
