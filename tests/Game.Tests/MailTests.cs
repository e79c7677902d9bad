// Mail: the mail button of the resource bar opens MailWindow, which asks for the mail list
// (C0230) and shows a row a mail; a message mail is read in SystemInforWindow, whose OK marks it
// read (C0232 with its id), and a gift mail is claimed from ActivityRewardWindow (C0232), the
// replies marking both taken in MailMgr.
using UnityEngine;
using Xunit;

public class MailTests
{
	const string Rows = "MailWindow/UISv_MailBox/Panel/UIGrid/";

	[Fact]
	public void MessageIsReadAndGiftIsClaimed()
	{
		Job.Script(471);
		c2g.S_LoadMailList.data mails = new c2g.S_LoadMailList.data();
		mails.mailList.Add(new core.MailInfo.data { sId = 1, mailType = "Message", title = "Welcome", messageContent = "Hello", sendTime = 2000 });
		mails.mailList.Add(new core.MailInfo.data { sId = 2, mailType = "Custom", title = "Gift", messageContent = "For you", senderName = "Ann", sendTime = 1000, pickUpTimeLimit = 72 });
		Job.Game.On(0x02, 0x30, (0x02, 0x30, mails));
		Social.EnterCity();
		Assert.True(Job.Until(() => Singleton<MailMgr>.Instance.GetRemainMail() == 2), "the mails were not loaded");

		Job.Click("PlayerResourceBarWindow/Container_Main/Btn_Mail");
		string message = Rows + "0" + (10000000000000 - 2000), gift = Rows + "0" + (10000000000000 - 1000);
		Assert.Equal("Welcome", Job.Text(message + "/Lbl_Explain"));
		Assert.Equal("Gift", Job.Text(gift + "/Lbl_Explain"));

		Job.Game.On(0x02, 0x32, (0x02, 0x32, new c2g.S_PickUpMail.data { success = true, sId = 1, pickUpTime = 3000 }));
		Job.Click(message + "/Btn_Function");
		Social.Frames();
		Assert.Equal("Hello", Job.Text("SystemInforWindow/Lbl_Information"));
		Job.Click("SystemInforWindow/Btn_OK");
		Assert.True(Job.Until(() => Singleton<MailMgr>.Instance.mailInfoList[1].pickUpTime == 3000), "the read was not answered");
		Assert.Equal(1, Job.Game.Got<c2g.C_PickUpMail.data>(0x02, 0x32).sid);
		Assert.True(Job.Until(() => !Job.Open<SystemInforWindow>()), "the message stayed open");

		Job.Game.On(0x02, 0x32, (0x02, 0x32, new c2g.S_PickUpMail.data { success = true, sId = 2, pickUpTime = 4000 }));
		Job.Click(gift + "/Btn_Function");
		Social.Frames();
		Assert.Equal("For you", Job.Text("ActivityRewardWindow/Lbl_Information"));
		Job.Click("ActivityRewardWindow/Btn_Get");
		Assert.True(Job.Until(() => Singleton<MailMgr>.Instance.GetRemainMail() == 0), "the claim was not answered");
		Assert.Equal(2, Job.Game.Got<c2g.C_PickUpMail.data>(0x02, 0x32).sid);
		Assert.True(Job.Until(() => !Job.Open<ActivityRewardWindow>()), "the gift stayed open");
		Social.CloseRewards();
	}
}
