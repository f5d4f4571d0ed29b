/*
 * Runs the end-of-run results panel. Start_end stops the run timer, computes score and gold from
 * elapsed seconds and enemy count, credits the gold, and saves and uploads a new best time. The
 * panel also offers one rewarded ad. When the ad SDK reports a reward, onReward credits the same
 * gold a second time and turns off further ad use. Can_AD is the flag shared by the ad button,
 * Start_end and onReward. The exit button clears Timer.timeSpend before loading scene 0.
 */
using AnyThinkAds.Api;
using DG.Tweening;
using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class End_Total : MonoBehaviour , ATSDKInitListener , ATRewardedVideoListener
{
    public Text total_time;
    public Text total_enemny_num; 
    public Text Score; //总分
    public Text Get_Gold; //获得的金币
    public Button Ad_Do; // 播放广告后
    public Button Exit_button; // 回主菜单
    public GameObject henggang;

    /// <summary>
    /// Set in Awake, so other scripts can reach the panel before they call Start_end.
    /// </summary>
    public static End_Total end_total;
    /// <summary>
    /// Cleared by onReward. Once it is false, the ad button does nothing and henggang is shown.
    /// </summary>
    public bool Can_AD = true;
    public int time_num;
    public int enemy_num;
    public Text time;
    public float Score_num;
    public int Gold_num;


    public string url = "http://203.0.113.16:80/updatespecialrank";
    void Awake() {
        end_total=this;
    }

    void Start()
    {
        ATSDKAPI.initSDK("YOUR_APP_ID", "YOUR_APP_KEY", this);
        Ad_Do.onClick.AddListener(() => {
            if (Can_AD)
            {
                // The listener is set right before the ad is shown, so this instance receives
                // onReward.
                ATRewardedVideo.Instance.setListener(this);
                ATRewardedVideo.Instance.showAd("YOUR_PLACEMENT_ID");
            }
        });

        Exit_button.onClick.AddListener(() => {
            // Cleared before the reload, so the next run's time starts from zero.
            Timer.timeSpend = 0;
            SceneManager.LoadScene(0);
        });
        
    }
    void Update() { }
    public void Start_end() {
        Model_Craet_Map.ctrl.Can_time = false;
        Score.text = 0 + "";
        Get_Gold.text = 0 + "";
        Time_manger.time_Manger.Time_End(true,false); //结束计时器
        this.gameObject.transform.DOScale(new Vector3(1,1,1),0.6f);
        enemy_num = Total.total.Emeny_num;
        total_enemny_num.text =enemy_num+"";
        total_time.text = time.text ;

        // If the reward was already used, henggang appears right away.
        if (!Can_AD) {
            henggang.SetActive(true);
        }
        // Truncated to whole seconds. For example, 31 s and 10 enemies give 31/2+10 = 25 gold and
        // 31*2+10*2 = 82 score. Integer division drops the odd second from the gold.
        time_num = (int)Timer.timeSpend;    //时间
        Gold_num = time_num / 2 + enemy_num;
        Score_num = time_num * 2 + enemy_num * 2;
        Score.text = Score_num+"";
        Get_Gold.text = Gold_num+ "";
        Game_Manger.game_Manger.Add_Gold(Gold_num); //金币


        // Only a time above the stored best is saved, kept in Scane_Mess and posted with the
        // player name. The post runs on a new thread so the frame is not held up, and any
        // exception only prints a message.
        if (time_num>Scane_Mess.Instate.Model_Max_Time ) {
            Save.Instance.Save_Model_time(time_num);
            Scane_Mess.Instate.Model_Max_Time = time_num;
            new Thread(() => {
                try
                {

                    Dictionary<string, string> dictionary = new Dictionary<string, string>();
                    dictionary.Add("name",Scane_Mess.Instate.Name);
                    dictionary.Add("time", time_num+ "");

                    HTTP.Post(url, dictionary);
                }
                catch (Exception) { 
                    print("上传出错");
                }
                
                
            }).Start();
            
        }
        
    }
    public void initSuccess()
    {

    }
    public void initFail(String message)
    {
    }


    public void onRewardedVideoAdLoaded(string placementId)
    {
    }

    public void onRewardedVideoAdLoadFail(string placementId, string code, string message)
    {
    }

    public void onRewardedVideoAdPlayStart(string placementId, ATCallbackInfo callbackInfo)
    {
    }

    public void onRewardedVideoAdPlayEnd(string placementId, ATCallbackInfo callbackInfo)
    {
    }

    public void onRewardedVideoAdPlayFail(string placementId, string code, string message)
    {
    }

    public void onRewardedVideoAdPlayClosed(string placementId, bool isReward, ATCallbackInfo callbackInfo)
    {
    }

    public void onRewardedVideoAdPlayClicked(string placementId, ATCallbackInfo callbackInfo)
    {
    }

    public void onReward(string placementId, ATCallbackInfo callbackInfo)
    {
        Dictionary<string, string> dictionary = new Dictionary<string, string>();
        // Reloads the placement with no extra options, so a later show has an ad ready.
        ATRewardedVideo.Instance.loadVideoAd("YOUR_PLACEMENT_ID", dictionary);
        Can_AD = false;
        // Credits Gold_num again, so the gold gained matches the doubled figure displayed.
        Game_Manger.game_Manger.Add_Gold(Gold_num);
        Get_Gold.text = Gold_num*2 + ""; 
        henggang.SetActive(true);
        if (UI_View_Cotrl.Instace != null) {
            UI_View_Cotrl.Instace.Set_Type(Game_View_Type.Normal);
        }
    }
}
