/*
 * A reward panel offers a rewarded video and pays out when the ad SDK reports a reward. Awake
 * starts a first ad load. The GetRea button either shows a ready ad or asks for one and marks it
 * to be shown from the loaded callback. Most callbacks request another load, so a fresh ad tends
 * to be waiting. onReward picks the payout from Dd_type and then shrinks the panel to zero scale,
 * which is also how Close hides it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Rank_Reward : MonoBehaviour,AnyThinkAds.Api.ATRewardedVideoListener
{

    public Button GetRea;
    public Text mess1_text;
    public Text mess2_text;
    public Button Close;
    /// <summary>
    /// Chooses the payout in onReward: only Jinbi_x3 and Devil_RCJ give anything, and any other
    /// value leaves the panel open with nothing paid.
    /// </summary>
    public Main_Ad_Type Dd_type;
    public Buy_Card butcard;
    public string Ad_Id = "YOUR_PLACEMENT_ID";
    // Set when GetRea is pressed with no ad ready: the ad is shown once it has loaded.
    bool Show_On_Load;
    void Awake()
    {
        Dictionary<string, string> localParams = new Dictionary<string, string>();


        AnyThinkAds.Api.ATRewardedVideo.Instance.loadVideoAd(Ad_Id, localParams);
    }
    // Start is called before the first frame update
    void Start()
    {
        GetRea.onClick.AddListener(delegate
        {   
            // With no ad ready, the ad is loaded and shown in onRewardedVideoAdLoaded.
            Show_On_Load = !AnyThinkAds.Api.ATRewardedVideo.Instance.hasAdReady(Ad_Id);
            if (Show_On_Load)
            {
                Dictionary<string, string> localParams = new Dictionary<string, string>();

                AnyThinkAds.Api.ATRewardedVideo.Instance.loadVideoAd(Ad_Id, localParams);
            }
            // This class registers itself as the listener on each button press, before the ad is
            // shown, so the show and the callbacks that follow report back to this panel.
            AnyThinkAds.Api.ATRewardedVideo.Instance.setListener(this);
            if (!Show_On_Load)
                AnyThinkAds.Api.ATRewardedVideo.Instance.showAd(Ad_Id);

        });
        Close.onClick.AddListener(delegate
        {
            // Scaling to zero hides the panel over half a second. The object is not deactivated,
            // so it can be scaled back up to reopen.
            gameObject.transform.DOScale(new Vector3(0, 0, 0), 0.5f);
        });


    }

    public void Set_Rewards()
    {

    }

    /// <summary>
    /// Sets both text lines and credits Gold straight away through Game_Manger, whether or not an
    /// ad was watched.
    /// </summary>
    public void SetMess(string mess1, string mess2, int Gold)
    {
        mess1_text.text = mess1;
        mess2_text.text = mess2;
        Game_Manger.game_Manger.Add_Gold(Gold);
    }


    // Update is called once per frame
    void Update()
    {

    }

    public void onRewardedVideoAdLoaded(string placementId)
    {
        if (Show_On_Load)
        {
            // The flag is cleared before anything else, so the load requested just below does not
            // trigger a second show when it arrives.
            Show_On_Load = false;
            AnyThinkAds.Api.ATRewardedVideo.Instance.showAd(Ad_Id);
        }
        Dictionary<string, string> localParams = new Dictionary<string, string>();

        AnyThinkAds.Api.ATRewardedVideo.Instance.loadVideoAd(Ad_Id, localParams);
    }

    public void onRewardedVideoAdLoadFail(string placementId, string code, string message)
    {
        Dictionary<string, string> localParams = new Dictionary<string, string>();

        // A failed load asks for a new load at once, with no delay and no count of attempts.
        AnyThinkAds.Api.ATRewardedVideo.Instance.loadVideoAd(Ad_Id, localParams);
    }

    public void onRewardedVideoAdPlayStart(string placementId, AnyThinkAds.Api.ATCallbackInfo callbackInfo)
    {
        Dictionary<string, string> localParams = new Dictionary<string, string>();

        AnyThinkAds.Api.ATRewardedVideo.Instance.loadVideoAd(Ad_Id, localParams);
    }

    public void onRewardedVideoAdPlayEnd(string placementId, AnyThinkAds.Api.ATCallbackInfo callbackInfo)
    {
        Dictionary<string, string> localParams = new Dictionary<string, string>();

        AnyThinkAds.Api.ATRewardedVideo.Instance.loadVideoAd(Ad_Id, localParams);
    }

    public void onRewardedVideoAdPlayFail(string placementId, string code, string message)
    {
        Dictionary<string, string> localParams = new Dictionary<string, string>();

        AnyThinkAds.Api.ATRewardedVideo.Instance.loadVideoAd(Ad_Id, localParams);
    }

    public void onRewardedVideoAdPlayClosed(string placementId, bool isReward, AnyThinkAds.Api.ATCallbackInfo callbackInfo)
    {
        Dictionary<string, string> localParams = new Dictionary<string, string>();

        AnyThinkAds.Api.ATRewardedVideo.Instance.loadVideoAd(Ad_Id, localParams);
    }

    public void onRewardedVideoAdPlayClicked(string placementId, AnyThinkAds.Api.ATCallbackInfo callbackInfo)
    {
        Dictionary<string, string> localParams = new Dictionary<string, string>();

        AnyThinkAds.Api.ATRewardedVideo.Instance.loadVideoAd(Ad_Id, localParams);
    }

    /// <summary>
    /// Jinbi_x3 records the ad for the day, adds 150 to the stored gold and saves it, tells
    /// Game_Manger to add 150, then closes in 0.3 s. Devil_RCJ adds one devil and refreshes the
    /// DixiaShi_Start view before closing.
    /// </summary>
    public void onReward(string placementId, AnyThinkAds.Api.ATCallbackInfo callbackInfo)
    {
        if (Dd_type == Main_Ad_Type.Jinbi_x3)
        {
            Dictionary<string, string> localParams = new Dictionary<string, string>();

            AnyThinkAds.Api.ATRewardedVideo.Instance.loadVideoAd(Ad_Id, localParams);
            Save.Instance.Save_Data_AdDay();
            Scane_Mess.Instate.Gold += 150;
            Save.Instance.Save_Data_Gold(Scane_Mess.Instate.Gold);
            Game_Manger.game_Manger.Add_Gold(150);
            gameObject.transform.DOScale(new Vector3(0, 0, 0), 0.3f);
        }
        if (Dd_type == Main_Ad_Type.Devil_RCJ)
        {
            Dictionary<string, string> localParams = new Dictionary<string, string>();

            AnyThinkAds.Api.ATRewardedVideo.Instance.loadVideoAd(Ad_Id, localParams);
            Game_Manger.game_Manger.Add_Devil(1);
            DixiaShi_Start.Instace.Updata_View_RCJ();
            gameObject.transform.DOScale(new Vector3(0, 0, 0), 0.3f);
        }

    }
}
