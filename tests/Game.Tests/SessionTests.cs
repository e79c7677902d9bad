// Server constants, heartbeats, resend and reconnect: the city asks the server's constants
// (C1101 -> (17,1)) on entry and with each version check, sending back the version it holds; the
// game session beats every 180 seconds (CFFFE), the centre's every 300 (AFFFD) while connected; a
// request whose reply does not come brings the connection prompt after 15 seconds, whose retry
// connects again and resends it (ReConnectTimer); a request after the game server dropped the
// connection connects again first.
using Xunit;

public class SessionTests
{
	[Fact]
	public void ConstantsAreAskedAgainWithTheirVersionAndTheGameSessionBeats()
	{
		Job.Script(551);
		c2g.S_QueryDBConstGame.data constants = new c2g.S_QueryDBConstGame.data { version = 7 };
		constants.values.AddRange(new[] { "", "", "60" });
		Job.Game.On(0x11, 0x01, (0x11, 0x01, constants));
		Job.Centre.On(0xf1, 0x03, (0xf1, 0x03, new c2a.R_ClientVersion.data { clientVer = Config.GetConfig("Config").version, assetversion = "" }));
		Job.EnterCity();
		Assert.True(Job.Until(() => Singleton<ServerConstMgr>.Instance.GetValue(DBConstGameType.MaxHeroLevel) == "60"), "the constants were not taken");
		Job.Settle();
		Job.Game.Forget();

		UnityEngine.Engine.Step(Singleton<GeneralDefine>.Instance.CheckAssetTime);
		Assert.True(Job.Until(() => Job.Game.Asked(0x11, 0x01) && Job.Game.Asked(0xff, 0xfe)), "the constants were not asked again or no heartbeat went out");
		Assert.Equal(7, Job.Game.Got<c2g.C_QueryDBConstGame.data>(0x11, 0x01).version);
		Job.Settle();
	}

	[Fact]
	public void CentreSessionBeatsAtTheLoginWindow()
	{
		Job.Script(552);
		Job.Start();
		Assert.True(Job.Until(() => Job.Centre.Asked(0xf1, 0x00)), "the server list was not asked for");
		Job.Settle();
		UnityEngine.Engine.Step(300);
		Assert.True(Job.Until(() => Job.Centre.Asked(0xff, 0xfd)), "no heartbeat went to the centre");
	}

	// Logs in and opens the profile from the resource bar's portrait.
	static void OpenProfile(int uid)
	{
		Job.Script(uid);
		Job.EnterCity();
		Job.Click("PlayerResourceBarWindow/Container_Main/Upper_BGone");
		Assert.True(Job.Until(() => Job.Open<PlayerDetialWindow>()), "the profile did not open");
	}

	[Fact]
	public void UnansweredRequestIsResentAfterTheConnectionPrompt()
	{
		OpenProfile(553);
		Job.Click("PlayerDetialWindow/Btn_ExchangeGift");
		Job.Type("ExchangeCodeWindow/Ipt_Input", "GIFT2024");
		Job.Click("ExchangeCodeWindow/Btn_OK");
		Assert.True(Job.Until(() => Job.Game.Asked(0x0b, 0x01)), "the code was not sent");

		// No reply: 15 seconds on, the prompt offers to connect again.
		UnityEngine.Engine.Step(16);
		Assert.True(Job.Until(() => Job.Open<SystemPromptWindow>() && Job.Text("SystemPromptWindow/Lbl_Content").Contains(GameMessage.GetLang("Game_Session"))), "the connection prompt did not open");
		int connections = Job.Game.Connections;
		Job.Game.Forget().On(0x0b, 0x01, (0x0b, 0x01, new c2g.S_GiftExchange.data { ret = 0 }));
		Job.Click("SystemPromptWindow/Grid_Btn/2Button_Accept");
		Assert.True(Job.Tip(GameMessage.GetLang("WaringExchangeSuccess")), "the code's reply is not shown");
		Assert.True(Job.Game.Asked(0x02, 0x00) && Job.Game.Asked(0x0b, 0x01), "the game was not entered again before the code was resent");
		Assert.Equal(connections + 1, Job.Game.Connections);
		Assert.False(Job.Open<ExchangeCodeWindow>());
		Job.Settle();
	}

	[Fact]
	public void DroppedConnectionIsMadeAgainForTheNextRequest()
	{
		OpenProfile(554);
		Job.Settle();
		int connections = Job.Game.Connections;
		Job.Game.Drop();
		Assert.True(Job.Until(() => !Launch.session.isConnect), "the drop was not seen");

		Job.Game.On(0x0b, 0x01, (0x0b, 0x01, new c2g.S_GiftExchange.data { ret = 0 }));
		Job.Click("PlayerDetialWindow/Btn_ExchangeGift");
		Job.Type("ExchangeCodeWindow/Ipt_Input", "GIFT2024");
		Job.Click("ExchangeCodeWindow/Btn_OK");
		Assert.True(Job.Tip(GameMessage.GetLang("WaringExchangeSuccess")), "the code was not redeemed after connecting again");
		Assert.Equal(connections + 1, Job.Game.Connections);
		Job.Settle();
	}
}
