// Story and elite levels: from the city the level map opens, a level opens its prepare screen,
// its fight button enters the level (C0505 -> (5,5)); the fight runs on its own through the
// fighters' placeholder models and their clips' events to the boss's death, the result goes out
// (C0510) and the reply (5,16) opens the win window with the stars and the gold won; its next
// button takes the player back to the city.
using Xunit;

public class FightTests
{
	// The player's team (card 70001, or the cards given, level 10, sIds from 11), room in the card
	// and equipment bags (the server's settings push, type 3 and 4) and the level map: scene 1 with
	// story level 90001, whose boss is card 70002.
	internal static void ScriptTeamAndLevels(params int[] refIds)
	{
		if (refIds.Length == 0) refIds = new[] { 70001 };
		c2g.S_CardList.data cards = new c2g.S_CardList.data { success = true };
		c2g.S_GetCardTeam.data team = new c2g.S_GetCardTeam.data { ret = core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS };
		for (int i = 0; i < 4; i++)
		{
			if (i < refIds.Length) cards.cards.Add(new core.CardInfo.data { sId = 11 + i, refId = refIds[i], level = 10, starLevel = 1, quality = 1 });
			team.battleCards.Add(i < refIds.Length ? 11 + i : 0);
		}
		c2g.S_SettingList.data settings = new c2g.S_SettingList.data();
		settings.lst.Add(new core.SettingInfo.data { type = 3, extend = 100 });
		settings.lst.Add(new core.SettingInfo.data { type = 4, extend = 100 });
		Job.Game.On(0x03, 0x01, (0x03, 0x01, cards), (0x0b, 0x0f, settings))
			.On(0x03, 0x08, (0x03, 0x08, team))
			.On(0x05, 0x13, (0x05, 0x13, new c2g.S_TripleStarAwardList.data()));
	}

	[Fact]
	public void StoryLevelIsFoughtToItsEndAndTheWinShowsStarsAndGold()
	{
		Job.Script(125);
		ScriptTeamAndLevels();
		Job.EnterCity();
		Assert.True(Job.Until(() => !Singleton<StageMgr>.Instance.isLoading), "the city is still loading");

		Job.Click("MainWindow/Btn_GuanQia");
		Job.Click("RiskLevelsWindow/UISv_Map/Panel_Normal/Scene_1/Level_90001");
		Assert.True(Job.Until(() => Job.Open<LevelInfoWindow>()), "the level's prepare screen did not open");
		Assert.Equal("Rune chip", Job.Text("LevelInfoWindow/Reward/UISv_RewardList/Panel/Table/60502201/Lbl_Name"));

		Job.Game.On(0x05, 0x05, (0x05, 0x05, new c2g.S_EnterLevel.data { res = core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS, levelID = 90001 }));
		c2g.S_CommitFight.data result = new c2g.S_CommitFight.data { sucess = true, res = 0, star = 3, levelID = 90001 };
		result.prizeList.Add(new core.FightPrize.data { prizeType = (int)PrizeType.Gold, amount = 120 });
		Job.Game.On(0x05, 0x10, (0x05, 0x10, result));
		Job.Click("LevelInfoWindow/Btn_Fight");
		Assert.True(Job.Until(() => Job.Game.Asked(0x05, 0x05)), "the level was not entered");
		Assert.Equal(90001, Job.Game.Got<c2g.C_EnterLevel.data>(0x05, 0x05).levelID);

		Assert.True(Job.Until(() => Job.Game.Asked(0x05, 0x10), 120), "the fight's result was not committed");
		c2g.C_CommitFight.data commit = Job.Game.Got<c2g.C_CommitFight.data>(0x05, 0x10);
		Assert.Equal(0, commit.res);
		Assert.Equal(3, commit.star);
		Assert.True(Job.Until(() => Job.Open<WinWindow>()), "the win window did not open");
		Assert.All(new[] { 0, 1, 2 }, i => Assert.True(Job.Widget("WinWindow/Grid_Score/" + i).GetComponent<UISprite>().enabled));
		Assert.True(Job.Until(() => Job.Text("WinWindow/Container_Gold/Lbl_Gold").EndsWith("120")), "the gold won is not shown");
		Assert.True(Job.Until(() => Job.Widget("WinWindow/Container_Btn/Btn_NextLevel").GetComponent<UIButton>().isEnabled), "the win window keeps its buttons off");
		Job.Click("WinWindow/Container_Btn/Btn_NextLevel");
		Assert.True(Job.Until(() => Singleton<StageMgr>.Instance.GameScene == GameStage.City && !Singleton<StageMgr>.Instance.isLoading), "the city did not open");
	}

	// The entry's rules: an elite level (90002, energy 60) is not entered on the player's 40
	// energy, and a refused entry reply starts no fight.
	[Fact]
	public void LevelIsNotEnteredWithoutEnergyNorFoughtOnARefusal()
	{
		Job.Script(126);
		ScriptTeamAndLevels();
		Job.EnterCity();
		Assert.True(Job.Until(() => !Singleton<StageMgr>.Instance.isLoading), "the city is still loading");
		Job.Click("MainWindow/Btn_GuanQia");
		Job.Click("RiskLevelsWindow/Tge_Difficult");
		Job.Click("RiskLevelsWindow/UISv_Map/Panel_Difficult/Scene_1/Level_90002");
		Assert.True(Job.Until(() => Job.Open<LevelInfoWindow>()), "the elite level's prepare screen did not open");
		Job.Click("LevelInfoWindow/Btn_Fight");
		Job.Until(() => false, 1);
		Assert.False(Job.Game.Asked(0x05, 0x05));

		BaseWindowWrapper<LevelInfoWindow>.instance.OpenLevelInfoWindow(RefLevel.GetRefLevel(90001));
		Job.Game.On(0x05, 0x05, (0x05, 0x05, new c2g.S_EnterLevel.data { res = core.ProtoEnum.GeneralErrorResult.LOW_VIP_LEVEL, levelID = 90001 }));
		Job.Click("LevelInfoWindow/Btn_Fight");
		Assert.True(Job.Until(() => Job.Game.Asked(0x05, 0x05)), "the level was not asked for");
		Assert.True(Job.Until(() => Job.Open<SystemPromptWindow>()), "the refusal is not shown");
		Assert.False(Job.Open<CombatWindow>());
		Assert.Equal(GameStage.City, Singleton<StageMgr>.Instance.GameScene);
	}

	// A fight the boss wins (level 90003, boss card 70003) is committed as lost, and the reply
	// opens the lose window.
	[Fact]
	public void LostFightIsCommittedAsLostAndShowsTheLoseWindow()
	{
		Job.Script(127);
		ScriptTeamAndLevels();
		Job.EnterCity();
		Assert.True(Job.Until(() => !Singleton<StageMgr>.Instance.isLoading), "the city is still loading");
		BaseWindowWrapper<LevelInfoWindow>.instance.OpenLevelInfoWindow(RefLevel.GetRefLevel(90003));
		Job.Game.On(0x05, 0x05, (0x05, 0x05, new c2g.S_EnterLevel.data { res = core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS, levelID = 90003 }))
			.On(0x05, 0x10, (0x05, 0x10, new c2g.S_CommitFight.data { sucess = true, res = 1, levelID = 90003 }));
		Job.Click("LevelInfoWindow/Btn_Fight");

		Assert.True(Job.Until(() => Job.Game.Asked(0x05, 0x10), 120), "the fight's result was not committed");
		Assert.Equal(1, Job.Game.Got<c2g.C_CommitFight.data>(0x05, 0x10).res);
		Assert.True(Job.Until(() => Job.Open<LoseWindow>()), "the lose window did not open");
		Assert.False(Job.Open<WinWindow>());
		Job.Click("LoseWindow/Container_Btn/Btn_Return");
		Assert.True(Job.Until(() => Singleton<StageMgr>.Instance.GameScene == GameStage.City && !Singleton<StageMgr>.Instance.isLoading), "the city did not open");
	}
}
