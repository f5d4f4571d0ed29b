// Stand-in for BestHTTP (BestHTTP.WebSocket.WebSocket): handed on to
// System.Net.WebSockets.ClientWebSocket, through the proxy named by http_proxy when it is set.
// Connecting and receiving run on a background task; OnOpen, OnMessage (text frames), OnClosed and
// OnError are delivered on the engine's main loop (UnityEngine.EngineLoop.Post), reading the
// handler fields when they run. Send before the socket is open, or after it closed, is dropped.
// Close sends the close frame (a socket still connecting is aborted).
using System;
using System.Net;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;

namespace BestHTTP.WebSocket
{
    public delegate void OnWebSocketOpenDelegate(WebSocket webSocket);
    public delegate void OnWebSocketMessageDelegate(WebSocket webSocket, string message);
    public delegate void OnWebSocketClosedDelegate(WebSocket webSocket, UInt16 code, string message);
    public delegate void OnWebSocketErrorDelegate(WebSocket webSocket, Exception ex);

    public class WebSocket
    {
        public OnWebSocketOpenDelegate OnOpen;
        public OnWebSocketMessageDelegate OnMessage;
        public OnWebSocketClosedDelegate OnClosed;
        public OnWebSocketErrorDelegate OnError;

        public HTTPRequest InternalRequest { get; } = new HTTPRequest();

        readonly Uri uri;
        readonly ClientWebSocket socket = new ClientWebSocket();
        readonly SemaphoreSlim sending = new SemaphoreSlim(1, 1);
        int ended;   // OnClosed or OnError is delivered once
        readonly int launch = EngineLoop.Launch;   // a launch's sockets end with it, as with its process

        public WebSocket(Uri uri) { this.uri = uri; }

        public void Open()
        {
            string proxy = Environment.GetEnvironmentVariable("http_proxy") ?? Environment.GetEnvironmentVariable("HTTP_PROXY");
            if (!string.IsNullOrEmpty(proxy)) socket.Options.Proxy = new WebProxy(proxy);
            socket.Options.CollectHttpResponseDetails = true;
            Task.Run(Run);
        }

        public void Send(string message)
        {
            if (socket.State != WebSocketState.Open) return;
            byte[] bytes = Encoding.UTF8.GetBytes(message);
            InTurn(() => socket.SendAsync(new ArraySegment<byte>(bytes), WebSocketMessageType.Text, true, CancellationToken.None));
        }

        /// <summary>Sends the close frame after any send in progress; the server's answer ends Run with OnClosed. A socket not open yet is aborted.</summary>
        public void Close()
        {
            if (socket.State != WebSocketState.Open) { socket.Abort(); return; }
            InTurn(() => socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, "", CancellationToken.None));
        }

        void InTurn(Func<Task> step) => Task.Run(async () =>
        {
            await sending.WaitAsync();
            try { await step(); }
            catch (Exception e) { Fail(e); }
            finally { sending.Release(); }
        });

        async Task Run()
        {
            try { await socket.ConnectAsync(uri, CancellationToken.None); }
            catch (Exception e)
            {
                if (socket.HttpStatusCode != 0)
                    InternalRequest.Response = new HTTPResponse { StatusCode = (int)socket.HttpStatusCode, Message = socket.HttpStatusCode.ToString() };
                Fail(e);
                return;
            }
            EngineLoop.Post(() => OnOpen?.Invoke(this));
            var buffer = new byte[8192];
            var text = new System.IO.MemoryStream();
            try
            {
                while (true)
                {
                    var r = await socket.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None);
                    if (launch != EngineLoop.Launch) { socket.Abort(); return; }
                    if (r.MessageType == WebSocketMessageType.Close)
                    {
                        ushort code = (ushort)(socket.CloseStatus ?? WebSocketCloseStatus.NormalClosure);
                        string why = socket.CloseStatusDescription ?? "";
                        try { await socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, "", CancellationToken.None); } catch { }
                        if (Interlocked.Exchange(ref ended, 1) == 0) EngineLoop.Post(() => OnClosed?.Invoke(this, code, why));
                        return;
                    }
                    if (r.MessageType != WebSocketMessageType.Text) { continue; }
                    text.Write(buffer, 0, r.Count);
                    if (!r.EndOfMessage) continue;
                    string msg = Encoding.UTF8.GetString(text.ToArray());
                    text.SetLength(0);
                    EngineLoop.Post(() => OnMessage?.Invoke(this, msg));
                }
            }
            catch (Exception e) { Fail(e); }
        }

        void Fail(Exception e)
        {
            if (Interlocked.Exchange(ref ended, 1) == 0) EngineLoop.Post(() => OnError?.Invoke(this, e));
        }
    }
}
