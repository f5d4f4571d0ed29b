/*
 * Counts play time across sessions, loading the total from PlayerPrefs and adding frame time to
 * it.
 */
using UnityEngine;

/// <summary>
/// 离线时间
/// </summary>
public class TimeOut : MonoBehaviour
{
    public float hour;
    public float minute;
    float second;
    int millisecond;
    // 游戏时间
    public float timeSpend;

    public float time;          // 总时间
    void Start()
    {
        timeSpend = PlayerPrefs.GetFloat("DeletTime");
    }

    void Update()
    {
        timeSpend += Time.deltaTime;

        hour = (int)timeSpend / 3600;
        minute = ((int)timeSpend - (int)hour * 3600) / 60;
        // Example: 5400 s gives hour 1 and minute 30, so time is 1.5.
        time = hour + minute / 60;

        // Saves on every frame during each whole second that is a multiple of 3.
        if ((int)timeSpend % 3 == 0)
        {
            PlayerPrefs.SetFloat("DeletTime", timeSpend);
        }

    }
}
