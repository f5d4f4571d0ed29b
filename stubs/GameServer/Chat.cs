// Stand-in for the game's own server (ranking, notices, redeem codes, chat): the chat room.
// GET /chat-room/{name} with a WebSocket upgrade; {name} is the player's name (MyClient connects
// with its own name), and every text frame from any client goes to every connected client,
// the sender included. Clients leave the room when they close or their connection ends.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.WebSockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace GameServer
{
    public partial class Server
    {
        sealed class ChatClient
        {
            public string Name;
            public WebSocket Socket;
            public readonly SemaphoreSlim Sending = new SemaphoreSlim(1, 1);
        }

        readonly List<ChatClient> chat = new List<ChatClient>();
        readonly List<string> chatLog = new List<string>();

        /// <summary>Names of the clients now in the chat room, in joining order.</summary>
        public IReadOnlyList<string> ChatNames { get { lock (gate) return chat.Select(c => c.Name).ToList(); } }
        /// <summary>Every text message broadcast so far.</summary>
        public IReadOnlyList<string> ChatLog { get { lock (gate) return chatLog.ToList(); } }

        async Task Chat(Stream stream, string key, string name)
        {
            string accept = Convert.ToBase64String(SHA1.HashData(Encoding.ASCII.GetBytes(key.Trim() + "258EAFA5-E914-47DA-95CA-C5AB0DC85B11")));
            await Write(stream, Encoding.ASCII.GetBytes("HTTP/1.1 101 Switching Protocols\r\nUpgrade: websocket\r\nConnection: Upgrade\r\nSec-WebSocket-Accept: " + accept + "\r\n\r\n"));
            var me = new ChatClient { Name = name, Socket = WebSocket.CreateFromStream(stream, isServer: true, subProtocol: null, keepAliveInterval: TimeSpan.FromSeconds(30)) };
            lock (gate) chat.Add(me);
            try
            {
                var buffer = new byte[8192];
                var message = new MemoryStream();
                while (true)
                {
                    var r = await me.Socket.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None);
                    if (r.MessageType == WebSocketMessageType.Close)
                    {
                        lock (gate) chat.Remove(me);
                        await Send(me, s => s.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, "", CancellationToken.None));
                        return;
                    }
                    message.Write(buffer, 0, r.Count);
                    if (!r.EndOfMessage) continue;
                    byte[] bytes = message.ToArray();
                    message.SetLength(0);
                    if (r.MessageType != WebSocketMessageType.Text) continue;
                    ChatClient[] room;
                    lock (gate) { chatLog.Add(Encoding.UTF8.GetString(bytes)); room = chat.ToArray(); }
                    foreach (var c in room)
                        await Send(c, s => s.SendAsync(new ArraySegment<byte>(bytes), WebSocketMessageType.Text, true, CancellationToken.None));
                }
            }
            finally
            {
                lock (gate) chat.Remove(me);
                me.Socket.Dispose();
            }
        }

        /// <summary>One send at a time per socket; a failed send drops that client from the room.</summary>
        async Task Send(ChatClient c, Func<WebSocket, Task> send)
        {
            await c.Sending.WaitAsync();
            try { await send(c.Socket); }
            catch (Exception) { lock (gate) chat.Remove(c); }
            finally { c.Sending.Release(); }
        }
    }
}
