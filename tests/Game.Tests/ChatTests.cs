// Chat: the resource bar's chat button opens ChatWindow on the world channel with the free
// messages left (C0214); a typed message is sent on the world channel (C0215) and the server's
// notice of it (2,22) is shown as a row with its sender. The device's back key leaves it
// as its return button does, above team level 6.
using UnityEngine;
using Xunit;

public class ChatTests
{
	const string Chat = "ChatWindow/";

	static void OpenChat(int uid, int freeMessages, int level = 5)
	{
		Job.Script(uid);
		Job.Game.On(0x02, 0x14, (0x02, 0x14, new c2g.S_QueryRemainWorldChatFreeTimes.data { times = freeMessages }));
		Social.EnterCity(level);
		Job.Click("PlayerResourceBarWindow/Container_Main/Btn_Chat");
		Assert.True(Job.Until(() => Job.Open<ChatWindow>()), "the chat did not open");
		Social.Frames();
		Assert.True(Job.Until(() => Job.Text(Chat + "Container_World/Lbl_FreeTime") == "(" + freeMessages + ")"), "the free messages were not shown");
		Interval();
	}

	// The world channel's interval between two messages (SendChatInterval, a second here), waited
	// out so that an earlier test's message does not hold this one.
	static void Interval()
	{
		Job.Until(() => false, 1.1f);
	}

	static void Send(string text)
	{
		Job.Type(Chat + "Container_World/Ipt_Input", text);
		Job.Click(Chat + "Container_World/Btn_Send");
		Job.Until(() => false, 0.2f);
	}

	[Fact]
	public void WorldMessageIsSentAndShown()
	{
		OpenChat(481, 3);
		c2g.S_ChatNotify.data notice = new c2g.S_ChatNotify.data { chatInfo = new core.ChatInfo.data { chatType = 1, senderCId = 5, senderName = "Hero", message = "hello all" } };
		Job.Game.On(0x02, 0x15, (0x02, 0x15, null), (0x02, 0x16, notice));
		Job.Type(Chat + "Container_World/Ipt_Input", "hello all");
		Job.Click(Chat + "Container_World/Btn_Send");
		Assert.True(Job.Until(() => GameObject.Find("UI Root/" + Chat + "UISv_Chat/Panel/UITable/0000") != null), "the message was not shown");
		c2g.C_Chat.data sent = Job.Game.Got<c2g.C_Chat.data>(0x02, 0x15);
		Assert.Equal(core.ProtoEnum.ChatType.CHATTYPE_WORLD, sent.chatType);
		Assert.Equal("hello all", sent.content);
		Assert.Equal("Hero", Job.Text(Chat + "UISv_Chat/Panel/UITable/0000/Lbl_Name"));
		Assert.Equal("hello all", Job.Text(Chat + "UISv_Chat/Panel/UITable/0000/Lbl_Content"));
	}

	// The world channel refuses a message within the interval of the last one; with no free
	// messages left it sends none and offers a reset (C0213), after which the count is asked again.
	[Fact]
	public void WorldMessagesKeepTheirIntervalAndFreeCount()
	{
		OpenChat(482, 2);
		Job.Game.On(0x02, 0x15, (0x02, 0x15, null), (0x02, 0x14, new c2g.S_QueryRemainWorldChatFreeTimes.data { times = 0 }));
		Send("one");
		Send("two");
		Assert.Equal("one", Job.Game.Got<c2g.C_Chat.data>(0x02, 0x15).content);
		Assert.Equal(0, Singleton<ChatMgr>.Instance.remainWorldChatTimes);

		Interval();
		Job.Game.On(0x02, 0x13, (0x02, 0x13, new c2g.S_ResetWorldChatFreeTimes.data { success = true }))
			.On(0x02, 0x14, (0x02, 0x14, new c2g.S_QueryRemainWorldChatFreeTimes.data { times = 5 }));
		Send("three");
		Assert.Equal("one", Job.Game.Got<c2g.C_Chat.data>(0x02, 0x15).content);
		Job.Click("SystemPromptWindow/Grid_Btn/1Button_Cancel");
		Assert.True(Job.Until(() => Job.Text(Chat + "Container_World/Lbl_FreeTime") == "(5)"), "the free messages were not reset");
		Assert.True(Job.Game.Asked(0x02, 0x13));
	}

	// The back key does nothing at team level 6; above it, it returns from the chat to the main
	// window that the chat was opened over.
	[Fact]
	public void BackKeyReturnsFromTheChatAboveLevelSix()
	{
		OpenChat(483, 3, 6);
		Engine.KeyUp(KeyCode.Escape);
		Assert.False(Job.Until(() => !Job.Open<ChatWindow>(), 1), "the chat was left at level 6");

		OpenChat(484, 3, 7);
		Engine.KeyUp(KeyCode.Escape);
		Assert.True(Job.Until(() => !Job.Open<ChatWindow>() && Job.Open<MainWindow>(), 5), "the back key did not return to the main window");
	}
}
