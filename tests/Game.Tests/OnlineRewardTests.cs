// Online-time and version-update rewards: the server tells the next online reward and the
// time already online (12,0); the main window's online button counts down, OnlineTime claims the
// reward once its time comes (C0c01 -> (12,1)) and not before. The version-update reward's button
// shows while its activity does (12,17); UpdateReward claims it (C0c31 -> (12,49)) at the team
// level it asks, and not below.
using Xunit;

public class OnlineRewardTests
{
	[Fact]
	public void OnlineRewardIsClaimedWhenItsTimeComesNotBefore()
	{
		Job.Script(541);
		// Reward 1 (100 gold) after 60 seconds online, 55 of them spent.
		Job.Game.On(0x02, 0x77, (0x02, 0x77, new c2g.S_LoginPrize.data()), (0x0c, 0x00, new c2g.S_OnlineAwardInfo.data { awardId = 1, onlineSeconds = 55 }));
		Job.EnterCity();
		Assert.True(Job.Until(() => Job.Text("MainWindow/Btn_OnlineTime/Lbl_Time").StartsWith("00:00:0")), "the countdown is not shown");
		Job.Click("MainWindow/Btn_OnlineTime");
		Assert.True(Job.Until(() => Job.Open<OnlineTimeWindow>()), "the online reward did not open");
		Assert.True(Job.Widget("OnlineTimeWindow/Lbl_Tip").activeSelf);
		Assert.False(UICamera.Click(Job.Widget("OnlineTimeWindow/Btn_Get")), "the reward was offered before its time");

		Job.Game.On(0x0c, 0x01, (0x0c, 0x01, new c2g.S_FetchOnlineAward.data()));
		Assert.True(Job.Until(() => Job.Widget("OnlineTimeWindow/Btn_Get").GetComponent<UIButton>().isEnabled, 10), "the reward's time did not come");
		Assert.True(Job.Widget("OnlineTimeWindow/Lbl_TipGetReward").activeSelf);
		Job.Click("OnlineTimeWindow/Btn_Get");
		Assert.True(Job.Until(() => Job.Open<GetRewardWindow>() && !Job.Open<OnlineTimeWindow>()), "the reward is not shown");
		Assert.Equal(1, Job.Game.Got<c2g.C_FetchOnlineAward.data>(0x0c, 0x01).awardId);
		Job.Click("GetRewardWindow/Btn_OK");
		// No reward is left: the button goes.
		Assert.True(Job.Until(() => UnityEngine.GameObject.Find("UI Root/MainWindow/Btn_OnlineTime") == null), "the online button stays");
	}

	// Logs in with the version-update reward (100 gold) open from the team level given and opens
	// it from its button.
	static void OpenUpdateReward(int uid, int teamLevel)
	{
		Job.Script(uid);
		c2g.S_ClientUpdatePanel.data panel = new c2g.S_ClientUpdatePanel.data
		{
			info = new core.CUActivityInfo.data { aid = 13, title = "", clientVersion = "", tlvLimit = teamLevel },
			award = new core.CUActivityAward.data { awardID = 1901, status = (int)FetchStatus.Can },
		};
		panel.award.itemList.Add(new core.UniformItem.data { itemID = 19002, count = 100 });
		Job.Game.On(0x02, 0x77, (0x02, 0x77, new c2g.S_LoginPrize.data()),
			(0x0c, 0x11, new c2g.S_UpdateActivityIcon.data { activity = 13, ist = core.ProtoEnum.IconShowType.FALSH }), (0x0c, 0x30, panel));
		Job.EnterCity();
		Job.Click("MainWindow/Btn_UpdateReward");
		Assert.True(Job.Until(() => Job.Open<UpdateRewardWindow>()), "the update reward did not open");
	}

	[Fact]
	public void UpdateRewardIsClaimed()
	{
		OpenUpdateReward(542, 5);
		Job.Game.On(0x0c, 0x31, (0x0c, 0x31, new c2g.S_FetchClientUpdateAward.data { rewardID = 1901 }));
		Job.Click("UpdateRewardWindow/Btn_Get");
		Assert.True(Job.Until(() => Job.Open<GetRewardWindow>() && !Job.Open<UpdateRewardWindow>()), "the reward is not shown");
		Assert.Equal(1901, Job.Game.Got<c2g.C_FetchClientUpdateAward.data>(0x0c, 0x31).rewardID);
		Job.Click("GetRewardWindow/Btn_OK");
		Assert.Null(UnityEngine.GameObject.Find("UI Root/MainWindow/Btn_UpdateReward"));
	}

	[Fact]
	public void UpdateRewardIsNotClaimedBelowItsLevel()
	{
		OpenUpdateReward(543, 10);
		Job.Click("UpdateRewardWindow/Btn_Get");
		Assert.True(Job.Tip(string.Format(GameMessage.GetLang("TeamLevelReach"), 10)), "the level asked is not shown");
		Assert.False(Job.Game.Asked(0x0c, 0x31));
	}
}
