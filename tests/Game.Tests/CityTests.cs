// Enter the city: a role in the role list starts the login data load, the guide data
// (C0219) lets the player into the City stage, and MainWindow with the resource bar shows the
// player's name, level and resources from the replies.
using Xunit;

public class CityTests
{
	[Fact]
	public void PlayerEntersTheCityWithTheirNameLevelAndResources()
	{
		Job.Script(101);
		Job.EnterCity();
		Assert.True(Job.Open<PlayerResourceBarWindow>());
		Assert.Equal("Hero", Job.Text("PlayerResourceBarWindow/Container_Main/Upper_BGone/Lbl_Name") + Job.Text("PlayerResourceBarWindow/Container_Main/Upper_BGone/Lbl_NameExtra"));
		Assert.Equal("5", Job.Text("PlayerResourceBarWindow/Container_Main/Upper_BGone/Lbl_Level"));
		Assert.Equal("3456", Job.Text("PlayerResourceBarWindow/Container_Main/Group_Gold/Lbl_Value"));
		Assert.Equal("78", Job.Text("PlayerResourceBarWindow/Container_Main/Group_CryStal/Lbl_Value"));
		Assert.All(new[] { 0x0301, 0x0801, 0x0501, 0x0219, 0x0230, 0x0246, 0x0249 }, n => Assert.True(Job.Until(() => Job.Game.Asked(n >> 8, n & 0xff)), n.ToString("x4")));

		// The city checks the client version with the centre every CheckAssetTime seconds: a newer
		// build of the same version passes. The login's replies come first: the jump in time would
		// turn a reply still awaited into the connection prompt.
		Job.Settle();
		string build = Config.GetConfig("Config").version + ".7";
		Job.Centre.On(0xf1, 0x03, (0xf1, 0x03, new c2a.R_ClientVersion.data { clientVer = build, assetversion = "" }));
		UnityEngine.Engine.Step(Singleton<GeneralDefine>.Instance.CheckAssetTime);
		Assert.True(Job.Until(() => Singleton<ClientVersionMgr>.Instance.remoteVersion == build), "the version check was not answered");
		Assert.True(Singleton<ClientVersionMgr>.Instance.versionSuccess);
	}
}
