using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using System;
using AnyThinkAds.Api;
using DG.Tweening;

/// <summary>
/// Rewarded video that gives 150 gold on the first reward of a day and 50 on later ones.
/// </summary>
public class AD_Get_Gold : MonoBehaviour, ATRewardedVideoListener
{

    public string Ad_Id = "YOUR_PLACEMENT_ID";
    public Button Yes_Button;
    public Button No_Button;

    public int NowGold = 10;

    public Text Test_Mess;
    public  Text text;
    // Set when the button is pressed with no ad ready: the ad is shown once it has loaded.
    bool Show_On_Load;
    // Start is called before the first frame update
    void Start()
    {
        Dictionary<string, string> extraInfoDic = new Dictionary<string, string>();
        ATRewardedVideo.Instance.loadVideoAd(Ad_Id, extraInfoDic);

        Updata_Time();

        Yes_Button.onClick.AddListener(() =>
        {
            // If no ad is ready, a load is started and the loading view is shown; the ad is shown
            // in onRewardedVideoAdLoaded once it has loaded.
            Show_On_Load = !ATRewardedVideo.Instance.hasAdReady(Ad_Id);
            if (Show_On_Load)
            {
                View_manger.Instace.Open_Loading();
                Dictionary<string, string> extraInfoDic2 = new Dictionary<string, string>();
                ATRewardedVideo.Instance.loadVideoAd(Ad_Id, extraInfoDic2);
            }

            ATRewardedVideo.Instance.setListener(this);
            if (!Show_On_Load)
                ATRewardedVideo.Instance.showAd(Ad_Id);


        });
        No_Button.onClick.AddListener(() =>
        {
            transform.DOScale(new Vector3(0, 0, 0), 0.3f);
        });
    }

    public void Updata_Time()
    {
        // The saved day is compared with today's short date string in the device's local format,
        // so a change of locale or date format also counts as a new day.
        if (Save.Instance.load_Data_ADTime() != DateTime.Now.ToShortDateString().ToString())
        {
            NowGold = 150;
            text.text = "本次可得   150金币     每日刷新";
            return;
        }
        else
        {

            text.text = "本次可得   50金币     每日刷新";

            NowGold = 50;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// The next ad is loaded, the gold shown is paid, then the day is saved and Updata_Time sets
    /// NowGold for the next reward.
    /// </summary>
    public void onReward(string placementId, ATCallbackInfo callbackInfo)
    {

        Dictionary<string, string> extraInfoDic = new Dictionary<string, string>();
        ATRewardedVideo.Instance.loadVideoAd(Ad_Id, extraInfoDic);

        Game_Manger.game_Manger.Add_Gold(NowGold);
        Save.Instance.Save_Data_AdDay();
        Updata_Time();
    }

    public void onRewardedVideoAdLoaded(string placementId)
    {
        if (Show_On_Load)
        {
            Show_On_Load = false;
            View_manger.Instace.Loading_Obj.SetActive(false);
            ATRewardedVideo.Instance.showAd(Ad_Id);
        }
    }

    public void onRewardedVideoAdLoadFail(string placementId, string code, string message)
    {
        if (Show_On_Load)
        {
            Show_On_Load = false;
            View_manger.Instace.Loading_Obj.SetActive(false);
            Test_Mess.text = message;
        }
    }

    public void onRewardedVideoAdPlayClicked(string placementId, ATCallbackInfo callbackInfo)
    {
    }

    public void onRewardedVideoAdPlayClosed(string placementId, bool isReward, ATCallbackInfo callbackInfo)
    {
    }

    public void onRewardedVideoAdPlayEnd(string placementId, ATCallbackInfo callbackInfo)
    {
    }

    public void onRewardedVideoAdPlayFail(string placementId, string code, string message)
    {
        Test_Mess.text = message;

    }

    public void onRewardedVideoAdPlayStart(string placementId, ATCallbackInfo callbackInfo)
    {
    }
}
