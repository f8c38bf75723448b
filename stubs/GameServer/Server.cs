/*
 * Stand-in for the game server. It listens on 127.0.0.1 for the client's socket (each message a
 * 4-byte big-endian length and a protobuf CMsg) and answers from what it holds: the activation
 * codes read from a file (checked, then marked used when their action is taken) and the users
 * (name, password, score, level, head, display name), whose top ten by score it lists. It also
 * answers the two HTTP addresses the client's GHttp asks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using game.GMsg;
using game.GUser;

namespace GameServer
{
    public class Server
    {
        class User { public string pw, name2; public int score, level, headId; }

        readonly Dictionary<string, string> codes = new Dictionary<string, string>();
        readonly HashSet<string> used = new HashSet<string>();
        readonly Dictionary<string, User> users = new Dictionary<string, User>();
        readonly TcpListener listener;
        readonly HttpListener http = new HttpListener();
        readonly List<TcpClient> clients = new List<TcpClient>();

        /// <summary>Codes: lines of "code card-id"; # starts a comment.</summary>
        public Server(int port, int postPort, int getPort, string codesFile)
        {
            foreach (string line in File.ReadAllLines(codesFile))
            {
                string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 2 && !words[0].StartsWith("#")) codes[words[0]] = words[1];
            }
            listener = new TcpListener(IPAddress.Loopback, port);
            http.Prefixes.Add("http://127.0.0.1:" + postPort + "/");
            http.Prefixes.Add("http://127.0.0.1:" + getPort + "/");
        }

        public void Start()
        {
            listener.Start();
            http.Start();
            new Thread(Accept) { IsBackground = true }.Start();
            new Thread(Http) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Stop();
            http.Close();
            lock (clients) foreach (TcpClient c in clients) c.Close();
        }

        void Accept()
        {
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    lock (clients) clients.Add(client);
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        void Serve(TcpClient client)
        {
            try
            {
                using (client)
                {
                    NetworkStream stream = client.GetStream();
                    byte[] header = new byte[4];
                    while (ReadFull(stream, header))
                    {
                        byte[] frame = new byte[header[0] << 24 | header[1] << 16 | header[2] << 8 | header[3]];
                        if (!ReadFull(stream, frame)) break;
                        CMsg reply = Answer(ProtoBuf.Serializer.Deserialize<CMsg>(new MemoryStream(frame)));
                        if (reply != null) Write(stream, reply);
                    }
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
        }

        static bool ReadFull(Stream stream, byte[] buffer)
        {
            for (int read = 0, n; read < buffer.Length; read += n)
                if ((n = stream.Read(buffer, read, buffer.Length - read)) == 0) return false;
            return true;
        }

        static void Write(Stream stream, CMsg msg)
        {
            var body = new MemoryStream();
            ProtoBuf.Serializer.Serialize(body, msg);
            int len = (int)body.Length;
            var frame = new MemoryStream();
            frame.Write(new[] { (byte)(len >> 24), (byte)(len >> 16), (byte)(len >> 8), (byte)len }, 0, 4);
            body.WriteTo(frame);
            stream.Write(frame.ToArray(), 0, (int)frame.Length); // one write: the client reads a frame whole
        }

        static T Body<T>(CMsg msg) { return ProtoBuf.Serializer.Deserialize<T>(new MemoryStream(msg.msgbody ?? new byte[0])); }

        static CMsg Reply(CMsg request, object body)
        {
            var stream = new MemoryStream();
            ProtoBuf.Serializer.NonGeneric.Serialize(stream, body);
            return new CMsg { event_1 = request.event_1, event_2 = request.event_2, msgbody = stream.ToArray() };
        }

        /// <summary>The reply to a request. States: 0 done, 1 unknown code or refused, 2 code already used.</summary>
        CMsg Answer(CMsg msg)
        {
            if (msg.event_1 != 100) return null;
            lock (users)
            {
                switch (msg.event_2)
                {
                    case 1:
                        string code = Body<Msg_100_1>(msg).QRCode;
                        int state = CodeState(code);
                        return Reply(msg, new Msg_100_1_ { state = state, activedCode = code, activeNO = state == 0 ? codes[code] : string.Empty });
                    case 2:
                        code = Body<Msg_100_2>(msg).QRCode;
                        state = CodeState(code);
                        if (state == 0) used.Add(code);
                        return Reply(msg, new Msg_100_2_ { state = state });
                    case 3:
                        Msg_100_3 register = Body<Msg_100_3>(msg);
                        if (users.ContainsKey(register.name)) return Reply(msg, new Msg_100_3_ { state = 1 });
                        users[register.name] = new User { pw = register.pw, name2 = register.name };
                        return Reply(msg, new Msg_100_3_ { state = 0 });
                    case 4:
                        Msg_100_4 login = Body<Msg_100_4>(msg);
                        if (!users.TryGetValue(login.name, out User user) || user.pw != login.pw)
                            return Reply(msg, new Msg_100_4_ { state = 1 });
                        user.score = login.score; user.level = login.level; user.headId = login.headId; user.name2 = login.name2;
                        return Reply(msg, new Msg_100_4_ { state = 0, index = Ranked().FindIndex(u => u.Key == login.name) + 1 });
                    case 5:
                        var top = new Msg_100_5_();
                        int index = 0;
                        foreach (var u in Ranked().Take(10))
                            top.userList.Add(new UserObj { name = u.Key, name2 = u.Value.name2, score = u.Value.score, level = u.Value.level, headId = u.Value.headId, index = ++index });
                        return Reply(msg, top);
                }
            }
            return null;
        }

        int CodeState(string code) { return !codes.ContainsKey(code) ? 1 : used.Contains(code) ? 2 : 0; }

        List<KeyValuePair<string, User>> Ranked() { return users.OrderByDescending(u => u.Value.score).ToList(); }

        /// <summary>GET {getUrl}/top: the top ten, a line each (display name, score); POST: what it holds, in counts.</summary>
        void Http()
        {
            try
            {
                while (true)
                {
                    HttpListenerContext context = http.GetContext();
                    string text = null;
                    lock (users)
                    {
                        if (context.Request.HttpMethod == "POST")
                            text = "users " + users.Count + "\ncodes " + codes.Count + "\nused " + used.Count + "\n";
                        else if (context.Request.Url.AbsolutePath == "/RM/top")
                            text = string.Concat(Ranked().Take(10).Select(u => u.Value.name2 + " " + u.Value.score + "\n"));
                    }
                    if (text == null) context.Response.StatusCode = 404;
                    byte[] bytes = Encoding.UTF8.GetBytes(text ?? string.Empty);
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                }
            }
            catch (HttpListenerException) { }
            catch (ObjectDisposedException) { }
        }

        /// <summary>dotnet run --project stubs/GameServer [PORT POSTPORT GETPORT]: the ports default to
        /// those in the shipped settings file; the codes are read from codes.txt beside the program.</summary>
        public static void Main(string[] args)
        {
            int[] ports = args.Length >= 3 ? args.Take(3).Select(int.Parse).ToArray() : new[] { 6000, 8050, 8090 };
            var server = new Server(ports[0], ports[1], ports[2], Path.Combine(AppContext.BaseDirectory, "codes.txt"));
            server.Start();
            Console.WriteLine("game server stand-in on 127.0.0.1:" + ports[0] + " (HTTP " + ports[1] + ", " + ports[2] + "); Enter stops it");
            Console.ReadLine();
            server.Stop();
        }
    }
}
