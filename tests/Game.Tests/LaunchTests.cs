// J01 Start: Launch, run by the engine stand-in's frame loop, loads the tables, initialises every
// manager through Game.Init and enters the Login stage.
// It reads the shipped Resources/: Config/Config.asset, engine/launch/UI Root (with the window
// manager) and Sound, the tables RefDataMgr loads and the EnterGame and GameLogin layouts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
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
		// The centre server's stand-in on this machine.
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		Socket centre = null;
		listener.BeginAcceptSocket(ar => centre = listener.EndAcceptSocket(ar), null);
		try
		{
			// The address comes from the Config asset: point its release block at the listener
			// and make InitCfg apply it (a stored version unlike the asset's).
			Config cfg = Config.GetConfig("Config");
			Assert.NotNull(cfg);
			cfg.release_serverIP = "127.0.0.1";
			cfg.release_serverPort = ((IPEndPoint)listener.LocalEndpoint).Port.ToString();
			LocalSave.SetString("Version", "not " + cfg.version);

			// The first scene's object, as Start/Program.cs makes it.
			GameObject go = new GameObject("Launch");
			go.AddComponent<CoDelegator>();
			go.AddComponent<WWWDownloadUtilty>();
			go.AddComponent<Launch>();

			DateTime end = DateTime.Now.AddSeconds(60);
			while (DateTime.Now < end && !(Launch.isInited && LoginStage.inst != null
				&& Singleton<StageMgr>.Instance.GameScene == GameStage.Login && !Singleton<StageMgr>.Instance.isLoading))
			{
				Engine.Step(0.05f);
				Thread.Sleep(2);
			}

			Assert.Equal("127.0.0.1", Config.Center_IP);
			Assert.NotNull(centre);
			Assert.True(Singleton<EngineLaunch>.Instance.IsInitedOk, "EngineLaunch did not finish");
			Assert.True(Singleton<RefDataMgr>.Instance.language.Count > 0, "the language table did not load");
			Assert.True(Launch.isInited, "Game.Init did not run");
			HashSet<Type> owners = HandlerOwners();
			Assert.All(Managers, t => Assert.Contains(t, owners));
			Assert.Equal(GameStage.Login, Singleton<StageMgr>.Instance.GameScene);
			Assert.NotNull(LoginStage.inst);
			Assert.True(BaseWindowWrapper<GameLoginWindow>.instance.hasOpen, "the login window is not open");
		}
		finally
		{
			if (centre != null) centre.Close();
			listener.Stop();
		}
	}
}
