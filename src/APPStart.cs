using Mirror;
using UnityEngine;

/// <summary>
/// Set AppIsServer in the Inspector so one build runs as a server and another as a client.
/// </summary>
public class APPStart : MonoBehaviour
{
    public bool AppIsServer;
    NetworkManager networkManager;

    // Start is called before the first frame update
    void Start()
    {
        networkManager = GetComponent<NetworkManager>();

        if (AppIsServer)
        {
            networkManager.StartServer();
        }
        else
        {
            networkManager.StartClient();
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
