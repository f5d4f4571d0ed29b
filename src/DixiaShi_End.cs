/*
 * End-of-run panel for the dungeon mode that pays a reward by the devil progress reached and
 * offers one rewarded-video revive. Start_end pauses enemy spawning and the game timer, grows the
 * panel in and picks the reward tier. A completed ad runs onReward, which restores the player and
 * then resumes the timer and spawning once the panel has shrunk away. Every ad callback, and SDK
 * init success or failure, requests a fresh load of the placement so one is ready when Ad_Do is
 * pressed. After one reward Can_AD becomes false, which blocks further ads and keeps henggang
 * shown.
 */
using AnyThinkAds.Api;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DixiaShi_End : MonoBehaviour, ATSDKInitListener
    , ATRewardedVideoListener
{

    public Text Jiangli_text;
    public Image Jiangli_Image;

    public Sprite[] sprites;

    public Button Ad_Do, Exit_button;
    public GameObject henggang;
    /// <summary>
    /// Stays true until a reward is granted; no shown code sets it back.
    /// </summary>
    public bool Can_AD = true;

    public static DixiaShi_End Instace;

    /// <summary>
    /// Gold paid by the last tier reached; the lowest and highest tiers leave it unchanged.
    /// </summary>
    public int Gold_num;

    private void Awake()
    {
        Instace = this;
    }

    // Start is called before the first frame update
    void Start()
    {

        ATSDKAPI.initSDK("YOUR_APP_ID", "YOUR_APP_KEY", this);
        Ad_Do.onClick.AddListener(delegate ()
        {

            // After the one revive, clicks do nothing.
            if (Can_AD)
            {
                ATRewardedVideo.Instance.setListener(this);
                ATRewardedVideo.Instance.showAd("YOUR_REWARDED_PLACEMENT_ID");

            }
        });

        Exit_button.onClick.AddListener(delegate ()
        {
            // Timer.timeSpend is zeroed before returning to scene 0, so spawn pacing in
            // Model_Craet_Map starts from the beginning on the next run.
            Timer.timeSpend = 0;
            SceneManager.LoadScene(0);

        });






    }

    // Update is called once per frame
    void Update()
    {

    }
    public void Start_end()
    {
        // Stops Model_Craet_Map from spawning while the panel is up.
        Model_Craet_Map.ctrl.Can_time = false;
        Time_manger.time_Manger.Time_End(true, false);
        gameObject.transform.DOScale(new Vector3(1, 1, 1), 0.6f);
        if (Can_AD == false)
        {
            henggang.SetActive(true);

        }



        // Tiers by Devil_Pro, which rises by one per kill in this mode. Below 30 gives nothing,
        // 30–79 gives 50 gold, 80–119 gives 100 and 120–174 gives 300; above 174 gives one devil
        // coin instead. Example: 174 falls in the 300 tier because that test is inclusive, while
        // 175 yields the coin.
        if (Devil_Pross.Instate.Devil_Pro < 30)
        {
            Jiangli_text.text = "X 0";
            Jiangli_Image.sprite = sprites[0];
        }
        else if (Devil_Pross.Instate.Devil_Pro >= 30 && Devil_Pross.Instate.Devil_Pro < 80)
        {
            Gold_num = 50;
            Jiangli_text.text = "X 50";
            Jiangli_Image.sprite = sprites[0];
            Game_Manger.game_Manger.Add_Gold(Gold_num);

        }
        else if (Devil_Pross.Instate.Devil_Pro >= 80 && Devil_Pross.Instate.Devil_Pro < 120)
        {
            Gold_num = 100;
            Jiangli_text.text = "X 100";
            Jiangli_Image.sprite = sprites[0];
            Game_Manger.game_Manger.Add_Gold(Gold_num);
        }
        else if (Devil_Pross.Instate.Devil_Pro >= 120 && Devil_Pross.Instate.Devil_Pro <= 174)
        {
            Gold_num = 300;
            Jiangli_text.text = "X 300";
            Jiangli_Image.sprite = sprites[0];
            Game_Manger.game_Manger.Add_Gold(Gold_num);

        }
        else if (Devil_Pross.Instate.Devil_Pro >= 174)
        {
            Jiangli_text.text = "X 1";
            Jiangli_Image.sprite = sprites[1];
            Game_Manger.game_Manger.Add_Devil(1);
        }
    }


    #region 广告

    /// <summary>
    /// Init success and failure both start loading the placement, so an ad is requested either way.
    /// </summary>
    public void initSuccess()
    {
        Dictionary<string, string> parames = new Dictionary<string, string>();
        ATRewardedVideo.Instance.loadVideoAd("YOUR_REWARDED_PLACEMENT_ID", parames);
    }

    public void initFail(string message)
    {
        Dictionary<string, string> parames = new Dictionary<string, string>();
        ATRewardedVideo.Instance.loadVideoAd("YOUR_REWARDED_PLACEMENT_ID", parames);
    }


    public void onRewardedVideoAdLoaded(string placementId)
    {
        Dictionary<string, string> parames = new Dictionary<string, string>();
        ATRewardedVideo.Instance.loadVideoAd("YOUR_REWARDED_PLACEMENT_ID", parames);
    }



    public void onRewardedVideoAdLoadFail(string placementId, string code, string message)
    {
        Dictionary<string, string> parames = new Dictionary<string, string>();
        ATRewardedVideo.Instance.loadVideoAd("YOUR_REWARDED_PLACEMENT_ID", parames);
    }


    public void onRewardedVideoAdPlayStart(string placementId, ATCallbackInfo callbackInfo)
    {
        Dictionary<string, string> parames = new Dictionary<string, string>();
        ATRewardedVideo.Instance.loadVideoAd("YOUR_REWARDED_PLACEMENT_ID", parames);
    }


    public void onRewardedVideoAdPlayEnd(string placementId, ATCallbackInfo callbackInfo)
    {
        Dictionary<string, string> parames = new Dictionary<string, string>();
        ATRewardedVideo.Instance.loadVideoAd("YOUR_REWARDED_PLACEMENT_ID", parames);
    }

    public void onRewardedVideoAdPlayFail(string placementId, string code, string message)
    {
        Dictionary<string, string> parames = new Dictionary<string, string>();
        ATRewardedVideo.Instance.loadVideoAd("YOUR_REWARDED_PLACEMENT_ID", parames);
    }

    public void onRewardedVideoAdPlayClosed(string placementId, bool isReward, ATCallbackInfo callbackInfo)
    {
        Dictionary<string, string> parames = new Dictionary<string, string>();
        ATRewardedVideo.Instance.loadVideoAd("YOUR_REWARDED_PLACEMENT_ID", parames);
    }

    public void onRewardedVideoAdPlayClicked(string placementId, ATCallbackInfo callbackInfo)
    {
        Dictionary<string, string> parames = new Dictionary<string, string>();
        ATRewardedVideo.Instance.loadVideoAd("YOUR_REWARDED_PLACEMENT_ID", parames);
    }

    public void onReward(string placementId, ATCallbackInfo callbackInfo)
    {

        Dictionary<string, string> parames = new Dictionary<string, string>();
        ATRewardedVideo.Instance.loadVideoAd("YOUR_REWARDED_PLACEMENT_ID", parames);


        // Set before the heal, so Ad_Do cannot trigger a second reward from this panel.
        Can_AD = false;
        henggang.SetActive(true);
        if (UI_View_Cotrl.Instace!=null)
        {
            UI_View_Cotrl.Instace.Set_Type(Game_View_Type.Normal);
        }
        




        // Revive gives 3 seconds without injury, as the run's revive does (Draw_card_Manger).
        Player.Instace.Nojury_Time_Set(3);
        // Health and the heart display are both set to 3, not raised by 3.
        Player.Instace.Heath = 3;
        View_manger.Instace.SetHeatd(3);
        Can_AD = false;
        // The timer and spawning resume only after the 0.4 s shrink completes, so play restarts
        // once the panel is gone.
        gameObject.transform.DOScale(new Vector3(0, 0, 0), 0.4f).OnComplete(() =>
        {
            Time_manger.time_Manger.Time_End(false, false);

            Model_Craet_Map.ctrl.Can_time = true;


        });


    }
    #endregion




}
