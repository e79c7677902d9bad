// Profile: the resource bar's portrait opens PlayerDetial with the player's name and id; a new
// name (C0b03 -> (11,3), the name pushed (2,18)) and a portrait picked from the server's list
// (C0b02 -> (11,2), the icon pushed (2,17)) show there; the settings (sound, quality C0229 ->
// (2,41), notices) are kept; log out asks first, signs out through the SDK (C0152 -> (1,82)) and
// the login window opens.
// Gift code: the profile's gift-code button opens ExchangeCode; a code typed is sent (C0b01)
// and the reply (11,1) shows its result; an empty code is refused by the window itself.
using Xunit;

public class PlayerTests
{
	const string Detail = "PlayerDetialWindow/";

	// Logs in with the server's portrait list and settings (no rename made yet), pushed with the
	// quality setting's read-back, and opens the profile from the resource bar's portrait.
	static void OpenProfile(int uid)
	{
		Job.Script(uid);
		c2g.S_PlayerIconList.data icons = new c2g.S_PlayerIconList.data();
		icons.pilst.Add(new core.PlayerIcon.data { type = 1, rid = 70001 });
		c2g.S_SettingList.data settings = new c2g.S_SettingList.data();
		settings.lst.Add(new core.SettingInfo.data { type = 2, value = 0 });
		Job.Game.On(0x02, 0x28, (0x02, 0x28, new c2g.S_ClientData.data { idx = 0, value = "1" }), (0x0b, 0x04, icons), (0x0b, 0x0f, settings));
		Job.EnterCity();
		Job.Click("PlayerResourceBarWindow/Container_Main/Upper_BGone");
		Assert.True(Job.Until(() => Job.Open<PlayerDetialWindow>()), "the profile did not open");
	}

	[Fact]
	public void ProfileIsRenamedGivenAPortraitAndLoggedOut()
	{
		OpenProfile(601);
		Assert.Equal("Hero", Job.Text(Detail + "Lbl_PlayerName"));
		Assert.Equal("5", Job.Text(Detail + "DetialContent/Lbl_PlayerIDValue"));

		Job.Game.On(0x0b, 0x03, (0x0b, 0x03, new c2g.S_RenamePlayer.data { newSetting = new core.SettingInfo.data { type = 2, value = 1 } }),
			(0x02, 0x12, new c2g.S_PlayerNameChange.data { name = "Zed" }));
		Job.Click(Detail + "Btn_ChangeName");
		Job.Type("PlayerChangeNameWindow/Ipt_NewName", "Zed");
		Job.Click("PlayerChangeNameWindow/Btn_Sure");
		Assert.True(Job.Until(() => Job.Text(Detail + "Lbl_PlayerName") == "Zed"), "the new name is not shown");
		Assert.Equal("Zed", Job.Game.Got<c2g.C_RenamePlayer.data>(0x0b, 0x03).newName);
		Assert.False(Job.Open<PlayerChangeNameWindow>());
		Assert.Equal("Zed", Job.Text("PlayerResourceBarWindow/Container_Main/Upper_BGone/Lbl_Name") + Job.Text("PlayerResourceBarWindow/Container_Main/Upper_BGone/Lbl_NameExtra"));

		Job.Game.On(0x0b, 0x02, (0x0b, 0x02, new c2g.S_ChangePlayerIcon.data { newSetting = new core.SettingInfo.data { type = 1, value = 1 } }),
			(0x02, 0x11, new c2g.S_PlayerIconChange.data { icon = 70001 }));
		Job.Click(Detail + "Btn_ChangeHeadPic");
		Job.Click("PlayerChangeHeadPicWindow/UISv_Head/Panel/UIGrid/Container_Type1/List/1");
		Assert.True(Job.Until(() => Job.Widget(Detail + "HeadPicture").GetComponent<UISprite>().spriteName == "Head_7001"), "the new portrait is not shown");
		Assert.Equal(70001, Job.Game.Got<c2g.C_ChangePlayerIcon.data>(0x0b, 0x02).refCardID);

		Job.Game.On(0x01, 0x52, (0x01, 0x52, new c2g.S_Logout.data()));
		Job.Click(Detail + "Btn_Logout");
		Assert.Contains(GameMessage.GetLang("Logout"), Job.Text("SystemPromptWindow/Lbl_Content"));
		Job.Click("SystemPromptWindow/Grid_Btn/2Button_Accept");
		Assert.True(Job.Until(() => Job.Game.Asked(0x01, 0x52)), "the logout was not sent");
		Assert.True(Job.Until(() => Singleton<StageMgr>.Instance.GameScene == GameStage.Login && !Singleton<StageMgr>.Instance.isLoading
			&& Job.Open<GameLoginWindow>()), "the login window did not open");
		Assert.Equal(0u, Singleton<PlayerInforMgr>.Instance.playerInfo.id);
	}

	// The profile's settings: music off, the high quality (sent to the server, which keeps it) and
	// a notification switched off show so when opened again.
	[Fact]
	public void SettingsAreKeptWhenOpenedAgain()
	{
		OpenProfile(602);
		Job.Click(Detail + "Setting/1Music/Tge_Button");
		Job.Game.On(0x02, 0x29, (0x02, 0x29, new c2g.S_UpdateClientData.data { success = true, idx = 0, value = "3" }));
		Job.Click(Detail + "Setting/3Image/Tge_High");
		Assert.True(Job.Until(() => Job.Game.Got<c2g.C_UpdateClientData.data>(0x02, 0x29)?.value == "3"), "the quality was not sent");
		Assert.True(Job.Until(() => QualitySetting.Instance.GetQualityLevel() == QualitySetting.QualityLevel.Good), "the server's quality was not taken");
		Job.Click(Detail + "Btn_Setting");
		Assert.Equal(GameMessage.GetLang("Noti_GetActivity"), Job.Text("SettingWindow/UISv_SetList/Panel/UIGrid/00000000/Lbl_Text"));
		Job.Click("SettingWindow/UISv_SetList/Panel/UIGrid/00000000/Tge_Button");
		Job.Click("SettingWindow/Btn_Return");
		Job.Click(Detail + "Btn_Close");

		Job.Click("PlayerResourceBarWindow/Container_Main/Upper_BGone");
		Assert.False(Job.Widget(Detail + "Setting/1Music/Tge_Button").GetComponent<UIToggle>().value);
		Assert.True(Job.Widget(Detail + "Setting/3Image/Tge_High").GetComponent<UIToggle>().value);
		Job.Click(Detail + "Btn_Setting");
		Assert.False(Job.Widget("SettingWindow/UISv_SetList/Panel/UIGrid/00000000/Tge_Button").GetComponent<UIToggle>().value);
		// The settings are kept with the player's settings on this machine: back as they were.
		Job.Click("SettingWindow/UISv_SetList/Panel/UIGrid/00000000/Tge_Button");
		Job.Click(Detail + "Setting/1Music/Tge_Button");
	}

	[Fact]
	public void GiftCodeIsRedeemedAndAWrongOneRefused()
	{
		OpenProfile(603);
		Job.Click(Detail + "Btn_ExchangeGift");
		Job.Click("ExchangeCodeWindow/Btn_OK");
		Assert.True(Job.Tip(GameMessage.GetLang("WaringExchangeWhite")), "the empty code was not refused");
		Assert.False(Job.Game.Asked(0x0b, 0x01));

		Job.Game.On(0x0b, 0x01, (0x0b, 0x01, new c2g.S_GiftExchange.data { ret = 2 }));
		Job.Type("ExchangeCodeWindow/Ipt_Input", "NOPE");
		Job.Click("ExchangeCodeWindow/Btn_OK");
		Assert.True(Job.Tip(GameMessage.GetLang("WaringExchangeWrong")), "the wrong code's error is not shown");
		Assert.True(Job.Open<ExchangeCodeWindow>());

		Job.Game.On(0x0b, 0x01, (0x0b, 0x01, new c2g.S_GiftExchange.data { ret = 0 }));
		Job.Type("ExchangeCodeWindow/Ipt_Input", "GIFT2024");
		Job.Click("ExchangeCodeWindow/Btn_OK");
		Assert.True(Job.Tip(GameMessage.GetLang("WaringExchangeSuccess")), "the redeemed code is not shown");
		Assert.Equal("GIFT2024", Job.Game.Got<c2g.C_GiftExchange.data>(0x0b, 0x01).cdkey);
		Assert.False(Job.Open<ExchangeCodeWindow>());
	}
}
