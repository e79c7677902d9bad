// Notices and broadcasts: the login message (C0106 -> (1,6)) opens Notice with its text after
// the city is entered; a server broadcast (1,5) scrolls across WallpaperInfo (GameMessage); a
// running activity that the activity-notice table announces opens ActNotice, and no more once the
// server says it ended.
using Xunit;

public class NoticeTests
{
	// Logs in with the accumulated-recharge activity (14) shown as given or hidden.
	static void Enter(int uid, core.ProtoEnum.IconShowType activity, params (int, int, object)[] loginMessage)
	{
		Job.Script(uid);
		Job.Game.On(0x02, 0x77, (0x02, 0x77, new c2g.S_LoginPrize.data()), (0x0c, 0x11, new c2g.S_UpdateActivityIcon.data { activity = 14, ist = activity }));
		if (loginMessage.Length > 0)
			Job.Game.On(0x01, 0x06, loginMessage);
		Job.EnterCity();
	}

	[Fact]
	public void NoticesAndABroadcastAreShownInTheCity()
	{
		c2g.S_SendLoginMessage.data login = new c2g.S_SendLoginMessage.data();
		login.messages.Add("Double gold this weekend");
		c2g.S_SendUniverse.data broadcast = new c2g.S_SendUniverse.data { key = "webGmAnnouncement", messageType = (int)UniverseMessageFormat.SystemAnounce };
		broadcast.messages.Add("Maintenance at five");
		Enter(801, core.ProtoEnum.IconShowType.FALSH, (0x01, 0x06, login), (0x01, 0x05, broadcast));

		Assert.True(Job.Until(() => Job.Open<NoticeWindow>()), "the notice did not open");
		Assert.Equal("Double gold this weekend", Job.Text("NoticeWindow/UISv_Content/Panel/Lbl_Content"));
		Assert.True(Job.Until(() => Job.Text("WallpaperInfoWindow/Spt_Notice/Lbl_Info") == "Maintenance at five"), "the broadcast is not shown");
		Job.Click("NoticeWindow/Container_Btn/Btn_Sure");
		Assert.False(Job.Open<NoticeWindow>());

		Assert.True(Job.Until(() => Job.Open<ActNoticeWindow>()), "the activity notice did not open");
		Assert.Equal(GameMessage.GetLang("ActNotice_AccumRecharge"), Job.Text("ActNoticeWindow/Lbl_Content"));
		Job.Click("ActNoticeWindow/Btn_Close");
		// The broadcast scrolls past and the banner goes.
		Assert.True(Job.Until(() => !Job.Open<WallpaperInfoWindow>()), "the banner stays");

		// Once the activity ended, the next entry shows no activity notice.
		Enter(802, core.ProtoEnum.IconShowType.HIDE);
		Job.Until(() => Job.Open<ActNoticeWindow>(), 2);
		Assert.False(Job.Open<ActNoticeWindow>());
	}

	// An image notice whose jump names an activity this client does not know is still shown.
	[Fact]
	public void ImageNoticeNamingAnUnknownActivityIsShown()
	{
		c2g.S_SendLoginMessage.data login = new c2g.S_SendLoginMessage.data();
		login.messages.Add("[img][url]notice.png[/url][skip]NoSuchActivity[/skip][/img]");
		Enter(803, core.ProtoEnum.IconShowType.HIDE, (0x01, 0x06, login));

		Assert.True(Job.Until(() => Job.Open<NoticeWindow>()), "the notice did not open");
		Job.Widget("NoticeWindow/UISv_Content/Texture_Pic");
		Job.Click("NoticeWindow/Container_Btn/Btn_Sure");
		Assert.False(Job.Open<NoticeWindow>());
	}
}
