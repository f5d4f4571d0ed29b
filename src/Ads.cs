using UnityEngine;

public class Ads : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Calls ShowRedPacket on the current Android activity. This only works on an Android device.
    /// </summary>
    public void Ads_Show()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("ShowRedPacket");
        
    }

    public void Test_Go()
    {

    }
}
