// J30 Element levels: the challenge window's element entry opens the element hub with today's open
// elements (C0560 -> (5,96)); an open element's difficulty opens its preparation window with the
// attempts left; the fight button sends the entry (C0561 -> (5,97)), and the reply has
// DungeonCreatMgr create the element dungeon of the level.
using Xunit;

public class ElementLevelTests
{
	// Logs in with earth open today (VIP 0: one attempt an element), earth attempts used as
	// given, and the entry to level 3601 answered; then opens earth's preparation window.
	static void OpenEarthLevel(int uid, int earthUsed)
	{
		Job.Script(uid);
		c2g.S_QueryElemLevelInfo.data info = new c2g.S_QueryElemLevelInfo.data { group = 1 };
		info.elements.Add((int)ElementType.Earth);
		c2g.S_AllRefreshDailyValue.data daily = new c2g.S_AllRefreshDailyValue.data();
		for (int i = 1; i <= (int)DailyRefresh_ValueType.ElementLevelCount_Earth; i++)
			daily.values.Add(i == (int)DailyRefresh_ValueType.ElementLevelCount_Earth ? earthUsed : 0);
		Job.Game.On(0x05, 0x60, (0x05, 0x60, info)).On(0x04, 0x01, (0x04, 0x01, daily))
			.On(0x05, 0x61, (0x05, 0x61, new c2g.S_EnterElemLevel.data { success = true, id = 3601 }));
		Levels.EnterCity();
		Levels.Click("MainWindow/Tge_Function/PanelHorizontal/Function/Btn_Challenge");
		Levels.Click("ChallengeWindow/UISv_Select/Panel/Container_Element");
		Levels.Click("ElementSelectWindow/Elements/00/Btn_Earth");
	}

	[Fact]
	public void ChosenElementLevelIsEnteredAndItsDungeonCreated()
	{
		OpenEarthLevel(301, 0);
		Levels.Click("ElementSelectDiffcultWindow/UISv_Diffcult/Panel/UITable/00000000");
		Assert.Equal("1", Job.Text("ElementWindow/Lbl_HowMany"));
		Assert.Equal("6", Job.Text("ElementWindow/Lbl_PowerNum"));
		Levels.HoldingStageLoads(() =>
		{
			Levels.Click("ElementWindow/Btn_Fight");
			// The team has no card on the field: the warning's accept sends the entry.
			Levels.Click("SystemPromptWindow/Grid_Btn/2Button_Accept");
			Assert.True(Job.Until(() => Job.Game.Got<c2g.C_EnterElemLevel.data>(0x05, 0x61) != null), "the entry was not sent");
			Assert.Equal(3601, Job.Game.Got<c2g.C_EnterElemLevel.data>(0x05, 0x61).id);
			Assert.True(Job.Until(() => Singleton<DungeonMgr>.Instance.nextDungeon is ElementDungeon), "no element dungeon was created");
			Assert.Equal(3601, Singleton<ElementLevelMgr>.Instance.curElementLevelID);
		});
	}

	[Fact]
	public void ElementWithNoAttemptLeftOpensNoDifficulty()
	{
		OpenEarthLevel(302, 1);
		Assert.True(Job.Tip("No tries left today."), "the refusal is not shown");
		Assert.False(Job.Open<ElementSelectDiffcultWindow>());
		Assert.Equal(0, Singleton<ElementLevelMgr>.Instance.TotalLeftCount);
	}
}
