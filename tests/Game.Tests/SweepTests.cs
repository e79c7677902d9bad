// Sweep levels: a level won with three stars (the level progress, C0501 -> (5,1)) shows the
// sweep buttons on its prepare screen; a sweep past the VIP tier's free sweeps is paid in crystals
// after the player agrees, and is sent (C0512 -> (5,18)); the reply's prizes show a row a sweep
// and the extra row. Sweeps bought (C0515 -> (5,21), the count pushed (5,22)) are free sweeps.
// An elite level's spent fights are reset for crystals (C0520, the progress pushed (5,2)).
using Xunit;

public class SweepTests
{
	// Logs in with level 90001 won with the stars given, and opens its prepare screen.
	static void OpenLevel(int uid, int stars, c2g.S_CleanSweeping.data swept)
	{
		Job.Script(uid);
		c2g.S_LevelProgressList.data progress = new c2g.S_LevelProgressList.data();
		progress.infos.Add(new core.LevelInfo.data { refId = 90001, evaluate = stars });
		Job.Game.On(0x05, 0x01, (0x05, 0x01, progress)).On(0x05, 0x13, (0x05, 0x13, new c2g.S_TripleStarAwardList.data()))
			.On(0x05, 0x12, (0x05, 0x12, swept));
		Levels.EnterCity();
		Levels.Click("MainWindow/Btn_GuanQia");
		Levels.Click("RiskLevelsWindow/UISv_Map/Panel_Normal/Scene_1/Level_90001");
		Assert.True(Job.Until(() => Job.Open<LevelInfoWindow>()), "the level's prepare screen did not open");
	}

	[Fact]
	public void ThreeStarLevelIsSweptForCrystalsPastTheFreeSweeps()
	{
		c2g.S_CleanSweeping.data swept = new c2g.S_CleanSweeping.data { sucess = true, addExp = 20 };
		core.CleanSweepingPrize.data first = new core.CleanSweepingPrize.data { sweepingIndex = 0 };
		first.prizeList.Add(new core.FightPrize.data { prizeType = (int)PrizeType.Gold, amount = 100 });
		swept.sweepPrizeList.Add(first);
		swept.sweepPrizeList.Add(new core.CleanSweepingPrize.data { sweepingIndex = 1 });
		OpenLevel(261, 3, swept);
		// VIP 0 has no free sweep: the sweep asks for the crystals first.
		Levels.Click("LevelInfoWindow/Btn_Sweeping");
		Levels.Click("SystemPromptWindow/Grid_Btn/2Button_Accept");
		Assert.True(Job.Until(() => Job.Game.Got<c2g.C_CleanSweeping.data>(0x05, 0x12) != null), "the sweep was not sent");
		c2g.C_CleanSweeping.data sweep = Job.Game.Got<c2g.C_CleanSweeping.data>(0x05, 0x12);
		Assert.Equal(90001, sweep.levelID);
		Assert.Equal(1, sweep.count);
		// Rows are named from the largest number down, the first sweep first.
		Assert.True(Job.Until(() => Job.Open<SweepResultWindow>()), "the sweep's result is not shown");
		Assert.Equal("100", Job.Text("SweepResultWindow/Panel/Table/" + int.MaxValue.ToString("D10") + "/Lbl_Gold"));
		Assert.Equal("20", Job.Text("SweepResultWindow/Panel/Table/" + (int.MaxValue - 1).ToString("D10") + "/Lbl_Exp"));
	}

	// The extra row (the last entry) shows the gold and experience of its prizes besides addExp.
	[Fact]
	public void ExtraRowShowsItsGoldAndExperience()
	{
		c2g.S_CleanSweeping.data swept = new c2g.S_CleanSweeping.data { sucess = true, addExp = 20 };
		core.CleanSweepingPrize.data extra = new core.CleanSweepingPrize.data { sweepingIndex = 0 };
		extra.prizeList.Add(new core.FightPrize.data { prizeType = (int)PrizeType.Gold, amount = 55 });
		extra.prizeList.Add(new core.FightPrize.data { prizeType = (int)PrizeType.TeamExp, amount = 7 });
		swept.sweepPrizeList.Add(extra);
		OpenLevel(266, 3, swept);
		Levels.Click("LevelInfoWindow/Btn_Sweeping");
		Levels.Click("SystemPromptWindow/Grid_Btn/2Button_Accept");
		Assert.True(Job.Until(() => Job.Open<SweepResultWindow>()), "the sweep's result is not shown");
		Assert.True(Job.Until(() => Job.Text("SweepResultWindow/Panel/Table/" + int.MaxValue.ToString("D10") + "/Lbl_Gold") == "55"), "the extra gold is not shown");
		Assert.Equal("27", Job.Text("SweepResultWindow/Panel/Table/" + int.MaxValue.ToString("D10") + "/Lbl_Exp"));
	}

	[Fact]
	public void NoSweepBelowThreeStarsNorManySweepsBelowTheVipTier()
	{
		OpenLevel(262, 2, new c2g.S_CleanSweeping.data());
		Job.Until(() => false, 0.5f);
		Assert.Null(UnityEngine.GameObject.Find("UI Root/LevelInfoWindow/Btn_Sweeping"));

		// Won with three stars: the many-sweep asks for a VIP tier that sweeps, which VIP 0 is not.
		OpenLevel(263, 3, new c2g.S_CleanSweeping.data());
		Levels.Click("LevelInfoWindow/Btn_ManySweeping");
		Assert.True(Job.Tip("Your VIP level is too low."), "the refusal is not shown");
		Assert.False(Job.Open<SystemPromptWindow>());
		Assert.False(Job.Game.Asked(0x05, 0x12));
	}

	[Fact]
	public void BoughtSweepsAreSweptWithoutCrystals()
	{
		OpenLevel(264, 3, new c2g.S_CleanSweeping.data { sucess = true });
		Job.Game.On(0x05, 0x15, (0x05, 0x15, null), (0x05, 0x16, new c2g.S_UpdateBuySweepTimes.data { buyTimes = 5 }));
		Levels.Click("LevelInfoWindow/Container_SweepTime/Btn_BuySweepTimes");
		Levels.Click("SystemPromptWindow/Grid_Btn/2Button_Accept");
		Assert.True(Job.Until(() => Singleton<PlayerInforMgr>.Instance.playerInfo.buySweepAttempts == 5), "the bought sweeps were not taken");
		Assert.Equal(5, Job.Game.Got<c2g.C_BuySweepTimes.data>(0x05, 0x15).times);

		Job.Until(() => !Job.Open<SystemPromptWindow>(), 2);
		Levels.Click("LevelInfoWindow/Btn_Sweeping");
		Assert.True(Job.Until(() => Job.Game.Asked(0x05, 0x12)), "the sweep was not sent");
		Assert.False(Job.Open<SystemPromptWindow>());
	}

	// Elite level 90002's three fights of the day are spent; VIP 3 resets a level once a day, for
	// the price of the first reset.
	[Fact]
	public void EliteLevelsSpentFightsAreResetForCrystals()
	{
		Job.Script(265);
		c2g.S_LevelProgressList.data progress = new c2g.S_LevelProgressList.data();
		progress.infos.Add(new core.LevelInfo.data { refId = 90002, attempts = 3 });
		Job.Game.On(0x05, 0x01, (0x02, 0x07, new c2g.S_PlayerVipChange.data { vipLvl = 3 }), (0x05, 0x01, progress))
			.On(0x05, 0x20, (0x05, 0x20, null), (0x05, 0x02, new c2g.S_LevelProgressUpdate.data { info = new core.LevelInfo.data { refId = 90002, resetCount = 1 } }));
		Levels.EnterCity();
		Levels.Click("MainWindow/Btn_GuanQia");
		Levels.Click("RiskLevelsWindow/Tge_Difficult");
		Levels.Click("RiskLevelsWindow/UISv_Map/Panel_Difficult/Scene_1/Level_90002");
		Levels.Click("LevelInfoWindow/Btn_BuyTimes");
		Assert.True(Job.Until(() => Job.Text("SystemPromptWindow/Lbl_Content").Contains("Spend 20 crystals")), "the price is not shown");
		Levels.Click("SystemPromptWindow/Grid_Btn/2Button_Accept");
		Assert.True(Job.Until(() => Job.Text("LevelInfoWindow/Lbl_HowMany") == "[FFFFFF]3[-]/3"), "the fights are not given back");
		Assert.Equal(90002, Job.Game.Got<c2g.C_ResetLevelChallengeCount.data>(0x05, 0x20).levelID);
		Assert.Null(UnityEngine.GameObject.Find("UI Root/LevelInfoWindow/Btn_BuyTimes"));
	}
}
