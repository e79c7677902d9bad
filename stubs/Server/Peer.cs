// Stand-in for the game's servers (the centre and the game server), no part of the game: a server's
// part on this machine. It reads the client's frames as the server does (a gateway header line first
// is dropped, as the gateway drops it) and answers a request (opcode, subcode) with the replies
// scripted for it, in order, framed as the server frames them. It holds no game rules. A request with
// no script is logged and gets no reply, so that a missing reply shows as the client's own wait
// running out.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Newtonsoft.Json.Linq;
using ProtoBuf;
using RenreVio;

public class Peer : IDisposable
{
    readonly TcpListener listener;
    // A request's answers: each received request takes the first, until only the last is left.
    readonly Dictionary<int, List<(int op, int sub, object body)[]>> script = new Dictionary<int, List<(int, int, object)[]>>();
    readonly List<NetworkPacket> got = new List<NetworkPacket>();
    readonly List<Socket> clients = new List<Socket>();
    readonly string name;
    public int Connections;

    // Listens on the loopback port (0: any free port).
    public Peer(string name, int port = 0)
    {
        this.name = name;
        listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        listener.BeginAcceptSocket(Accept, null);
    }

    public string Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port.ToString(); } }

    public Peer On(int op, int sub, params (int op, int sub, object body)[] replies)
    {
        lock (script) script[op << 8 | sub] = new List<(int, int, object)[]> { replies };
        return this;
    }

    // Scripts the requests of a reply script's part: each entry names its request ("f1 50", opcode
    // and subcode in hex) and its replies, each a reply number, a message class and its fields (no
    // class: an empty body, for a reply that the client only awaits). A request listed again is
    // answered so the next time it comes. A field written "$now" holds the server's clock when the
    // reply is sent (milliseconds since 1970), "$nows" in seconds, either with an offset in its unit
    // ("$nows+1200").
    public Peer Load(JArray entries)
    {
        HashSet<string> listed = new HashSet<string>();
        foreach (JObject entry in entries)
        {
            var request = Number(entry, "request");
            var replies = entry["replies"].Select(r =>
            {
                var number = Number((JObject)r, "reply");
                if (r["type"] == null) return (number.op, number.sub, (object)null);
                Type type = typeof(Launch).Assembly.GetType((string)r["type"], true);
                JToken fields = r["body"] ?? new JObject();
                return (number.op, number.sub, (object)new Func<object>(() => Stamped(fields).ToObject(type)));
            }).ToArray();
            if (listed.Add((string)entry["request"])) On(request.op, request.sub, replies);
            else lock (script) script[request.op << 8 | request.sub].Add(replies);
        }
        return this;
    }

    static JToken Stamped(JToken fields)
    {
        fields = fields.DeepClone();
        foreach (JValue now in fields.SelectTokens("$..*").OfType<JValue>().Where(v => v.Type == JTokenType.String && Clock.IsMatch((string)v)).ToList())
        {
            Match at = Clock.Match((string)now);
            double since = (DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds / (at.Groups[1].Success ? 1000 : 1);
            now.Value = (long)since + (at.Groups[2].Success ? long.Parse(at.Groups[2].Value) : 0);
        }
        return fields;
    }

    // "$now" (milliseconds), "$nows" (seconds), either with an offset in its unit ("$nows-600").
    static readonly Regex Clock = new Regex(@"^\$now(s)?([+-]\d+)?$");

    static (int op, int sub) Number(JObject entry, string key)
    {
        string[] parts = ((string)entry[key]).Split(' ');
        return (Convert.ToInt32(parts[0], 16), Convert.ToInt32(parts[1], 16));
    }

    public Peer Reset()
    {
        lock (script) script.Clear();
        lock (got) got.Clear();
        return this;
    }

    // Forgets the requests received so far; the script stays.
    public Peer Forget()
    {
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

    // Closes the connections made so far, as a server that drops its clients; it still listens.
    public void Drop()
    {
        lock (clients) clients.ForEach(c => c.Close());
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
            {
                if (!script.TryGetValue(request.Opcode << 8 | request.Subcode, out var answers))
                {
                    Console.Error.WriteLine("{0}: no reply scripted for request {1:x2} {2:x2}", name, request.Opcode, request.Subcode);
                    continue;
                }
                replies = answers[0];
                if (answers.Count > 1) answers.RemoveAt(0);
            }
            foreach (var reply in replies)
            {
                MemoryStream body = new MemoryStream();
                object fields = reply.body is Func<object> stamped ? stamped() : reply.body;
                if (fields != null) Serializer.NonGeneric.Serialize(body, fields);
                client.Send(new NetworkPacket((byte)reply.op, (byte)reply.sub, body.ToArray(), request.seqnum).SerializeWithSeqNum(request.seqnum));
            }
        }
    }
}
