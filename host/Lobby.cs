// Scene 5, the online lobby: a server and one client in this process (stubs/Mirror, host mode).
using System;
using Mirror;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        public const int Lobby = 5;

        static void BuildLobby()
        {
            Camera();
            var canvas = Obj("Canvas", null, typeof(Canvas));
            // The players read the fixed joystick from Game_Manger; the run it drives is not in the
            // lobby, so it is held disabled (its Awake still publishes it).
            var manager = Add<Game_Manger>("Game_Manger", null);
            manager.Fix_joy = Add<Joystick>("Fix_joy", canvas);
            manager.enabled = false;

            var log = Add<Online_Take>("Online_Take", canvas);
            log.take_Text = Label("take_Text", log.gameObject);
            log.inputField = Add<InputField>("ChatInput", canvas);
            log.inputField.textComponent = Label("Text", log.inputField.gameObject);
            log.Send_Btn = Btn("Send", canvas, "发送");

            var prefab = EngineLoop.MakePrefab("Player_Online", typeof(PLayer_Ctrl_Online));
            var player = prefab.GetComponent<PLayer_Ctrl_Online>();
            player.speed = 3;
            player.Name_text = Label("Name_text", prefab);
            player.Name_text.transform.localPosition = new Vector3(0, 1, 0);

            foreach (bool isServer in new[] { true, false })
            {
                var net = Obj(isServer ? "Server" : "Client", null, typeof(NetworkManager), typeof(APPStart));
                net.GetComponent<NetworkManager>().playerPrefab = prefab;
                net.GetComponent<APPStart>().AppIsServer = isServer;
            }
        }
    }
}
