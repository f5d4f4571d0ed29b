/*
 * Chat client over a BestHTTP WebSocket, reached through the static Instance set in Awake. Connect
 * builds the address from the base url plus the player's name, attaches the handlers and opens the
 * socket. Received text is kept in TakeMess and written to Chat. On close or error every handler
 * is removed and the socket is dropped, so Connect must run again before SendChatMessage can send.
 */
using BestHTTP.WebSocket;
using System.Collections.Generic;
using UnityEngine;
using System;

public class MyClient : MonoBehaviour
{
    string url = "ws://203.0.113.10:1001/chat-room/";

    public List<ChatMess> ChatMessList = new List<ChatMess>();

    public List<string> TakeMess = new List<string>();

    WebSocket webSocket;

    public static MyClient Instance;
    private void Awake()
    {
        Instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
    }

    public void ConSvr()
    {
        Connect();
    }

    public void SendChatMessage(string messgae)
    {
        // Wraps the sender's name in a rich-text colour tag, so name A with text hi is sent as
        // [<color=#8AFF47>A</color>]:hi.
        webSocket.Send("[<color=#8AFF47>"+Scane_Mess.Instate.Name+"</color>]:"+messgae);
    }

    void Init(string id)
    {
        webSocket = new WebSocket(new Uri(url + id));
        webSocket.OnOpen += OnOpen;
        webSocket.OnMessage += OnMessageReceived;
        webSocket.OnError += OnError;
        webSocket.OnClosed += OnClosed;

        if (BigChat.Instance != null)
        {
            // BigChat gets messages only if it exists when Init runs.
            webSocket.OnMessage += BigChat.Instance.OnMessageReceived;
        }
    }

    //解绑 
    void AntiInit()
    {
        webSocket.OnOpen = null;
        webSocket.OnMessage = null;
        webSocket.OnError = null;
        webSocket.OnClosed = null;
        webSocket = null;
    }

    //监听后台聊天室发来的消息
    void OnMessageReceived(WebSocket ws, string msg)
    {
        TakeMess.Add(msg);

        Chat.Instance.WriteChatText(msg);

    }

    void OnOpen(WebSocket ws)
    {
        Debug.Log("connecting...");
    }

    void OnClosed(WebSocket ws, UInt16 code, string msg)
    {
        Debug.Log(msg);
        AntiInit();
    }

    void OnError(WebSocket ws, Exception ex)
    {
        string errorMsg = string.Empty;
        // Response is null when no reply came back, and then an empty line is logged.
        if (ws.InternalRequest.Response != null)
            errorMsg = string.Format("Status Code from Server: {0} and Message: {1}", ws.InternalRequest.Response.StatusCode, ws.InternalRequest.Response.Message);


        Debug.Log(errorMsg);
        AntiInit();

    }

    //场景切换时关闭连接，旧连接不再留在聊天室
    private void OnDestroy()
    {
        if (webSocket != null) webSocket.Close();
    }

    public void Connect()
    {
        string id = Scane_Mess.Instate.Name;

        Init(id);
        webSocket.Open();
    }

    public class ChatMess
    {
        public string Name;
        public string Mess;
        public string Time;
    }

}
