// Guild info, members, leave: a member enters the guild's grounds from the city's guild
// button and the hall (building BD_04) opens GuildInfo with the guild (C1013) and its members
// (C1018) and the ranking (C103B); leaving (C1023) takes the player back to the city without a
// guild. The president changes the notice (C1026), the badge (C1027) and the level (C1025),
// removes a member (C1022) and disbands the guild (C1024).
// Guild worship: a higher member's worship button opens GuildWorship, whose gold worship is
// sent (C1028) with the member and the kind; the worship info (C1029) shows what the player was
// given, which is collected (C1030).
// Find, create or join a guild: a player with no guild opens GuildQuery from the city's guild
// button; its list (C1001) shows the guilds, higher levels first, and a row's apply button sends
// C1012 with the guild's id; the success reply marks the guild as asked; a guild is looked up by
// its name (C1002).
using UnityEngine;
using Xunit;

public class GuildHallTests
{
	const string List = "GuildQueryWindow/Container_Join/Container_JoinList/Table/";

	// The city with the guild list that the server answers C1001 with: "Lions" (id 41, level 3, 5
	// members) and "Wolves" (id 42, level 2, full at 25).
	static void EnterWithGuildList(int uid)
	{
		Job.Script(uid);
		Job.Game.On(0x10, 0x13, (0x10, 0x13, new c2g.S_QueryGuildInfo.data { guildInfo = new core.GuildInfo.data() }));
		ArenaTests.EnterCity();
		Assert.True(Job.Until(() => Job.Game.Asked(0x10, 0x13) && Singleton<GuildMgr>.Instance.guildInfo.sid == 0), "the player's guild was not asked for");
		c2g.S_QueryAllGuildShortInfo.data list = new c2g.S_QueryAllGuildShortInfo.data();
		list.infos.Add(new core.GuildJoinInfo.data { sid = 42, lv = 2, name = "Wolves", memberCnt = 25, masterName = "Fang" });
		list.infos.Add(new core.GuildJoinInfo.data { sid = 41, lv = 3, name = "Lions", memberCnt = 5, masterName = "Leo" });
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
		Assert.True(Job.Until(() => Job.Text(Row(3) + "Lbl_MasterName") == "Leo"));
		Assert.Equal("(5/35)", Job.Text(Row(3) + "Lbl_GuildMember"));

		Job.Game.On(0x10, 0x12, (0x10, 0x12, new c2g.S_RequestJoinGuild.data { result = core.ProtoEnum.GuildJoinResult.Success, guildID = 41 }));
		Job.Click(Row(3) + "Btn_ApplyJoin");
		Assert.True(Job.Until(() => Job.Game.Got<c2g.C_RequestJoinGuild.data>(0x10, 0x12) != null), "the request to join was not sent");
		Assert.Equal(41, Job.Game.Got<c2g.C_RequestJoinGuild.data>(0x10, 0x12).sid);
		Assert.True(Job.Until(() => !Job.Widget(Row(3) + "Btn_ApplyJoin").GetComponent<UIButton>().isEnabled), "the asked guild's button is still on");
		Job.Settle();
	}

	// A full guild is not asked; a guild name must be 2 to 15 letters when the input is left (left
	// empty, the refusal shows under it), and a good one with the crystals for it (50 of 78) creates
	// the guild with the chosen badge, after which the manager asks for and holds the player's guild.
	[Fact]
	public void FullGuildIsNotAskedAndOnlyAGoodNameCreatesAGuild()
	{
		EnterWithGuildList(372);
		Job.Click(Row(2) + "Btn_ApplyJoin");
		Job.Until(() => false, 1);
		Assert.False(Job.Game.Asked(0x10, 0x12), "a full guild was asked");

		Job.Click("GuildQueryWindow/Tge_CreateGuild");
		Job.Click("GuildQueryWindow/Container_Create/Ipt_GuildName");
		Job.Click("GuildQueryWindow/Container_Create/Spt_GuldIcon");
		Assert.Equal("Please enter a name.", Job.Text("GuildQueryWindow/Container_Create/Lbl_Error"));
		foreach (string name in new[] { "", "K", "Knights of the long table" })
		{
			Job.Click("GuildQueryWindow/Container_Create/Ipt_GuildName");
			Job.Type("GuildQueryWindow/Container_Create/Ipt_GuildName", name);
			Job.Click("GuildQueryWindow/Container_Create/Btn_Create");
		}
		Job.Until(() => false, 1);
		Assert.False(Job.Game.Asked(0x10, 0x11), "a bad name was sent");

		c2g.S_QueryGuildInfo.data mine = new c2g.S_QueryGuildInfo.data { guildInfo = new core.GuildInfo.data { sid = 43, lv = 2, name = "Knights" } };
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
		Job.Settle();
	}

	// An empty name is not looked up; the guild found shows in place of the list.
	[Fact]
	public void GuildIsLookedUpByItsName()
	{
		EnterWithGuildList(373);
		Job.Click("GuildQueryWindow/Container_Join/Btn_SearchGuild");
		Assert.True(Job.Tip("Please enter a guild name."), "an empty name was not refused");
		Assert.False(Job.Game.Asked(0x10, 0x02), "an empty name was looked up");

		Job.Game.On(0x10, 0x02, (0x10, 0x02, new c2g.S_QueryGuildShortInfo.data { success = true, info = new core.GuildJoinInfo.data { sid = 41, lv = 3, name = "Lions", memberCnt = 5, masterName = "Leo" } }));
		Job.Type("GuildQueryWindow/Container_Join/Ipt_SearchInput", "Lions");
		Job.Click("GuildQueryWindow/Container_Join/Btn_SearchGuild");
		Assert.Equal("Lions(Lv.3)", Job.Text("GuildQueryWindow/Container_Join/" + (int.MaxValue - 3) + "/Lbl_GuildName"));
		Assert.Null(GameObject.Find("UI Root/GuildQueryWindow/Container_Join/Container_JoinList"));
		Assert.Equal("Lions", Job.Game.Got<c2g.C_QueryGuildShortInfo.data>(0x10, 0x02).name);
		Job.Settle();
	}

	const string Hall = "GuildInfoWindow/";

	// Logs in as a member (of the job given) of guild "Seven" (id 7, level 2), enters the guild's
	// grounds from the city's guild button and touches the hall; the hall asks for the members:
	// the player (120 donation left) and "Boss", the president (an elder under a president player), at
// level 30.
	static void EnterHall(int uid, int job, c2g.S_QueryRequestInfo.data requests = null)
	{
		Job.Script(uid);
		// The daily counters at login: nothing worshipped yet today.
		c2g.S_AllRefreshDailyValue.data daily = new c2g.S_AllRefreshDailyValue.data();
		for (int i = 0; i <= (int)DailyRefresh_ValueType.GuildBuy; i++)
			daily.values.Add(0);
		Job.Game.On(0x04, 0x01, (0x04, 0x01, daily));
		if (requests != null)
			Job.Game.On(0x10, 0x16, (0x10, 0x16, requests));
		c2g.S_QueryGuildMemberList.data members = new c2g.S_QueryGuildMemberList.data();
		members.members.Add(new core.GuildMemberInfo.data { cid = 5, lv = 5, job = job, name = "Hero", leftDonate = 120 });
		members.members.Add(new core.GuildMemberInfo.data { cid = 61, lv = 30, job = job == 1 ? 2 : 1, name = "Boss" });
		Job.Game.On(0x10, 0x13, (0x10, 0x13, new c2g.S_QueryGuildInfo.data { guildInfo = new core.GuildInfo.data { sid = 7, lv = 2, name = "Seven", rank = 3, historiDonate = 1500 } }))
			.On(0x10, 0x18, (0x10, 0x18, members));
		ArenaTests.EnterCity();
		Assert.True(Job.Until(() => Singleton<GuildMgr>.Instance.guildInfo.sid == 7 && !Singleton<StageMgr>.Instance.isLoading), "the player's guild was not asked for");
		Job.Click("MainWindow/Tge_Function/PanelHorizontal/Function/Btn_Guild");
		Assert.True(Job.Until(() => Singleton<StageMgr>.Instance.GameScene == GameStage.Guild && !Singleton<StageMgr>.Instance.isLoading && Job.Open<GuildStageWindow>()), "the guild's grounds did not open");
		Assert.True(UICamera.Click(GameObject.Find("GuildStage/BD_04")));
		Assert.True(Job.Until(() => Job.Open<GuildInfoWindow>()), "the hall did not open");
	}

	[Fact]
	public void MemberSeesTheHallAndLeavesTheGuild()
	{
		EnterHall(381, 3);
		Assert.Equal("7", Job.Text(Hall + "GuildInfor/Lbl_GuildID"));
		Assert.True(Job.Until(() => Job.Text(Hall + "GuildInfor/Lbl_GuildMemNum") == "2/25"), "the members were not counted");
		Assert.Equal("Boss", Job.Text(Hall + "UISv_Member/Panel/UIGrid/00001" + (int.MaxValue - 30) + "/Lbl_Name"));
		Assert.Equal("120", Job.Text(Hall + "Group_Donate/Lbl_Value"));
		Assert.Null(GameObject.Find("UI Root/" + Hall + "GuildNotice/Panel/UIGrid/Btn_Manage"));

		// The guilds' ranking (C103B), first rank first.
		c2g.S_QueryGuildRankList.data ranks = new c2g.S_QueryGuildRankList.data();
		ranks.guilds.Add(new core.GuildInfo.data { sid = 7, lv = 2, name = "Seven", rank = 2 });
		ranks.guilds.Add(new core.GuildInfo.data { sid = 9, lv = 3, name = "Alpha", rank = 1 });
		Job.Game.On(0x10, 0x3b, (0x10, 0x3b, ranks));
		Job.Click(Hall + "GuildInfor/Btn_Check");
		Assert.True(Job.Until(() => Job.Open<GuildRankWindow>()), "the ranking did not open");
		Transform rows = Job.Widget("GuildRankWindow/UISv_RankList/Panel/UIGrid").transform;
		Assert.Equal("Alpha", rows.GetChild(0).GetChildControl<UILabelEx>("Lbl_PlayerName").text);
		Assert.Equal("Seven", rows.GetChild(1).GetChildControl<UILabelEx>("Lbl_PlayerName").text);
		Job.Click("GuildRankWindow/Btn_Return");

		Job.Game.On(0x10, 0x23, (0x10, 0x23, new c2g.S_LeaveGuild.data { success = true }))
			.On(0x10, 0x13, (0x10, 0x13, new c2g.S_QueryGuildInfo.data { guildInfo = new core.GuildInfo.data() }));
		Job.Click(Hall + "GuildNotice/Panel/UIGrid/Btn_Out");
		Job.Click("SystemPromptWindow/Grid_Btn/2Button_Accept");
		Assert.True(Job.Until(() => Singleton<StageMgr>.Instance.GameScene == GameStage.City && !Singleton<StageMgr>.Instance.isLoading && Job.Open<MainWindow>()), "the player did not go back to the city");
		Assert.Equal(0, Singleton<GuildMgr>.Instance.guildInfo.sid);
		Job.Settle();
	}

	// The president may not leave, and may not disband a guild with other members in it; the
	// join requests (C1016) are answered from the management window (C1021).
	[Fact]
	public void PresidentManagesRequestsAndCannotLeaveOrDisbandAGuildWithMembers()
	{
		c2g.S_QueryRequestInfo.data requests = new c2g.S_QueryRequestInfo.data();
		requests.requests.Add(new core.GuildRequestInfo.data { cid = 62, lv = 8, name = "Newbie" });
		EnterHall(382, 1, requests);
		Assert.True(Job.Until(() => Job.Text(Hall + "GuildInfor/Lbl_GuildMemNum") == "2/25"), "the members were not counted");
		Assert.Null(GameObject.Find("UI Root/" + Hall + "GuildNotice/Panel/UIGrid/Btn_Out"));

		Job.Click(Hall + "GuildNotice/Panel/UIGrid/Btn_Manage");
		Job.Click("GuildManageWindow/Btn_DismissGuild");
		Job.Until(() => false, 1);
		Assert.False(Job.Open<SystemPromptWindow>(), "disbanding a guild with members was offered");

		Job.Click("GuildManageWindow/Btn_JoinAudit");
		Assert.Equal("Newbie", Job.Text("GuildRequestWindow/UISv_Member/Panel/UIGrid/GuildMemberTemp/Lbl_Name"));
		Job.Game.On(0x10, 0x21, (0x10, 0x21, new c2g.S_AcceptRequest.data { result = core.ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS }));
		Job.Click("GuildRequestWindow/UISv_Member/Panel/UIGrid/GuildMemberTemp/Btn_Agree");
		Assert.True(Job.Until(() => Job.Game.Got<c2g.C_AcceptRequest.data>(0x10, 0x21) != null), "the answer was not sent");
		Assert.Equal(62, Job.Game.Got<c2g.C_AcceptRequest.data>(0x10, 0x21).playerId);
		Assert.True(Job.Game.Got<c2g.C_AcceptRequest.data>(0x10, 0x21).pass);
		Assert.False(Job.Game.Asked(0x10, 0x24));
		Job.Settle();
	}

	// The guild as the server sends it after each change.
	static c2g.S_QueryGuildInfo.data Seven(int level, int icon)
	{
		return new c2g.S_QueryGuildInfo.data { guildInfo = new core.GuildInfo.data { sid = 7, lv = level, name = "Seven", historiDonate = 3000, desc = "Welcome", icon = icon } };
	}

	// An empty notice and a level-up short of funds (1500 of 3000) are not sent; after each change
	// the guild the server sends shows: the notice in the hall, the badge and the next level.
	[Fact]
	public void PresidentChangesTheNoticeTheBadgeAndTheLevel()
	{
		EnterHall(383, 1);
		Job.Click(Hall + "GuildNotice/Panel/UIGrid/Btn_Manage");
		Job.Click("GuildManageWindow/Btn_GuildUpdate");
		Job.Click("GuildUpgradeWindow/Btn_Upgrade");
		Assert.True(Job.Tip("Not enough guild funds."), "a level-up short of funds was offered");
		Job.Click("GuildUpgradeWindow/Blur");

		Job.Game.On(0x10, 0x26, (0x10, 0x13, Seven(2, 0)), (0x10, 0x26, new c2g.S_ChgGuildDesc.data { success = true }));
		Job.Click("GuildManageWindow/Btn_ModifyNotice");
		Job.Click("GuildChangeDescWindow/Spt_EdgeMiddle");
		Job.Type("GuildChangeDescWindow/Spt_EdgeMiddle", "");
		Job.Click("GuildChangeDescWindow/Btn_Confirm");
		Job.Until(() => false, 1);
		Assert.False(Job.Game.Asked(0x10, 0x26), "an empty notice was sent");
		Job.Click("GuildChangeDescWindow/Spt_EdgeMiddle");
		Job.Type("GuildChangeDescWindow/Spt_EdgeMiddle", "Welcome");
		Job.Click("GuildChangeDescWindow/Btn_Confirm");
		Assert.True(Job.Until(() => Job.Text(Hall + "GuildNotice/Lbl_NoticeContain") == "Welcome" && !Job.Open<GuildChangeDescWindow>()), "the notice did not change");
		Assert.Equal("Welcome", Job.Game.Got<c2g.C_ChgGuildDesc.data>(0x10, 0x26).desc);

		Job.Game.On(0x10, 0x27, (0x10, 0x13, Seven(2, 1)), (0x10, 0x27, null));
		Job.Click("GuildManageWindow/Btn_ModifyBadge");
		Transform badges = Job.Widget("SelectGuildIconWindow/UISv_Icon/Panel/UIGrid").transform;
		Assert.True(UICamera.Click(badges.GetChild(1).gameObject));
		Job.Click("SelectGuildIconWindow/Btn_OK");
		Assert.True(Job.Until(() => Job.Widget("GuildManageWindow/GuildInfor/Spt_GuildIcon").GetComponent<UISprite>().spriteName == "GuildIcon1"), "the badge did not change");
		Assert.Equal(1, Job.Game.Got<c2g.C_ChgGuildIcon.data>(0x10, 0x27).iconID);

		Job.Game.On(0x10, 0x25, (0x10, 0x13, Seven(3, 1)), (0x10, 0x25, new c2g.S_GuildLvUp.data()));
		Job.Click("GuildManageWindow/Btn_GuildUpdate");
		Job.Click("GuildUpgradeWindow/Btn_Upgrade");
		Job.Click("SystemPromptWindow/Grid_Btn/2Button_Accept");
		Assert.True(Job.Until(() => Job.Text("GuildManageWindow/GuildInfor/Lbl_GuildName") == "Seven(Lv.3)" && !Job.Open<GuildUpgradeWindow>()), "the guild did not level up");
		Job.Settle();
	}

	// The president removes the elder, the last other member (C1022 with no job; the server drops
	// him, C1017), then disbands the guild and is back in the city without one.
	[Fact]
	public void PresidentRemovesTheLastMemberAndDisbandsTheGuild()
	{
		EnterHall(384, 1);
		Job.Click(Hall + "GuildNotice/Panel/UIGrid/Btn_Manage");
		Job.Click("GuildManageWindow/Btn_ManageMember");
		Job.Game.On(0x10, 0x22, (0x10, 0x17, new c2g.S_DelMember.data { cid = 61 }), (0x10, 0x22, new c2g.S_ChgMemberJob.data { success = true }));
		Job.Click("GuildMembersWindow/UISv_Member/Panel/UIGrid/00002" + (int.MaxValue - 30));
		Job.Click("GuildManageInfoWindow/Grid/Btn_Manage4");
		Job.Click("SystemPromptWindow/Grid_Btn/2Button_Accept");
		Assert.True(Job.Until(() => Job.Text("GuildMembersWindow/Lbl_MemberCount") == "1/25" && !Job.Open<GuildManageInfoWindow>()), "the member was not removed");
		Assert.Equal(61, Job.Game.Got<c2g.C_ChgMemberJob.data>(0x10, 0x22).cid);
		Assert.Equal(0, Job.Game.Got<c2g.C_ChgMemberJob.data>(0x10, 0x22).destJob);

		Job.Game.On(0x10, 0x24, (0x10, 0x24, new c2g.S_DissoveGuild.data { success = true }))
			.On(0x10, 0x13, (0x10, 0x13, new c2g.S_QueryGuildInfo.data { guildInfo = new core.GuildInfo.data() }));
		Job.Click("GuildMembersWindow/Btn_Close");
		Job.Click("GuildManageWindow/Btn_DismissGuild");
		Job.Click("SystemPromptWindow/Grid_Btn/2Button_Accept");
		Assert.True(Job.Until(() => Singleton<StageMgr>.Instance.GameScene == GameStage.City && !Singleton<StageMgr>.Instance.isLoading && Job.Open<MainWindow>()), "the player did not go back to the city");
		Assert.Equal(0, Singleton<GuildMgr>.Instance.guildInfo.sid);
		Job.Settle();
	}

	const string Worship = "GuildWorshipWindow/";

	[Fact]
	public void MemberWorshipsTheirPresidentAndCollectsWhatTheyWereGiven()
	{
		EnterHall(391, 3);
		Job.Game.On(0x10, 0x28, (0x10, 0x28, new c2g.S_GuildWorship.data { reason = core.ProtoEnum.GuildWorshipResult.WORSHIP_SUCCESS }));
		Job.Click(Hall + "UISv_Member/Panel/UIGrid/00001" + (int.MaxValue - 30) + "/Btn_Worship");
		Assert.Equal("1000", Job.Text(Worship + "Container_Worship2/Lbl_Price"));
		Job.Click(Worship + "Container_Worship2");
		Assert.True(Job.Until(() => Job.Game.Got<c2g.C_GuildWorship.data>(0x10, 0x28) != null), "the worship was not sent");
		Assert.Equal(61, Job.Game.Got<c2g.C_GuildWorship.data>(0x10, 0x28).cid);
		Assert.Equal(RewardActivityType.Gold, Job.Game.Got<c2g.C_GuildWorship.data>(0x10, 0x28).type);
		Assert.True(Job.Until(() => !Job.Open<GuildWorshipWindow>()), "the worship window stayed open");

		c2g.S_GuildWorshipRewardInfo.data given = new c2g.S_GuildWorshipRewardInfo.data();
		given.items.Add(new core.UniformItem.data { itemID = 3901, count = 500 });
		Job.Game.On(0x10, 0x29, (0x10, 0x29, given)).On(0x10, 0x30, (0x10, 0x30, new c2g.S_ReceiveGuildWorshipReward.data { succ = true }));
		Job.Click(Hall + "GuildNotice/Panel/UIGrid/Btn_Worship");
		Assert.True(Job.Until(() => Job.Text("GuildWorshipInfoWindow/Lbl_Reward") == "500"), "the worships given are not shown");
		Job.Click("GuildWorshipInfoWindow/Btn_Confirm");
		Assert.True(Job.Until(() => Job.Text("GuildWorshipInfoWindow/Lbl_Reward") == "0"), "the reward was not collected");
		Assert.True(Job.Game.Asked(0x10, 0x30));
		Job.Settle();
	}

	// A worship is sent only with its price in hand (the crystal one costs 100 of 78) and while
	// today's worships (counted by the server) are below the VIP level's one a day.
	[Fact]
	public void WorshipsNeedTheirPriceAndStopAtTheDailyCount()
	{
		EnterHall(392, 3);
		Job.Click(Hall + "UISv_Member/Panel/UIGrid/00001" + (int.MaxValue - 30) + "/Btn_Worship");
		Job.Click(Worship + "Container_Worship3");
		Job.Until(() => false, 1);
		Assert.False(Job.Game.Asked(0x10, 0x28), "a crystal worship was sent without the crystals");

		Job.Game.On(0x10, 0x28, (0x10, 0x28, new c2g.S_GuildWorship.data { reason = core.ProtoEnum.GuildWorshipResult.WORSHIP_SUCCESS }),
			(0x04, 0x02, new c2g.S_RefreshDailyValue.data { index = (int)DailyRefresh_ValueType.GuildBuy, value = 1 }));
		Job.Click(Worship + "Container_Worship1");
		Assert.True(Job.Until(() => Singleton<DailyRefreshValueMgr>.Instance.GetDailyRefreshValue(DailyRefresh_ValueType.GuildBuy) == 1), "the free worship was not sent");
		Job.Game.Forget();
		Job.Click(Hall + "UISv_Member/Panel/UIGrid/00001" + (int.MaxValue - 30) + "/Btn_Worship");
		Job.Click(Worship + "Container_Worship1");
		Job.Until(() => false, 1);
		Assert.False(Job.Game.Asked(0x10, 0x28), "a second worship was sent on a day of one");
		Job.Settle();
	}
}
