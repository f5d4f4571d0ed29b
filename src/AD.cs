using AnyThinkAds.Api;
using UnityEngine;

/// <summary>
/// Initialises the AnyThink SDK once, when the scene starts.
/// </summary>
public class AD : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        ATSDKAPI.initSDK("YOUR_APP_ID", "YOUR_APP_KEY");
    }


    // Update is called once per frame
    void Update()
    {
        
    }
}
