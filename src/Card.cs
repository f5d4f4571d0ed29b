/*
 * Sets up one card in the hand from the Card_Manger entry chosen by card_Catrl. Start fills the
 * title texts, sprite and drag icon from that entry and prepares the counter or buff label used by
 * the devil card types. It also wires a tap that raises the card and shows its details in the
 * shared Card_Mess panel, and a press that enables dragging. back_cards, Des and the devil methods
 * are called from elsewhere to return the card, fade its titles, or update its counters.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Runtime.CompilerServices;

public class Card : MonoBehaviour
{
    public DragUI dragUI;
    public ButtonExtension Card_button;
    public Button Card_Button;
    public Text Tile_text;
    public Text Tile_text2;
    public int Card_index;
    public Vector3 Pos;
    public float Angle;
    public float Limit_Pos;
    public Card_Mess card_Mess;
    public Card_Ctrl card_Catrl;
    public GameObject[] Card_icons;
    /// <summary>
    /// Static, so it applies to every card; while set, each tap also advances the tutorial through
    /// Teaching_Take.DoTake4.
    /// </summary>
    public static bool isTeaking = false;
    //恶魔之触
    public GameObject Devil;
    public Text Devil_text;
    public Text Devil_buff;
    public bool Devil_FS = true;
    /// <summary>
    /// Remaining uses shown on the devil card's counter, starting at 5.
    /// </summary>
    public int devil_num = 5;
    public int devil_buff = 1;


    void Start()
    {
        card_Mess = FindObjectOfType<Card_Mess>();
        Card_Manger.Card_Mess card_MM = Card_Manger.Instance.Get_Card_enum(card_Catrl);
        // Errors from filling the titles are swallowed, so a card with no title texts or entry
        // still finishes Start.
        try
        {
            Tile_text.text = card_MM.Tile; Tile_text2.text = card_MM.Tile;
        }
        catch{}
        switch (card_Catrl)
        {
            //攻击卡牌
            case Card_Ctrl.Att_Card:
                // The icon is instantiated only when the entry has no Game_Icon yet; otherwise the
                // existing one is used.
                if (card_MM.Game_Icon == null)
                {
                    card_MM.Game_Icon = Instantiate(Card_icons[0]);
                }
                break;
            //超级卡牌
            case Card_Ctrl.Att_Super:
                if (card_MM.Game_Icon == null)
                {
                    card_MM.Game_Icon = Instantiate(Card_icons[1]);
                }
                break;
            //火焰之舌
            case Card_Ctrl.Flame:
                if (card_MM.Game_Icon == null)
                {
                    card_MM.Game_Icon = Instantiate(Card_icons[2]);
                }
                break;
              //恶魔之触
            case Card_Ctrl.devil:
                    // The devil card shows a use counter rather than a drag icon; Devil_Reduce
                    // counts it down.
                    Devil.SetActive(true);
                    Devil_text.text = "剩余:5";
                    devil_num = 5;
                break;
                case Card_Ctrl.Devil_Att:
                if (card_MM.Game_Icon == null)
                {
                    card_MM.Game_Icon = Instantiate(Card_icons[3]);
                }
                break;
            case Card_Ctrl.Devil_Diyu:
                Devil_buff.gameObject.SetActive(true);
                Devil_buff.text = "1";
                devil_buff = 1;
                break;
            case Card_Ctrl.Devil_Zhufu:
                Devil_buff.gameObject.SetActive(true);
                Devil_buff.text = "1";
                devil_buff = 1;
                break;
            // Linghun_Xianji starts its buff at 10, while the other devil buff cards start at 1.
            case Card_Ctrl.Linghun_Xianji:
                Devil_buff.gameObject.SetActive(true);
                Devil_buff.text = "10";
                devil_buff = 10;
                break;

        }
        try
        {
            gameObject.GetComponent<Image>().sprite = card_MM.image;
        }
        catch (System.Exception)
        {
           
        }
        try
        {
            if (card_MM.Game_Icon != null)
            {
                gameObject.GetComponent<DragUI>().Icon = card_MM.Game_Icon;
            }
        }
        catch
        {
           
        }
        if (Card_Button != null)
        {
            Card_Button.onClick.AddListener(() => {
                if(isTeaking)
                {
                    Teaching_Take.Instace.DoTake4();
                }
                // A card at or below local Y -300 counts as resting; tapping raises it to 100 above
                // its resting Pos and shows its details, and tapping a raised card lowers it to Pos.
                if (gameObject.GetComponent<RectTransform>().transform.localPosition.y <= -300)
                {
                    gameObject.GetComponent<RectTransform>().transform.DOLocalMoveY(Pos.y + 100, 0.3f);
                    if(UI_View_Cotrl.Instace!=null)
                    {
                        UI_View_Cotrl.Instace.Set_Type(Game_View_Type.Card_Mess);
                    }
                    if (card_Mess == null)
                    {
                        card_Mess = FindObjectOfType<Card_Mess>();
                    }
                    // Sends the entry's image, name, description and Card_Boom to the detail
                    // panel.
                    card_Mess.Cards_Set(card_MM.image, card_MM.Cards_Name, card_MM.Card_mess, card_MM.Card_Boom);
                }
                else
                {
                    gameObject.GetComponent<RectTransform>().transform.DOLocalMoveY(Pos.y, 0.3f);
                    card_Mess.Card_Root();
                }                                                    
            });
        }
        if (Card_button != null)
        {
            // A press turns dragUI on if it is disabled, so dragging can begin.
            Card_button.onPress.AddListener(() => {            
                if (!dragUI.enabled)
                {
                    dragUI.enabled = true;
                }
            });
        }
    }
    /// <summary>
    /// Returns the card to its resting Pos and Angle and restores full opacity, each over 0.4
    /// seconds.
    /// </summary>
    public void back_cards()
    {
        GetComponent<Image>().DOFade(1,0.4f);
        gameObject.GetComponent<RectTransform>().DORotate(new Vector3(0, 0, Angle), 0.4f);
        gameObject.GetComponent<RectTransform>().DOLocalMove(Pos,0.4f).OnComplete(()=>{
        });
    }
    public void Des()
    {
        Tile_text.DOFade(0, 0.5f);
        Tile_text2.DOFade(0, 0.5f);
    }
    /// <summary>
    /// Each call lowers the counter by one; after five calls from the start value it reaches 0,
    /// which hides the counter and clears Devil_FS.
    /// </summary>
    public void Devil_Reduce()
    {
        devil_num--;
        Devil_text.text = "剩余:" + devil_num;
        if (devil_num <= 0)
        {
            Devil.SetActive(false);
            Devil_FS = false;
        }
    }
    /// <summary>
    /// Adds num to devil_buff and shows the new total, for example 1 + 2 shows "3".
    /// </summary>
    public void Devil_Add_buff(int num)
    {
        devil_buff +=num;
        Devil_buff.text = devil_buff + "";
    }
    /// <summary>
    /// Changes only the label; devil_buff keeps its value.
    /// </summary>
    public void Set_Lh(int num)
    {
        Devil_buff.text = num+"";
    }

	private void Update() {
    }
}
