// Stand-in for the game's servers, no part of the game: the centre (account) server and one game
// server on this machine, each answering a request with the replies that the reply scripts list
// for it and logging a request that has none. It holds no game rules. The centre listens on the
// Config asset's address (release_serverIP:release_serverPort, as EngineLaunch applies it), the
// game server on the port of the first server in the centre's server list.
//   Server.exe [script.json ...]   replies.json (sign-in, the entry, the login data load), then the
//                                  player's script: player.json (a role, its cards and goods, and
//                                  the replies of each job), or the scripts named (newuser.json: a
//                                  new account); an entry of a later script replaces the same
//                                  request's entries
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Newtonsoft.Json.Linq;

static class Program
{
    static void Main(string[] args)
    {
        Config cfg = Config.GetConfig("Config");
        Peer centre = new Peer("centre", int.Parse(cfg.release_serverPort));
        Peer game = null;
        foreach (string file in new[] { "replies.json" }.Concat(args.Length > 0 ? args : new[] { "player.json" }))
        {
            JObject script = JObject.Parse(File.ReadAllText(File.Exists(file) ? file : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file)));
            centre.Load((JArray)script["centre"]);
            if (game == null)
            {
                JToken list = script["centre"].SelectMany(e => e["replies"]).First(r => (string)r["type"] == "c2a.R_ServerList.data");
                game = new Peer("game", (int)list["body"]["servers"][0]["port"]);
            }
            game.Load((JArray)script["game"]);
        }
        Console.Error.WriteLine("centre on {0}:{1}, game server on port {2}", cfg.release_serverIP, centre.Port, game.Port);
        Thread.Sleep(Timeout.Infinite);
    }
}
