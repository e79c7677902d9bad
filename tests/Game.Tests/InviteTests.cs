// Invite-code rewards: the activity window's invite tab opens ActivityCallFriend, which asks for
// the player's code (C022b) and shows it with a row a reward of the table; a friend's code typed
// in is sent (C022c), and a reward the server lists open is claimed (C022d) and then shown taken.
using UnityEngine;
using Xunit;

public class InviteTests
{
	const string Panel = "ActivityCallFriend/";

	[Fact]
	public void CodeIsShownUsedAndItsRewardClaimed()
	{
		Job.Script(461);
		c2g.S_EntertainCode.data code = new c2g.S_EntertainCode.data { success = true, code = "HERO42", useTimes = 1 };
		code.history.Add(new core.EntertainInfo.data { refId = 1, available = true });
		Job.Game.On(0x02, 0x2b, (0x02, 0x2b, code));
		Social.EnterCity();
		Job.Click("MainWindow/Btn_Activity");
		Assert.True(Job.Until(() => Job.Open<ActivityWindow>()), "the activities did not open");
		Social.Frames();
		Transform tabs = Job.Widget("ActivityWindow/UISv_ActivityList/Panel/UITable").transform;
		GameObject tab = null;
		for (int i = 0; i < tabs.childCount; i++)
			if (tabs.GetChild(i).name.EndsWith("eAT_CallFriend")) tab = tabs.GetChild(i).gameObject;
		Assert.NotNull(tab);
		// The window may first reselect the tab it showed last; the invite tab is touched until it is
		// the one shown.
		BaseWindow panel = WindowManager.Instance.GetWindow("ActivityCallFriend");
		Assert.True(Job.Until(() => { if (!tab.GetComponent<UIToggle>().value) UICamera.Click(tab); return panel.hasOpen && Singleton<CallFriendMgr>.Instance.code == "HERO42"; }), "the code was not asked for");
		Social.Frames();
		Assert.Equal("HERO42", Job.Text(Panel + "Lbl_Code"));
		Assert.Equal("1/5  0/3", Job.Text(Panel + "Lbl_Desc"));

		Job.Type(Panel + "Input_Code", "FRIEND7");
		Job.Click(Panel + "Btn_Use");
		Assert.True(Job.Until(() => Job.Game.Asked(0x02, 0x2c)), "the friend's code was not sent");
		Assert.Equal("FRIEND7", Job.Game.Got<c2g.C_UseEntertainCode.data>(0x02, 0x2c).code);

		Transform first = Job.Widget(Panel + "UISv_Reward/Panel/UIGrid").transform.GetChild(0);
		Assert.Equal("1000", first.Find("RewardList/Prefab_Reward0/Lbl_Num").GetComponent<UILabel>().text);
		Job.Game.On(0x02, 0x2d, (0x02, 0x2d, new c2g.S_AcceptEntertainPrize.data { success = true, refId = 1 }));
		Assert.True(UICamera.Click(first.Find("Btn_Get").gameObject));
		Assert.True(Job.Until(() => !Singleton<CallFriendMgr>.Instance.rewardList[0].available), "the claim was not answered");
		Assert.Equal(1, Job.Game.Got<c2g.C_AcceptEntertainPrize.data>(0x02, 0x2d).refId);
		Assert.True(Job.Until(() => first.Find("Btn_GetDone").gameObject.activeSelf), "the reward was not shown taken");
	}
}
