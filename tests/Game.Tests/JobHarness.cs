// The job tests' helpers: the program started as Start/Program.cs starts it, frames, a touch on a
// widget, typing into an input, and the servers' stand-in (stubs/Server) playing the centre and
// game servers on this machine.
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

public static class Job
{
    // The servers' stand-in (stubs/Server), one part each for every test, on free ports of this
    // machine: the launch is pointed at the centre, and the centre's server list at the game server.
    public static readonly Peer Centre = new Peer("centre");
    public static readonly Peer Game = new Peer("game");

    // Starts the program as Start/Program.cs does, or, once it runs, takes it back to the login
    // stage as the connection prompt's logout does; then runs frames until the login window is
    // open. The centre is scripted before: the login window signs in through the SDK at once.
    public static void Start()
    {
        if (Launch.inst == null)
        {
            // The constants are read from the tables the launch loads: a test that read them before any launch (a fight) read them empty.
            typeof(Singleton<GeneralDefine>).GetField("_instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
            Config cfg = Config.GetConfig("Config");
            cfg.release_serverPort = Centre.Port;
            // A stored version unlike the asset's makes InitCfg apply the asset's address.
            LocalSave.SetString("Version", "not " + cfg.version);
            GameObject first = new GameObject("Launch");
            first.AddComponent<CoDelegator>();
            first.AddComponent<WWWDownloadUtilty>();
            first.AddComponent<Launch>();
        }
        else
        {
            // A stage still loading refuses the load of another.
            Until(() => !Singleton<StageMgr>.Instance.isLoading);
            Singleton<ReConnectTimer>.Instance.EndRetry();
        }
        Assert.True(Until(() => Launch.isInited && Singleton<StageMgr>.Instance.GameScene == GameStage.Login
            && !Singleton<StageMgr>.Instance.isLoading && Open<GameLoginWindow>()), "the login window did not open");
    }

    // Runs frames (a twentieth of a second each, or the time passed while a reply is awaited)
    // until the condition holds or the time is up.
    public static bool Until(Func<bool> done, float seconds = 30)
    {
        DateTime end = DateTime.Now.AddSeconds(seconds);
        DateTime last = DateTime.Now;
        while (!done())
        {
            if (DateTime.Now > end) return false;
            Thread.Sleep(2);
            // While a request waits for its reply, frames follow the clock, so that the wait
            // does not run out sooner than on a device however busy this machine is.
            float dt = 0.05f;
            if (Singleton<ReConnectTimer>.Instance.WaitListExist() != null)
                dt = Math.Min(dt, (float)(DateTime.Now - last).TotalSeconds);
            last = DateTime.Now;
            Engine.Step(dt);
        }
        return true;
    }

    // Runs frames until every request sent has its reply and no stage is loading: a jump in time
    // then starts no wait's prompt, and the next test's logout is neither held by a waiting
    // request nor refused during a load.
    public static void Settle()
    {
        Assert.True(Until(() => Singleton<ReConnectTimer>.Instance.WaitListExist() == null && !Singleton<StageMgr>.Instance.isLoading), "a request is still waiting");
    }

    public static bool Open<T>() where T : BaseWindow
    {
        return BaseWindowWrapper<T>.instance.hasOpen;
    }

    // Touches the login button once the login window shows the server that this login's sign-in
    // chose: the window keeps the last login's server, and a touch before the centre's replies came
    // would leave them waiting once the entry drops the centre's connection.
    public static void EnterServer()
    {
        Assert.True(Until(() => ServerListCame() && Text("GameLoginWindow/Lbl_ServerName") != ""), "no server is shown");
        Click("GameLoginWindow/Btn_Login");
    }

    // This login's server list was asked for and no request waits for its reply: the login
    // window's server is this sign-in's, not the last login's.
    public static bool ServerListCame()
    {
        return Centre.Asked(0xf1, 0x00) && Singleton<ReConnectTimer>.Instance.WaitListExist() == null;
    }

    // The active widget at the path below the interface root, once it is shown.
    public static GameObject Widget(string path)
    {
        Assert.True(Until(() => GameObject.Find("UI Root/" + path) != null, 10), "nothing shown at " + path);
        return GameObject.Find("UI Root/" + path);
    }

    public static void Click(string path)
    {
        Assert.True(UICamera.Click(Widget(path)), "the touch at " + path + " was not taken");
    }

    public static void Type(string path, string text)
    {
        Widget(path).GetComponent<UIInput>().value = text;
    }

    public static string Text(string path)
    {
        return Widget(path).GetComponent<UILabel>().text;
    }

    // Runs frames until the fading tips in the middle of the screen (CenterTipsWindow, a copy of
    // its label for each tip, shown for a second and a half) show the text.
    public static bool Tip(string text)
    {
        return Until(() => GameObject.Find("UI Root/CenterTipsWindow") is GameObject tips
            && tips.GetComponentsInChildren<UILabel>().Any(label => label.text == text), 5);
    }

    // The shipped reply script of the servers' stand-in (stubs/Server/replies.json).
    public static readonly JObject Replies = JObject.Parse(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "replies.json")));

    // Scripts both servers with the shipped reply script (sign-in, the handshake, the entry and the
    // login data load), the centre to sign the account in as player uid, and its two servers
    // ("Two", id 2, the newest) at the game peer.
    public static void Script(int uid)
    {
        c2a.R_ServerList.data list = new c2a.R_ServerList.data();
        foreach (int id in new[] { 1, 2 })
            list.servers.Add(new core.ServerInfo.data { id = id, name = id == 1 ? "One" : "Two", domainName = "127.0.0.1", port = int.Parse(Game.Port), status = (int)ServerStatus.Normal, load = (int)ServerLoadState.Green });
        Centre.Reset().Load((JArray)Replies["centre"])
            .On(0xf1, 0x50, (0xf1, 0x50, new c2a.R_Login.data { result = core.ProtoEnum.LoginResult.SUCCESS, uid = uid, sessionCode = "s" + uid }))
            .On(0xf1, 0x00, (0xf1, 0x00, list));
        Game.Reset().Load((JArray)Replies["game"]);
    }

    // After Script: logs in with a role (id 5, "Hero", level 5 unless named) and runs frames until the city and its main
    // window are open: the start of every job the player begins in the city. More replies (of the
    // login data load, or later) can be scripted on Game between the two.
    public static void EnterCity(int level = 5)
    {
        c2g.S_RoleList.data roles = new c2g.S_RoleList.data { success = true };
        roles.roles.Add(new core.RoleInfo.data { id = 5, name = "Hero", teamLevel = level, money = 3456, crystal = 78, activity = 40 });
        Game.On(0x02, 0x01, (0x02, 0x01, roles));
        Start();
        EnterServer();
        Assert.True(Until(() => Singleton<StageMgr>.Instance.GameScene == GameStage.City && !Singleton<StageMgr>.Instance.isLoading && Open<MainWindow>()), "the city did not open");
    }
}
