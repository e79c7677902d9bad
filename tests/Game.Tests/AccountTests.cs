// Log in on the centre server: the login screen signs in through the platform SDK (its
// stand-in hands back the account that SDK_ACCOUNT names), Account_ThirdPlatform sends Af150 and
// the centre's reply (241,80) gives LoginMgr the player's id and session code.
using System;
using core.ProtoEnum;
using Xunit;

public class AccountTests
{
	[Fact]
	public void SignInLogsTheAccountOnTheCentreServer()
	{
		Environment.SetEnvironmentVariable("SDK_ACCOUNT", "alice");
		Job.Centre.Reset().Load((Newtonsoft.Json.Linq.JArray)Job.Replies["centre"]).On(0xf1, 0x50, (0xf1, 0x50, new c2a.R_Login.data { result = LoginResult.SUCCESS, uid = 71, sessionCode = "s71" }));
		Job.Start();

		Assert.True(Job.Until(() => Singleton<LoginMgr>.Instance.userId == 71), "the login reply did not reach LoginMgr");
		Assert.Equal("alice", Job.Centre.Got<c2a.A_Login.data>(0xf1, 0x50).authcode);
		Assert.Equal("s71", Singleton<LoginMgr>.Instance.GetSessionCode());
		Assert.True(Job.Until(() => Job.Centre.Asked(0xf1, 0x00)), "the server list was not asked for");
	}
}
