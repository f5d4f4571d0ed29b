/*
 * Runs the cat feeding panel. It keeps a food count and a heart count, both parsed from strings in
 * Save, and draws the hearts as half-point sprites in xinImg. The feed button spends one food and
 * adds one heart point. Once the count reaches 14, the panel switches to unlocked mode, and the
 * same button instead sets the cat to follow the player. The ad button plays a rewarded video
 * through AnyThinkAds at most once per calendar date. This class is the listener for those videos,
 * and its onReward grants one food and records the date.
 */
using System;
using System.Collections.Generic;
using AnyThinkAds.Api;
using DG.Tweening;
using UnityEngine.Events;
using UnityEngine;
using UnityEngine.UI;

public class XiaomiaomiaoPanel : MonoBehaviour,ATRewardedVideoListener
{
    public Button adButton;
    public Button eatFoodButton;
    public Text tipText;
    public Text foodNumText;
    public int foodNum;
    public Button closeButton;

    public Image[] xinImg;

    public Text buttonText;
    public Text AdButtonText;
    
    /// <summary>
    /// Set in updateXinShow once the heart count reaches 14; it turns the feed button into the
    /// follow button.
    /// </summary>
    public static bool jiesuo;
    /// <summary>
    /// The panel's own copy of the saved follow flag; XiaoCat.gensui is set to match in the same
    /// place.
    /// </summary>
    public static bool gensui;

    public static XiaomiaomiaoPanel instance;

    public GameObject heng;
    public Sprite kongXin;
    public Sprite banXin;
    public Sprite shiXin;
    
    /// <summary>
    /// Changes only the saved value, so foodNum and its label are stale until loadFood runs, as
    /// onReward does next.
    /// </summary>
    public void AddMaoliang(int count)
    {
        int have = int.Parse(Save.Instance.load_Food()) + count;
        Save.Instance.save_Food(have);
    }

    public void UpDataView()
    {
        // Compares the saved ad date with today's ToShortDateString; heng is only switched on
        // here, never off.
        if (Save.Instance.load_Data_ADTime_mao() == DateTime.Now.ToShortDateString().ToString())
        {
            heng.SetActive(true);
        }
    }
    
    public void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        // The heart count is parsed from a saved string, so a non-numeric value would make
        // int.Parse throw before the buttons are wired.
        int xin1 = int.Parse(Save.Instance.load_MaoXin());
        loadFood();
        updateXinShow(xin1);
        UpDataView();

        adButton.onClick.AddListener(() =>
        {
            // One ad reward per day; if none is ready the ad is loaded first and shown once it has
            // loaded (onRewardedVideoAdLoaded).
            if(Save.Instance.load_Data_ADTime_mao()!=DateTime.Now.ToShortDateString().ToString()){
                Show_On_Load = !ATRewardedVideo.Instance.hasAdReady(Ad_Id);
                if(Show_On_Load){
                    Dictionary<string, string> localExtra = new Dictionary<string, string>();
                    ATRewardedVideo.Instance.loadVideoAd(Ad_Id, localExtra);
                }
                // The listener is registered on every press, before any showAd, so load and reward
                // callbacks reach this panel.
                ATRewardedVideo.Instance.setListener(this);
                if(!Show_On_Load)
                    ATRewardedVideo.Instance.showAd(Ad_Id);
            }
        });

        eatFoodButton.onClick.AddListener(() =>
        {
            // Unlocked mode: saves follow as 1, sets the cat's static flag, shrinks the panel and
            // shows the cat button instead of feeding.
            if(jiesuo){//设置猫咪为跟随状态.

                tipText.DOText("已设置为跟随状态", 0.3f);
                XiaoCat.gensui = true;
                Save.Instance.save_MaoGensui(1);
                
                gameObject.transform.DOScale(new Vector3(0, 0, 0), 0.5f);
                View_manger.Instace.showMaoButton();
                Take.Instance.Close_This();
                return;
            }
            
            // Uses the in-memory count, last set by loadFood.
            if (foodNum <= 0)
            {
                tipText.text = "";
                tipText.DOText("你的猫粮不足，可以去刷怪刷取道具哦", 0.5f);
                return;
            }

            foodNum--;
            tipText.text = "";
            tipText.DOText("喂养成功！喵喵喵觉得很好吃哦", 0.5f);
            Save.Instance.save_Food(foodNum);

            // Reads the saved heart count and adds one; updateXinShow redraws and saves it.
            int tempXin = int.Parse(Save.Instance.load_MaoXin());
            tempXin++;
            updateXinShow(tempXin);
            // Reloads the saved count to refresh foodNum and its label.
            loadFood();
        });

        closeButton.onClick.AddListener(() =>
        {
            gameObject.transform.DOScale(new Vector3(0, 0, 0), 0.5f);
            Take.Instance.Close_This();
        });
    }

    public void closeMaopanel()
    {
        gameObject.transform.DOScale(new Vector3(0, 0, 0), 0.5f);
    }

    public void updateXinShow(int xin)
    {
        // Each image stands for two points. For example, xin = 5 gives (5+1)/2 = 3 images: the
        // first two full, the last half. xin = 4 gives two full images. xinImg needs at least
        // (xin+1)/2 entries.
        if (xin % 2 == 1)
        {
            for (int i = 0; i < (xin + 1) / 2; i++)
            {
                xinImg[i].sprite = shiXin;
                if (i == ((xin + 1) / 2) - 1)
                {
                    xinImg[i].sprite = banXin;
                }
            }
        }else{
            for (int i = 0; i < (xin ) / 2; i++)
            {
                xinImg[i].sprite = shiXin;
            }
        }

        // The cat button is hidden first; the unlocked branch below shows it again if the saved
        // follow flag is set.
        Save.Instance.save_MaoXin(xin);
        View_manger.Instace.hideMaoButton();

        // 14 points is seven full images.
        if (xin >= 14){

            tipText.text = "";
            tipText.DOText("你已经超过解锁小猫咪宠物", 0.5f);
            // A saved value of 0 means not following; any other number means following.
            if (int.Parse(Save.Instance.load_MaoGensui()) == 0)
            {
                gensui = false;
            }
            else
            {
                gensui = true;
            }
            jiesuo = true;
            buttonText.text = "设为跟随";

            if (gensui)
            {
                View_manger.Instace.showMaoButton();
                XiaoCat.gensui = true;
            }
            else
            {
                View_manger.Instace.hideMaoButton();
                XiaoCat.gensui = false;
            }
        }
    }

    /// <summary>
    /// Parses the saved food string into foodNum, writes it to the label and returns it.
    /// </summary>
    public int loadFood()
    {
        String food = Save.Instance.load_Food();
        foodNum = int.Parse(food);
        foodNumText.text = "" + foodNum;
        return foodNum;
    }

    private void Update()
    {
    }


     /// <summary>
     /// Placement used by every load and show call in this class.
     /// </summary>
     public string Ad_Id = "YOUR_PLACEMENT_ID";
    // Set when the ad button is pressed with no ad ready: the ad is shown once it has loaded.
    bool Show_On_Load;

    /// <summary>
    /// Shows the ad only if a press is still waiting for it; otherwise the loaded ad stays ready
    /// for the next press.
    /// </summary>
    public void onRewardedVideoAdLoaded(string placementId)
    {
        if(Show_On_Load){
            Show_On_Load = false;
            ATRewardedVideo.Instance.showAd(Ad_Id);
        }
    }

    /// <summary>
    /// Clearing the pending flag stops a later successful load from opening an ad unasked.
    /// </summary>
    public void onRewardedVideoAdLoadFail(string placementId, string code, string message)
    {
        Show_On_Load = false;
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

    /// <summary>
    /// Preloads the next ad, records today as claimed, then adds one food and refreshes the label.
    /// </summary>
    public void onReward(string placementId, ATCallbackInfo callbackInfo)
    {
        
        Dictionary<string, string> localExtra = new Dictionary<string, string>();
        ATRewardedVideo.Instance.loadVideoAd(Ad_Id, localExtra);
        Save.Instance.Save_Data_AdDay_Maofood();
        tipText.text = "";
        tipText.DOText("领取猫粮成功+1", 0.3f);

        AddMaoliang(1);
        loadFood();
    }
}
