// Pick a server and enter the game: the server list from the centre (Af100 -> (241,0)), a
// server picked in SeverListWindow, the login button, the game server's handshake (C1401 ->
// (20,1), C1402 -> (20,2)), the entry with the centre's session (C0200 -> (2,0)), then the
// protocol version (C0102) and the role list (C0201).
using Xunit;

public class ServerTests
{
	[Fact]
	public void PickedServerIsEnteredWithTheCentresSession()
	{
		Job.Script(81);
		LocalSave.SetString(LoginMgr.LocalKey_LastServerId, "");
		Job.Start();
		// The label keeps the last login's server until this sign-in's server list has come.
		Assert.True(Job.Until(() => Job.ServerListCame() && Job.Text("GameLoginWindow/Lbl_ServerName").Contains("Two")), "the newest server is not shown");

		Job.Click("GameLoginWindow/Btn_ChangeSever");
		Job.Click("SeverListWindow/UISv_NewName/Panel/UIGrid/server" + (int.MaxValue - 1));
		Assert.Contains("One", Job.Text("GameLoginWindow/Lbl_ServerName"));
		Job.Click("GameLoginWindow/Btn_Login");

		Assert.True(Job.Until(() => Job.Game.Got<c2g.C_RoleList.data>(0x02, 0x01) != null), "the role list was not asked for");
		c2g.C_EnterGame.data enter = Job.Game.Got<c2g.C_EnterGame.data>(0x02, 0x00);
		Assert.Equal(81, enter.uid);
		Assert.Equal("s81", enter.sessionCode);
		Assert.Equal(1, Singleton<LoginMgr>.Instance.serverID);
		Assert.Equal("2,1", LocalSave.GetString(LoginMgr.LocalKey_LastServerId));
	}

	// The server list window shows the sign-in's list at once and the list it asks for when it
	// comes: a server gone from that list leaves the window.
	[Fact]
	public void ServerListWindowDropsAServerGoneFromTheLaterList()
	{
		Job.Script(82);
		Job.Start();
		Assert.True(Job.Until(() => Job.Centre.Asked(0xf1, 0x00) && Job.Text("GameLoginWindow/Lbl_ServerName") != ""), "no server is shown");
		c2a.R_ServerList.data one = new c2a.R_ServerList.data();
		one.servers.Add(new core.ServerInfo.data { id = 1, name = "One", domainName = "127.0.0.1", port = int.Parse(Job.Game.Port), status = (int)ServerStatus.Normal, load = (int)ServerLoadState.Green });
		Job.Centre.Forget().On(0xf1, 0x00, (0xf1, 0x00, one));

		Job.Click("GameLoginWindow/Btn_ChangeSever");
		string rows = "UI Root/SeverListWindow/UISv_NewName/Panel/UIGrid/server";
		Assert.True(Job.Until(() => Job.Centre.Asked(0xf1, 0x00) && UnityEngine.GameObject.Find(rows + (int.MaxValue - 1)) != null
			&& UnityEngine.GameObject.Find(rows + (int.MaxValue - 2)) == null), "server Two is still listed");
	}
}
