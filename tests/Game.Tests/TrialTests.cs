// J31 Trials: the login asks for each trial's standing (C0552 -> (5,82)); the challenge window's
// trial entry opens the trials, an open trial its preparation with the energy cost, and the fight
// button sends the entry (C0550 -> (5,80)), whose reply has DungeonCreatMgr create the trial's
// dungeon (hide and seek: the experience dungeon).
using Xunit;

public class TrialTests
{
	// Logs in with hide and seek open (attempts used as given; VIP 0 has one a day) and nightmare
	// locked, then opens hide and seek's preparation.
	static void OpenHideAndSeek(int uid, int used)
	{
		Job.Script(uid);
		c2g.S_TrialWeeklyHeroRefresh.data heroes = new c2g.S_TrialWeeklyHeroRefresh.data();
		heroes.trialHeros.Add(new core.TrialHeroInfo.data());
		Job.Game.On(0x05, 0x52, (0x05, 0x52, new c2g.S_RefreshTrialChallengeCount.data { trialTypeId = 1, success = true, challengeCount = used }),
			(0x05, 0x52, new c2g.S_RefreshTrialChallengeCount.data { trialTypeId = 2, success = false }), (0x05, 0x54, heroes))
			.On(0x05, 0x50, (0x05, 0x50, new c2g.S_EnterTrialLevel.data { res = core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS, trialTypeId = 1, difficulty = 1 }));
		Levels.EnterCity();
		Levels.Click("MainWindow/Tge_Function/PanelHorizontal/Function/Btn_Challenge");
		Levels.Click("ChallengeWindow/UISv_Select/Panel/Container_Trial");
		Levels.Click("TrialSelectWindow/Btn_Trial1/Container_Unlock");
		Assert.True(Job.Until(() => Job.Open<TrialReadyWindow>() && Job.Text("TrialReadyWindow/Lbl_SpendHealth") == "6"), "the energy cost is not shown");
	}

	[Fact]
	public void OpenTrialIsEnteredAndItsDungeonCreated()
	{
		OpenHideAndSeek(311, 0);
		Levels.HoldingStageLoads(() =>
		{
			Levels.Click("TrialReadyWindow/Btn_Fight");
			Assert.True(Job.Until(() => Singleton<DungeonMgr>.Instance.nextDungeon is TrailExpDungeon), "no trial dungeon was created");
			c2g.C_EnterTrialLevel.data enter = Job.Game.Got<c2g.C_EnterTrialLevel.data>(0x05, 0x50);
			Assert.Equal(1, enter.trialLevelType);
			Assert.Equal(1, enter.diffculty);
		});
	}

	[Fact]
	public void TrialWithNoAttemptLeftIsNotEntered()
	{
		OpenHideAndSeek(312, 1);
		Levels.Click("TrialReadyWindow/Btn_Fight");
		Assert.True(Job.Tip("No tries left today."), "the refusal is not shown");
		Assert.False(Job.Game.Asked(0x05, 0x50));
	}
}
