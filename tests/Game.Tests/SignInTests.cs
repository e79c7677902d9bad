// Daily sign-in: a login on a day not yet signed (C0270 answered unsigned) opens ActSignWindow
// in the city in place of the main window, showing the month's name, card and days with their
// rewards (signininfo.txt's row of the clock's month); its sign button sends C0271 and the reply
// marks the day signed in ActivityMgr, the window then showing the signed mark in place of the
// button and on the day's cell.
using System;
using System.Globalization;
using Xunit;

public class SignInTests
{
	static bool Shown(string path)
	{
		return UnityEngine.GameObject.Find("UI Root/ActSignWindow/" + path) != null;
	}

	// The login of Job.EnterCity, with the sign-in info of a day not yet signed.
	static void EnterOnANewDay(int uid)
	{
		Job.Script(uid);
		c2g.S_RoleList.data roles = new c2g.S_RoleList.data { success = true };
		roles.roles.Add(new core.RoleInfo.data { id = 5, name = "Hero", teamLevel = 5 });
		c2g.S_LoadAchieveList.data achieves = new c2g.S_LoadAchieveList.data();
		achieves.achieveList.Add(new core.AchieveInfo.data { achieveId = 1008 });
		Job.Game.On(0x02, 0x01, (0x02, 0x01, roles))
			.On(0x02, 0x49, (0x02, 0x49, achieves))
			.On(0x02, 0x70, (0x02, 0x70, new c2g.S_LoadSignInInfo.data { isSignIned = 0, signInCount = 3 }))
			.On(0x05, 0x40, (0x05, 0x40, new c2g.S_QueryEndlessInfo.data { info = new core.EndlessLevelInfo.data() }));
		Job.Until(() => !Singleton<StageMgr>.Instance.isLoading);
		Job.Start();
		Job.EnterServer();
		Assert.True(Job.Until(() => Singleton<StageMgr>.Instance.GameScene == GameStage.City && !Singleton<StageMgr>.Instance.isLoading && Job.Open<ActSignWindow>()), "the sign-in did not open");
		Social.Frames();
		Assert.False(Job.Open<MainWindow>());
		Assert.True(Shown("Btn_Sign"));
		// The clock's month, as the window reads it: its name, its card and a cell for each of its
		// days, the three signed, the fourth (five squire chips) to sign.
		DateTime now = Singleton<VersionMgr>.Instance.Now;
		Assert.Equal(CultureInfo.InvariantCulture.DateTimeFormat.GetMonthName(now.Month), Job.Text("ActSignWindow/Lbl_TitleNum"));
		Assert.Equal("[b]" + new[] { "Squire", "Archer", "Guard" }[(now.Month - 1) % 3], Job.Text("ActSignWindow/Prefab_CardView/Lbl_CardName"));
		Assert.True(Shown(Day(2) + "/Lbl_SignEd"));
		Assert.Equal("Day 4", Job.Text("ActSignWindow/" + Day(3) + "/Lbl_Day"));
		Assert.Equal("5", Job.Text("ActSignWindow/" + Day(3) + "/Prefab_Item/Lbl_Num"));
		Assert.True(Shown(Day(DateTime.DaysInMonth(now.Year, now.Month) - 1)));
	}

	static string Day(int index)
	{
		return "UISv_SignList/Panel/UITable/" + index.ToString("D8");
	}

	[Fact]
	public void DayIsSigned()
	{
		EnterOnANewDay(521);
		Job.Game.On(0x02, 0x71, (0x02, 0x71, new c2g.S_SignIn.data { signInCount = 4 }));
		Job.Click("ActSignWindow/Btn_Sign");
		Assert.True(Job.Until(() => Singleton<ActivityMgr>.Instance.signedToday), "the sign-in was not answered");
		Assert.True(Job.Game.Asked(0x02, 0x71));
		Assert.Equal(4, Singleton<ActivityMgr>.Instance.signInCount);
		Assert.True(Shown("Lbl_Signed"));
		Assert.False(Shown("Btn_Sign"));
		Assert.True(Shown(Day(3) + "/Lbl_SignEd"));
		Assert.False(Shown(Day(3) + "/Lbl_Day"));
	}

	// A refused sign-in leaves the day unsigned and its button shown.
	[Fact]
	public void RefusedSignInLeavesTheDayUnsigned()
	{
		EnterOnANewDay(522);
		Job.Game.On(0x02, 0x71, (0x02, 0x71, new c2g.S_SignIn.data { ret = core.ProtoEnum.GeneralErrorResult.LOW_VIP_LEVEL, signInCount = 4 }));
		Job.Click("ActSignWindow/Btn_Sign");
		Assert.True(Job.Until(() => Job.Game.Asked(0x02, 0x71)), "the sign-in was not sent");
		Job.Until(() => false, 0.5f);
		Assert.False(Singleton<ActivityMgr>.Instance.signedToday);
		Assert.Equal(3, Singleton<ActivityMgr>.Instance.signInCount);
		Assert.True(Shown("Btn_Sign"));
	}
}
