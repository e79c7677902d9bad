// Start: Launch, run by the engine stand-in's frame loop, loads the tables, initialises every
// manager through Game.Init and enters the Login stage.
// It reads the shipped Resources/: Config/Config.asset, engine/launch/UI Root (with the window
// manager) and Sound, the tables RefDataMgr loads and the EnterGame and GameLogin layouts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

public class LaunchTests
{
	// Managers whose Init registers reply handlers: one handler of each shows its Init ran.
	static readonly Type[] Managers =
	{
		typeof(LoginMgr), typeof(ClientVersionMgr), typeof(CardListMgr), typeof(PlayerInforMgr),
		typeof(ItemMgr), typeof(ShopMarketMgr), typeof(CombatMgr), typeof(ActivityMgr),
		typeof(FriendMgr), typeof(FriendMercenaryMgr), typeof(ArenaCombatMgr), typeof(OnlineRewardMgr),
		typeof(ArenaChestsMgr), typeof(ChampionshipMgr), typeof(ActivityTowerMgr), typeof(GuildWarMgr),
		typeof(TreasureKingMgr), typeof(GuildMgr), typeof(TaskMgr), typeof(AchivementMgr),
	};

	static HashSet<Type> HandlerOwners()
	{
		FieldInfo field = typeof(ProtolHandler).GetField("_handlers", BindingFlags.Instance | BindingFlags.NonPublic);
		var table = (Dictionary<int, Dictionary<int, List<ProtolHandler.NetMessageHandler>>>)field.GetValue(Singleton<ProtolHandler>.Instance);
		return new HashSet<Type>(table.Values.SelectMany(d => d.Values).SelectMany(l => l)
			.Where(h => h.Target != null).Select(h => Owner(h.Target.GetType())));
	}

	// A lambda's target is a compiler-made class nested in the manager.
	static Type Owner(Type t)
	{
		while (t.DeclaringType != null && t.Name.StartsWith("<"))
			t = t.DeclaringType;
		return t;
	}

	[Fact]
	public void LaunchLoadsTablesInitialisesEveryManagerAndEntersLogin()
	{
		Job.Centre.Reset();
		Job.Start();

		Assert.Equal("127.0.0.1", Config.Center_IP);
		Assert.Equal(Job.Centre.Port, Config.Center_PORT);
		Assert.True(Job.Centre.Connections > 0, "the launch did not connect to the centre server");
		Assert.True(Singleton<EngineLaunch>.Instance.IsInitedOk, "EngineLaunch did not finish");
		Assert.True(Singleton<RefDataMgr>.Instance.language.Count > 0, "the language table did not load");
		Assert.True(Launch.isInited, "Game.Init did not run");
		HashSet<Type> owners = HandlerOwners();
		Assert.All(Managers, t => Assert.Contains(t, owners));
		Assert.NotNull(LoginStage.inst);
	}

	// A loopback web server that answers every request with the text a fifth of a second after it
	// is asked: a download with a limit of a thousandth of a second runs out before the answer.
	static TcpListener SlowServer(string text)
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		new Thread(() =>
		{
			try
			{
				while (true)
					using (TcpClient client = listener.AcceptTcpClient())
					{
						NetworkStream stream = client.GetStream();
						StreamReader reader = new StreamReader(stream);
						while (!string.IsNullOrEmpty(reader.ReadLine())) { }
						Thread.Sleep(200);
						byte[] body = Encoding.UTF8.GetBytes(text);
						byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
						stream.Write(head, 0, head.Length);
						stream.Write(body, 0, body.Length);
					}
			}
			catch (SocketException) { }
			catch (ObjectDisposedException) { }
			catch (InvalidOperationException) { }
		}) { IsBackground = true }.Start();
		return listener;
	}

	[Fact]
	public void DownloadAskedAgainWhenItTimesOutRunsAgain()
	{
		Job.Centre.Reset();
		Job.Start();
		TcpListener server = SlowServer("assets");
		string url = "http://127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port + "/slow.txt";
		EResult first = EResult.Unknown, again = EResult.Unknown;
		string text = null;
		try
		{
			WWWDownloadUtilty.Instance.AddDownloadInSeconds("slow.txt", url, 0.001f, (WWW www, EResult result) =>
			{
				first = result;
				WWWDownloadUtilty.Instance.AddDownload("slow.txt", url, (WWW www2, EResult result2) =>
				{
					again = result2;
					text = www2 != null ? www2.text : null;
				});
			});
			Assert.True(Job.Until(() => again != EResult.Unknown, 10), "the download asked again did not end");
		}
		finally
		{
			server.Stop();
			WWWDownloadUtilty.Instance.ClearByShortUrl("slow.txt");
		}
		Assert.Equal(EResult.TimeOut, first);
		Assert.Equal(EResult.Success, again);
		Assert.Equal("assets", text);
	}

	[Fact]
	public void DownloadAskedAgainWhenItFailsRunsAgain()
	{
		Job.Centre.Reset();
		Job.Start();
		string dir = Path.Combine(Path.GetTempPath(), "launch-retry-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Path.Combine(dir, "backup"));
		File.WriteAllText(Path.Combine(dir, "backup", "list.txt"), "assets");
		EResult first = EResult.Unknown, again = EResult.Unknown;
		string text = null;
		try
		{
			// The first place has no such file; the second, asked from the failure, has it.
			WWWDownloadUtilty.Instance.AddDownload("list.txt", "file://" + Path.Combine(dir, "list.txt"), (WWW www, EResult result) =>
			{
				first = result;
				WWWDownloadUtilty.Instance.AddDownload("list.txt", "file://" + Path.Combine(dir, "backup", "list.txt"), (WWW www2, EResult result2) =>
				{
					again = result2;
					text = www2 != null ? www2.text : null;
				});
			});
			Assert.True(Job.Until(() => again != EResult.Unknown, 10), "the download asked again did not end");
		}
		finally
		{
			WWWDownloadUtilty.Instance.ClearByShortUrl("list.txt");
			Directory.Delete(dir, true);
		}
		Assert.Equal(EResult.Failed, first);
		Assert.Equal(EResult.Success, again);
		Assert.Equal("assets", text);
	}

	static IEnumerator CountFrames(int[] count)
	{
		while (true)
		{
			count[0]++;
			yield return null;
		}
	}

	[Fact]
	public void CoroutineStartedThroughTheHelperStops()
	{
		Job.Centre.Reset();
		Job.Start();
		int[] count = { 0 };
		IEnumerator routine = CountFrames(count);
		CoDelegator.Coroutine(routine);
		Assert.True(Job.Until(() => count[0] >= 3), "the coroutine did not run");
		CoDelegator.StopCoroutineEx(routine);
		int stopped = count[0];
		Job.Until(() => false, 0.5f);
		Assert.Equal(stopped, count[0]);
	}
}
