// Element levels: the challenge window's element entry opens the element hub with today's open
// elements (C0560 -> (5,96)); an open element's difficulty opens its preparation window with the
// attempts left; the fight button sends the entry (C0561 -> (5,97)), whose reply has
// DungeonCreatMgr create the element dungeon of the level; the fight runs on its own to the boss's
// death, the win goes out (C0562 -> (5,98)) and the reply opens the win window with the team's exp,
// then the prizes to choose from (C0563 -> (5,99)); the next button leads back to the elements.
using System.Linq;
using Xunit;

public class ElementLevelTests
{
	// Logs in with earth open today (VIP 0: one attempt an element), earth attempts used as
	// given, the entry to level 3601 answered and the hero (card 70001) on the team; then opens
	// earth's preparation window.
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
		Levels.EnterCityWithHero();
		Levels.Click("MainWindow/Tge_Function/PanelHorizontal/Function/Btn_Challenge");
		Levels.Click("ChallengeWindow/UISv_Select/Panel/Container_Element");
		Levels.Click("ElementSelectWindow/Elements/00/Btn_Earth");
	}

	[Fact]
	public void ChosenElementLevelIsFoughtToItsEndAndAPrizeTaken()
	{
		OpenEarthLevel(301, 0);
		Assert.Equal("[FFFFFF]Easy[-]", Job.Text("ElementSelectDiffcultWindow/UISv_Diffcult/Panel/UITable/00000000/Lbl_Content"));
		Levels.Click("ElementSelectDiffcultWindow/UISv_Diffcult/Panel/UITable/00000000");
		Assert.Equal("1", Job.Text("ElementWindow/Lbl_HowMany"));
		Assert.Equal("6", Job.Text("ElementWindow/Lbl_PowerNum"));
		// The win gives team exp and a choice of prizes: reward 1901, 100 gold.
		c2g.S_CommitElemLevel.data committed = new c2g.S_CommitElemLevel.data { success = true, teamExp = 50 };
		committed.toSelect.Add(1901);
		Job.Game.On(0x05, 0x62, (0x05, 0x62, committed)).On(0x05, 0x63, (0x05, 0x63, new c2g.S_SelectElemLevelReward.data { success = true }));
		Levels.Click("ElementWindow/Btn_Fight");
		// The team has places left empty: the warning's accept sends the entry.
		Levels.Click("SystemPromptWindow/Grid_Btn/2Button_Accept");
		Assert.True(Job.Until(() => Job.Game.Got<c2g.C_EnterElemLevel.data>(0x05, 0x61) != null), "the entry was not sent");
		Assert.Equal(3601, Job.Game.Got<c2g.C_EnterElemLevel.data>(0x05, 0x61).id);
		// The team's hero fells the level's boss: the win goes out for the level entered.
		Assert.True(Job.Until(() => Job.Game.Asked(0x05, 0x62), 120), "the fight's result was not committed");
		c2g.C_CommitElemLevel.data commit = Job.Game.Got<c2g.C_CommitElemLevel.data>(0x05, 0x62);
		Assert.Equal(3601, commit.id);
		Assert.True(commit.success);
		Assert.True(Job.Until(() => Job.Open<WinWindow>()), "the win window did not open");
		Assert.True(Job.Until(() => Job.Text("WinWindow/Container_Level/Lbl_Exp").EndsWith("50")), "the team's exp is not shown");
		Job.Widget("WinWindow/Container_Gold/Btn_Damage");
		// The prizes to choose from follow; the one taken goes out and the choice closes.
		Assert.True(Job.Until(() => Job.Open<ElementRewardWindow>()), "the prizes to choose are not shown");
		UnityEngine.Transform prize = Job.Widget("ElementRewardWindow").transform.Cast<UnityEngine.Transform>().Single(cell => cell.gameObject.activeSelf);
		Assert.Equal("100", prize.Find("Lbl_Num").GetComponent<UILabel>().text);
		Assert.True(UICamera.Click(prize.gameObject));
		Levels.Click("SelectedItemTipWindow/Grid_Btn/2Button_Accept");
		Assert.True(Job.Until(() => !Job.Open<ElementRewardWindow>()), "the choice did not close");
		Assert.Equal(1901, Job.Game.Got<c2g.C_SelectElemLevelReward.data>(0x05, 0x63).rewardId);
		Assert.True(Job.Widget("WinWindow/Container_Btn/Btn_NextLevel").GetComponent<UIButton>().isEnabled);
		Job.Click("WinWindow/Container_Btn/Btn_NextLevel");
		Assert.True(Job.Until(() => Singleton<StageMgr>.Instance.GameScene == GameStage.City && !Singleton<StageMgr>.Instance.isLoading && Job.Open<ElementSelectWindow>()), "the elements did not open again");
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
