/*
 * Runs the card detail popup in the deck screen. Cards_Set fills the popup and stores the card,
 * its tile and its panel object, and the Join and Lock handlers registered in Start act on those
 * stored values. Join adds the card to the loadout, with a limit on epic cards. Lock toggles the
 * card's freeze state and spends or returns a freeze from Scane_Mess. Both handlers close the
 * popup with Card_Root.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Card_Mess_Ctrl : MonoBehaviour
{
    public Sprite test_Sprite;
    public Image Cards_Image;
    public Text Card_Name;
    public Text Card_mess;
    public Text Bootm;
    public Button colse;
    public Button Lock_This_Card_Btn;
    public Text Lock_This_Text;
    public Button Join;
    public string tilee;
    public Card_Ctrl card_;
    public GameObject Now_Card_Obj;
    public Paizu_Ctrl paizu_Ctrl;
    public Text cardXianzhiTip;

    /// <summary>
    /// The static Paizu_Ctrl.Type decides which action button appears: 0 shows neither, 1 shows
    /// Join, 2 shows Lock. Any other value leaves both buttons as they were.
    /// </summary>
    public void Cards_Set(Sprite Cards_image, string Card_name, string Cards_mess, string fuyan, string tile, Card_Ctrl card ,GameObject card_obj,bool fs = false)
    {
        Cards_Image.sprite = Cards_image;
        tilee = tile;
        card_ = card;
        Now_Card_Obj = card_obj;
        if (Paizu_Ctrl.Type == 0)
        {
            Join.gameObject.SetActive(false);
            Lock_This_Card_Btn.gameObject.SetActive(false);
        }
        else if (Paizu_Ctrl.Type == 1)
        {
            Join.gameObject.SetActive(true);
            Lock_This_Card_Btn.gameObject.SetActive(false);
        }
        else if(Paizu_Ctrl.Type == 2)
        {
            Join.gameObject.SetActive(false);
            Lock_This_Card_Btn.gameObject.SetActive(true);
            // fs is the card's current freeze flag. The label offers the opposite action: "lock
            // card" when it is unfrozen and "unlock card" when it is frozen.
            if(fs == false)
            {
                Lock_This_Text.text = "封锁卡片";
            }
            else
            {
                Lock_This_Text.text = "解锁卡片";
            }
        }
        // The limit tip is cleared only after the 0.5 s open tween finishes, so a tip left over
        // from the last card is not shown on the new one.
        gameObject.transform.DOScale(new Vector3(0.4291f, 0.4291F, 0), 0.5f).OnComplete(() =>
        {
            cardXianzhiTip.text = "";
        });

        Card_Name.DOText(Card_name, 0.5f);


        Card_mess.DOText(Cards_mess, 0.5f);

        Bootm.DOText(fuyan, 0.3f);
    }

    public void Card_Root()
    {
        gameObject.transform.DOScale(new Vector3(0, 0, 0), 0.5f).OnComplete(() =>
        {
        });
    }


    // Use this for initialization
    void Start()
    {
        cardXianzhiTip.text = " ";
        colse.onClick.AddListener(() =>
        {
            Card_Root();
        });
        Join.onClick.AddListener(() =>
        {
            //获取选中卡片类型  
            Init_Cards.init_Cards.LoadData();
            // Quality 2 is epic. LoadData runs first so that ShishiCardNum is current. For
            // example, with two epic cards already carried, the count is 2 > 1, so the tip appears
            // and nothing is added.
            if(Card_Manger.Instance.Get_Card_Quality(card_) == 2)
            {
                if(Init_Cards.ShishiCardNum > 1)
                {
                    cardXianzhiTip.text = "";
                    cardXianzhiTip.DOText("你最多只能携带两张史诗卡哦", 0.3f);
                    return;
                }
                else
                {
                    cardXianzhiTip.text = "";
                }
            }
           
            // The popup stays open when Join is rejected; it closes only after a successful
            // Set_Card.
            Init_Cards.init_Cards.Set_Card(Cards_Image.sprite, tilee,Init_Cards.Init_Card_Type,card_);
            Card_Root();
            paizu_Ctrl.Close();
        });
        Lock_This_Card_Btn.onClick.AddListener(() =>
        {
            // A target without a Cards_Static component skips the toggle, but the popup still
            // closes and the freeze text still refreshes.
            if(Now_Card_Obj.gameObject.GetComponent<Cards_Static>()!=null)
            {
                //是否锁定图鉴
                if (Now_Card_Obj.gameObject.GetComponent<Cards_Static>().FS_b == false)
                {
                    //判断是否冻结数量够
                    if(Scane_Mess.Instate.Get_Leftover_Fs() <= 0)
                    {
                        //不够就退出
                        Card_Root();
                        return;
                    }
                    //设置冻结
                    Now_Card_Obj.gameObject.GetComponent<Cards_Static>().Set_FS();
                    // Keeps Scane_Mess's card list lock flag in step with the panel's FS_b, so the
                    // saved state and the display agree.
                    Scane_Mess.Instate.Card_List_Set_Lock(Now_Card_Obj.gameObject.GetComponent<Cards_Static>().Cards_Type, true);

                }
                else
                {
                    //设置解冻
                    Now_Card_Obj.gameObject.GetComponent<Cards_Static>().Set_FS(false);
                    Scane_Mess.Instate.Card_List_Set_Lock(Now_Card_Obj.gameObject.GetComponent<Cards_Static>().Cards_Type, false);
                }
            }
            Card_Root();
            paizu_Ctrl.Update_FS_Text();
        });
    }

    // Update is called once per frame
    void Update()
    {

    }
}
