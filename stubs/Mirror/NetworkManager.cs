// Stand-in for Mirror (Mirror.NetworkManager), in process: StartServer makes this process the
// server; StartClient joins a client to that server (host mode): the connection spawns the player
// prefab and calls OnStartLocalPlayer on it. No transport.
using UnityEngine;

namespace Mirror
{
    public class NetworkManager : MonoBehaviour
    {
        public GameObject playerPrefab;
        static NetworkManager server;

        public virtual void StartServer() => server = this;
        public virtual void StartClient()
        {
            if (server == null) { Debug.LogError("Client could not connect: no server is running"); return; }
            var player = Instantiate(server.playerPrefab);
            foreach (var nb in player.GetComponentsInChildren<NetworkBehaviour>())
            {
                nb.isLocalPlayer = true;
                nb.OnStartLocalPlayer();
            }
        }
    }
}
