/*
 * A shop entry for one card type, sold for devil coins or granted by a rewarded video. Start wires
 * two buttons: one sends the card's Card_Manger description to the shared Card_Mess_Ctrl panel,
 * and the other runs the purchase. A purchase reads the saved devil-coin count and deducts
 * Need_De, then saves the new count and refreshes Devil_Shop's display. It then appends an
 * unlocked Cards_Type to the scene-wide owned list, saves that whole list and refreshes
 * Cards_Main_manger. Each rewarded-video callback requests another load of Ad_Id, so an ad is
 * queued for the next showing.
 */
using AnyThinkAds.Api;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Devil_Card : MonoBehaviour, ATRewardedVideoListener
{
    public Button Show_mess;
    public Button Buy_Card;


    /// <summary>
    /// The card this entry sells; for Devil_Att the buy button does nothing.
    /// </summary>
    public Card_Ctrl type;

    /// <summary>
    /// Devil coins a purchase costs; the test is &gt;=, so an exact balance is enough.
    /// </summary>
    public int Need_De;

    public string Ad_Id = "YOUR_CARD_REWARDED_PLACEMENT_ID";

    public Text Gold_No;
    public Text Buy_Success;

    public Text Yijinghave;


    /// <summary>
    /// Grants the card the same way the buy button does, but without checking Need_De, deducting
    /// coins or asking Cheak_ISre whether it is already owned.
    /// </summary>
    public void onReward(string placementId, ATCallbackInfo callbackInfo)
    {
        Dictionary<string, string> parames = new Dictionary<string, string>();
        ATRewardedVideo.Instance.loadVideoAd(Ad_Id, parames);


        Cards_Type card = new Cards_Type();

        card.card_type = type;
        card.locking = false;

        // This is the shared list held by Scane_Mess, so the new card is visible to the rest of
        // the scene before Save_Data writes it out.
        List<Cards_Type> Types = Scane_Mess.Instate.card_type_list;

        Types.Add(card);
        Save.Instance.Save_Data(Types);
        Buy_Success.gameObject.SetActive(true);
        FindObjectOfType<Cards_Main_manger>().Updata_This();

    }

    public void onRewardedVideoAdLoaded(string placementId)
    {
        Dictionary<string, string> parames = new Dictionary<string, string>();
        ATRewardedVideo.Instance.loadVideoAd(Ad_Id, parames);

    }

    public void onRewardedVideoAdLoadFail(string placementId, string code, string message)
    {
        Dictionary<string, string> parames = new Dictionary<string, string>();
        ATRewardedVideo.Instance.loadVideoAd(Ad_Id, parames);
    }

    public void onRewardedVideoAdPlayClicked(string placementId, ATCallbackInfo callbackInfo)
    {
        Dictionary<string, string> parames = new Dictionary<string, string>();
        ATRewardedVideo.Instance.loadVideoAd(Ad_Id, parames);
    }

    public void onRewardedVideoAdPlayClosed(string placementId, bool isReward, ATCallbackInfo callbackInfo)
    {
        Dictionary<string, string> parames = new Dictionary<string, string>();
        ATRewardedVideo.Instance.loadVideoAd(Ad_Id, parames);
    }

    public void onRewardedVideoAdPlayEnd(string placementId, ATCallbackInfo callbackInfo)
    {
        Dictionary<string, string> parames = new Dictionary<string, string>();
        ATRewardedVideo.Instance.loadVideoAd(Ad_Id, parames);
    }

    public void onRewardedVideoAdPlayFail(string placementId, string code, string message)
    {
        Dictionary<string, string> parames = new Dictionary<string, string>();
        ATRewardedVideo.Instance.loadVideoAd(Ad_Id, parames);
    }

    public void onRewardedVideoAdPlayStart(string placementId, ATCallbackInfo callbackInfo)
    {
        Dictionary<string, string> parames = new Dictionary<string, string>();
        ATRewardedVideo.Instance.loadVideoAd(Ad_Id, parames);

    }



    // Start is called before the first frame update
    void Start()
    {


        Ctrl_View_Show.Instate.Set_Type(View_Type.Card_mess);

        Card_Manger.Card_Mess cardmess = Card_Manger.Instance.Get_Card_enum(type);
        Card_Mess_Ctrl Card_Mess = FindObjectOfType<Card_Mess_Ctrl>();
        // cardmess and Card_Mess are looked up once here and reused by every click.
        Show_mess.onClick.AddListener(delegate ()
        {
           
            Card_Mess.Cards_Set(cardmess.image, cardmess.Cards_Name, cardmess.Card_mess, cardmess.Card_Boom, cardmess.Tile, type, this.gameObject,false);


        });
        Buy_Card.onClick.AddListener(delegate ()
        {

            if (type!= Card_Ctrl.Devil_Att)
            {
                // int.Parse throws if the saved value is not integer text, so the click stops
                // before anything is changed.
                int DevNum = int.Parse(Save.Instance.load_Data_Devil());
                if (DevNum >= Need_De)
                {

                    // A false result is taken to mean the card is not yet owned; an owned card
                    // shows Yijinghave and spends nothing.
                    if (Game_Manger.game_Manger.Cheak_ISre(type) == false)
                    {

                        Yijinghave.gameObject.SetActive(false);
                        Gold_No.gameObject.SetActive(false);

                        // Example: with 10 coins and Need_De 6, 4 remain, and that count is saved
                        // before the card is added.
                        DevNum -= Need_De;
                        Save.Instance.Save_Data_Devile(DevNum);
                        Devil_Shop.Instace.Load_De_Nm();
                        Cards_Type card = new Cards_Type();
                        card.card_type = type;
                        card.locking = false;

                        List<Cards_Type> Types = Scane_Mess.Instate.card_type_list;

                        Types.Add(card);
                        Save.Instance.Save_Data(Types);

                        Buy_Success.gameObject.SetActive(true);


                        FindObjectOfType<Cards_Main_manger>().Updata_This();

                    }
                    else
                    {
                        Yijinghave.gameObject.SetActive(true);
                    }
                }
                else
                {
                    // With too few coins, only the Gold_No message is left visible.
                    Yijinghave.gameObject.SetActive(false);
                    Buy_Success.gameObject.SetActive(false);
                    Gold_No.gameObject.SetActive(true);
                }
                
            }
        });




    }
    // Update is called once per frame
    void Update()
    {

    }


}
