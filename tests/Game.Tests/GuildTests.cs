// J40 Guild buildings: donate, welfare (GulidDonate, Donate; GuildDonateMgr; C1200-C1203).
using UnityEngine;
using Xunit;
using GeneralErrorResult = core.ProtoEnum.GeneralErrorResult;

public class GuildTests
{
	const int Arena = (int)GuildBuildingType.GBType_ArenaSchool;

	// Logs in as a member of guild 7 and enters the guild hub from the city's guild button; the hub
	// asks for the buildings (the arena school at level 1 with 40 donated, gold donated goldToday
	// times today).
	static void EnterGuild(int uid, int goldToday = 0)
	{
		// GeneralDefine reads the tables when it is first used; a test that used it before the
		// launch loaded them leaves it empty, so it is made again from the loaded tables.
		if (Singleton<GeneralDefine>.Instance.DailyGoldDonateTimes == 0)
			typeof(Singleton<GeneralDefine>).GetField("_instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
		Job.Script(uid);
		Job.Game.On(0x10, 0x13, (0x10, 0x13, new c2g.S_QueryGuildInfo.data { guildInfo = new core.GuildInfo.data { sid = 7, lv = 1, name = "Seven" } }))
			.On(0x12, 0x00, (0x12, 0x00, Buildings(40)))
			.On(0x12, 0x02, (0x12, 0x02, new c2g.S_GuildBuilding_DonateTimes.data { times = { new core.GuildBuildingDonateTimes.data { buildingType = Arena, donateGoldCount = goldToday } } }));
		Job.EnterCity();
		Assert.True(Job.Until(() => Singleton<GuildMgr>.Instance.guildInfo.sid == 7), "the guild info was not asked for");
		Assert.True(Job.Until(() => !Singleton<StageMgr>.Instance.isLoading), "the city is still loading");
		Job.Click("MainWindow/Tge_Function/PanelHorizontal/Function/Btn_Guild");
		Assert.True(Job.Until(() => Singleton<StageMgr>.Instance.GameScene == GameStage.Guild && !Singleton<StageMgr>.Instance.isLoading && Job.Open<GuildStageWindow>()), "the guild hub did not open");
		Assert.True(Job.Until(() => Singleton<GuildDonateMgr>.Instance.GetDonateTimes(GuildBuildingType.GBType_ArenaSchool)?.donateGoldCount == goldToday), "the buildings were not asked for");
	}

	static c2g.S_GuildBuildingInfo.data Buildings(int donate)
	{
		return new c2g.S_GuildBuildingInfo.data { result = GeneralErrorResult.GENERAL_SUCCESS, infos = { new core.GuildBuildingInfo.data { buildingType = Arena, buildingLevel = 1, donate = donate } } };
	}

	// A touch on a building of the guild scene; the view turns to it, then enters it.
	static void Touch(string building)
	{
		Assert.True(UICamera.Click(GameObject.Find("GuildStage/" + building)));
	}

	const string Donate = "GuildDonateWindow/Container_Donate/";

	[Fact]
	public void GoldDonatedToTheArenaSchoolIsSentAndItsTotalShown()
	{
		EnterGuild(401);
		// The welfare chest over the welfare house (in view as the hub opens), not yet taken today.
		Job.Click("GuildStageWindow/BD_03/Btn_Get");
		Assert.True(Job.Until(() => Job.Game.Asked(0x12, 0x03)), "the welfare was not asked for");

		Touch("BD_06");
		Assert.True(Job.Until(() => Job.Open<GuildDonateWindow>()), "the donate window did not open");
		Assert.Equal("[FFFFFF]2[-]/2", Job.Text(Donate + "Container_Gold/Btn_Donate/Lbl_T"));
		Assert.Equal("[FFFFFF]40[-]/1000", Job.Text(Donate + "UIPrg_Level/Lbl_Content"));

		Job.Game.On(0x12, 0x01, (0x12, 0x00, Buildings(140)),
			(0x12, 0x02, new c2g.S_GuildBuilding_DonateTimes.data { times = { new core.GuildBuildingDonateTimes.data { buildingType = Arena, donateGoldCount = 1 } } }),
			(0x12, 0x01, new c2g.S_GuildBuilding_Donate.data { result = GeneralErrorResult.GENERAL_SUCCESS, donate = 100 }));
		Job.Click(Donate + "Container_Gold/Btn_Donate");
		Assert.True(Job.Until(() => Job.Text(Donate + "UIPrg_Level/Lbl_Content") == "[FFFFFF]140[-]/1000"), "the new total is not shown");
		c2g.C_GuildBuilding_Donate.data sent = Job.Game.Got<c2g.C_GuildBuilding_Donate.data>(0x12, 0x01);
		Assert.Equal(Arena, sent.buildingType);
		Assert.Equal((int)PrizeType.Gold, sent.itemType);
		Assert.Equal("[FFFFFF]1[-]/2", Job.Text(Donate + "Container_Gold/Btn_Donate/Lbl_T"));
	}

	// Gold is donated at most DailyGoldDonateTimes (2) a day, and crystal only when the player holds
	// DonateCrystalNum (100; the player has 78).
	[Fact]
	public void DonationsStopAtTheDailyCountAndWhenThePlayerCannotPay()
	{
		EnterGuild(402, 2);
		Touch("BD_06");
		Assert.True(Job.Until(() => Job.Open<GuildDonateWindow>()), "the donate window did not open");
		Assert.Equal("[FF0000]0[-]/2", Job.Text(Donate + "Container_Gold/Btn_Donate/Lbl_T"));
		Assert.False(UICamera.Click(Job.Widget(Donate + "Container_Gold/Btn_Donate")));
		Job.Click(Donate + "Container_Crystal/Btn_Donate");
		Job.Until(() => false, 1);
		Assert.False(Job.Game.Asked(0x12, 0x01));
		BaseWindowWrapper<GuildDonateWindow>.Close();
	}
}
