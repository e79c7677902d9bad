// J53 Activity hub: the game server's replies fill ActivityMgr, the activity window shows a tab for
// the daily consume activity, and its tab opens the panel of that name with the replied rows;
// another tab's toggle closes it and opens its own panel.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ProtoBuf;
using UnityEngine;
using Xunit;

public class ActivityPanelTests
{
	static void Frames(int n)
	{
		for (int i = 0; i < n; i++) Engine.Step(0.1f);
	}

	// The server's frame: big-endian total length, opcode, subcode, seqnum, body.
	static byte[] Frame(int op, int sub, object body)
	{
		MemoryStream s = new MemoryStream();
		Serializer.NonGeneric.Serialize(s, body);
		byte[] frame = new byte[6 + s.Length];
		frame[0] = (byte)(frame.Length >> 8);
		frame[1] = (byte)frame.Length;
		frame[2] = (byte)op;
		frame[3] = (byte)sub;
		s.ToArray().CopyTo(frame, 6);
		return frame;
	}

	// The interface root that holds the windows: the launch's, or one an earlier test made.
	static string Root
	{
		get { return WindowManager.Instance.gameObject.name + "/"; }
	}

	[Fact]
	public void ConsumeTabOpensItsPanelWithTheRepliedRows()
	{
		if (WindowManager.Instance == null)
			UnityEngine.Object.Instantiate(Resources.Load("engine/launch/UI Root")).name = "UI Root";
		// The game server's stand-in on this machine.
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		Session before = Launch.session;
		Launch.session = new Session(false, "Game_Session");
		try
		{
			Launch.session.Login("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port.ToString());
			using (Socket server = listener.AcceptSocket())
			{
				for (DateTime end = DateTime.Now.AddSeconds(5); !Launch.session.isConnect && DateTime.Now < end; ) Thread.Sleep(10);
				Singleton<ActivityMgr>.Instance.Init();

				c2g.S_QueryConsumeActivity.data consume = new c2g.S_QueryConsumeActivity.data { isOpen = 1, beginMonth = 2, beginDay = 1, endMonth = 2, endDay = 9 };
				consume.infos.Add(new core.ConsumeActivityInfo.data { id = 1, consumeLimit = 100 });
				consume.infos.Add(new core.ConsumeActivityInfo.data { id = 2, consumeLimit = 500 });
				server.Send(Frame(12, 0x43, consume));
				server.Send(Frame(12, 0x44, new c2g.S_NotifyConsumeValue.data { consumeValue = 200 }));
				for (DateTime end = DateTime.Now.AddSeconds(5); Singleton<ActivityMgr>.Instance.consumeRwdInfo.consumeValues != 200 && DateTime.Now < end; Thread.Sleep(10))
					Launch.session.DispatchMessage();

				BaseWindowWrapper<ActivityWindow>.Open();
				Frames(5);

				// Consume sorts before the always-shown sign-in ("a" keys before "b"); the invite tab,
				// where the version shows it, sorts before both, so consume is chosen when not first.
				string tabs = Root + "ActivityWindow/UISv_ActivityList/Panel/UITable/";
				string consumeTab = tabs + "a" + (int.MaxValue - 1).ToString("D10") + "eAT_ConsumeReward";
				if (!GameObject.Find(consumeTab).GetComponent<UIToggle>().value) Assert.True(UICamera.Click(consumeTab));
				Frames(5);
				Assert.True(GameObject.Find(consumeTab).GetComponent<UIToggle>().value);
				ActivityConsumeGift panel = (ActivityConsumeGift)WindowManager.Instance.GetWindow("ActivityConsumeGift");
				Assert.True(panel.hasOpen);
				Assert.Equal("2/1 ~ 2/9", GameObject.Find(Root + "ActivityConsumeGift/Lbl_Time").GetComponent<UILabel>().text);
				Transform rows = GameObject.Find(Root + "ActivityConsumeGift/UISv_Reward/Panel/UIGrid").transform;
				Assert.Equal(2, rows.childCount);
				Assert.Equal("200/100", rows.GetChild(0).GetChildControl<UILabel>("Lbl_Content").text);
				Assert.Equal("200/500", rows.GetChild(1).GetChildControl<UILabel>("Lbl_Content").text);

				// The sign-in tab's toggle closes the consume panel and opens the sign-in panel.
				Assert.True(UICamera.Click(tabs + "b" + 1.ToString("D10") + "eAT_DailySign"));
				Frames(5);
				Assert.False(panel.hasOpen);
				Assert.True(WindowManager.Instance.GetWindow("ActivitySingIn").hasOpen);

				// The server marks the first level taken; the panel shows it when its tab is chosen again.
				consume.infos[0].achieved = 1;
				server.Send(Frame(12, 0x43, consume));
				for (DateTime end = DateTime.Now.AddSeconds(5); Singleton<ActivityMgr>.Instance.consumeRewards[0].achieved == 0 && DateTime.Now < end; Thread.Sleep(10))
					Launch.session.DispatchMessage();
				Assert.True(UICamera.Click(consumeTab));
				Frames(5);
				Assert.True(panel.hasOpen);
				Assert.True(rows.GetChild(0).Find("Btn_GetDone").gameObject.activeSelf);
				Assert.False(rows.GetChild(1).Find("Btn_GetDone").gameObject.activeSelf);
				BaseWindowWrapper<ActivityWindow>.Close();
			}
		}
		finally
		{
			Launch.session.Logout();
			Launch.session = before;
			listener.Stop();
		}
	}
}
