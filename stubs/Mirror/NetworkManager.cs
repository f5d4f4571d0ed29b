// Stand-in for Mirror (Mirror.NetworkManager): the component the game starts as server or client.
// Compile-level only for now: starting does nothing (no transport, no players spawned).
using UnityEngine;

namespace Mirror
{
    public class NetworkManager : MonoBehaviour
    {
        public virtual void StartServer() { }
        public virtual void StartClient() { }
    }
}
