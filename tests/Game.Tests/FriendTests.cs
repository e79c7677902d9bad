// J45 Friends: the friend and request lists the login loads (C0250, C0252) fill FriendMgr; the main
// window's friend button opens FriendsWindow on its friend tab, a row a friend; a row's give
// button sends C_GiveFriendshipTo with that friend's name and the reply marks the friend given
// today; the request tab's accept answers the request (C0255).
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

	// Logs in with the friend Amy (level 7, who can be sent a gift and has sent one) and a request
	// from Bob, and opens the friends window.
	static void OpenFriends(int uid, int sentToday, int takenToday)
	{
		Job.Script(uid);
		c2g.S_FriendList.data friends = new c2g.S_FriendList.data { todayTotalSend = sentToday, todayActivity = takenToday };
		friends.friends.Add(new core.FriendInfo.data { name = "Amy", teamLevel = 7, sendEnable = true, recvEnable = true });
		c2g.S_FriendRequestList.data requests = new c2g.S_FriendRequestList.data();
		requests.requests.Add(new core.FriendInfo.data { name = "Bob", teamLevel = 3 });
		Job.Game.On(0x02, 0x50, (0x02, 0x50, friends)).On(0x02, 0x52, (0x02, 0x52, requests));
		Social.EnterCity();
		Assert.True(Job.Until(() => Singleton<FriendMgr>.Instance.friendReqList.Count == 1), "the friend lists were not loaded");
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
}
