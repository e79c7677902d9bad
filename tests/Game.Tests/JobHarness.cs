// The job tests' helpers: the program started as Start/Program.cs starts it, frames, a touch on a
// widget, typing into an input, and loopback peers that play the centre and game servers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using ProtoBuf;
using RenreVio;
using UnityEngine;
using Xunit;

// A server's part on this machine: it reads the client's frames as the server does (a gateway
// header line first is dropped, as the gateway drops it) and answers a request (opcode, subcode)
// with the replies scripted for it, framed as the server frames them; a request with no script
// gets an empty reply of its own number.
public class Peer : IDisposable
{
    readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
    readonly Dictionary<int, (int op, int sub, object body)[]> script = new Dictionary<int, (int, int, object)[]>();
    readonly List<NetworkPacket> got = new List<NetworkPacket>();
    readonly List<Socket> clients = new List<Socket>();
    public int Connections;

    public Peer()
    {
        listener.Start();
        listener.BeginAcceptSocket(Accept, null);
    }

    public string Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port.ToString(); } }

    public Peer On(int op, int sub, params (int op, int sub, object body)[] replies)
    {
        lock (script) script[op << 8 | sub] = replies;
        return this;
    }

    public Peer Reset()
    {
        lock (script) script.Clear();
        lock (got) got.Clear();
        return this;
    }

    // The body of the last request (op, sub) received, or null.
    public T Got<T>(int op, int sub) where T : class
    {
        NetworkPacket packet;
        lock (got) packet = got.LastOrDefault(p => p.Opcode == op && p.Subcode == sub);
        return packet == null ? null : Serializer.Deserialize<T>(new MemoryStream(packet.GetRawData()));
    }

    public bool Asked(int op, int sub)
    {
        lock (got) return got.Any(p => p.Opcode == op && p.Subcode == sub);
    }

    public void Dispose()
    {
        listener.Stop();
        lock (clients) clients.ForEach(c => c.Close());
    }

    // Sockets are read asynchronously: no thread of the peer waits in a read.
    void Accept(IAsyncResult ar)
    {
        try
        {
            Socket client = listener.EndAcceptSocket(ar);
            Interlocked.Increment(ref Connections);
            lock (clients) clients.Add(client);
            Receive(client, new byte[4096], new List<byte>());
            listener.BeginAcceptSocket(Accept, null);
        }
        catch (SocketException) { }
        catch (ObjectDisposedException) { }
    }

    void Receive(Socket client, byte[] buffer, List<byte> held)
    {
        client.BeginReceive(buffer, 0, buffer.Length, SocketFlags.None, ar =>
        {
            try
            {
                int n = client.EndReceive(ar);
                if (n == 0) return;
                held.AddRange(buffer.Take(n));
                Answer(client, held);
                Receive(client, buffer, held);
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }, null);
    }

    void Answer(Socket client, List<byte> held)
    {
        while (held.Count >= 2)
        {
            if (held[0] == 't')
            {
                int end = Encoding.ASCII.GetString(held.ToArray()).IndexOf("\r\n\r\n");
                if (end < 0) return;
                held.RemoveRange(0, end + 4);
                continue;
            }
            int length = BigEndianUIntHelper.ToShort(held.ToArray());
            if (held.Count < length) return;
            byte[] frame = held.GetRange(0, length).ToArray();
            held.RemoveRange(0, length);
            NetworkPacket request = new NetworkPacket(frame[2], frame[3], frame.Skip(6).ToArray(), BigEndianUIntHelper.ToUShort(frame, 4));
            lock (got) got.Add(request);
            (int op, int sub, object body)[] replies;
            lock (script)
                if (!script.TryGetValue(request.Opcode << 8 | request.Subcode, out replies))
                    replies = new[] { ((int)request.Opcode, (int)request.Subcode, (object)null) };
            foreach (var reply in replies)
            {
                MemoryStream body = new MemoryStream();
                if (reply.body != null) Serializer.NonGeneric.Serialize(body, reply.body);
                client.Send(new NetworkPacket((byte)reply.op, (byte)reply.sub, body.ToArray(), request.seqnum).SerializeWithSeqNum(request.seqnum));
            }
        }
    }
}

public static class Job
{
    // The servers' parts, one each for every test: the Config asset points the launch at the
    // centre, and the centre's server list at the game server.
    public static readonly Peer Centre = new Peer();
    public static readonly Peer Game = new Peer();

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
            cfg.release_serverIP = "127.0.0.1";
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

    public static bool Open<T>() where T : BaseWindow
    {
        return BaseWindowWrapper<T>.instance.hasOpen;
    }

    // Touches the login button once the login window shows the server that this login's sign-in
    // chose: the window keeps the last login's server, and a touch before the centre's replies came
    // would leave them waiting once the entry drops the centre's connection.
    public static void EnterServer()
    {
        Assert.True(Until(() => Centre.Asked(0xf1, 0x00) && Singleton<ReConnectTimer>.Instance.WaitListExist() == null
            && Text("GameLoginWindow/Lbl_ServerName") != ""), "no server is shown");
        Click("GameLoginWindow/Btn_Login");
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

    // Scripts the centre to sign the account in as player uid and to list two servers, both at the
    // game peer ("Two", id 2, the newest), and the game peer's handshake up to the entry.
    public static void Script(int uid)
    {
        c2a.R_ServerList.data list = new c2a.R_ServerList.data();
        foreach (int id in new[] { 1, 2 })
            list.servers.Add(new core.ServerInfo.data { id = id, name = id == 1 ? "One" : "Two", domainName = "127.0.0.1", port = int.Parse(Game.Port), status = (int)ServerStatus.Normal, load = (int)ServerLoadState.Green });
        Centre.Reset()
            .On(0xf1, 0x50, (0xf1, 0x50, new c2a.R_Login.data { result = core.ProtoEnum.LoginResult.SUCCESS, uid = uid, sessionCode = "s" + uid }))
            .On(0xf1, 0x00, (0xf1, 0x00, list));
        Game.Reset().On(0x14, 0x01, (0x14, 0x01, new c2g.S_GetDynamicKey.data { needSign = true, dynamicKey = "k" }))
            .On(0x14, 0x02, (0x14, 0x02, new c2g.S_SendAppSign.data { success = true }))
            .On(0x02, 0x00, (0x02, 0x00, new c2g.S_EnterGame.data { result = core.ProtoEnum.LoginResult.SUCCESS }))
            .On(0x01, 0x02, (0x01, 0x02, new c2g.S_ServerVersion.data { rev = 1, time = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds }));
    }

    // After Script: logs in with a role (id 5, "Hero", level 5) and runs frames until the city and its main
    // window are open: the start of every job the player begins in the city. More replies (of the
    // login data load, or later) can be scripted on Game between the two.
    public static void EnterCity()
    {
        c2g.S_RoleList.data roles = new c2g.S_RoleList.data { success = true };
        roles.roles.Add(new core.RoleInfo.data { id = 5, name = "Hero", teamLevel = 5, money = 3456, crystal = 78, activity = 40 });
        c2g.S_LoadAchieveList.data achieves = new c2g.S_LoadAchieveList.data();
        achieves.achieveList.Add(new core.AchieveInfo.data { achieveId = 1008 });
        Game.On(0x02, 0x01, (0x02, 0x01, roles))
            .On(0x02, 0x49, (0x02, 0x49, achieves))
            .On(0x02, 0x70, (0x02, 0x70, new c2g.S_LoadSignInInfo.data { isSignIned = 1 }))
            .On(0x05, 0x40, (0x05, 0x40, new c2g.S_QueryEndlessInfo.data { info = new core.EndlessLevelInfo.data() }));
        Start();
        EnterServer();
        Assert.True(Until(() => Singleton<StageMgr>.Instance.GameScene == GameStage.City && !Singleton<StageMgr>.Instance.isLoading && Open<MainWindow>()), "the city did not open");
    }
}
