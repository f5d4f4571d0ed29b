using UnityEngine;
using Chronos;

/// <summary>
/// 游戏时间管理  对Chronos 进行封装
/// </summary>
public class Time_manger : MonoBehaviour
{
    /// <summary>
    /// Scene-object clock and player clock, each scaled separately.
    /// </summary>
    public GlobalClock ScanceTime;
    public GlobalClock PlayerTime;
    public static Time_manger time_Manger;
    public bool ShaLou;                 // 是否是沙漏减速
    public bool coldtime;                       // 是否是冰冻
    public float Nor_mal_time;          // 正常时间
    void Start()
    {
        
    }

    private void Awake()
    {
        time_Manger = this;
    }

    /// <summary>
    /// 时间变慢 会影响全部/全部
    /// </summary>
    /// <param name="timeall">是否全部</param>
    public void Time_Low(bool timeall = false)
    {
        // Without timeall, both clocks nearly stop at 0.035. With it, only flags are set and the
        // scene speed for later restores is 0.5.
        if (!timeall)
        {
            this.ScanceTime.localTimeScale = 0.035f;
            this.PlayerTime.localTimeScale = 0.035f;
        }
        else
        {
            ShaLou = true;
            Nor_mal_time = 0.5f;
        }
          
    }

    /// <summary>
    /// 时间终私  会影响全部/全部
    /// </summary>
    /// <param name="isdo">是否是终私</param>
    /// <param name="isSave">是否结束</param>
    public void Time_End(bool isdo, bool isSave = false)
    {
        if (isdo)
        {
            this.ScanceTime.localTimeScale = 0;
            this.PlayerTime.localTimeScale = 0;
        }
        else
        {
            // When resuming, the scene gets the stored speed unless isSave forces it to 1.
            this.ScanceTime.localTimeScale = Nor_mal_time;
            if (isSave)
                this.ScanceTime.localTimeScale = 1;

            this.PlayerTime.localTimeScale = 1;
        }

    }

    /// <summary>
    /// 控制时间速度
    /// </summary>
    /// <param name="player_time">玩家速度</param>
    /// <param name="oder_Time">其他物体速度</param>
    public void TimeCtrl(int player_time,int oder_Time)
    {
        // Int parameters only allow whole scales, such as 0 or 1.
        this.PlayerTime.localTimeScale = player_time;
        this.ScanceTime.localTimeScale = oder_Time;
    }

    public void Time_Cold(bool freeze) {
        if (freeze)
        {
            this.ScanceTime.localTimeScale = 0;
            this.PlayerTime.localTimeScale = 1;
            // Nor_mal_time = 0 keeps the scene frozen if Time_End(false) or Time_Normal restores
            // while the freeze is on.
            Nor_mal_time = 0;
            coldtime = true;
        }
        else
        {
            coldtime = false;
            // An active hourglass still applies after unfreezing, so the scene returns to half
            // speed, and so does a later resume from the stored speed.
            if (!ShaLou)
            {
                this.ScanceTime.localTimeScale = 1;
            }
            else
            {
                this.ScanceTime.localTimeScale = 0.5f;
            }
            
            this.PlayerTime.localTimeScale = 1;
            Nor_mal_time = ShaLou ? 0.5f : 1;
        }
    }

    /// <summary>
    /// 时间恢复正常
    /// </summary>
    public void Time_Normal()
    {
        // Priority order: hourglass gives 0.5, then freeze gives the stored speed, otherwise 1.
        // The player clock always returns to 1.
        if (!ShaLou)
        {
            this.ScanceTime.localTimeScale = 1;
            if (coldtime)
            {
                this.ScanceTime.localTimeScale = Nor_mal_time;
            }
        }
        else
        {
            this.ScanceTime.localTimeScale = 0.5f;
        }
        this.PlayerTime.localTimeScale = 1;
    }
    void Update()
    {
        
    }

}
