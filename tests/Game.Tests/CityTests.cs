// J05 Enter the city: a role in the role list starts the login data load, the guide data
// (C0219) lets the player into the City stage, and MainWindow with the resource bar shows the
// player's name, level and resources from the replies.
using Xunit;

public class CityTests
{
	[Fact]
	public void PlayerEntersTheCityWithTheirNameLevelAndResources()
	{
		Job.Script(101);
		c2g.S_RoleList.data roles = new c2g.S_RoleList.data { success = true };
		roles.roles.Add(new core.RoleInfo.data { id = 5, name = "Hero", teamLevel = 5, money = 3456, crystal = 78, activity = 40 });
		c2g.S_LoadAchieveList.data achieves = new c2g.S_LoadAchieveList.data();
		achieves.achieveList.Add(new core.AchieveInfo.data { achieveId = 1008 });
		Job.Game.On(0x02, 0x01, (0x02, 0x01, roles))
			.On(0x02, 0x49, (0x02, 0x49, achieves))
			.On(0x02, 0x70, (0x02, 0x70, new c2g.S_LoadSignInInfo.data { isSignIned = 1 }))
			.On(0x05, 0x40, (0x05, 0x40, new c2g.S_QueryEndlessInfo.data { info = new core.EndlessLevelInfo.data() }));
		Job.Start();
		Job.EnterServer();

		Assert.True(Job.Until(() => Singleton<StageMgr>.Instance.GameScene == GameStage.City && Job.Open<MainWindow>()), "the city did not open");
		Assert.True(Job.Open<PlayerResourceBarWindow>());
		Assert.Equal("Hero", Job.Text("PlayerResourceBarWindow/Container_Main/Upper_BGone/Lbl_Name") + Job.Text("PlayerResourceBarWindow/Container_Main/Upper_BGone/Lbl_NameExtra"));
		Assert.Equal("5", Job.Text("PlayerResourceBarWindow/Container_Main/Upper_BGone/Lbl_Level"));
		Assert.Equal("3456", Job.Text("PlayerResourceBarWindow/Container_Main/Group_Gold/Lbl_Value"));
		Assert.Equal("78", Job.Text("PlayerResourceBarWindow/Container_Main/Group_CryStal/Lbl_Value"));
		Assert.All(new[] { 0x0301, 0x0801, 0x0501, 0x0219, 0x0230, 0x0246, 0x0249 }, n => Assert.True(Job.Game.Asked(n >> 8, n & 0xff), n.ToString("x4")));

		// The city checks the client version with the centre every CheckAssetTime seconds.
		Job.Centre.On(0xf1, 0x03, (0xf1, 0x03, new c2a.R_ClientVersion.data { clientVer = "9.8.7", assetversion = "" }));
		UnityEngine.Engine.Step(Singleton<GeneralDefine>.Instance.CheckAssetTime);
		Assert.True(Job.Until(() => Singleton<ClientVersionMgr>.Instance.remoteVersion == "9.8.7"), "the version check was not answered");
	}
}
