/*
 * Lets the player choose up to three starting cards and keeps them saved. Each add button opens
 * the deck picker and records in a static field which slot (1 to 3) is being filled, for the
 * picker to read. LoadData runs one second after Start, restores the saved three cards and tallies
 * how many are of each quality. Set_Card fills a slot, writes the choice into Scane_Mess's save
 * data, persists it and notifies Scane_Mess. Awake publishes the instance in a static field for
 * other code to reach.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// UI 初始化卡牌
/// </summary>
public class Init_Cards : MonoBehaviour
{
    public Button add_button; //添加
    public Button AddBUtton2;
    public Button AddButton3;

    public Paizu_Ctrl paizuctrl;

    /// <summary>
    /// Slot number 1, 2 or 3 of the last add button pressed. It is static so the deck picker can
    /// read which slot to fill.
    /// </summary>
    public static int Init_Card_Type;

    public Button close;

    public Card_SSet card1; //具体的卡片事件
    public Card_SSet card2; 
    public Card_SSet card3;

    /// <summary>
    /// These static counts are rebuilt from the saved cards on every LoadData call.
    /// </summary>
    public static int ShishiCardNum; //史诗数量
    public static int XiyouCardNum; //稀有数量
    public static int PutongCardNum; //普通卡片数量

    public static Init_Cards init_Cards;
    // Start is called before the first frame update
    void Start()
    {
        // All three buttons do the same thing apart from the slot number they store.
        add_button.onClick.AddListener(() => {

            paizuctrl.gameObject.SetActive(true);
            paizuctrl.Open(1);
            Ctrl_View_Show.Instate.Set_Type(View_Type.Init_set);
            Init_Card_Type = 1;

        });
        AddBUtton2.onClick.AddListener(() => {

            paizuctrl.gameObject.SetActive(true);
            paizuctrl.Open(1);
            Ctrl_View_Show.Instate.Set_Type(View_Type.Init_set);
            Init_Card_Type = 2;
        });
        AddButton3.onClick.AddListener(() => {

            paizuctrl.gameObject.SetActive(true);
            paizuctrl.Open(1);
            Ctrl_View_Show.Instate.Set_Type(View_Type.Init_set);
            Init_Card_Type = 3;
        });
        close.onClick.AddListener(()=> {
            //关闭
            Close();
        });
        // Delayed by one second by name through Invoke, so the save data and Card_Manger are in
        // place before reading.
        Invoke("LoadData",1);
    }

    public void LoadData() {
        // Counters are zeroed first, so repeated loads do not add up.
        PutongCardNum = 0;
        XiyouCardNum = 0;
        ShishiCardNum = 0;
        Init_Card_Save init_card = Save.Instance.load_Data_init();
        Card_Manger.Card_Mess c1 = Card_Manger.Instance.Get_Card_enum(init_card.card1);
        Card_Manger.Card_Mess c2 = Card_Manger.Instance.Get_Card_enum(init_card.card2);
        Card_Manger.Card_Mess c3 = Card_Manger.Instance.Get_Card_enum(init_card.card3);
        // A slot whose saved card has no Card_Mess is skipped and leaves its UI untouched.
        if (c1 != null)
        {
            // Set_Card also saves again, so loading rewrites the same value into the save.
            Set_Card(c1.image, c1.Tile, 1, init_card.card1);
            int zi = Card_Manger.Instance.Get_Card_Quality(init_card.card1);
            // Quality 0 is common, 1 rare and 2 epic. Any other value is shown but not counted.
            switch (zi)
            {
                case 0: { PutongCardNum++; } break;
                case 1: { XiyouCardNum++; } break;
                case 2: { ShishiCardNum++;  } break;
            }
        }
        if (c2 != null)
        {
            Set_Card(c2.image, c2.Tile, 2, init_card.card2);
            int zi = Card_Manger.Instance.Get_Card_Quality(init_card.card2);
            switch (zi)
            {
                case 0: { PutongCardNum++; } break;
                case 1: { XiyouCardNum++; } break;
                case 2: { ShishiCardNum++;  } break;
            }
        }
        if (c3 != null)
        {
            Set_Card(c3.image, c3.Tile, 3, init_card.card3);

            int zi = Card_Manger.Instance.Get_Card_Quality(init_card.card3);
            switch (zi)
            {
                case 0: { PutongCardNum++; } break;
                case 1: { XiyouCardNum++; } break;
                case 2: { ShishiCardNum++; } break;
            }
        }
    }

    public void Close() {
        // Shrinks the panel to zero over 0.3s instead of deactivating it. Open restores its 0.43
        // scale.
        gameObject.GetComponent<RectTransform>().DOScale(new Vector3(0f, 0f, 0f), 0.3f);
        View_manger.Instace.Hidden_UI(true);
    }
    public void Open() {
        gameObject.GetComponent<RectTransform>().DOScale(new Vector3(0.43f, 0.43f, 0f), 0.3f);
    }

    private void Awake()
    {
        // Awake runs before any Start, so other scripts can use init_Cards from their own Start.
        init_Cards = this;
    }

    /// <summary>
    /// 设置卡牌的图片
    /// </summary>
    public void Set_Card(Sprite sprite,string mess,int index,Card_Ctrl card) {
        // Only indices 1 to 3 do anything; any other index leaves everything unchanged.
        switch (index) {
            case 1: {
                    //卡片1
                    card1.gameObject.SetActive(true);
                    card1.Set_Card_mess(sprite,mess);
                    // Only the chosen slot's field is changed before the whole Init_Card_Save is
                    // saved, so the other two slots keep their stored values.
                    Init_Card_Save Temp_I = Scane_Mess.Instate.init_cards_save;
                    Temp_I.card1 = card;
                    Save.Instance.Save_Data_Init_card(Temp_I); //保存数据
                    // Called after saving, so Scane_Mess learns of the new card type after the
                    // data has been persisted.
                    Scane_Mess.Instate.Set_Card_Type(1, card);
                };break;
            case 2: {
                //卡片2
                    card2.gameObject.SetActive(true);
                    card2.Set_Card_mess(sprite,mess);
                    Init_Card_Save Temp_I = Scane_Mess.Instate.init_cards_save;
                    Temp_I.card2 = card;
                    Save.Instance.Save_Data_Init_card(Temp_I); //保存数据
                    Scane_Mess.Instate.Set_Card_Type(2, card);
                };break;
            case 3: {
                //卡片3
                    card3.gameObject.SetActive(true);
                    card3.Set_Card_mess(sprite,mess);
                    Init_Card_Save Temp_I = Scane_Mess.Instate.init_cards_save;
                    Temp_I.card3 = card;
                    Save.Instance.Save_Data_Init_card(Temp_I); //保存数据
                    Scane_Mess.Instate.Set_Card_Type(3, card);
                };break;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
