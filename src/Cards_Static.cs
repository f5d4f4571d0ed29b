/*
 * Holds one card slot in the collection grid. Set_Card stores the card data, shows its image, name
 * and quality badge, hides the question-mark cover, and marks the slot Open. A click on Do_button
 * opens the Card_Mess_Ctrl popup with the stored data and the current freeze flag. Set_Fs keeps
 * the freeze overlay and FS_b in step.
 */
using UnityEngine;
using UnityEngine.UI;


public class Cards_Static : MonoBehaviour
{
    public bool Lock;
    public bool Open;
    public GameObject wenhao;
    public GameObject ZhiLiangObj;
    public Image ZhiliangImg;
    public Sprite[] zhiliangsSp;
    public Text ZhiliangTx;

    public Image image;
    public Text cardName;
    public GameObject Fengccun;
    public Button Do_button;

    public Card_Ctrl Cards_Type;

    Card_Manger.Card_Mess cardmess;

    public GameObject FS;
    public bool FS_b;

    // Use this for initialization
    void Start()
    {
        Card_Mess_Ctrl Card_Mess = FindObjectOfType<Card_Mess_Ctrl>();
        Do_button.onClick.AddListener(() =>
        {
            // cardmess stays unassigned until Set_Card runs. The button only becomes active inside
            // Set_Card, so a click can only happen after the data is set.
            Card_Mess.Cards_Set(cardmess.image, cardmess.Cards_Name, cardmess.Card_mess, cardmess.Card_Boom, cardmess.Tile,Cards_Type,gameObject,FS_b);
        });
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Set_Card(Card_Manger.Card_Mess card_mess, Cards_Type cards_Type)
    {
        cardmess = card_mess;
        Cards_Type = cards_Type.card_type;
        image.sprite = card_mess.image;
        cardName.text = card_mess.Cards_Name;
        Lock = false;
        Open = true;

        //卡片品质
        var quality = Card_Manger.Instance.Get_Card_Quality(cards_Type.card_type);
        // The quality values map to labels: 0 common, 1 rare, 2 epic, 3 lucky, 4 demon. Values 3
        // and 4 reuse sprite index 2. Any other value leaves the badge as it was.
        if(quality==0)
        {
            ZhiLiangObj.SetActive(true);
            ZhiliangImg.sprite = zhiliangsSp[0];
            ZhiliangTx.text = "普通";
        }
        else if(quality == 1)
        {
            ZhiLiangObj.SetActive(true);
            ZhiliangImg.sprite = zhiliangsSp[1];
            ZhiliangTx.text = "稀有";
        }
        else if(quality == 2)
        {
            ZhiLiangObj.SetActive(true);
            ZhiliangImg.sprite = zhiliangsSp[2];
            ZhiliangTx.text = "史诗";
        }
        else if (quality == 3)
        {
            ZhiLiangObj.SetActive(true);
            ZhiliangImg.sprite = zhiliangsSp[2];
            ZhiliangTx.text = "幸运";
        }
        else if (quality == 4)
        {
            ZhiLiangObj.SetActive(true);
            ZhiliangImg.sprite = zhiliangsSp[2];
            ZhiliangTx.text = "恶魔";
        }

        Do_button.gameObject.SetActive(true);
        wenhao.SetActive(false);
    }

    /// <summary>
    /// Called with no argument, it freezes the card; Set_FS(false) unfreezes it.
    /// </summary>
    public void Set_FS(bool b = true)
    {
        FS.SetActive(b);
        FS_b = b;
    }
}
