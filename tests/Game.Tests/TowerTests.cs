// Endless tower: the challenge window's tower entry opens the tower with the player's progress
// (C0540 -> (5,64)); a reset (C054a -> (5,74)) takes the tower back to its first level, and a
// sweep (C0547 -> (5,71)), for a VIP tier that sweeps, runs from there, and is finished at once
// for crystals (C0548 -> (5,72)), its rewards then waiting to be claimed; the next level's
// preparation sends the entry (C0543 -> (5,67)), whose reply has DungeonCreatMgr create the
// level's endless dungeon; the fight runs on its own to its end, the win goes out with the stars of
// the goals met (C0544 -> (5,68)) and the reply opens the win window with them and the gold, then
// the team's level-up; the next button leads back to the next floor's preparation.
using Xunit;

public class TowerTests
{
	// Logs in, the server tells the VIP tier; opens the tower: level 5 done of a best of 10, the
	// resets left as given. The player has one card (the hero, level 30), the endless team's leader.
	static void OpenTower(int uid, int vip, int resets)
	{
		Job.Script(uid);
		c2g.S_CardList.data cards = new c2g.S_CardList.data { success = true };
		cards.cards.Add(new core.CardInfo.data { sId = 901, refId = 70001, level = 30, starLevel = 1, quality = 1 });
		c2g.S_GetCardTeam.data endless = new c2g.S_GetCardTeam.data { ret = core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS, teamType = (int)TeamType.EndLess };
		endless.battleCards.AddRange(new[] { 901, 0, 0, 0 });
		Levels.EnterCity((0x03, 0x01, cards), (0x03, 0x08, endless));
		c2g.S_QueryEndlessInfo.data progress = new c2g.S_QueryEndlessInfo.data { info = new core.EndlessLevelInfo.data { currentLevel = 5, level = 10, resetCount = resets } };
		Job.Game.On(0x05, 0x40, (0x02, 0x07, new c2g.S_PlayerVipChange.data { vipLvl = vip }), (0x05, 0x40, progress));
		Levels.Click("MainWindow/Tge_Function/PanelHorizontal/Function/Btn_Challenge");
		Levels.Click("ChallengeWindow/UISv_Select/Panel/Container_ClimbTower");
		Assert.True(Job.Until(() => Job.Open<ClimbTowerInforWindow>() && Singleton<EndlessLevelMgr>.Instance.progressInfo.data.level == 10
			&& Job.Text("ClimbTowerInforWindow/Lbl_ResidueTime") == resets + "/1"), "the progress is not shown");
	}

	[Fact]
	public void TowerIsResetThenSweptAndTheSweepFinished()
	{
		OpenTower(281, 12, 1);
		Job.Game.On(0x05, 0x4a, (0x05, 0x4a, new c2g.S_ResetEndlessLevel.data { success = true }));
		Levels.Click("ClimbTowerInforWindow/Btn_Again");
		Levels.Click("SystemPromptWindow/Grid_Btn/2Button_Accept");
		Assert.True(Job.Until(() => Singleton<EndlessLevelMgr>.Instance.progressInfo.data.currentLevel == 0), "the reset was not taken");

		Job.Game.On(0x05, 0x47, (0x05, 0x47, new c2g.S_SweepEndless.data { success = true }),
			(0x05, 0x40, new c2g.S_QueryEndlessInfo.data { info = new core.EndlessLevelInfo.data { level = 10, sweepStatus = true, sweepRemainTime = 600 } }));
		Levels.Click("ClimbTowerInforWindow/Btn_WipeOut");
		Levels.Click("SystemPromptWindow/Grid_Btn/2Button_Accept");
		// The sweep runs from the first level: the finish button replaces the sweep button.
		Job.Widget("ClimbTowerInforWindow/Btn_Done");
		Assert.Equal(1, Singleton<EndlessLevelMgr>.Instance.curSweepStartLevel);
		Assert.Null(UnityEngine.GameObject.Find("UI Root/ClimbTowerInforWindow/Btn_WipeOut"));

		// Ten minutes left (the countdown that the server's state started) cost two crystals a minute.
		Assert.True(Job.Until(() => Job.Text("ClimbTowerInforWindow/Lbl_WipeOutLastTime").StartsWith("00:09:")), "the countdown is not shown");
		Job.Game.On(0x05, 0x48, (0x05, 0x48, new c2g.S_FinishSweepEndless.data { success = true }),
			(0x05, 0x40, new c2g.S_QueryEndlessInfo.data { info = new core.EndlessLevelInfo.data { level = 10, waitSweepReward = true, endSweepLevel = 10 } }));
		Levels.Click("ClimbTowerInforWindow/Btn_Done");
		Assert.True(Job.Until(() => Job.Text("SystemPromptWindow/Lbl_Content").Contains("20 crystals")), "the price is not shown");
		Levels.Click("SystemPromptWindow/Grid_Btn/2Button_Accept");
		Assert.True(Job.Until(() => Job.Open<ClimbTowerReward>()), "the sweep's rewards are not shown");
		Assert.True(Job.Game.Asked(0x05, 0x48));
	}

	[Fact]
	public void NoSweepBelowTheVipTierAndNoResetWithNoneLeft()
	{
		OpenTower(282, 0, 0);
		Levels.Click("ClimbTowerInforWindow/Btn_WipeOut");
		// The VIP table opens sweeping at VIP 12.
		Assert.True(Job.Tip("Sweeps open at VIP 12."), "the sweep's refusal is not shown");
		Levels.Click("ClimbTowerInforWindow/Btn_Again");
		Assert.True(Job.Tip("No resets left today."), "the reset's refusal is not shown");
		Assert.False(Job.Open<SystemPromptWindow>());
		Assert.False(Job.Game.Asked(0x05, 0x47));
		Assert.False(Job.Game.Asked(0x05, 0x4a));
	}

	// Floor 6 is a boss floor (no buff to pick after it) whose one goal, every monster felled, gives
	// a star.
	[Fact]
	public void NextLevelIsFoughtToItsEndAndItsStarShown()
	{
		OpenTower(283, 0, 1);
		Job.Game.On(0x05, 0x43, (0x05, 0x43, new c2g.S_EnterEndless.data { res = core.ProtoEnum.EndlessResult.EndlessLEVEL_SUCCESS, level = 6 }));
		// Level 6 opens the second group of five: its first place, once its door shows open.
		Job.Widget("ClimbTowerInforWindow/LevelPoint/Level1/Spt_Open");
		Levels.Click("ClimbTowerInforWindow/LevelPoint/Level1");
		Assert.True(Job.Until(() => Job.Open<ClimbTowerPrepareWindow>() && Job.Text("ClimbTowerPrepareWindow/Lbl_TitleLevel") != ""), "the level's preparation is not shown");
		c2g.S_CommitEndlessFight.data result = new c2g.S_CommitEndlessFight.data { success = true };
		result.prizeList.Add(new core.FightPrize.data { prizeType = (int)PrizeType.Gold, amount = 80 });
		// The win's exp takes the team to level 6 (the server pushes the change with the result).
		Job.Game.On(0x05, 0x44, (0x05, 0x44, result), (0x02, 0x25, new c2g.S_TeamLevelChange.data { oldLvl = 5, lvl = 6 }));
		Levels.Click("ClimbTowerPrepareWindow/Btn_Fight");
		Assert.True(Job.Until(() => Job.Game.Asked(0x05, 0x43)), "the level was not entered");
		// The hero fells the floor's monster: the win goes out with the star of the goal met.
		Assert.True(Job.Until(() => Job.Game.Asked(0x05, 0x44), 120), "the fight's result was not committed");
		c2g.C_CommitEndlessFight.data commit = Job.Game.Got<c2g.C_CommitEndlessFight.data>(0x05, 0x44);
		Assert.Equal(0, commit.res);
		Assert.Equal(6, commit.level);
		Assert.Equal(1, commit.star);
		Assert.True(Job.Until(() => Job.Open<WinWindow>()), "the win window did not open");
		Assert.True(Job.Widget("WinWindow/Grid_Score/0").GetComponent<UISprite>().enabled);
		Assert.False(Job.Widget("WinWindow/Grid_Score/1").GetComponent<UISprite>().enabled);
		Assert.True(Job.Until(() => Job.Text("WinWindow/Container_Gold/Lbl_Gold").EndsWith("80")), "the gold won is not shown");
		// The level-up shows after the prizes; a touch beside it closes it and frees the buttons.
		Assert.True(Job.Until(() => Job.Open<LevelUpWindow>()), "the level-up did not show");
		Assert.Equal("6", Job.Text("LevelUpWindow/Lbl_LevelNext"));
		Levels.Click("LevelUpWindow/Blur");
		Assert.True(Job.Until(() => Job.Widget("WinWindow/Container_Btn/Btn_NextLevel").GetComponent<UIButton>().isEnabled), "the win window keeps its buttons off");
		Job.Game.On(0x05, 0x40, (0x05, 0x40, new c2g.S_QueryEndlessInfo.data { info = new core.EndlessLevelInfo.data { currentLevel = 6, level = 10, resetCount = 1 } }));
		Job.Click("WinWindow/Container_Btn/Btn_NextLevel");
		Assert.True(Job.Until(() => Singleton<StageMgr>.Instance.GameScene == GameStage.City && !Singleton<StageMgr>.Instance.isLoading && Job.Open<ClimbTowerPrepareWindow>()), "the tower did not open again");
	}
}
