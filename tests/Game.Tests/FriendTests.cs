// Friends: the friend and request lists the login loads (C0250, C0252) fill FriendMgr; the main
// window's friend button opens FriendsWindow on its friend tab, a row a friend; a row's give
// button sends C_GiveFriendshipTo with that friend's name and the reply marks the friend given
// today; the request tab's accept answers the request (C0255); the gifts of all are taken (C0269), a
// friend removed (C0257), a request refused (C0253), a recommended player (C0256) asked (C0254) and
// players blocked and unblocked (C0258, C0259).
using UnityEngine;
using Xunit;

// The social jobs' start: the city entered once no stage load of an earlier test runs (a load
// under way refuses the logout's), and left when its own load has ended.
static class Social
{
	public static void EnterCity(int level = 5)
	{
		Job.Until(() => !Singleton<StageMgr>.Instance.isLoading);
		Job.EnterCity(level);
		Assert.True(Job.Until(() => !Singleton<StageMgr>.Instance.isLoading), "the city's load did not end");
	}

	// The reward popup a claim opens, closed by its OK (a logout leaves it open).
	public static void CloseRewards()
	{
		Assert.True(Job.Until(() => Job.Open<GetRewardWindow>()), "the rewards were not shown");
		Job.Click("GetRewardWindow/Btn_OK");
		Assert.True(Job.Until(() => !Job.Open<GetRewardWindow>()), "the rewards stayed open");
	}

	// A window opened by a touch shows its data and takes its replies from the frame after (its
	// OnOpen runs at the frame's end).
	public static void Frames(int n = 2)
	{
		for (int i = 0; i < n; i++) Engine.Step(0.05f);
	}
}

public class FriendTests
{
	const string Friends = "FriendsWindow/Content_Friends/";

	// The server's clock in seconds, from which a friend's last login and a request's time are
	// counted back.
	static readonly long Now = (long)(System.DateTime.UtcNow - new System.DateTime(1970, 1, 1)).TotalSeconds;

	// Logs in with the friend Amy (level 7, seen two hours ago, who can be sent a gift and has sent
	// one) and a request from Bob, with others the friend Dee (seen a day ago, who has sent a gift),
	// a request from Cat (an hour old) and Fay blocked, and opens the friends window.
	static void OpenFriends(int uid, int sentToday, int takenToday, bool others = false)
	{
		Job.Script(uid);
		c2g.S_FriendList.data friends = new c2g.S_FriendList.data { todayTotalSend = sentToday, todayActivity = takenToday };
		friends.friends.Add(new core.FriendInfo.data { name = "Amy", teamLevel = 7, sendEnable = true, recvEnable = true, addTime = Now - 7200 });
		c2g.S_FriendRequestList.data requests = new c2g.S_FriendRequestList.data();
		requests.requests.Add(new core.FriendInfo.data { name = "Bob", teamLevel = 3, addTime = Now - 600 });
		if (others)
		{
			friends.friends.Add(new core.FriendInfo.data { name = "Dee", teamLevel = 4, recvEnable = true, addTime = Now - 86400 });
			friends.blacks.Add(new core.FriendInfo.data { name = "Fay", teamLevel = 6 });
			requests.requests.Add(new core.FriendInfo.data { name = "Cat", teamLevel = 8, addTime = Now - 3600 });
		}
		Job.Game.On(0x02, 0x50, (0x02, 0x50, friends)).On(0x02, 0x52, (0x02, 0x52, requests));
		Social.EnterCity();
		Assert.True(Job.Until(() => Singleton<FriendMgr>.Instance.friendReqList.Count == requests.requests.Count), "the friend lists were not loaded");
		Job.Click("MainWindow/Tge_Function/PanelHorizontal/Function/Btn_Friend");
		Assert.True(Job.Until(() => Job.Open<FriendsWindow>()), "the friends window did not open");
		Social.Frames();
	}

	static Transform Row(string list)
	{
		Transform rows = Job.Widget(Friends + list + "/Panel/UIGrid").transform;
		Assert.True(Job.Until(() => rows.childCount == 1, 5), "no row in " + list);
		return rows.GetChild(0);
	}

	[Fact]
	public void GiftGoesToTheFriendAndARequestIsAccepted()
	{
		OpenFriends(451, 0, 0);
		Transform amy = Row("Content_FriendsList/UIElsSv_FriendsList");
		Assert.Equal("Lv.7 Amy", amy.GetChildControl<UILabel>("Lbl_info").text);
		Assert.Equal("Last seen: 2h", amy.GetChildControl<UILabel>("Lbl_Login").text);
		Assert.Equal("1/50", Job.Text(Friends + "Content_FriendsList/Lbl_FriendsNum"));

		Job.Game.On(0x02, 0x67, (0x02, 0x67, new c2g.S_UpdateFriendSendGiftInfo.data { todayTotalSend = 1, names = { "Amy" } }));
		Assert.True(UICamera.Click(amy.Find("Btn_Give").gameObject));
		Assert.True(Job.Until(() => Singleton<FriendMgr>.Instance.todayTotalSend == 1), "the gift was not answered");
		Assert.Equal(new[] { "Amy" }, Job.Game.Got<c2g.C_GiveFriendshipTo.data>(0x02, 0x67).name);
		Assert.False(Singleton<FriendMgr>.Instance.friendList[0].sendEnable);
		Assert.False(Job.Widget(Friends + "Tge_FriendsList/Spt_Flag").GetComponent<UISprite>().enabled);

		Job.Click(Friends + "Tge_FriendsRequest");
		Transform bob = Row("Content_FriendsRequest/UIElsSv_FriendsRequest");
		Assert.True(UICamera.Click(bob.Find("Btn_Accept").gameObject));
		Assert.True(Job.Until(() => Job.Game.Asked(0x02, 0x55)), "the request was not answered");
		c2g.C_ResponseAddFriend.data answer = Job.Game.Got<c2g.C_ResponseAddFriend.data>(0x02, 0x55);
		Assert.Equal("Bob", answer.name);
		Assert.Equal(0, answer.response);
	}

	// The VIP level's daily limits: at the gifts-sent limit a gift, one or to all, is not sent; at the
	// energy-taken limit a friend's gift is not taken.
	[Fact]
	public void GiftsStopAtTheVipLevelsDailyLimits()
	{
		OpenFriends(452, 10, 1);
		Transform amy = Row("Content_FriendsList/UIElsSv_FriendsList");
		Assert.True(UICamera.Click(amy.Find("Btn_Give").gameObject));
		Assert.True(Job.Tip(GameMessage.GetLang("GiveFriendFull")), "the gift's refusal is not shown");
		Job.Until(() => false, 1.5f);
		Job.Click(Friends + "Content_FriendsList/Btn_OneKeySend");
		Assert.True(Job.Tip(GameMessage.GetLang("GiveFriendFull")), "the gift to all's refusal is not shown");
		Assert.True(UICamera.Click(amy.Find("Btn_Get").gameObject));
		Assert.True(Job.Tip("You can receive no more energy today."), "the energy's refusal is not shown");
		Assert.False(Job.Game.Asked(0x02, 0x67));
		Assert.False(Job.Game.Asked(0x02, 0x68));
	}

	// The gifts of all friends taken at once (C0269: the energy and the amount shown, nothing left
	// to take), a friend removed once confirmed (C0257) and a request refused (C0253).
	[Fact]
	public void GiftsTakenAFriendRemovedAndARequestRefused()
	{
		OpenFriends(453, 0, 0, true);
		const string List = Friends + "Content_FriendsList/";
		Job.Game.On(0x02, 0x69, (0x02, 0x06, new c2g.S_PlayerActivityChange.data { activity = 80 }),
			(0x02, 0x69, new c2g.S_ReceiveAllFriendGift.data { success = true, receiveActivity = 10 }));
		Job.Click(List + "Btn_ReceiveAll");
		Assert.True(Job.Until(() => Job.Widget(List + "Spt_Enargy/Lbl_AddEffect").activeSelf), "the gifts taken were not shown");
		Assert.Equal("10", Job.Text(List + "Spt_Enargy/Lbl_AddEffect"));
		Assert.Equal(80, Singleton<PlayerInforMgr>.Instance.playerInfo.activity);
		Assert.False(UICamera.Click(Job.Widget(List + "Btn_ReceiveAll")));

		Job.Game.On(0x02, 0x57, (0x02, 0x57, null), (0x02, 0x61, new c2g.S_DelFriendInfo.data { name = "Dee" }));
		Job.Click(List + "Btn_Edit");
		// A row is named 10000000000 less its time (Dee's gift to take adds nothing).
		Assert.Equal("Last seen: 1d", Job.Text(List + "UIElsSv_FriendsList/Panel/UIGrid/" + (10000000000 - (Now - 86400)) + "/Lbl_Login"));
		Job.Click(List + "UIElsSv_FriendsList/Panel/UIGrid/" + (10000000000 - (Now - 86400)) + "/Btn_Delete");
		Assert.True(Job.Until(() => Job.Open<SystemPromptWindow>()), "the removal was not asked");
		Job.Click("SystemPromptWindow/Grid_Btn/2Button_Accept");
		Assert.True(Job.Until(() => Job.Text(List + "Lbl_FriendsNum") == "1/50"), "the friend was not removed");
		Assert.Equal("Dee", Job.Game.Got<c2g.C_DelFriend.data>(0x02, 0x57).name);

		Job.Game.On(0x02, 0x53, (0x02, 0x53, null), (0x02, 0x66, new c2g.S_DelFriendRequestInfo.data { name = "Cat" }));
		Job.Click(Friends + "Tge_FriendsRequest");
		Job.Click(Friends + "Content_FriendsRequest/UIElsSv_FriendsRequest/Panel/UIGrid/" + (10000000000 - (Now - 3600)) + "/Btn_Delete");
		Assert.True(Job.Until(() => Job.Text(Friends + "Content_FriendsRequest/Lbl_RequestNum") == "Requests:1"), "the request was not refused");
		Assert.Equal("Cat", Job.Game.Got<c2g.C_DelFriendRequest.data>(0x02, 0x53).name);
	}

	// The recommended players (C0256): an empty name asks nobody, a recommended player is asked
	// (C0254) and leaves the list; another, seen on his card, is blocked (C0258) and shows on the
	// blacklist, where a player already blocked is refused and Fay is unblocked (C0259).
	[Fact]
	public void RecommendedPlayerAskedAndPlayersBlockedAndUnblocked()
	{
		OpenFriends(454, 0, 0, true);
		const string Add = Friends + "Content_AddFriends/";
		c2g.S_RecommendedFriends.data recommended = new c2g.S_RecommendedFriends.data();
		recommended.friends.Add(new core.FriendInfo.data { cid = 77, name = "Cid", icon = 101, teamLevel = 9 });
		recommended.friends.Add(new core.FriendInfo.data { cid = 75, name = "Eve", icon = 102, teamLevel = 12 });
		Job.Game.On(0x02, 0x56, (0x02, 0x56, recommended)).On(0x02, 0x54, (0x02, 0x54, new c2g.S_RequestAddFriend.data { name = "Cid" }));
		Job.Click(Friends + "Tge_AddFriends");
		Transform rows = Job.Widget(Add + "UIElsSv_AddFriends/Panel/UIGrid").transform;
		Assert.True(Job.Until(() => rows.childCount == 2), "the recommended players were not listed");
		Assert.Equal("Lv.9 Cid", rows.GetChild(0).GetChildControl<UILabel>("Lbl_Info").text);

		Job.Click(Add + "Input/Btn_AddFriend");
		Assert.False(Job.Game.Asked(0x02, 0x54));
		Assert.True(UICamera.Click(rows.GetChild(0).Find("Btn_Add").gameObject));
		Assert.True(Job.Until(() => rows.childCount == 1), "the player asked stayed recommended");
		Assert.Equal("Cid", Job.Game.Got<c2g.C_RequestAddFriend.data>(0x02, 0x54).name);

		Job.Game.On(0x02, 0x58, (0x02, 0x58, null), (0x02, 0x63, new c2g.S_AddBlackFriendInfo.data { info = new core.FriendInfo.data { name = "Eve", teamLevel = 12, addTime = 86400 } }))
			.On(0x02, 0x59, (0x02, 0x59, null), (0x02, 0x64, new c2g.S_DelBlackFriendInfo.data { name = "Fay" }));
		Assert.True(UICamera.Click(rows.GetChild(0).Find("Btn_Check").gameObject));
		Job.Click("ChatInfoWindow/Group_Funcs/Btn_BlackList");
		Job.Click("SystemPromptWindow/Grid_Btn/2Button_Accept");
		Assert.True(Job.Until(() => Singleton<FriendMgr>.Instance.InBlack("Eve")), "the player was not blocked");
		Assert.Equal("Eve", Job.Game.Got<c2g.C_AddToBlacklist.data>(0x02, 0x58).name);
		Job.Click("ChatInfoWindow/Blur");

		const string Black = Friends + "Content_BlackList/";
		Job.Click(Friends + "Tge_BlackList");
		Assert.Equal("Lv.12 Eve", Job.Text(Black + "UIElsSv_AddBlack/Panel/UIGrid/9999913600/Lbl_Info"));
		Job.Type(Black + "Input/Ipt_FriendName", "Fay");
		Job.Click(Black + "Input/Btn_AddBlack");
		Assert.True(Job.Tip("This player is already blocked."), "the block's refusal is not shown");
		Job.Click(Black + "UIElsSv_AddBlack/Panel/UIGrid/10000000000/Btn_Delete");
		Assert.True(Job.Until(() => !Singleton<FriendMgr>.Instance.InBlack("Fay")), "the player was not unblocked");
		Assert.Equal("Fay", Job.Game.Got<c2g.C_DelFromBlacklist.data>(0x02, 0x59).name);
		Assert.Equal(1, Job.Widget(Black + "UIElsSv_AddBlack/Panel/UIGrid").transform.childCount);
	}
}
