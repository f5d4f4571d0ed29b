/*
 * Runs the end-of-run panel: a pointer slides along a bar and settles on a chosen x, then a card
 * flips to show staged gold, repeat and quality results, while buttons restart scene 1, exit to
 * scene 0 or revive the player. Other code starts the pointer through the static DoPro and
 * Pro_num, which Update passes to Point_Go each frame. Set_Quall, Set_add_text and Set_re stage
 * what the flip reveals, and HuifuMubu resets pointer, bar, text and card rotation. Revival goes
 * through a rewarded video ad, or straight to FuHuo_V when Game_Manger.V is true, and each revival
 * uses one of Ad_Num's tries.
 */
using AnyThinkAds.Api;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Draw_card_Manger : MonoBehaviour,ATSDKInitListener,ATRewardedVideoListener
{

    public GameObject Pointer;
    public GameObject progress;
    public Text Text_percentage;
    public Text Score;

    public Sprite jinbi;
    public float Speed = 1;

    public Button Restart;
    public Button Ad_Contiune;
    public Button Exit;

    public Color Nor_color;
    public Color Rare_color;
    public Color Epic_color;
    public Text Card_quality;
    public string Qua = "普通";

    public float reduce = 0.5f;
    public Vector3 chushipos;

    public GameObject ADEnd;

    public int Ad_Num = 2; 


    public int nnu;

    /// <summary>
    /// Pro_num is the local x that the pointer's final tween aims at; being static, it and DoPro
    /// can be set from other classes.
    /// </summary>
    public static float Pro_num;
    public static bool DoPro;

    public int set_N;
    public bool Set_Qua;

    public GameObject Repeat_Panel;
    public Text Repeat_text;

    public Image Qua_image;

    private Color card_color;

    public GameObject ZZ_Card;
    public Image Card;

    private void Awake()
    {
        // Once the SDK reports success, initSuccess preloads the first video so the revive button
        // has one ready.
        ATSDKAPI.initSDK("YOUR_APP_ID", "YOUR_APP_KEY", this);

    }


    void Start()
    {
        chushipos = Pointer.transform.localPosition;
        Restart.onClick.AddListener(()=> 
        {
            DoPro = false;
            // Both objects must exist, or the .gameObject accesses below throw; marking them
            // DontDestroyOnLoad carries them into the reloaded scene.
            Scane_Mess Now_scane = FindObjectOfType<Scane_Mess>();
            Music_Ctrl music_Ctrl = FindObjectOfType<Music_Ctrl>();
            GameObject go = Now_scane.gameObject;
            GameObject go2 = music_Ctrl.gameObject;
            HuifuMubu();
            DontDestroyOnLoad(go);
            DontDestroyOnLoad(go2);
            SceneManager.LoadScene(1);
            // LoadScene finishes on a later frame, so this line still runs before the scene is
            // replaced.
            Game_Manger.game_Manger.Die_End = false;

        });

        Ad_Contiune.onClick.AddListener(()=> {

            // At zero tries the button does nothing; CheakAD is what shows ADEnd.
            if (Ad_Num > 0)
            {
                if (!Game_Manger.game_Manger.V)
                {
                    Time_manger.time_Manger.Time_End(false,false);
                    // The listener is set before showAd so that onReward,
                    // onRewardedVideoAdPlayClosed or onRewardedVideoAdPlayFail reach this object.
                    ATRewardedVideo.Instance.setListener(this);
                    ATRewardedVideo.Instance.showAd("YOUR_PLACEMENT_ID");
                }
                else
                {
                    Time_manger.time_Manger.Time_End(false, false);
                    FuHuo_V();
                }
            }
        });


        Exit.onClick.AddListener(()=> {
            HuifuMubu();
            SceneManager.LoadScene(0);
            Game_Manger.game_Manger.Die_End=false;
        });
    }

    public void tiaoguoJC()
    {
        SceneManager.LoadScene(0);
    }
    

    public void CheakAD()
    {
        if (Ad_Num <= 0)
        {
            ADEnd.SetActive(true);
        }
    }


    // Update is called once per frame
    void Update()
    {
        if (DoPro)
        {
            Point_Go(Pro_num);
        }
    }

    public void SetProGess(int progess,int scor)
    {
        Text_percentage.DOText(progess+"%",0.5f);
        Score.DOText(scor + "",0);
        // The bar's x scale grows 0.0494 per percent: 50 gives 2.47, 100 gives 4.94.
        progress.GetComponent<RectTransform>().DOScaleX(0.0494f * progess, 1);
    }

    public bool Set_Num;
    public void Set_re(int gold)
    {
        isRe = true;
        re_Gold = gold;
    }
    public bool isRe;

    public int re_Gold;

    public void Clea_all()
    {
        Repeat_Panel.SetActive(false);
        Repeat_text.text = "";
        isRe = false;
        Set_Num = false;
        Qua_image.gameObject.SetActive(false);
        card_color = Nor_color;
    }

    public void Set_add_text(int gold)
    {
        Set_Num = true;
        set_N = gold;
    }

    public Text Ck_Add_Gold;

    public void Set_Gold_Add(int num)
    {
        Ck_Add_Gold.text = "金币+" + num;
        Ck_Add_Gold.DOFade(1, 0.8f);
    }

    /// <summary>
    /// A type other than 0, 1 or 2 still sets Set_Qua but keeps the previous text and colours.
    /// </summary>
    public void Set_Quall(int type)
    {
        Set_Qua = true;
        switch (type)
        {
            case 0:
                Qua = "普通";
                Qua_image.color = Nor_color;
                card_color = Nor_color;
                break;
            case 1:
                Qua = "稀有";
                Qua_image.color = Rare_color;
                card_color = Rare_color;
                break;
            case 2:
                Qua = "史诗";
                Qua_image.color = Epic_color;
                card_color = Epic_color;
                break;
        }
    }

    public void HuifuMubu()
    {
        StopAllCoroutines();
        nnu = 0;
        // Speed 500 is the start speed of the next pointer run; at the default reduce of 0.5 per
        // frame it reaches zero after 1000 frames if the pointer has not yet passed x 357.
        Speed = 500;
        Pointer.transform.localPosition = chushipos;
        progress.GetComponent<RectTransform>().DOScaleX(0, 0);
        Text_percentage.text = "";
        Score.text = "";
        DoPro = false;
        Card.transform.DORotate(new Vector3(0, 0 , 0), 0.25f);
        ZZ_Card.transform.DORotate(new Vector3(0, 0, 0), 0.5f);

    }

    public void Point_Go(float end_Pos_x)
    {
        // Below local x 357 the speed drops by reduce every frame and, while not negative, moves
        // the pointer right in world space by Speed times deltaTime.
        if (Pointer.transform.localPosition.x < 357)
        {
            Speed -= reduce;
            if (Speed >= 0)
            {
                Pointer.transform.position += new Vector3(1, 0, 0) * Time.deltaTime * Speed;
            }
        }
        else
        {
            if (Speed >= 0)
            {
                nnu++;

                // Past x 357 the pointer wraps back to local x -445 and counts a lap.
                Pointer.transform.localPosition = new Vector3(-445, Pointer.transform.localPosition.y, 0f);
                // Only the first lap starts the landing: Speed becomes 0, so the next frame's
                // subtraction makes it negative and frame stepping stops, leaving the 2 s tween to
                // end_Pos_x in control.
                if (nnu == 1)
                {
                    Speed = 0;
                    Pointer.transform.DOLocalMoveX(end_Pos_x, 2f).OnComplete(()=> 
                    {
                        // The pointer swells for 0.5 s; when that ends, the card turns and the
                        // pointer shrinks back over the same 0.5 s.
                        Pointer.GetComponent<RectTransform>().DOScale(new Vector3(0.377f, 0.7f, 0.83f), 0.5f).OnComplete(()=> 
                        {
                            Card.transform.DORotate(new Vector3(0, -90, 0), 0.25f);
                            // Card turns edge-on in 0.25 s while ZZ_Card makes a half turn in 0.5
                            // s; the staged gold, repeat and quality results appear only once that
                            // half turn ends.
                            ZZ_Card.transform.DORotate(new Vector3(0, -180, 0), 0.5f).OnComplete(()=> 
                            {
                                if (Set_Num)
                                {
                                    gold_text.DOText("+"+ set_N, 0.3f);
                                }
                                if (isRe)
                                {
                                    Repeat_Panel.SetActive(true);
                                    Repeat_text.text = "+" + re_Gold;
                                }

                                if (Set_Qua)
                                {
                                    
                                    Qua_image.gameObject.SetActive(true);
                                    Card_quality.DOText(Qua, 0.3f);
                                }
                            });  

                            Pointer.GetComponent<RectTransform>().DOScale(new Vector3(0.3f, 0.572f, 0.83f), 0.5f).OnComplete(()=> 
                            {
                                

                            });
                        });
                    });
                    
                }
            }
        }
    }

    public Text gold_text;

    public void Close()
    {
        gameObject.transform.DOMoveX(-1500f, 0.3f);
    }


    public void DoCard()
    {

        
    }

    public void initSuccess()
    {
        Dictionary<string, string> localInfoDic = new Dictionary<string, string>();
        ATRewardedVideo.Instance.loadVideoAd("YOUR_PLACEMENT_ID", localInfoDic);
        
    }

    public void initFail(string message)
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
        // No ad was loaded (or its load failed): load one so a later revive can show it.
        Dictionary<string, string> localInfoDic = new Dictionary<string, string>();
        ATRewardedVideo.Instance.loadVideoAd("YOUR_PLACEMENT_ID", localInfoDic);
    }

    public void onRewardedVideoAdPlayClosed(string placementId, bool isReward, ATCallbackInfo callbackInfo)
    {
        // Closed without the reward, onReward's load did not run: load the next ad here.
        if (!isReward)
        {
            Dictionary<string, string> localInfoDic = new Dictionary<string, string>();
            ATRewardedVideo.Instance.loadVideoAd("YOUR_PLACEMENT_ID", localInfoDic);
        }
    }

    public void onRewardedVideoAdPlayClicked(string placementId, ATCallbackInfo callbackInfo)
    {
      
    }

    public void onReward(string placementId, ATCallbackInfo callbackInfo)
    {
        Dictionary<string, string> localInfoDic = new Dictionary<string, string>();
        // The next ad is loaded before the revive steps so a later revive can show one.
        ATRewardedVideo.Instance.loadVideoAd("YOUR_PLACEMENT_ID", localInfoDic);

        // FuHuo_V runs the same steps below, but without this Die_End reset or the ad reload.
        Game_Manger.game_Manger.Die_End = false ;
        HuifuMubu();
        Player player = Player.Instace;
        // The player comes back with 3 health and Nojury_Time_Set(3), and the health display is
        // set to match.
        player.Heath = 3;
        player.Nojury_Time_Set(3);
        View_manger.Instace.Set_Heath(3,false);
        Close();
        Time_manger.time_Manger.TimeCtrl(1, 1);
        Repeat_Panel.SetActive(false);
        // Ad_Num counts revivals of both kinds: starting at 2, two revives leave the button inert.
        Ad_Num--;
        StartCoroutine(FuHuo());
        View_manger.Instace.Save_Button.gameObject.SetActive(true);

    }

    public void FuHuo_V()
    {
        HuifuMubu();
        Player player = Player.Instace;
        player.Heath = 3;
        player.Nojury_Time_Set(3);
        View_manger.Instace.Set_Heath(3, false);
        Close();
        Time_manger.time_Manger.TimeCtrl(1, 1);
        Repeat_Panel.SetActive(false);
        Ad_Num--;
        StartCoroutine(FuHuo());
        View_manger.Instace.Save_Button.gameObject.SetActive(true);

    }

    IEnumerator FuHuo()
    {
        yield return new WaitForSeconds(3);
    }
   
}
