// Seven-day goals (HappySeven): at a login before the event the main window shows no seven-day
// button; at the next, the server marks the seven-day activity (C0c11 push, activity 2002) and its
// day (C0c47 push), and the main window, beside the player's team card, shows the button. It opens
// the goals of that day; a goal with its prize waiting (the login's prize list, C024b) shows its
// claim button, the claim sends C024c with the prize's id, and the reply shows the prize and marks
// the goal taken.
using System;
using Xunit;

public class SevenDayTests
{
	[Fact]
	public void DaysGoalIsShownAndItsPrizeClaimed()
	{
		Job.Script(531);
		ArenaTests.EnterCity();
		Assert.Null(UnityEngine.GameObject.Find("UI Root/MainWindow/Btn_HappySeven"));

		Job.Script(531);
		int now = (int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
		c2g.S_LoadAchievePrizeList.data prizes = new c2g.S_LoadAchievePrizeList.data();
		prizes.achievePrizeList.Add(new core.AchievementPrize.data { sId = 88, achieveId = 3001, prizeID = 1901, completeCount = 3 });
		Job.Game.On(0x02, 0x4b, (0x02, 0x4b, prizes));
		ArenaTests.EnterCity(70001, (0x0c, 0x47, new c2g.S_OpenServer7DaysInfo.data { day = 1, beginTime = now - 3600, endTime = now + 6 * 86400 }),
			(0x0c, 0x11, new c2g.S_UpdateActivityIcon.data { activity = 2002, ist = core.ProtoEnum.IconShowType.FALSH }));
		Assert.Equal("Hero", Job.Text("MainWindow/TeamRoleInfo_0/Lbl_Name"));
		Assert.NotNull(Job.Widget("MainWindow/TeamRoleInfo_0/UIGrid_Star/Spt_Star1"));
		Job.Click("MainWindow/Btn_HappySeven");
		Assert.True(Job.Until(() => Job.Open<HappySevenWindow>()), "the seven-day goals did not open");
		Social.Frames();
		Assert.Equal("Elite levels", Job.Text("HappySevenWindow/UISv_MissionType/Panel/Table/00000000/Checkmark/Lbl_Name"));
		string row = "HappySevenWindow/Container_Mission/UISv_Mission/Panel/Table/";
		Assert.Equal("Clear 3 elite levels", Job.Text(row + "0_0000000000/Lbl_Content"));

		c2g.S_UpdateAchieve.data taken = new c2g.S_UpdateAchieve.data { achieveInfo = new core.AchieveInfo.data { achieveId = 3001, completeCount = 3, isCompleted = 1 } };
		Job.Game.On(0x02, 0x4c, (0x02, 0x4c, new c2g.S_PickUpAchievePrize.data { success = true, prizeSId = 88 }), (0x02, 0x4a, taken));
		Job.Click(row + "0_0000000000/Btn_Get");
		Assert.True(Job.Until(() => Job.Game.Asked(0x02, 0x4c)), "the prize was not claimed");
		Assert.Equal(88, Job.Game.Got<c2g.C_PickUpAchievePrize.data>(0x02, 0x4c).prizeSid);
		Social.CloseRewards();
		Assert.NotNull(Job.Widget(row + "2_0000000000/Btn_GetDone"));
		Job.Click("HappySevenWindow/Btn_Close");
		Assert.True(Job.Until(() => !Job.Open<HappySevenWindow>()), "the seven-day goals stayed open");
	}
}
