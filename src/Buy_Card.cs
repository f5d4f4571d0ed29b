/*
 * Runs the card-pack shop panel: the player picks a pack, pays gold, draws a random card, and sees
 * a flip reveal. The Buy listener handles the normal pack inline and passes rare and epic packs to
 * Get_Card_Buy. Both paths set Buying to block repeat purchases, pick a card list by two random
 * rolls, and either append a new card to Scane_Mess's owned list and save it, or refund gold for a
 * duplicate and set Re. The drawn card then goes to the Buying component. Buying_Do plays the
 * flip, clears Buying when it ends, and shows quality and refund labels.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class Buy_Card : MonoBehaviour
{
    public Button Buy;
    public Button Close;
    public Button Right;
    public Button Left;
    public Button Find;
    public Button ViodeAD;
    public Text NoNoNo;
    /// <summary>
    /// True from the start of a purchase until Buying_Do's final flip finishes, and the Buy
    /// listener does not draw while it is set.
    /// </summary>
    public bool Buying;
    public GameObject Card_Back;
    public Text Card_Type;
    public Image Card_Typeimage;
    /// <summary>
    /// 0 is the normal pack, 1 rare and 2 epic, kept in step with Buy_type by the Left and Right
    /// listeners.
    /// </summary>
    public int NowBuy_Type;
    public Color Nor_color;
    public Color Rare_color;
    public Color Epic_Color;
    public Card_Type_buy Buy_type;

    public GameObject Respeor;
    /// <summary>
    /// Set when the drawn card was already owned and gold was refunded; Buying_Do reads it to show
    /// the refund label and then clears it.
    /// </summary>
    public bool Re;
    public Text Re_Add_Text;

    public Image Quilly_image;
    public Text Quilly_Text;

    /// <summary>
    /// Quality of the last drawn card as Card_Manger reports it, which Buying_Do labels as 0
    /// normal, 1 rare and 2 epic.
    /// </summary>
    public int Quall;
    public GameObject Find_Game;

    public Image ZZ_Card_Image;

    public GameObject Get_Ad_Totast;

    public Text Gold1;
    public Text Gold2;
    public Text Gold3;

    public Buying buying;

    public bool is_spect;

    public GameObject Card_Ture;
    // Start is called before the first frame update
    void Start()
    {
        Buy.onClick.AddListener(()=>{
            // Re is reset only when no purchase is running, so a reveal still in progress keeps
            // its refund flag.
            if (!Buying) Re = false;
            if (Buy_type == Card_Type_buy.Normal)
            {
                // The normal pack costs 100 gold; a click with less gold only shows the message
                // and leaves Buying false.
                if (Scane_Mess.Instate.Gold >= 100)
                {
                if (!Buying)
                {

                        // Zero-length rotations snap both card faces back to unflipped before a
                        // new reveal starts.
                        Card_Ture.transform.DORotate(new Vector3(0.0f,0.0f, 0.0f), 0.0f);
                        Card_Back.transform.DORotate(new Vector3(0.0f, 0.0f, 0.0f), 0.0f);
                        Buying = true;
                        // Normal-pack odds: 90% from the normal list; otherwise Range(0,10) < 7
                        // takes 70% of the remaining 10%, so 7% are rare and the last 3% are epic.
                        if (UnityEngine.Random.Range(0,100) < 90)
                        {
                            int indexx = UnityEngine.Random.Range(0, Game_Manger.game_Manger.Nor_card_list.Count);
                            Card_Ctrl card_Ctrl = Game_Manger.game_Manger.Nor_card_list[indexx];
                            // A duplicate normal card gets one redraw from the same list; if that
                            // card is owned too, nothing is added and 60 gold is refunded.
                            if (Game_Manger.game_Manger.Cheak_ISre(card_Ctrl))
                            {
                                indexx = UnityEngine.Random.Range(0, Game_Manger.game_Manger.Nor_card_list.Count);
                                card_Ctrl = Game_Manger.game_Manger.Nor_card_list[indexx];
                                if (Game_Manger.game_Manger.Cheak_ISre(card_Ctrl))
                                {
                                    Re = true;
                                    Game_Manger.game_Manger.Add_Gold(60);
                                }
                                else
                                {
                                    // The card is appended unlocked to the shared owned list, and
                                    // the whole list is saved.
                                    Cards_Type cards_Type = new Cards_Type();
                                    cards_Type.card_type = card_Ctrl;
                                    cards_Type.locking = false;
                                    List<Cards_Type> owned = Scane_Mess.Instate.card_type_list;
                                    owned.Add(cards_Type);
                                    Save.Instance.Save_Data(owned);
                                }
                            }
                            else
                            {
                                   Cards_Type cards_Type = new Cards_Type();
                                    cards_Type.card_type = card_Ctrl;
                                    cards_Type.locking = false;
                                    List<Cards_Type> owned = Scane_Mess.Instate.card_type_list;
                                    owned.Add(cards_Type);
                                    Save.Instance.Save_Data(owned);

                            }
                         
                            // Quality and display data come from the card finally drawn, whether
                            // it is new or a duplicate.
                            Quall = Card_Manger.Instance.Get_Card_Quality(card_Ctrl);
                            Card_Manger.Card_Mess card_Mess = Card_Manger.Instance.Get_Card_enum(card_Ctrl);
                            ZZ_Card_Image.sprite = card_Mess.image;
                            // The Buying panel scales in, then receives the card data, the refund
                            // flag and the quality for its reveal.
                            buying.gameObject.transform.DOScale(new Vector3(1.0f, 1.0f, 0.0f), 0.3f);
                            buying.Start_Buying(card_Mess, Re, Quall);
                            // The charge comes after any refund, so a normal-pack duplicate costs
                            // 100 − 60 = 40 gold net.
                            Game_Manger.game_Manger.Remove_Gold(100);



                        }
                        else if (UnityEngine.Random.Range(0,10) < 7)
                        {
                            int indexx = UnityEngine.Random.Range(0, Game_Manger.game_Manger.RareList.Count);
                            Card_Ctrl card_Ctrl = Game_Manger.game_Manger.RareList[indexx];
                            // Rare and epic cards from the normal pack get no redraw; a duplicate
                            // refunds 120 or 420 at once.
                            if (Game_Manger.game_Manger.Cheak_ISre(card_Ctrl))
                            {

                                Re = true;
                                Game_Manger.game_Manger.Add_Gold(120);

                            }
                            else
                            {
                                Cards_Type cards_Type = new Cards_Type();
                                cards_Type.card_type = card_Ctrl;
                                cards_Type.locking = false;
                                List<Cards_Type> owned = Scane_Mess.Instate.card_type_list;
                                owned.Add(cards_Type);
                                Save.Instance.Save_Data(owned);
                            }
                            Quall = Card_Manger.Instance.Get_Card_Quality(card_Ctrl);
                            Card_Manger.Card_Mess card_Mess = Card_Manger.Instance.Get_Card_enum(card_Ctrl);
                            ZZ_Card_Image.sprite = card_Mess.image;
                            buying.gameObject.transform.DOScale(new Vector3(1.0f, 1.0f, 0.0f), 0.3f);
                            buying.Start_Buying(card_Mess, Re, Quall);
                            Game_Manger.game_Manger.Remove_Gold(100);


                        }

                        else
                        {
                            int indexx = UnityEngine.Random.Range(0, Game_Manger.game_Manger.Epic_list.Count);
                            Card_Ctrl card_Ctrl = Game_Manger.game_Manger.Epic_list[indexx];
                            if (Game_Manger.game_Manger.Cheak_ISre(card_Ctrl))
                            {
                                Re = true;
                                Game_Manger.game_Manger.Add_Gold(420);

                            }
                            else
                            {
                                Cards_Type cards_Type = new Cards_Type();
                                cards_Type.card_type = card_Ctrl;
                                cards_Type.locking = false;
                                List<Cards_Type> owned = Scane_Mess.Instate.card_type_list;
                                owned.Add(cards_Type);
                                Save.Instance.Save_Data(owned);
                            }
                            Quall = Card_Manger.Instance.Get_Card_Quality(card_Ctrl);
                            Card_Manger.Card_Mess card_Mess = Card_Manger.Instance.Get_Card_enum(card_Ctrl);
                            ZZ_Card_Image.sprite =card_Mess.image;
                            buying.gameObject.transform.DOScale(new Vector3(1.0f, 1.0f, 0.0f), 0.3f);
                            buying.Start_Buying(card_Mess, Re, Quall);
                            Game_Manger.game_Manger.Remove_Gold(100);

                        }

                    }
                }
                else
                {
                    // The same "not enough gold" message is used by all three pack types.
                    NoNoNo.DOText("金币不足",0.3f);
                }


            }
            
            if (Buy_type == Card_Type_buy.rare)
            {
                 if (Scane_Mess.Instate.Gold >= 300)
                 {
                    if (!Buying)
                    {
                        Buying = true;
                        // Rare pack at 300 gold: 80% from RareList; otherwise Range(0,10) < 6
                        // passes 60% of the remaining 20%, giving 12% normal, and the last 8% come
                        // from Epic_list.
                        Get_Card_Buy(Game_Manger.game_Manger.RareList, 80, Game_Manger.game_Manger.Nor_card_list, 6, Game_Manger.game_Manger.Epic_list);
                        // Gold is charged after Get_Card_Buy has already added any refund.
                        Game_Manger.game_Manger.Remove_Gold(300);

                    }
                    

                }
                else
                {
                    NoNoNo.DOText("金币不足",0.3f);
                }
            }

            
            if (Buy_type == Card_Type_buy.epic)
            {
                if (Scane_Mess.Instate.Gold >= 600)
                {
                    if (!Buying)
                    {
                        Buying = true;
                        // Epic pack at 600 gold: 80% epic. Range(0,10) returns 0 to 9, so < 10
                        // always passes, and the other 20% all come from RareList.
                        Get_Card_Buy(Game_Manger.game_Manger.Epic_list, 80, Game_Manger.game_Manger.RareList, 10, Game_Manger.game_Manger.Nor_card_list);
                        Game_Manger.game_Manger.Remove_Gold(600);
                    }
                }
                else
                {
                    NoNoNo.DOText("金币不足",0.3f);
                }
            }
        });
        // Both branches shrink the panel to zero over 0.3 s and restore the main view's buttons
        // through View_manger.
        Close.onClick.AddListener(()=>{
            if (!is_spect)
            {
                gameObject.transform.DOScale(new Vector3(0.0f,0.0f,0.0f),0.3f);
                View_manger.Instace.showButton();
            }
            else
            {
                gameObject.transform.DOScale(new Vector3(0.0f,0.0f,0.0f),0.3f);
                View_manger.Instace.showButton();
            }
        });
        Right.onClick.AddListener(()=>{
            // From normal (0), Right moves to epic (2) and hides itself; from rare (1), it returns
            // to normal. The first branch sets NowBuy_Type to 2, so the second check cannot also
            // fire on the same click.
            if (NowBuy_Type == 0)
            {
                Card_Type.text = "史诗卡包";
                Card_Typeimage.color = Epic_Color;
                // Gold2 shows the current pack's price, and Gold1 and Gold3 show the neighbouring
                // packs' prices, or blank where none exists.
                Gold2.text = "600";
                Gold1.text = "100";
                Gold3.text = "";
                Buy_type = Card_Type_buy.epic;
                NowBuy_Type = 2;
                Right.gameObject.SetActive(false);
            }
            if (NowBuy_Type == 1)
            {
                Card_Type.text = "普通卡包";
                Card_Typeimage.color = Nor_color;
                Gold2.text = "100";
                Gold1.text = "300";
                Gold3.text = "600";
                Right.gameObject.SetActive(true);
                Left.gameObject.SetActive(true);

                Buy_type = Card_Type_buy.Normal;
                NowBuy_Type = 0;
            }

        });
        Left.onClick.AddListener(()=>{
            // From normal (0), Left moves to rare (1) and hides itself; from epic (2), it returns
            // to normal. Because the first branch sets 1, the second check does not run on the
            // same click.
            if (NowBuy_Type == 0){
                Card_Type.text = "稀有卡包";
                Card_Typeimage.color = Rare_color;
                Gold2.text = "300";
                Gold1.text = "";
                Gold3.text = "100";

                Left.gameObject.SetActive(false);

                Buy_type = Card_Type_buy.rare;
                NowBuy_Type =1 ;
            }
            if (NowBuy_Type == 2){
                Card_Type.text = "普通卡包";
                Card_Typeimage.color = Nor_color;
                Gold2.text = "100";
                Gold1.text = "300";
                Gold3.text = "600";
                Right.gameObject.SetActive(true);
                Left.gameObject.SetActive(true);

                Buy_type = Card_Type_buy.Normal;
                NowBuy_Type =0 ;
            }


        });

        Find.onClick.AddListener(()=>{
            Find_Game.transform.DOScale(new Vector3(1.3f,1.0f,0.0f),0.3f);
        });

        ViodeAD.onClick.AddListener(()=>{

            // Opens the ad-reward toast at its display scale and calls its Updata_Time.
            Get_Ad_Totast.transform.DOScale(new Vector3(0.2686875f,0.2686875f,0.0f),0.3f);
            Get_Ad_Totast.GetComponent<AD_Get_Gold>().Updata_Time();

        });
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Draws from Card_Que with gail percent chance, otherwise from Card_Que2 if Range(0,10) &lt;
    /// gail2, otherwise from Card_Que3. For example, (rare, 80, normal, 6, epic) gives 80%, 12% and
    /// 8%. It sets Buying, clears Re and stores is_special, but does not charge gold; the caller
    /// does that after it returns.
    /// </summary>
    public void Get_Card_Buy(List<Card_Ctrl> Card_Que,int gail,List<Card_Ctrl> Card_Que2,int gail2,List<Card_Ctrl> Card_Que3,bool is_special = false)
    {
        Buying = true;
        Re = false;
        is_spect = is_special;
        Card_Ture.transform.DORotate(new Vector3(0.0f, 0.0f, 0.0f), 0.0f);
        Card_Back.transform.DORotate(new Vector3(0.0f, 0.0f, 0.0f), 0.0f);
        if (UnityEngine.Random.Range(0,100) < gail)
        {
            // Integer Range excludes Count, so indexx is valid for a non-empty list; an empty list
            // makes the indexing throw.
            int indexx = UnityEngine.Random.Range(0, Card_Que.Count);
            Card_Ctrl card_Ctrl = Card_Que[indexx];
                if (Game_Manger.game_Manger.Cheak_ISre(card_Ctrl))
                {
                // The redraw is only applied to the first list; the refund follows the card's
                // quality, as the reveal labels it: 60, 120 or 420.
                indexx = UnityEngine.Random.Range(0, Card_Que.Count);
                    card_Ctrl = Card_Que[indexx];
                    if (Game_Manger.game_Manger.Cheak_ISre(card_Ctrl))
                    {
                        Re = true;
                        Game_Manger.game_Manger.Add_Gold(new[] { 60, 120, 420 }[Card_Manger.Instance.Get_Card_Quality(card_Ctrl)]);
                    }
                    else
                    {
                    Cards_Type cards_Type = new Cards_Type();
                    cards_Type.card_type = card_Ctrl;
                    cards_Type.locking = false;
                    List<Cards_Type> owned = Scane_Mess.Instate.card_type_list;
                    owned.Add(cards_Type);
                    Save.Instance.Save_Data(owned);
                }
                }
                else
                {
                 Cards_Type cards_Type = new Cards_Type();
                    cards_Type.card_type = card_Ctrl;
                    cards_Type.locking = false;
                    List<Cards_Type> owned = Scane_Mess.Instate.card_type_list;
                    owned.Add(cards_Type);
                    Save.Instance.Save_Data(owned);
                
            }
            // After a redraw, the reveal uses the second card, not the first.
            Quall = Card_Manger.Instance.Get_Card_Quality(card_Ctrl);
                Card_Manger.Card_Mess card_Mess = Card_Manger.Instance.Get_Card_enum(card_Ctrl);
                ZZ_Card_Image.sprite = card_Mess.image;
                buying.gameObject.transform.DOScale(new Vector3(1.0f, 1.0f, 0.0f), 0.3f);
                buying.Start_Buying(card_Mess, Re, Quall);
        }

        else if (UnityEngine.Random.Range(0,10) < gail2)
        {
            int indexx = UnityEngine.Random.Range(0, Card_Que2.Count);
            Card_Ctrl card_Ctrl = Card_Que2[indexx];
                // Cards from the second list get no redraw, so a duplicate is refunded
                // immediately.
                if (Game_Manger.game_Manger.Cheak_ISre(card_Ctrl))
                {

                    Re = true;
                    // The refund follows the card's quality, as Buying_Do labels it by Quall.
                    Game_Manger.game_Manger.Add_Gold(new[] { 60, 120, 420 }[Card_Manger.Instance.Get_Card_Quality(card_Ctrl)]);

                    
                }
                else
                {
                Cards_Type cards_Type = new Cards_Type();
                cards_Type.card_type = card_Ctrl;
                cards_Type.locking = false;
                List<Cards_Type> owned = Scane_Mess.Instate.card_type_list;
                owned.Add(cards_Type);
                Save.Instance.Save_Data(owned);

            }
            Quall = Card_Manger.Instance.Get_Card_Quality(card_Ctrl);
                Card_Manger.Card_Mess card_Mess = Card_Manger.Instance.Get_Card_enum(card_Ctrl);
                ZZ_Card_Image.sprite = card_Mess.image;
                buying.gameObject.transform.DOScale(new Vector3(1.0f, 1.0f, 0.0f), 0.3f);
                buying.Start_Buying(card_Mess, Re, Quall);
        }

        else
        {
            int indexx = UnityEngine.Random.Range(0, Card_Que3.Count);
            Card_Ctrl card_Ctrl = Card_Que3[indexx];
            Card_Manger.Card_Mess card_Mess;
            if (Game_Manger.game_Manger.Cheak_ISre(card_Ctrl))
            {
                Re = true;
                // A duplicate from the third list refunds a flat 420, whatever its quality.
                Game_Manger.game_Manger.Add_Gold(420);
            }
            else
            {
                Cards_Type cards_Type = new Cards_Type();
                cards_Type.card_type = card_Ctrl;
                cards_Type.locking = false;
                List<Cards_Type> owned = Scane_Mess.Instate.card_type_list;
                owned.Add(cards_Type);
                Save.Instance.Save_Data(owned);
            }

            Quall = Card_Manger.Instance.Get_Card_Quality(card_Ctrl);
            card_Mess = Card_Manger.Instance.Get_Card_enum(card_Ctrl);
            ZZ_Card_Image.sprite = card_Mess.image;
            buying.gameObject.transform.DOScale(new Vector3(1.0f, 1.0f, 0.0f), 0.3f);
            buying.Start_Buying(card_Mess, Re, Quall);
        }

    }


    /// <summary>
    /// Plays the reveal. Both faces scale to card size, then the back turns to −90° while the front
    /// turns to −180° over one second. Only after that turn are Buying cleared, the labels set and
    /// Cards_Main_manger updated. Re and Quall must already hold the values from the current
    /// purchase.
    /// </summary>
    public void Buying_Do()
    {
        // The refund badge is hidden up front and shown again only if this draw was a duplicate.
        Respeor.SetActive(false);
        Card_Ture.transform.DOScale(new Vector3(0.15f,0.5131f,0.5917f),0.3f);
        Card_Back.transform.DOScale(new Vector3(0.15f,0.5131f,0.5917f),0.3f).OnComplete(()=>{
            Card_Back.transform.DORotate(new Vector3(0.0f,-90.0f,0.0f),0.5f);
            Card_Ture.transform.DORotate(new Vector3(0.0f,-180.0f,0.0f),1.0f).OnComplete(()=>{

            Buying = false;
            Quilly_image.gameObject.SetActive(false);
            // The refund text matches the amount added for the card's quality: quality 1 shows
            // +120.
            if(Re)
            {
                Respeor.SetActive(true);
                if(Quall == 0)
                {
                    Re_Add_Text.text = "+60";
                }
                if(Quall == 1)
                {
                    Re_Add_Text.text = "+120";
                }
                if(Quall == 2)
                {
                    Re_Add_Text.text = "+420";
                }
            }
            // Clearing Re here stops the next purchase from inheriting this draw's refund flag.
            Re = false;
            Quilly_image.gameObject.SetActive(true);
            if(Quall == 0)
            {
                Quilly_image.color = Nor_color;
                Quilly_Text.text = "普通";
            }
            if(Quall == 1)
            {
                Quilly_image.color = Rare_color;
                Quilly_Text.text = "稀有";
            }
            if(Quall == 2)
            {
                Quilly_image.color = Epic_Color;
                Quilly_Text.text = "史诗";
            }
            FindObjectOfType<Cards_Main_manger>().Updata_This();
            });
           
        });

    }




    /// <summary>
    /// Enum values follow NowBuy_Type: Normal 0, rare 1, epic 2.
    /// </summary>
    public enum Card_Type_buy
    {
        Normal,
        rare,
        epic
    }
}
