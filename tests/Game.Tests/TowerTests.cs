// J28 Endless tower: the challenge window's tower entry opens the tower with the player's progress
// (C0540 -> (5,64)); a reset (C054a -> (5,74)) takes the tower back to its first level, and a
// sweep (C0547 -> (5,71)), for a VIP tier that sweeps, runs from there.
using Xunit;

public class TowerTests
{
	// Logs in, the server tells the VIP tier; opens the tower: level 5 done of a best of 10, the
	// resets left as given.
	static void OpenTower(int uid, int vip, int resets)
	{
		Job.Script(uid);
		Levels.EnterCity();
		c2g.S_QueryEndlessInfo.data progress = new c2g.S_QueryEndlessInfo.data { info = new core.EndlessLevelInfo.data { currentLevel = 5, level = 10, resetCount = resets } };
		Job.Game.On(0x05, 0x40, (0x02, 0x07, new c2g.S_PlayerVipChange.data { vipLvl = vip }), (0x05, 0x40, progress));
		Levels.Click("MainWindow/Tge_Function/PanelHorizontal/Function/Btn_Challenge");
		Levels.Click("ChallengeWindow/UISv_Select/Panel/Container_ClimbTower");
		Assert.True(Job.Until(() => Job.Open<ClimbTowerInforWindow>() && Singleton<EndlessLevelMgr>.Instance.progressInfo.data.level == 10
			&& Job.Text("ClimbTowerInforWindow/Lbl_ResidueTime") == resets + "/1"), "the progress is not shown");
	}

	[Fact]
	public void TowerIsResetThenSwept()
	{
		OpenTower(281, 12, 1);
		Job.Game.On(0x05, 0x4a, (0x05, 0x4a, new c2g.S_ResetEndlessLevel.data { success = true }));
		Levels.Click("ClimbTowerInforWindow/Btn_Again");
		Levels.Click("SystemPromptWindow/Grid_Btn/2Button_Accept");
		Assert.True(Job.Until(() => Singleton<EndlessLevelMgr>.Instance.progressInfo.data.currentLevel == 0), "the reset was not taken");

		Job.Game.On(0x05, 0x47, (0x05, 0x47, new c2g.S_SweepEndless.data { success = true }));
		Levels.Click("ClimbTowerInforWindow/Btn_WipeOut");
		Levels.Click("SystemPromptWindow/Grid_Btn/2Button_Accept");
		// The sweep runs from the first level: the finish button replaces the sweep button.
		Job.Widget("ClimbTowerInforWindow/Btn_Done");
		Assert.Equal(1, Singleton<EndlessLevelMgr>.Instance.curSweepStartLevel);
		Assert.Null(UnityEngine.GameObject.Find("UI Root/ClimbTowerInforWindow/Btn_WipeOut"));
	}

	[Fact]
	public void NoSweepBelowTheVipTierAndNoResetWithNoneLeft()
	{
		OpenTower(282, 0, 0);
		Levels.Click("ClimbTowerInforWindow/Btn_WipeOut");
		Levels.Click("ClimbTowerInforWindow/Btn_Again");
		Job.Until(() => false, 0.5f);
		Assert.False(Job.Open<SystemPromptWindow>());
		Assert.False(Job.Game.Asked(0x05, 0x47));
		Assert.False(Job.Game.Asked(0x05, 0x4a));
	}
}
