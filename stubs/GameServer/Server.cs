// Stand-in for the game's own server (ranking, notices, redeem codes, chat): a raw TcpListener on
// 127.0.0.1 only. The game reaches it through http_proxy, so requests arrive in absolute form
// ("POST http://203.0.113.16:80//Updata_Myself_Rank HTTP/1.1") or, for the chat WebSocket, after a
// "CONNECT host:port" that is answered here and then served as a direct connection. It never
// connects anywhere. Everything is kept in memory under one lock.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace GameServer
{
    /// <summary>A name on the score board; Id is the registration order, from 1.</summary>
    public sealed record ScoreEntry(int Id, string Name, int Score);
    /// <summary>A name on the time board (survival time in seconds; longer is better).</summary>
    public sealed record TimeEntry(int Id, string Name, double Time);

    public partial class Server
    {
        const string Json = "application/json; charset=utf-8", Text = "text/plain; charset=utf-8";
        static readonly JsonSerializerOptions JsonOptions = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        readonly object gate = new object();
        readonly List<ScoreEntry> scores = new List<ScoreEntry>();   // registration order
        readonly List<TimeEntry> times = new List<TimeEntry>();
        readonly HashSet<TcpClient> connections = new HashSet<TcpClient>();
        readonly int requestedPort;
        TcpListener listener;
        bool stopped;

        public Server(int port = 0) { requestedPort = port; }

        public int Port { get; private set; }
        /// <summary>The notices answered by /getgonggao: [{ggid,title,content}].</summary>
        public string NoticesPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "notices.json");
        /// <summary>Receives each request line (and errors); null for silence.</summary>
        public Action<string> Log { get; set; }

        /// <summary>The score board in board order (score descending, then registration order).</summary>
        public IReadOnlyList<ScoreEntry> Scores { get { lock (gate) return ScoreBoard(); } }
        /// <summary>The time board in board order (longest time first, then registration order).</summary>
        public IReadOnlyList<TimeEntry> Times { get { lock (gate) return TimeBoard(); } }

        List<ScoreEntry> ScoreBoard() => scores.OrderByDescending(e => e.Score).ThenBy(e => e.Id).ToList();
        List<TimeEntry> TimeBoard() => times.OrderByDescending(e => e.Time).ThenBy(e => e.Id).ToList();

        public void Start()
        {
            listener = new TcpListener(IPAddress.Loopback, requestedPort);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            Task.Run(AcceptLoop);
        }

        public void Stop()
        {
            TcpClient[] open;
            lock (gate) { stopped = true; open = connections.ToArray(); connections.Clear(); }
            listener?.Stop();
            foreach (var c in open) c.Close();
        }

        async Task AcceptLoop()
        {
            while (true)
            {
                TcpClient client;
                try { client = await listener.AcceptTcpClientAsync(); }
                catch { return; }
                lock (gate)
                {
                    if (stopped) { client.Close(); return; }
                    connections.Add(client);
                }
                _ = Task.Run(() => Serve(client));
            }
        }

        async Task Serve(TcpClient client)
        {
            try
            {
                client.NoDelay = true;
                var stream = client.GetStream();
                while (true)
                {
                    string head = await ReadUntil(stream, "\r\n\r\n", 65536);
                    if (head == null) return;
                    var lines = head.TrimStart('\r', '\n').Split("\r\n");
                    var parts = lines[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
                    Log?.Invoke(lines[0]);
                    if (parts.Length != 3) { await Reply(stream, 400, Text, "bad request", false); return; }
                    var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    foreach (var line in lines.Skip(1))
                    {
                        int colon = line.IndexOf(':');
                        if (colon > 0) headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
                    }
                    string method = parts[0].ToUpperInvariant();
                    if (method == "CONNECT")
                    {
                        // Not a real proxy: the tunnel ends here, and what follows is served as a direct connection.
                        await Write(stream, Encoding.ASCII.GetBytes("HTTP/1.1 200 Connection established\r\n\r\n"));
                        continue;
                    }
                    if (headers.TryGetValue("Expect", out var expect) && expect.Equals("100-continue", StringComparison.OrdinalIgnoreCase))
                        await Write(stream, Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n"));
                    byte[] body = await ReadBody(stream, headers);
                    var (path, query) = SplitTarget(parts[1]);
                    if (method == "GET" && path.StartsWith("/chat-room/") && headers.TryGetValue("Sec-WebSocket-Key", out var key))
                    {
                        await Chat(stream, key, Uri.UnescapeDataString(path.Substring("/chat-room/".Length)));
                        return;
                    }
                    var args = Form(query);
                    foreach (var kv in Form(Encoding.UTF8.GetString(body))) args[kv.Key] = kv.Value;
                    headers.TryGetValue("Connection", out var connection);
                    bool keep = parts[2] == "HTTP/1.0"
                        ? connection?.Contains("keep-alive", StringComparison.OrdinalIgnoreCase) == true
                        : connection?.Contains("close", StringComparison.OrdinalIgnoreCase) != true;
                    var (status, type, text) = Handle(path, args);
                    await Reply(stream, status, type, text, keep);
                    if (!keep) return;
                }
            }
            catch (Exception e) { if (!stopped) Log?.Invoke("connection ended: " + e.GetType().Name + ": " + e.Message); }
            finally
            {
                lock (gate) connections.Remove(client);
                client.Close();
            }
        }

        (int, string, string) Handle(string path, Dictionary<string, string> args)
        {
            args.TryGetValue("name", out var name);
            lock (gate)
            {
                switch (path)
                {
                    case "/Updata_Myself_Rank":   // registers a new name; 500 when it is taken (the client reads "500" as a duplicate)
                    case "/Update_Mysele_Score":  // sets the score, adding the name if missing
                    {
                        if (string.IsNullOrEmpty(name) || !TryScore(args, out int score)) return (400, Text, "need name and score");
                        int i = scores.FindIndex(e => e.Name == name);
                        if (path == "/Updata_Myself_Rank" && i >= 0) return (500, Text, "name already registered");
                        if (i >= 0) scores[i] = scores[i] with { Score = score };
                        else scores.Add(new ScoreEntry(scores.Count + 1, name, score));
                        return (200, Text, "ok");
                    }
                    case "/Get_Rank":
                        return Reply(ScoreBoard().Select(e => new { id = e.Id, name = e.Name, score = e.Score }));
                    case "/Get_Myself_Rank":
                    {
                        if (args.TryGetValue("Game_Name", out var gameName)) name = gameName;
                        var board = ScoreBoard();
                        int i = board.FindIndex(e => e.Name == name);
                        return Reply(new { rowno = i + 1, score = i < 0 ? 0 : board[i].Score });
                    }
                    case "/addspecialrank":       // adds the name if missing, keeps an existing time
                    case "/updatespecialrank":    // sets the time, adding the name if missing
                    {
                        if (string.IsNullOrEmpty(name) || !TryTime(args, out double time)) return (400, Text, "need name and time");
                        int i = times.FindIndex(e => e.Name == name);
                        if (i < 0) times.Add(new TimeEntry(times.Count + 1, name, time));
                        else if (path == "/updatespecialrank") times[i] = times[i] with { Time = time };
                        return (200, Text, "ok");
                    }
                    case "/getrankspecial":
                        return TimeBoardReply();
                    case "/getmyselfrankSpecial":
                    {
                        var board = TimeBoard();
                        int i = board.FindIndex(e => e.Name == name);
                        // MyselfSpecial.time is an int in the client: whole seconds.
                        return Reply(new { rowno = i + 1, time = i < 0 ? 0 : (int)Math.Floor(board[i].Time) });
                    }
                    case "/getgonggao":
                        return (200, Json, File.Exists(NoticesPath) ? File.ReadAllText(NoticesPath, Encoding.UTF8) : "[]");
                    case "/getkamibykey":
                    case "/deletekm":
                        return (200, Text, "");   // redeem codes: always refused
                }
                if (path.StartsWith("/getnamebyrank/"))
                {
                    // Empty = the name is not on the time board (NetWorkHttp then posts addspecialrank);
                    // otherwise the time board, as RankingManger uses this as the DiJiao board's URL.
                    string who = Uri.UnescapeDataString(path.Substring("/getnamebyrank/".Length));
                    return times.Any(e => e.Name == who) ? TimeBoardReply() : (200, Text, "");
                }
                return (404, Text, "not found");
            }
        }

        (int, string, string) TimeBoardReply() => Reply(TimeBoard().Select(e => new { id = e.Id, name = e.Name, time = e.Time }));
        static (int, string, string) Reply(object value) => (200, Json, JsonSerializer.Serialize(value, JsonOptions));

        static bool TryScore(Dictionary<string, string> args, out int score)
        {
            score = 0;
            if (!args.TryGetValue("score", out var s)) return false;
            if (int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out score)) return true;
            bool ok = double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out double d) && Math.Abs(d) < int.MaxValue;
            score = ok ? (int)d : 0;
            return ok;
        }

        static bool TryTime(Dictionary<string, string> args, out double time)
        {
            time = 0;
            // The client formats a float with the current culture, so "42,5" may come too.
            return args.TryGetValue("time", out var s)
                && double.TryParse(s.Contains('.') ? s : s.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out time)
                && double.IsFinite(time);
        }

        /// <summary>Path and query from an absolute-form or origin-form target; repeated slashes collapse.</summary>
        static (string, string) SplitTarget(string target)
        {
            int scheme = target.IndexOf("://", StringComparison.Ordinal);
            if (scheme >= 0 && !target.StartsWith("/"))
            {
                int rest = target.IndexOfAny(new[] { '/', '?' }, scheme + 3);
                target = rest < 0 ? "/" : target[rest] == '?' ? "/" + target.Substring(rest) : target.Substring(rest);
            }
            int q = target.IndexOf('?');
            string path = q < 0 ? target : target.Substring(0, q);
            return (Regex.Replace(path, "/{2,}", "/"), q < 0 ? "" : target.Substring(q + 1));
        }

        /// <summary>application/x-www-form-urlencoded (UTF-8), also used for query strings.</summary>
        static Dictionary<string, string> Form(string text)
        {
            var result = new Dictionary<string, string>();
            foreach (var pair in text.Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = pair.IndexOf('=');
                string key = eq < 0 ? pair : pair.Substring(0, eq), value = eq < 0 ? "" : pair.Substring(eq + 1);
                result[Uri.UnescapeDataString(key.Replace('+', ' '))] = Uri.UnescapeDataString(value.Replace('+', ' '));
            }
            return result;
        }

        static async Task<byte[]> ReadBody(Stream stream, Dictionary<string, string> headers)
        {
            if (headers.TryGetValue("Transfer-Encoding", out var te) && te.Contains("chunked", StringComparison.OrdinalIgnoreCase))
            {
                var body = new MemoryStream();
                while (true)
                {
                    string line = await ReadUntil(stream, "\r\n", 1024) ?? throw new EndOfStreamException();
                    int size = Convert.ToInt32(line.Split(';')[0].Trim(), 16);
                    if (size == 0) { while ((await ReadUntil(stream, "\r\n", 8192) ?? "") != "") { } return body.ToArray(); }
                    var chunk = new byte[size];
                    await stream.ReadExactlyAsync(chunk);
                    body.Write(chunk);
                    await ReadUntil(stream, "\r\n", 2);
                }
            }
            if (!headers.TryGetValue("Content-Length", out var cl) || !int.TryParse(cl, out int length) || length <= 0) return Array.Empty<byte>();
            if (length > 1 << 20) throw new InvalidDataException("body too large");
            var bytes = new byte[length];
            await stream.ReadExactlyAsync(bytes);
            return bytes;
        }

        /// <summary>Reads byte by byte up to the marker (so nothing past it is consumed); null at end of stream.</summary>
        static async Task<string> ReadUntil(Stream stream, string marker, int max)
        {
            var buffer = new List<byte>();
            var one = new byte[1];
            while (true)
            {
                if (await stream.ReadAsync(one, 0, 1) == 0) return buffer.Count == 0 ? null : throw new EndOfStreamException();
                buffer.Add(one[0]);
                if (buffer.Count >= marker.Length && Enumerable.Range(0, marker.Length).All(k => buffer[buffer.Count - marker.Length + k] == marker[k]))
                    return Encoding.UTF8.GetString(buffer.ToArray(), 0, buffer.Count - marker.Length);
                if (buffer.Count > max + marker.Length) throw new InvalidDataException("line too long");
            }
        }

        static Task Reply(Stream stream, int status, string type, string body, bool keep)
        {
            string reason = status switch { 200 => "OK", 400 => "Bad Request", 404 => "Not Found", 500 => "Internal Server Error", _ => "Status" };
            byte[] content = Encoding.UTF8.GetBytes(body);
            byte[] head = Encoding.ASCII.GetBytes($"HTTP/1.1 {status} {reason}\r\nContent-Type: {type}\r\nContent-Length: {content.Length}\r\nConnection: {(keep ? "keep-alive" : "close")}\r\n\r\n");
            return Write(stream, head.Concat(content).ToArray());
        }

        static async Task Write(Stream stream, byte[] bytes)
        {
            await stream.WriteAsync(bytes);
            await stream.FlushAsync();
        }
    }
}
