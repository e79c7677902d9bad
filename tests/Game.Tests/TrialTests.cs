// Trials: the login asks for each trial's standing (C0552 -> (5,82)); the challenge window's
// trial entry opens the trials, an open trial its preparation with the energy cost, and the fight
// button sends the entry (C0550 -> (5,80)), whose reply has DungeonCreatMgr create the trial's
// dungeon (hide and seek: the experience dungeon); the fight runs on its own until every monster
// falls, the score goes out (C0551 -> (5,81)) and the reply opens the trial's result, whose next
// button leads back to the city.
using Xunit;

public class TrialTests
{
	// Logs in with hide and seek open (attempts used as given; VIP 0 has one a day) and nightmare
	// locked, and the hero on the team; then opens hide and seek's preparation.
	static void OpenHideAndSeek(int uid, int used)
	{
		Job.Script(uid);
		c2g.S_TrialWeeklyHeroRefresh.data heroes = new c2g.S_TrialWeeklyHeroRefresh.data();
		heroes.trialHeros.Add(new core.TrialHeroInfo.data());
		Job.Game.On(0x05, 0x52, (0x05, 0x52, new c2g.S_RefreshTrialChallengeCount.data { trialTypeId = 1, success = true, challengeCount = used }),
			(0x05, 0x52, new c2g.S_RefreshTrialChallengeCount.data { trialTypeId = 2, success = false }), (0x05, 0x54, heroes))
			.On(0x05, 0x50, (0x05, 0x50, new c2g.S_EnterTrialLevel.data { res = core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS, trialTypeId = 1, difficulty = 1 }));
		Levels.EnterCityWithHero();
		Levels.Click("MainWindow/Tge_Function/PanelHorizontal/Function/Btn_Challenge");
		Levels.Click("ChallengeWindow/UISv_Select/Panel/Container_Trial");
		Levels.Click("TrialSelectWindow/Btn_Trial1/Container_Unlock");
		Assert.True(Job.Until(() => Job.Open<TrialReadyWindow>() && Job.Text("TrialReadyWindow/Lbl_SpendHealth") == "6"), "the energy cost is not shown");
	}

	[Fact]
	public void OpenTrialIsFoughtToItsEndAndItsScoreShown()
	{
		OpenHideAndSeek(311, 0);
		// The hero's one star gives the team's star addition of 1 to 8 stars.
		Assert.Equal("1%", Job.Text("TrialReadyWindow/RoleList/Lbl_StarReward"));
		c2g.S_CommitTrialFight.data result = new c2g.S_CommitTrialFight.data { sucess = true, trialTypeId = 1, score = 150, scoreReward = 40, starReward = 10, totalReward = 50 };
		result.prizeList.Add(new core.FightPrize.data { prizeType = (int)PrizeType.TeamExp, amount = 50 });
		Job.Game.On(0x05, 0x51, (0x05, 0x51, result));
		Levels.Click("TrialReadyWindow/Btn_Fight");
		Assert.True(Job.Until(() => Job.Game.Asked(0x05, 0x50)), "the trial was not entered");
		c2g.C_EnterTrialLevel.data enter = Job.Game.Got<c2g.C_EnterTrialLevel.data>(0x05, 0x50);
		Assert.Equal(1, enter.trialLevelType);
		Assert.Equal(1, enter.diffculty);
		// The hero fells the trial's one monster: its exp (150) is the score that goes out.
		Assert.True(Job.Until(() => Job.Game.Asked(0x05, 0x51), 120), "the fight's result was not committed");
		c2g.C_CommitTrialFight.data commit = Job.Game.Got<c2g.C_CommitTrialFight.data>(0x05, 0x51);
		Assert.Equal(1, commit.curTrailType);
		Assert.Equal(1, commit.curTrailDiffculty);
		Assert.Equal(150, commit.score);
		Assert.True(Job.Until(() => Job.Open<TrailEndWindow>()), "the trial's result did not open");
		Assert.Equal("150", Job.Text("TrailEndWindow/Container_Reward/Lbl_PointValue"));
		Assert.Equal("50", Job.Text("TrailEndWindow/Container_Reward/Lbl_ResultValue"));
		Job.Widget("TrailEndWindow/Container_Reward/Lbl_ResultValue/Exp");
		Assert.Null(UnityEngine.GameObject.Find("UI Root/TrailEndWindow/Container_Reward/Lbl_ResultValue/Gold"));
		Assert.True(Job.Until(() => Job.Text("TrailEndWindow/Container_Level/Lbl_Exp").EndsWith("50")), "the team's exp is not shown");
		Levels.Click("TrailEndWindow/Container_Btn/Btn_NextLevel");
		Assert.True(Job.Until(() => Singleton<StageMgr>.Instance.GameScene == GameStage.City && !Singleton<StageMgr>.Instance.isLoading && Job.Open<MainWindow>()), "the city did not open again");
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
