// J37 Find, create or join a guild: a player with no guild opens GuildQuery from the city's guild
// button; its list (C1001) shows the guilds, higher levels first, and a row's apply button sends
// C1012 with the guild's id; the success reply marks the guild as asked.
using UnityEngine;
using Xunit;

public class GuildTests
{
	const string List = "GuildQueryWindow/Container_Join/Container_JoinList/Table/";

	// The city with the guild list that the server answers C1001 with: "Lions" (id 41, level 2, 5
	// members) and "Wolves" (id 42, level 1, full at 20).
	static void EnterWithGuildList(int uid)
	{
		Job.Script(uid);
		Job.EnterCity();
		c2g.S_QueryAllGuildShortInfo.data list = new c2g.S_QueryAllGuildShortInfo.data();
		list.infos.Add(new core.GuildJoinInfo.data { sid = 42, lv = 1, name = "Wolves", memberCnt = 20, masterName = "Fang" });
		list.infos.Add(new core.GuildJoinInfo.data { sid = 41, lv = 2, name = "Lions", memberCnt = 5, masterName = "Leo" });
		Job.Game.On(0x10, 0x01, (0x10, 0x01, list));
		Job.Click("MainWindow/Tge_Function/PanelHorizontal/Function/Btn_Guild");
		Assert.True(Job.Until(() => Job.Open<GuildQueryWindow>()), "the guild finder did not open");
	}

	static string Row(int level)
	{
		return List + (int.MaxValue - level) + "/";
	}

	[Fact]
	public void PlayerAsksToJoinAListedGuild()
	{
		EnterWithGuildList(371);
		Assert.True(Job.Until(() => Job.Text(Row(2) + "Lbl_MasterName") == "Leo"));
		Assert.Equal("(5/25)", Job.Text(Row(2) + "Lbl_GuildMember"));

		Job.Game.On(0x10, 0x12, (0x10, 0x12, new c2g.S_RequestJoinGuild.data { result = core.ProtoEnum.GuildJoinResult.Success, guildID = 41 }));
		Job.Click(Row(2) + "Btn_ApplyJoin");
		Assert.True(Job.Until(() => Job.Game.Got<c2g.C_RequestJoinGuild.data>(0x10, 0x12) != null), "the request to join was not sent");
		Assert.Equal(41, Job.Game.Got<c2g.C_RequestJoinGuild.data>(0x10, 0x12).sid);
		Assert.True(Job.Until(() => !Job.Widget(Row(2) + "Btn_ApplyJoin").GetComponent<UIButton>().isEnabled), "the asked guild's button is still on");
	}

	// A full guild is not asked; a guild name must be 2 to 15 letters when the input is left, and
	// a good one with the crystals for it (50 of 78) creates the guild with the chosen badge, after
	// which the manager asks for and holds the player's guild.
	[Fact]
	public void FullGuildIsNotAskedAndOnlyAGoodNameCreatesAGuild()
	{
		EnterWithGuildList(372);
		Job.Click(Row(1) + "Btn_ApplyJoin");
		Job.Until(() => false, 1);
		Assert.False(Job.Game.Asked(0x10, 0x12), "a full guild was asked");

		Job.Click("GuildQueryWindow/Tge_CreateGuild");
		foreach (string name in new[] { "", "K", "Knights of the long table" })
		{
			Job.Click("GuildQueryWindow/Container_Create/Ipt_GuildName");
			Job.Type("GuildQueryWindow/Container_Create/Ipt_GuildName", name);
			Job.Click("GuildQueryWindow/Container_Create/Btn_Create");
		}
		Job.Until(() => false, 1);
		Assert.False(Job.Game.Asked(0x10, 0x11), "a bad name was sent");

		c2g.S_QueryGuildInfo.data mine = new c2g.S_QueryGuildInfo.data { guildInfo = new core.GuildInfo.data { sid = 43, lv = 1, name = "Knights" } };
		Job.Game.On(0x10, 0x11, (0x10, 0x11, new c2g.S_CreateGuild.data())).On(0x10, 0x13, (0x10, 0x13, mine));
		// The last badge (GeneralDefine reads the list once, when it is first used).
		Transform badges = Job.Widget("GuildQueryWindow/Container_Create/UISv_SocietyBadge/Panel/UIGrid").transform;
		Assert.True(UICamera.Click(badges.GetChild(badges.childCount - 1).gameObject));
		Job.Click("GuildQueryWindow/Container_Create/Ipt_GuildName");
		Job.Type("GuildQueryWindow/Container_Create/Ipt_GuildName", "Knights");
		Job.Click("GuildQueryWindow/Container_Create/Btn_Create");
		Assert.True(Job.Until(() => Singleton<GuildMgr>.Instance.guildInfo.sid == 43), "the new guild is not held");
		c2g.C_CreateGuild.data create = Job.Game.Got<c2g.C_CreateGuild.data>(0x10, 0x11);
		Assert.Equal("Knights", create.name);
		Assert.Equal(badges.childCount - 1, create.icon);
		Singleton<GuildMgr>.Instance.guildInfo = new GuildInfo();
	}
}
